namespace garlanix.hidppio
{
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using msclr;

/// <summary>
///  Device feature descriptor
/// </summary>
public sealed class FeatureDescr
{
	int m_id, m_index;
	byte m_options;
	int m_version;

	/// <summary>
	///  Asks the device's root feature (index 0, function 0 getFeature) for the feature's index,
	///  type and version; a feature that the device does not list (index 0) is refused
	/// </summary>
	internal unsafe FeatureDescr(DeviceBase device, int id)
	{
		byte[] answer = NativeModule.device_request(device.NativeDevice, 0, 0, (byte)(id >> 8), (byte)id);
		if (answer[0] == 0)
			throw new NotSupportedException(string.Format("The device has no feature 0x{0:X4}.", id));
		m_id = id;
		m_index = answer[0];
		m_options = answer[1];
		m_version = answer[2];
	}

	/// <summary>
	///  Feature ID
	/// </summary>
	public int Id => m_id;
	/// <summary>
	///  Feature index (inside device, different device may have same
	///  feature with different index)
	/// </summary>
	public int Index => m_index;
	/// <summary>
	///  Feature options
	/// </summary>
	public byte Options => m_options;
	/// <summary>
	///  Feature version
	/// </summary>
	public int Version => m_version;
}

/// <summary>
///  Device feature base class
/// </summary>

public class Feature : Disposable
{
	/// <summary>
	/// Both fields are set only in the constructor and never reassigned. A feature stays tied to
	/// one device and one descriptor for its whole life.
	/// </summary>
	DeviceBase m_device;
	FeatureDescr m_descr;

	/// <summary>
	///  Must create with device and descriptor
	/// </summary>
	/// <param name="device">Device</param>
	/// <param name="descr">Descriptor</param>

	public Feature(DeviceBase device, FeatureDescr descr)
	{
		m_device = device;
		m_descr = descr;
	}

	/// <summary>
	///  Device feature belongs to
	/// </summary>
	public DeviceBase Dev => m_device;
	/// <summary>
	///  Feature descriptor
	/// </summary>
	public FeatureDescr Descr => m_descr;

	/// <summary>
	///  Hands the device the callback for one of this feature's events
	/// </summary>
	internal unsafe void Subscribe(byte event_id, Delegate callback)
	{
		NativeModule.device_subscribe(m_device.NativeDevice, (byte)m_descr.Index, event_id, Marshal.GetFunctionPointerForDelegate(callback));
	}

	/// <summary>
	/// Always forwards to the base class, so its cleanup still runs. Derived features that hold
	/// their own resources release them here before calling base.
	/// </summary>
	protected override void DoDispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			unsafe
			{
				NativeModule.device_unsubscribe(m_device.NativeDevice, (byte)m_descr.Index);
			}
		}
		base.DoDispose(disposing);
	}
}
}
