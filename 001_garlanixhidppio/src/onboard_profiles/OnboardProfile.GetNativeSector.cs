/*
 * Returns the raw sector pointer read under the lock. After return it points at a vector that
 * DoDispose destroys and frees.
 */
namespace garlanix.hidppio.onboard_profiles
{
    using System;

    public sealed partial class OnboardProfile : Disposable
    {
        internal unsafe NativeStandard.ByteVector* GetNativeSector()
        {
            NativeStandard.ByteVector* sector;
            lock (this)
            {
                GC.KeepAlive(this);
                sector = this.m_native_sector;
            }
            return sector;
        }
    }
}
