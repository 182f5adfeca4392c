/*
 * Holds the native manager and sector pointers, and frees the sector when the profile is disposed.
 */
namespace garlanix.hidppio.onboard_profiles
{
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Security.Permissions;

    public sealed partial class OnboardProfile : Disposable
    {
        private unsafe profile_memory_manager* m_manager;
        /// <summary>
        /// Owned by this profile: DoDispose destroys and frees it.
        /// </summary>
        private unsafe NativeStandard.ByteVector* m_native_sector;

        protected sealed override unsafe void DoDispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            NativeStandard.ByteVector* sector = this.m_native_sector;
            if (sector != null)
            {
                NativeModule.byte_vector_destroy(sector);
                NativeModule.delete((void*) sector, 24UL);
                // Nulling the field makes a repeated dispose skip the free.
                this.m_native_sector = null;
            }
        }
    }
}
