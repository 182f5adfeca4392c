using System;
using System.Runtime.InteropServices;

namespace garlanix.hidppio
{
	/// <summary>
	/// Holds the report rates that are supported.
	/// </summary>
	public class ReportRates
	{
		/// <summary>
		/// Bit mask of supported rates; 0 means none, which isValid treats as invalid.
		/// </summary>
		private ushort m_report_rates;

		/// <summary>
		/// Each bit of report_rates represents a rate.
		/// </summary>
		/// <param name="report_rates"></param>
		public ReportRates(ushort report_rates) {
			m_report_rates = report_rates;
		}

		/// <summary>
		/// Checks if a report rate is supported or not.
		/// </summary>
		/// <param name="report_rate">The report rate that we want to check.</param>
		/// <returns>True if the report rate is supported, false if not</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool hasReportRate(ReportRateExtended report_rate) {
			// Maps each rate to its bit: 8 ms is 1, 4 ms is 2, doubling up to 125 us at 64.
			// INVALID and unknown values map to 0, so they always test as unsupported.
			byte report_rate_bit = 0;
			switch (report_rate) {
				case ReportRateExtended.REPORT_RATE_EXT_INVALID:
					report_rate_bit = 0;
					break;
				case ReportRateExtended.REPORT_RATE_EXT_8_MS:
					report_rate_bit = 1;
					break;
				case ReportRateExtended.REPORT_RATE_EXT_4_MS:
					report_rate_bit = 2;
					break;
				case ReportRateExtended.REPORT_RATE_EXT_2_MS:
					report_rate_bit = 4;
					break;
				case ReportRateExtended.REPORT_RATE_EXT_1_MS:
					report_rate_bit = 8;
					break;
				case ReportRateExtended.REPORT_RATE_EXT_500_US:
					report_rate_bit = 16;
					break;
				case ReportRateExtended.REPORT_RATE_EXT_250_US:
					report_rate_bit = 32;
					break;
				case ReportRateExtended.REPORT_RATE_EXT_125_US:
					report_rate_bit = 64;
					break;
				default:
					report_rate_bit = 0;
					break;
			}
		

			// Example: a mask of 0x0F supports 8, 4, 2 and 1 ms but not 500 us.
			return (m_report_rates & report_rate_bit) != 0;
		}
		
		/// <summary>
		/// Return the maximum report rate that is supported.
		/// </summary>
		/// <returns>The maximum report rate reported as a ReportRateExtended enum.</returns>
		public ReportRateExtended getMaxReportRate()
		{
            var max_report_rate = ReportRateExtended.REPORT_RATE_EXT_INVALID;

            // Walks the enum in value order, from 8 ms upward, and stops at the first unsupported
            // rate, so a gap hides any faster rate above it. INVALID (0xFF) comes last and maps to
            // bit 0, so the walk ends there at the latest; with 8 ms unsupported the result stays
            // INVALID.
            foreach (ReportRateExtended rate in System.Enum.GetValues(typeof(ReportRateExtended)))
            {
                if (!hasReportRate(rate))
                    break;

                max_report_rate = rate;
            }

            return max_report_rate;
        }
		
		/// <summary>
		/// Checks if a report rate is the maximum that is supported.
		/// </summary>
		/// <param name="report_rate">The report rate to check.</param>
		/// <returns>True if the report rate is the max supported or false if not.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool isMaxReportRate(ReportRateExtended report_rate)
		{
            return getMaxReportRate() == report_rate;
		}
		
		/// <summary>
		/// Returns if class is valid or not
		/// </summary>
		/// <returns>True/False</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool isValid()
		{
			// A zero mask means no rate is supported.
			return m_report_rates != 0;
		}
	}
}
