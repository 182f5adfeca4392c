/*
 * Writes the 16-bit write counter through the shared two-byte setter. It returns without writing
 * when the WRITE_COUNTER component is absent.
 */
namespace garlanix.hidppio.onboard_profiles
{
    using System;

    public sealed partial class OnboardProfile : Disposable
    {
        public unsafe void SetWriteCounter(ushort write_counter)
        {
            lock (this)
            {
                this._validate_sector_or_throw();
                if (!NativeModule.all_profile_info_HasComponent(this.m_manager, component_id.WRITE_COUNTER))
                {
                    GC.KeepAlive(this);
                    return;
                }
                write_counter_component* component = NativeModule.all_profile_info_GetWriteCounterComponent(this.m_manager, component_id.WRITE_COUNTER);
                NativeStandard.ByteVector* sector = this.m_native_sector;
                // The pointer cast changes only the static type, so the shared setter receives the
                // address the manager returned.
                NativeModule.big_endian_two_bytes_component_set_value((big_endian_two_bytes_component*) component, sector, write_counter);
                GC.KeepAlive(this);
            }
        }
    }
}
