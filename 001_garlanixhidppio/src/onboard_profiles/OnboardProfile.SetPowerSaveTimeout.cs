/*
 * Writes the 16-bit power save timeout through the shared two-byte setter. It returns without
 * writing when the POWER_SAVE_TIMEOUT component is absent.
 */
namespace garlanix.hidppio.onboard_profiles
{
    using System;

    public sealed partial class OnboardProfile : Disposable
    {
        public unsafe void SetPowerSaveTimeout(ushort power_save_timeout)
        {
            lock (this)
            {
                this._validate_sector_or_throw();
                if (!NativeModule.all_profile_info_HasComponent(this.m_manager, component_id.POWER_SAVE_TIMEOUT))
                {
                    GC.KeepAlive(this);
                    return;
                }
                power_save_timeout_component* component = NativeModule.all_profile_info_GetPowerSaveTimeoutComponent(this.m_manager, component_id.POWER_SAVE_TIMEOUT);
                NativeStandard.ByteVector* sector = this.m_native_sector;
                // The cast keeps the address the manager returned and only changes its static type
                // for the shared setter.
                NativeModule.big_endian_two_bytes_component_set_value((big_endian_two_bytes_component*) component, sector, power_save_timeout);
                GC.KeepAlive(this);
            }
        }
    }
}
