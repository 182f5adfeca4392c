/*
 * Reads the wired report rate as a ReportRateExtended. It returns REPORT_RATE_EXT_INVALID when the
 * REPORT_RATE_WIRED component is absent.
 */
namespace garlanix.hidppio.onboard_profiles
{
    using System;

    public sealed partial class OnboardProfile : Disposable
    {
        public unsafe ReportRateExtended GetReportRateWired()
        {
            lock (this)
            {
                this._validate_sector_or_throw();
                if (!NativeModule.all_profile_info_HasComponent(this.m_manager, component_id.REPORT_RATE_WIRED))
                {
                    GC.KeepAlive(this);
                    // Wired and wireless share this invalid value, and each getter checks its own
                    // component id.
                    return ReportRateExtended.REPORT_RATE_EXT_INVALID;
                }
                report_rate_wired_component* component = NativeModule.all_profile_info_GetReportRateWiredComponent(this.m_manager, component_id.REPORT_RATE_WIRED);
                NativeStandard.ByteVector* sector = this.m_native_sector;
                // The enum cast carries the number across unchanged, without checking that it
                // names a defined member.
                ReportRateExtended rate = (ReportRateExtended) NativeModule.report_rate_wired_component_get_report_rate(component, sector);
                GC.KeepAlive(this);
                return rate;
            }
        }
    }
}
