/*
 * Reads the sector field with no lock, unlike GetNativeSector.
 */
namespace garlanix.hidppio.onboard_profiles
{
    public sealed partial class OnboardProfile : Disposable
    {
        private unsafe NativeStandard.ByteVector* _GetNativeSector()
        {
            return this.m_native_sector;
        }
    }
}
