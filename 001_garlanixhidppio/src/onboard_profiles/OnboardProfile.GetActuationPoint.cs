/*
 * Reads one analog button's actuation point from the sector. It returns 255 when the manager
 * reports no analog button component.
 */
namespace garlanix.hidppio.onboard_profiles
{
    using System;

    public sealed partial class OnboardProfile : Disposable
    {
        public unsafe byte GetActuationPoint(ulong analog_button_index)
        {
            lock (this)
            {
                this._validate_sector_or_throw();
                // Sector validation runs first on every call, even when the component turns out to
                // be absent and 255 is returned.
                if (!NativeModule.all_profile_info_HasComponent(this.m_manager, component_id.ANALOG_BUTTON))
                {
                    GC.KeepAlive(this);
                    return 255;
                }
                analog_button_component* component = NativeModule.all_profile_info_GetAnalogButtonComponent(this.m_manager, component_id.ANALOG_BUTTON);
                NativeStandard.ByteVector* sector = this.m_native_sector;
                byte actuationPoint = NativeModule.analog_button_component_get_actuation_point(component, sector, analog_button_index);
                // Keeps the profile reachable until the native read has returned, so the garbage
                // collector cannot reclaim it while its sector pointer is still in use.
                GC.KeepAlive(this);
                return actuationPoint;
            }
        }
    }
}
