namespace garlanix.hidppio
{
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using msclr;

/// <summary>
///  HID device base
/// </summary>
unsafe public class DeviceBase : Disposable
{
	delegate void ConnectionChangedEventHandler(device* sender, [MarshalAs(UnmanagedType.U1)] bool is_connected);

	Action<DeviceBase, bool> m_connection_changed;

	/// <summary>
	///  Notified whenever connection changes
	/// </summary>
	public event Action<DeviceBase, bool> ConnectionChanged
	{
		// Synchronized locks on this instance, so concurrent add and remove calls cannot lose a
		// subscriber.
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			m_connection_changed += value;
			GC.KeepAlive(this);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			m_connection_changed -= value;
			GC.KeepAlive(this);
		}
	}

	protected void raise_ConnectionChanged(DeviceBase device, [MarshalAs(UnmanagedType.U1)] bool is_connected)
	{
		// Copy to a local first, so a concurrent remove between the null check and the call cannot
		// leave a null delegate.
		var handler = m_connection_changed;
		if (handler != null)
		{
			handler(device, is_connected);
		}
	}

	ConnectionChangedEventHandler m_on_connection_changed;

	device* m_device;
	DeviceBase m_parent;

	Dictionary<System.Type, IDisposable>	m_features = null;
	object									m_features_lock = new object();

	/// <summary>
	///  Takes over the native device and starts reading its reports
	/// </summary>
	internal DeviceBase(device* native_device)
	{
		m_device = native_device;
		m_features = new Dictionary<System.Type, IDisposable>();
		m_on_connection_changed = (sender, is_connected) => raise_ConnectionChanged(this, is_connected);
		NativeModule.device_set_connection_callback(m_device, Marshal.GetFunctionPointerForDelegate(m_on_connection_changed));
		NativeModule.device_start_reading(m_device, Token);
	}

	/// <summary>
	///  Disposes the features, stops the reading and closes the native device
	/// </summary>
	protected override void DoDispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			lock (m_features_lock)
			{
				foreach (var feature in m_features.Values)
					feature.Dispose();
				m_features.Clear();
			}
		}
		base.DoDispose(disposing);
		if (disposing)
		{
			NativeModule.device_close(m_device);
			m_device = null;
		}
	}

	/// <summary>
	///  Device type
	/// </summary>
	public virtual HidppDeviceType DeviceType => HidppDeviceType.UNKNOWN;
	/// <summary>
	///  Native device
	/// </summary>
	public device* NativeDevice => m_device;
	/// <summary>
	///  Parent device (like wirelessly connected device)
	/// </summary>
	public DeviceBase Parent { get => m_parent; internal set => m_parent = value; }

	/// <summary>
	///  Get device feature
	/// </summary>
	/// <typeparam name="t_feature">Feature type</typeparam>

	public t_feature GetFeature<t_feature>() where t_feature : Feature
	{
		object feature;

		// The lock makes the lookup and the creation one step, so concurrent callers asking for
		// the same type share one instance instead of each creating their own.
		using (var feature_lock = new @lock(m_features_lock))
		{
			var feature_type = typeof(t_feature);

			if (m_features.ContainsKey(feature_type))
			{
				feature = m_features[feature_type];
			}
			else
			{
				feature = Activator.CreateInstance(feature_type, this);

				// Cached by the exact requested type. Later calls for that type return this same
				// object.
				m_features[feature_type] = (IDisposable)feature;
			}

			// Keeps this device reachable until the lookup finishes, so it cannot be finalized in
			// the middle of the call.
			GC.KeepAlive(this);

			return (t_feature)feature;
		}
	}
}
}
