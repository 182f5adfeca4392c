/*
 * Writes one analog button's rapid trigger sensitivity byte into the sector. It returns without
 * writing when the analog button component is absent.
 */
namespace garlanix.hidppio.onboard_profiles
{
    using System;

    public sealed partial class OnboardProfile : Disposable
    {
        public unsafe void SetRapidTriggerSensitivity(byte rapid_trigger_sensitivity, ulong analog_button_index)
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
                // The sensitivity and index reach the native setter unchanged, with no range check
                // here.
                NativeModule.analog_button_component_set_rapid_trigger_sensitivity(component, sector, rapid_trigger_sensitivity, analog_button_index);
                GC.KeepAlive(this);
            }
        }
    }
}
