/*
 * Reads the angle snapping switch from the sector. An absent component yields false, the same
 * value a stored "off" gives.
 */
namespace garlanix.hidppio.onboard_profiles
{
    using System;
    using System.Runtime.InteropServices;

    public sealed partial class OnboardProfile : Disposable
    {
        /// <summary>
        /// The attribute only affects marshalling to unmanaged callers, where the bool crosses as a
        /// single byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool GetAngleSnapping()
        {
            lock (this)
            {
                this._validate_sector_or_throw();
                if (!NativeModule.all_profile_info_HasComponent(this.m_manager, component_id.ANGLE_SNAPPING))
                {
                    GC.KeepAlive(this);
                    // Callers cannot tell this fallback from a stored false; calling HasComponent
                    // first separates the two cases.
                    return false;
                }
                angle_snapping_component* component = NativeModule.all_profile_info_GetAngleSnappingComponent(this.m_manager, component_id.ANGLE_SNAPPING);
                NativeStandard.ByteVector* sector = this.m_native_sector;
                bool angleSnapping = NativeModule.angle_snapping_component_get_angle_snapping(component, sector);
                GC.KeepAlive(this);
                return angleSnapping;
            }
        }
    }
}
