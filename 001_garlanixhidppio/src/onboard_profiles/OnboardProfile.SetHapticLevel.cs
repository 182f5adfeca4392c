/*
 * Writes the haptic level for one analog button into the sector. It returns without writing when
 * the analog button component is absent.
 */
namespace garlanix.hidppio.onboard_profiles
{
    using System;

    public sealed partial class OnboardProfile : Disposable
    {
        public unsafe void SetHapticLevel(byte haptic_settings, ulong analog_button_index)
        {
            lock (this)
            {
                this._validate_sector_or_throw();
                if (!NativeModule.all_profile_info_HasComponent(this.m_manager, component_id.ANALOG_BUTTON))
                {
                    GC.KeepAlive(this);
                    return;
                }
                analog_button_component* component = NativeModule.all_profile_info_GetAnalogButtonComponent(this.m_manager, component_id.ANALOG_BUTTON);
                NativeStandard.ByteVector* sector = this.m_native_sector;
                // The haptic_settings argument is passed as the level, and the index goes to the
                // native setter unchecked.
                NativeModule.analog_button_component_set_haptic_level(component, sector, haptic_settings, analog_button_index);
                GC.KeepAlive(this);
            }
        }
    }
}
