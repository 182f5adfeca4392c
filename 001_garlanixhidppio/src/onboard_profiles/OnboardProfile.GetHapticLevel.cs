/*
 * Reads the haptic level of one analog button from the sector. It returns 255 when the manager has
 * no analog button component.
 */
namespace garlanix.hidppio.onboard_profiles
{
    using System;

    public sealed partial class OnboardProfile : Disposable
    {
        public unsafe byte GetHapticLevel(ulong analog_button_index)
        {
            lock (this)
            {
                this._validate_sector_or_throw();
                // Sector validation has already run at this point, so even the fallback path
                // depends on a valid sector.
                if (!NativeModule.all_profile_info_HasComponent(this.m_manager, component_id.ANALOG_BUTTON))
                {
                    GC.KeepAlive(this);
                    return 255;
                }
                analog_button_component* component = NativeModule.all_profile_info_GetAnalogButtonComponent(this.m_manager, component_id.ANALOG_BUTTON);
                NativeStandard.ByteVector* sector = this.m_native_sector;
                byte hapticLevel = NativeModule.analog_button_component_get_haptic_level(component, sector, analog_button_index);
                // Keeps the profile reachable until the native read has returned, so its sector
                // cannot be reclaimed mid-call.
                GC.KeepAlive(this);
                return hapticLevel;
            }
        }
    }
}
