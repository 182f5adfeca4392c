/*
 * Reads the wireless report rate as a ReportRateExtended. It returns REPORT_RATE_EXT_INVALID when
 * the REPORT_RATE_WIRELESS component is absent.
 */
namespace garlanix.hidppio.onboard_profiles
{
    using System;

    public sealed partial class OnboardProfile : Disposable
    {
        public unsafe ReportRateExtended GetReportRateWireless()
        {
            lock (this)
            {
                this._validate_sector_or_throw();
                if (!NativeModule.all_profile_info_HasComponent(this.m_manager, component_id.REPORT_RATE_WIRELESS))
                {
                    GC.KeepAlive(this);
                    // Same invalid value as the wired getter, so a caller that needs to know the
                    // cause must check the component first.
                    return ReportRateExtended.REPORT_RATE_EXT_INVALID;
                }
                report_rate_wireless_component* component = NativeModule.all_profile_info_GetReportRateWirelessComponent(this.m_manager, component_id.REPORT_RATE_WIRELESS);
                NativeStandard.ByteVector* sector = this.m_native_sector;
                // The enum cast carries the number across unchanged, without checking that it
                // names a defined member.
                ReportRateExtended rate = (ReportRateExtended) NativeModule.report_rate_wireless_component_get_report_rate(component, sector);
                GC.KeepAlive(this);
                return rate;
            }
        }
    }
}
