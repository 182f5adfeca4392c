/*
 * Reads the report rate from the sector and casts the native result to ReportRate. It returns
 * REPORT_RATE_INVALID when the component is missing.
 */
namespace garlanix.hidppio.onboard_profiles
{
    using System;

    public sealed partial class OnboardProfile : Disposable
    {
        public unsafe ReportRate GetReportRate()
        {
            lock (this)
            {
                this._validate_sector_or_throw();
                if (!NativeModule.all_profile_info_HasComponent(this.m_manager, component_id.REPORT_RATE))
                {
                    GC.KeepAlive(this);
                    return ReportRate.REPORT_RATE_INVALID;
                }
                report_rate_component* component = NativeModule.all_profile_info_GetReportRateComponent(this.m_manager, component_id.REPORT_RATE);
                NativeStandard.ByteVector* sector = this.m_native_sector;
                // The cast keeps the numeric value, so a number with no matching ReportRate member
                // still comes back as that raw value.
                ReportRate rate = (ReportRate) NativeModule.report_rate_component_get_report_rate(component, sector);
                GC.KeepAlive(this);
                return rate;
            }
        }
    }
}
