/*
 * Writes the report rate into the sector. It returns without writing when the REPORT_RATE
 * component is absent.
 */
namespace garlanix.hidppio.onboard_profiles
{
    using System;

    public sealed partial class OnboardProfile : Disposable
    {
        public unsafe void SetReportRate(ReportRate report_rate)
        {
            lock (this)
            {
                this._validate_sector_or_throw();
                if (!NativeModule.all_profile_info_HasComponent(this.m_manager, component_id.REPORT_RATE))
                {
                    GC.KeepAlive(this);
                    return;
                }
                report_rate_component* component = NativeModule.all_profile_info_GetReportRateComponent(this.m_manager, component_id.REPORT_RATE);
                NativeStandard.ByteVector* sector = this.m_native_sector;
                // Enum-to-enum casts carry the underlying number across, so ReportRate and
                // FeatureRecord.REPORT_RATE must number their members alike.
                NativeModule.report_rate_component_set_report_rate(component, sector, (FeatureRecord.REPORT_RATE) report_rate);
                GC.KeepAlive(this);
            }
        }
    }
}
