/*
 * Reads the lighting flag byte and returns it boxed as System.ValueType. The result is 255 when
 * the component is absent.
 */
namespace garlanix.hidppio.onboard_profiles
{
    using System;

    public sealed partial class OnboardProfile : Disposable
    {
        public unsafe System.ValueType GetLightingFlags()
        {
            lock (this)
            {
                this._validate_sector_or_throw();
                if (!NativeModule.all_profile_info_HasComponent(this.m_manager, component_id.LIGHTING_FLAGS))
                {
                    GC.KeepAlive(this);
                    // The cast boxes a byte rather than an int, so callers can unbox to byte on
                    // either path; unboxing to int would throw.
                    return (byte) 255;
                }
                lighting_flags_component* component = NativeModule.all_profile_info_GetLightingFlagsComponent(this.m_manager, component_id.LIGHTING_FLAGS);
                NativeStandard.ByteVector* sector = this.m_native_sector;
                // The byte is boxed on return, so both exits hand back the same boxed type.
                byte lightingFlags = NativeModule.lighting_flags_component_get_lighting(component, sector);
                GC.KeepAlive(this);
                return lightingFlags;
            }
        }
    }
}
