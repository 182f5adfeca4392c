/*
 * Writes the one-byte bunny hopping timeout into the sector. It returns without writing when the
 * BUNNY_HOPPING component is absent.
 */
namespace garlanix.hidppio.onboard_profiles
{
    using System;

    public sealed partial class OnboardProfile : Disposable
    {
        public unsafe void SetBunnyHoppingTimeout(byte bunny_hopping_timeout)
        {
            lock (this)
            {
                this._validate_sector_or_throw();
                if (!NativeModule.all_profile_info_HasComponent(this.m_manager, component_id.BUNNY_HOPPING))
                {
                    GC.KeepAlive(this);
                    return;
                }
                bunny_hopping_component* component = NativeModule.all_profile_info_GetBunnyHoppingComponent(this.m_manager, component_id.BUNNY_HOPPING);
                NativeStandard.ByteVector* sector = this.m_native_sector;
                // The value is written as given; this method applies no range check before the
                // native call.
                NativeModule.bunny_hopping_component_set_bunny_hopping_timeout(component, sector, bunny_hopping_timeout);
                GC.KeepAlive(this);
            }
        }
    }
}
