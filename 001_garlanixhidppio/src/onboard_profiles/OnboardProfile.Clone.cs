/*
 * Builds a new profile on the same manager and passes it this profile's sector pointer. Both steps
 * run under this instance's lock.
 */
namespace garlanix.hidppio.onboard_profiles
{
    using System;

    public sealed partial class OnboardProfile : Disposable
    {
        public unsafe OnboardProfile Clone()
        {
            OnboardProfile clone;
            NativeStandard.ByteVector* sector;
            lock (this)
            {
                clone = new OnboardProfile(this.m_manager);
                sector = this.m_native_sector;
                // The pointer is passed as it is, and _SetNativeSector decides what the clone
                // keeps from it.
                clone._SetNativeSector(sector);
                GC.KeepAlive(this);
            }
            return clone;
        }
    }
}
