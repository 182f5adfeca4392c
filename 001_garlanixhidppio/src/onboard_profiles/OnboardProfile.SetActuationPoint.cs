/*
 * Writes one analog button's actuation point into the sector. When the manager has no analog
 * button component, the call returns without writing anything.
 */
namespace garlanix.hidppio.onboard_profiles
{
    using System;

    public sealed partial class OnboardProfile : Disposable
    {
        public unsafe void SetActuationPoint(byte actuation_point, ulong analog_button_index)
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
                // Only the sector in memory changes here; nothing in this method sends it
                // anywhere.
                NativeModule.analog_button_component_set_actuation_point(component, sector, actuation_point, analog_button_index);
                GC.KeepAlive(this);
            }
        }
    }
}
