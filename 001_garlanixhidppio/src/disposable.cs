/*
 * A disposable base owns a cancellation source and releases it on the first managed dispose. An
 * exception type carries an error code, a request and a response. A provider registers two
 * callbacks with NativeModule.device_watch and keeps a map from device path to wrapped device.
 * Added devices are stored and announced under one lock. Removed devices are taken out and
 * announced, then disposed after the lock is released. Disposing the provider stops the watch,
 * disposes each remaining device, then lets the base release the source.
 */
namespace garlanix.hidppio {
public class Disposable : System.IDisposable {
	/// <summary>
	/// Dispose treats a null source as the already-disposed marker, so this field is set to null
	/// once it is released.
	/// </summary>
	private System.Threading.CancellationTokenSource m_cts = new System.Threading.CancellationTokenSource();
	void DisposeManaged() {
		DoDispose(true);
		System.GC.SuppressFinalize(this);
	}
	void DisposeUnmanaged() {
		DoDispose(false);
	}
	/// <summary>
	/// Overrides release their own resources and then call the base. The base touches the
	/// cancellation source only when disposing is true.
	/// </summary>
	protected virtual void DoDispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
		if (disposing) {
			m_cts.Cancel();
			if (m_cts != null) {
				m_cts.Dispose();
				m_cts = null;
			}
		}
		System.GC.KeepAlive(this);
	}
	[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
		// True also suppresses finalization. False runs DoDispose(false), which does nothing in
		// this base class. A repeated dispose finds the source released and does nothing.
		if (m_cts == null) {
			return;
		}
		if (disposing) {
			DisposeManaged();
		} else {
			DisposeUnmanaged();
		}
	}
	/// <summary>
	/// m_cts is null after dispose, so this getter is only usable before the object is disposed.
	/// </summary>
	protected System.Threading.CancellationToken Token {
		get {
			var token = m_cts.Token;
			System.GC.KeepAlive(this);
			return token;
		}
	}
	/// <summary>
	/// A second call to Dispose returns early because the source is already null.
	/// </summary>
	public void Dispose() {
		Dispose(true);
		System.GC.SuppressFinalize(this);
		System.GC.KeepAlive(this);
	}
}
}
namespace garlanix.hidppio.errors {
public class ResponseError : System.Exception {
	private string m_what;
	private int m_error;
	private string m_request;
	private string m_response;
	public ResponseError(string what, int error, string request, string response) {
		m_what = what;
		m_error = error;
		m_request = request;
		m_response = response;
	}
	public override string Message {
		get {
			// For example, what "Read failed", error 2, request "req" and response "resp" give
			// "Read failed (error 2, request req, response resp)".
			return m_what + " (error " + m_error + ", request " + m_request + ", response " + m_response + ")";
		}
	}
	public int ErrorCode {
		get {
			return m_error;
		}
	}
	public string Request {
		get {
			return m_request;
		}
	}
	public string Response {
		get {
			return m_response;
		}
	}
}
}
namespace garlanix.hidppio {
public sealed class HidppDeviceProvider : Disposable {
	/// <summary>
	/// Watches the machine's HID devices.
	/// </summary>
	public HidppDeviceProvider() : this(HidSharp.DeviceList.Local) {
	}
	/// <summary>
	/// Watches the given device list.
	/// </summary>
	public unsafe HidppDeviceProvider(HidSharp.DeviceList device_list) {
		m_devices = new System.Collections.Generic.Dictionary<string, DeviceBase>();
		m_devices_lock = new object();
		// The device is stored and announced inside the lock that the DeviceAdded add accessor
		// also takes. A subscriber therefore cannot miss a device or hear it twice.
		m_on_device_added = (sender, dev) => {
			DeviceBase device = new DeviceBase(dev->device);
			lock (m_devices_lock) {
				m_devices[NativeModule.device_path(dev->device)] = device;
				raise_DeviceAdded(device);
			}
		};
		// An unknown path raises nothing. A known device is disposed only after the handlers have
		// seen it and the lock is released.
		m_on_device_removed = (sender, dev) => {
			DeviceBase device;
			lock (m_devices_lock) {
				if (!m_devices.Remove(NativeModule.device_path(dev->device), out device)) {
					return;
				}
				raise_DeviceRemoved(device);
			}
			device.Dispose();
		};
		// The two delegates are kept in fields so the garbage collector cannot reclaim them while
		// native code holds their function pointers.
		m_watcher = NativeModule.device_watch(device_list,
			System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(m_on_device_added),
			System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(m_on_device_removed));
	}
	/// <summary>
	/// Stops the watching and disposes the devices, which stops their reading.
	/// </summary>
	protected override void DoDispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
		if (disposing) {
			// The watch is stopped first. The devices are then disposed and the map cleared under
			// the same lock that the callbacks take.
			NativeModule.device_unwatch(m_watcher);
			lock (m_devices_lock) {
				foreach (DeviceBase device in m_devices.Values) {
					device.Dispose();
				}
				m_devices.Clear();
			}
		}
		base.DoDispose(disposing);
	}
	private System.IntPtr m_watcher;
	public event System.Action<DeviceBase> DeviceAdded {
		[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		add {
			// The devices already present are announced to the new handler under the same lock
			// that announces new ones, so it hears each device once.
			lock (m_devices_lock) {
				m_device_added = (System.Action<DeviceBase>)System.Delegate.Combine(m_device_added, value);
				foreach (DeviceBase device in m_devices.Values) {
					value.Invoke(device);
				}
			}
			System.GC.KeepAlive(this);
		}
		[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		remove {
			m_device_added = (System.Action<DeviceBase>)System.Delegate.Remove(m_device_added, value);
			System.GC.KeepAlive(this);
		}
	}
	[System.Runtime.CompilerServices.SpecialName]
	protected void raise_DeviceAdded(DeviceBase device) {
		// The handler is read into a local once, so a concurrent remove between the null check and
		// the call cannot leave a null delegate to invoke.
		System.Action<DeviceBase> handler = m_device_added;
		if (handler != null) {
			handler.Invoke(device);
		}
	}
	private System.Action<DeviceBase> m_device_added;
	/// <summary>
	/// Unlike DeviceAdded, subscribing here does not replay the devices already present.
	/// </summary>
	public event System.Action<DeviceBase> DeviceRemoved {
		[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		add {
			m_device_removed = (System.Action<DeviceBase>)System.Delegate.Combine(m_device_removed, value);
			System.GC.KeepAlive(this);
		}
		[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		remove {
			m_device_removed = (System.Action<DeviceBase>)System.Delegate.Remove(m_device_removed, value);
			System.GC.KeepAlive(this);
		}
	}
	[System.Runtime.CompilerServices.SpecialName]
	protected void raise_DeviceRemoved(DeviceBase device) {
		System.Action<DeviceBase> handler = m_device_removed;
		if (handler != null) {
			handler.Invoke(device);
		}
	}
	private System.Action<DeviceBase> m_device_removed;
	private HidppDeviceProvider.DeviceEventHandler m_on_device_added;
	private HidppDeviceProvider.DeviceEventHandler m_on_device_removed;
	/// <summary>
	/// The sender argument is not used by either callback. Each callback identifies the device by
	/// its native path, read from dev-&gt;device.
	/// </summary>
	private unsafe delegate void DeviceEventHandler(device* sender, NativeStandard.DeviceEventArgs* dev);
	private System.Collections.Generic.Dictionary<string, DeviceBase> m_devices;
	private object m_devices_lock;
}
}
