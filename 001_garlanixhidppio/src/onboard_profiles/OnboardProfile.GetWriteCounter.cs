/*
 * Reads the 16-bit write counter through the shared two-byte accessor. It returns 0 when the
 * profile has no write counter component.
 */
namespace garlanix.hidppio.onboard_profiles
{
    using System;

    public sealed partial class OnboardProfile : Disposable
    {
        public unsafe ushort GetWriteCounter()
        {
            lock (this)
            {
                this._validate_sector_or_throw();
                if (!NativeModule.all_profile_info_HasComponent(this.m_manager, component_id.WRITE_COUNTER))
                {
                    GC.KeepAlive(this);
                    // The timeout getters fall back to 255, but the missing-counter value here is
                    // 0.
                    return 0;
                }
                write_counter_component* component = NativeModule.all_profile_info_GetWriteCounterComponent(this.m_manager, component_id.WRITE_COUNTER);
                NativeStandard.ByteVector* sector = this.m_native_sector;
                ushort writeCounter = NativeModule.big_endian_two_bytes_component_get_value((big_endian_two_bytes_component*) component, sector);
                GC.KeepAlive(this);
                return writeCounter;
            }
        }
    }
}
