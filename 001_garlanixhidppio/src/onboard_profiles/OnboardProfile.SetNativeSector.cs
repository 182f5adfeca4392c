/*
 * Holds the instance lock around _SetNativeSector, so a sector swap cannot interleave with a
 * getter or setter.
 */
namespace garlanix.hidppio.onboard_profiles
{
    public sealed partial class OnboardProfile : Disposable
    {
        internal unsafe void SetNativeSector(NativeStandard.ByteVector* sector)
        {
            lock (this)
            {
                this._SetNativeSector(sector);
            }
        }
    }
}
