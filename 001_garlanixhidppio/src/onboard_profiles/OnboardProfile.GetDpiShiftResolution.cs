/*
 * Reads the shift DPI resolution, trying the DPI_V1 component first and DPI_V6 second. It returns
 * -1 when the manager has neither component.
 */
namespace garlanix.hidppio.onboard_profiles
{
    using System;

    public sealed partial class OnboardProfile : Disposable
    {
        public unsafe int GetDpiShiftResolution()
        {
            lock (this)
            {
                this._validate_sector_or_throw();
                // V1 wins when both components are present, which matches the order
                // SetDpiShiftResolution writes in.
                if (NativeModule.all_profile_info_HasComponent(this.m_manager, component_id.DPI_V1))
                {
                    dpi_v1_component* v1Component = NativeModule.all_profile_info_GetDpiV1Component(this.m_manager, component_id.DPI_V1);
                    NativeStandard.ByteVector* v1Sector = this.m_native_sector;
                    int v1Resolution = NativeModule.dpi_v1_component_get_resolution_shift(v1Component, v1Sector);
                    GC.KeepAlive(this);
                    return v1Resolution;
                }
                // Reached only when DPI_V1 is absent.
                if (NativeModule.all_profile_info_HasComponent(this.m_manager, component_id.DPI_V6))
                {
                    dpi_v6_component* v6Component = NativeModule.all_profile_info_GetDpiV6Component(this.m_manager, component_id.DPI_V6);
                    NativeStandard.ByteVector* v6Sector = this.m_native_sector;
                    int v6Resolution = NativeModule.dpi_v6_component_get_resolution_shift(v6Component, v6Sector);
                    GC.KeepAlive(this);
                    return v6Resolution;
                }
                GC.KeepAlive(this);
                // Callers compare against -1 to detect that the profile has neither DPI component.
                return -1;
            }
        }
    }
}
