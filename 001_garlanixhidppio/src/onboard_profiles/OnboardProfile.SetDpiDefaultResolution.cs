/*
 * Writes the default DPI resolution to the DPI_V1 component if present, otherwise to DPI_V6. It
 * writes nothing when neither exists.
 */
namespace garlanix.hidppio.onboard_profiles
{
    using System;

    public sealed partial class OnboardProfile : Disposable
    {
        public unsafe void SetDpiDefaultResolution(int resolution)
        {
            lock (this)
            {
                this._validate_sector_or_throw();
                // The V1-before-V6 order matches GetDpiDefaultResolution, so a value written here
                // is read back from the same component.
                if (NativeModule.all_profile_info_HasComponent(this.m_manager, component_id.DPI_V1))
                {
                    dpi_v1_component* v1Component = NativeModule.all_profile_info_GetDpiV1Component(this.m_manager, component_id.DPI_V1);
                    NativeStandard.ByteVector* v1Sector = this.m_native_sector;
                    // The cast keeps the low two bytes, so -1 is stored as 65535.
                    NativeModule.dpi_v1_component_set_resolution_default(v1Component, v1Sector, (ushort) resolution);
                }
                else if (NativeModule.all_profile_info_HasComponent(this.m_manager, component_id.DPI_V6))
                {
                    dpi_v6_component* v6Component = NativeModule.all_profile_info_GetDpiV6Component(this.m_manager, component_id.DPI_V6);
                    NativeStandard.ByteVector* v6Sector = this.m_native_sector;
                    // The V6 path truncates the same way: 70000 becomes 70000 - 65536 = 4464.
                    NativeModule.dpi_v6_component_set_resolution_default(v6Component, v6Sector, (ushort) resolution);
                }
                // Reached on all three paths, including the one that wrote nothing.
                GC.KeepAlive(this);
            }
        }
    }
}
