/*
 * Asks the manager whether a component id is present. Unlike the getters, it does not validate the
 * sector, so it relies on the manager alone.
 */
namespace garlanix.hidppio.onboard_profiles
{
    using System;
    using System.Runtime.InteropServices;

    public sealed partial class OnboardProfile : Disposable
    {
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool HasComponent(ComponentId nativeId)
        {
            bool hasComponent;
            lock (this)
            {
                // The enum cast keeps the numeric value, so ComponentId and component_id must
                // number their members alike.
                hasComponent = NativeModule.all_profile_info_HasComponent(this.m_manager, (component_id) nativeId);
            }
            GC.KeepAlive(this);
            return hasComponent;
        }
    }
}
