/*
 * Reads the one-byte bunny hopping timeout from the sector, or returns 255 when the manager lacks
 * that component.
 */
namespace garlanix.hidppio.onboard_profiles
{
    using System;

    public sealed partial class OnboardProfile : Disposable
    {
        public unsafe byte GetBunnyHoppingTimeout()
        {
            lock (this)
            {
                this._validate_sector_or_throw();
                if (!NativeModule.all_profile_info_HasComponent(this.m_manager, component_id.BUNNY_HOPPING))
                {
                    GC.KeepAlive(this);
                    // 255 is the largest byte value, so a stored timeout can also be 255;
                    // HasComponent tells the two cases apart.
                    return 255;
                }
                bunny_hopping_component* component = NativeModule.all_profile_info_GetBunnyHoppingComponent(this.m_manager, component_id.BUNNY_HOPPING);
                NativeStandard.ByteVector* sector = this.m_native_sector;
                byte timeout = NativeModule.bunny_hopping_component_get_bunny_hopping_timeout(component, sector);
                GC.KeepAlive(this);
                return timeout;
            }
        }
    }
}
