/*
 * Writes the wireless report rate into the sector. It returns without writing when the
 * REPORT_RATE_WIRELESS component is absent.
 */
namespace garlanix.hidppio.onboard_profiles
{
    using System;

    public sealed partial class OnboardProfile : Disposable
    {
        public unsafe void SetReportRateWireless(ReportRateExtended report_rate)
        {
            lock (this)
            {
                this._validate_sector_or_throw();
                if (!NativeModule.all_profile_info_HasComponent(this.m_manager, component_id.REPORT_RATE_WIRELESS))
                {
                    GC.KeepAlive(this);
                    return;
                }
                report_rate_wireless_component* component = NativeModule.all_profile_info_GetReportRateWirelessComponent(this.m_manager, component_id.REPORT_RATE_WIRELESS);
                NativeStandard.ByteVector* sector = this.m_native_sector;
                // The cast carries the numeric value into FeatureRecord.REPORT_RATE_EXT, so both
                // enums must number their members alike.
                NativeModule.report_rate_wireless_component_set_report_rate(component, sector, (FeatureRecord.REPORT_RATE_EXT) report_rate);
                GC.KeepAlive(this);
            }
        }
    }
}
