/*
 * Turns rapid trigger on or off for one analog button in the sector. It returns without writing
 * when the analog button component is absent.
 */
namespace garlanix.hidppio.onboard_profiles
{
    using System;
    using System.Runtime.InteropServices;

    public sealed partial class OnboardProfile : Disposable
    {
        /// <summary>
        /// The attribute only affects unmanaged callers, which pass the bool as a single byte.
        /// </summary>
        public unsafe void SetRapidTriggerEnable([MarshalAs(UnmanagedType.U1)] bool rapid_trigger_enable, ulong analog_button_index)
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
                // The index is handed to the native setter unchecked; this method adds no bounds
                // test of its own.
                NativeModule.analog_button_component_set_rapid_trigger_enable(component, sector, rapid_trigger_enable, analog_button_index);
                GC.KeepAlive(this);
            }
        }
    }
}
