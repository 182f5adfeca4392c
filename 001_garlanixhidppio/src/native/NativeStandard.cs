using System.Runtime.InteropServices;

/// <summary>
///  Native records that the device layer hands to the managed callbacks. A notification record
///  is the notification's parameter bytes read in place, so its fields stand in the order of the
///  bytes on the wire.
/// </summary>
namespace NativeStandard
{
	/// <summary>
	///  A device interface that came or went.
	/// </summary>
	public unsafe struct DeviceEventArgs
	{
		public device* device;
	}

	/// <summary>
	///  Onboard profiles, event 0: a profile was activated.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ProfileActivationNotification
	{
		public byte profile_number;
	}

	/// <summary>
	///  Onboard profiles, event 1: the active resolution changed.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ActiveResolutionChangeNotification
	{
		public byte resolution_index;
	}

	/// <summary>
	///  LED effects 0x8070, event 0: an effect synchronisation.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SyncNotification
	{
		public byte zone_control;
		public byte zone_index;
		public byte effect_counter;
	}

	/// <summary>
	///  Color LED effects 0x8071 and LED effects 0x0600, event 0: an effect synchronisation.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct EffectSyncNotification
	{
		public byte rgb_cluster_index;
		public byte effect_counter;
	}

	/// <summary>
	///  Color LED effects 0x8071 and LED effects 0x0600, event 1: user activity.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct UserActivityNotification
	{
		public byte activity_type;
	}
}
