/*
 * Writes the 16-bit power-off timeout through the shared two-byte setter. It returns without
 * writing when the POWER_OFF_TIMEOUT component is absent.
 */
namespace garlanix.hidppio.onboard_profiles
{
    using System;

    public sealed partial class OnboardProfile : Disposable
    {
        public unsafe void SetPowerOffTimeout(ushort power_off_timeout)
        {
            lock (this)
            {
                this._validate_sector_or_throw();
                if (!NativeModule.all_profile_info_HasComponent(this.m_manager, component_id.POWER_OFF_TIMEOUT))
                {
                    GC.KeepAlive(this);
                    return;
                }
                power_off_timeout_component* component = NativeModule.all_profile_info_GetPowerOffTimeoutComponent(this.m_manager, component_id.POWER_OFF_TIMEOUT);
                NativeStandard.ByteVector* sector = this.m_native_sector;
                // The pointer cast only changes the static type; power save and write counter use
                // the same setter.
                NativeModule.big_endian_two_bytes_component_set_value((big_endian_two_bytes_component*) component, sector, power_off_timeout);
                GC.KeepAlive(this);
            }
        }
    }
}
