/*
 * Reads the 16-bit power save timeout through the shared two-byte accessor. It returns 255 when
 * the component is missing.
 */
namespace garlanix.hidppio.onboard_profiles
{
    using System;

    public sealed partial class OnboardProfile : Disposable
    {
        public unsafe ushort GetPowerSaveTimeout()
        {
            lock (this)
            {
                this._validate_sector_or_throw();
                if (!NativeModule.all_profile_info_HasComponent(this.m_manager, component_id.POWER_SAVE_TIMEOUT))
                {
                    GC.KeepAlive(this);
                    return 255;
                }
                power_save_timeout_component* component = NativeModule.all_profile_info_GetPowerSaveTimeoutComponent(this.m_manager, component_id.POWER_SAVE_TIMEOUT);
                NativeStandard.ByteVector* sector = this.m_native_sector;
                // The cast changes only the pointer's static type, so the shared accessor receives
                // the same address the manager returned.
                ushort timeout = NativeModule.big_endian_two_bytes_component_get_value((big_endian_two_bytes_component*) component, sector);
                GC.KeepAlive(this);
                return timeout;
            }
        }
    }
}
