/*
 * Writes the angle snapping switch into the sector. It does nothing, with no error, when the
 * ANGLE_SNAPPING component is absent.
 */
namespace garlanix.hidppio.onboard_profiles
{
    using System;
    using System.Runtime.InteropServices;

    public sealed partial class OnboardProfile : Disposable
    {
        /// <summary>
        /// The attribute matters only for unmanaged callers, where the bool arrives as one byte.
        /// </summary>
        public unsafe void SetAngleSnapping([MarshalAs(UnmanagedType.U1)] bool angle_snapping)
        {
            lock (this)
            {
                this._validate_sector_or_throw();
                if (!NativeModule.all_profile_info_HasComponent(this.m_manager, component_id.ANGLE_SNAPPING))
                {
                    GC.KeepAlive(this);
                    // No error reaches the caller, so a later GetAngleSnapping still returns
                    // false.
                    return;
                }
                angle_snapping_component* component = NativeModule.all_profile_info_GetAngleSnappingComponent(this.m_manager, component_id.ANGLE_SNAPPING);
                NativeStandard.ByteVector* sector = this.m_native_sector;
                NativeModule.angle_snapping_component_set_angle_snapping(component, sector, angle_snapping);
                GC.KeepAlive(this);
            }
        }
    }
}
