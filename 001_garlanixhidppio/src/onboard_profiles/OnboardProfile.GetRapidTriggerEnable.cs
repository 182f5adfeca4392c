/*
 * Reads whether rapid trigger is on for one analog button. It returns false when the manager has
 * no analog button component.
 */
namespace garlanix.hidppio.onboard_profiles
{
    using System;
    using System.Runtime.InteropServices;

    public sealed partial class OnboardProfile : Disposable
    {
        /// <summary>
        /// The attribute governs unmanaged callers only, making the bool a one-byte value across
        /// interop.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool GetRapidTriggerEnable(ulong analog_button_index)
        {
            lock (this)
            {
                this._validate_sector_or_throw();
                if (!NativeModule.all_profile_info_HasComponent(this.m_manager, component_id.ANALOG_BUTTON))
                {
                    GC.KeepAlive(this);
                    // This false looks the same as a stored "off"; HasComponent separates the two
                    // cases.
                    return false;
                }
                analog_button_component* component = NativeModule.all_profile_info_GetAnalogButtonComponent(this.m_manager, component_id.ANALOG_BUTTON);
                NativeStandard.ByteVector* sector = this.m_native_sector;
                bool enabled = NativeModule.analog_button_component_get_rapid_trigger_enable(component, sector, analog_button_index);
                GC.KeepAlive(this);
                return enabled;
            }
        }
    }
}
