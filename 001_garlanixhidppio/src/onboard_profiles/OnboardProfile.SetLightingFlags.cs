/*
 * Writes the lighting flags byte into the sector. It returns without writing when the
 * LIGHTING_FLAGS component is absent.
 */
namespace garlanix.hidppio.onboard_profiles
{
    using System;

    public sealed partial class OnboardProfile : Disposable
    {
        public unsafe void SetLightingFlags(int lighting_flags)
        {
            lock (this)
            {
                this._validate_sector_or_throw();
                if (!NativeModule.all_profile_info_HasComponent(this.m_manager, component_id.LIGHTING_FLAGS))
                {
                    GC.KeepAlive(this);
                    return;
                }
                lighting_flags_component* component = NativeModule.all_profile_info_GetLightingFlagsComponent(this.m_manager, component_id.LIGHTING_FLAGS);
                NativeStandard.ByteVector* sector = this.m_native_sector;
                // The byte cast keeps the low eight bits: 300 is stored as 300 - 256 = 44, and -1
                // as 255.
                NativeModule.lighting_flags_component_set_lighting(component, sector, (byte) lighting_flags);
                GC.KeepAlive(this);
            }
        }
    }
}
