/*
 * Reads the 16-bit power-off timeout through the shared two-byte accessor. It returns 255 when the
 * component is missing.
 */
namespace garlanix.hidppio.onboard_profiles
{
    using System;

    public sealed partial class OnboardProfile : Disposable
    {
        public unsafe ushort GetPowerOffTimeout()
        {
            lock (this)
            {
                this._validate_sector_or_throw();
                if (!NativeModule.all_profile_info_HasComponent(this.m_manager, component_id.POWER_OFF_TIMEOUT))
                {
                    GC.KeepAlive(this);
                    return 255;
                }
                power_off_timeout_component* component = NativeModule.all_profile_info_GetPowerOffTimeoutComponent(this.m_manager, component_id.POWER_OFF_TIMEOUT);
                NativeStandard.ByteVector* sector = this.m_native_sector;
                // The pointer cast only changes the static type; the power save timeout and the
                // write counter go through the same accessor.
                ushort timeout = NativeModule.big_endian_two_bytes_component_get_value((big_endian_two_bytes_component*) component, sector);
                GC.KeepAlive(this);
                return timeout;
            }
        }
    }
}
