/*
 * Reads the power mode byte and returns it boxed as System.ValueType, or a boxed 255 when the
 * component is absent.
 */
namespace garlanix.hidppio.onboard_profiles
{
    using System;

    public sealed partial class OnboardProfile : Disposable
    {
        public unsafe System.ValueType GetPowerMode()
        {
            lock (this)
            {
                this._validate_sector_or_throw();
                if (!NativeModule.all_profile_info_HasComponent(this.m_manager, component_id.POWER_MODE))
                {
                    GC.KeepAlive(this);
                    // The cast boxes a byte, so unboxing as byte works on both paths, while
                    // unboxing as int throws.
                    return (byte) 255;
                }
                power_mode_component* component = NativeModule.all_profile_info_GetPowerModeComponent(this.m_manager, component_id.POWER_MODE);
                NativeStandard.ByteVector* sector = this.m_native_sector;
                byte powerMode = NativeModule.power_mode_component_get_power_mode(component, sector);
                GC.KeepAlive(this);
                return powerMode;
            }
        }
    }
}
