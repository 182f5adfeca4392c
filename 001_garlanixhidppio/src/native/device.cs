using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using garlanix.hidppio.errors;
using HidSharp;
using HidSharp.Reports;

/// <summary>
///  Native HID++ 2.0 device: one open device-protocol interface. Callers hold it by pointer, so it
///  lives in native memory and keeps its managed state (stream, reader, waiting request,
///  callbacks) behind a GCHandle.
/// </summary>
public struct device
{
	internal IntPtr m_state;
}

/// <summary>
///  Native feature handles. The managed features keep their index in FeatureDescr and send their
///  requests through the device, so nothing reads these.
/// </summary>
public struct hidpp_v2_feature
{
}

public struct Feature8061Handle
{
}

public struct Feature8070Handle
{
}

/// <summary>
///  The device I/O and the HID++ 2.0 protocol: long reports [0x11, device index, feature index,
///  function &lt;&lt; 4 | software id, 16 parameter bytes]. Answers carry the request's feature index,
///  function and software id; an error answer has feature index 0xFF; notifications carry
///  software id 0.
/// </summary>
internal static unsafe partial class NativeModule
{
	const byte LONG_REPORT_ID = 0x11;
	const int LONG_REPORT_LENGTH = 20;
	const int PARAMETERS_OFFSET = 4;
	/// <summary> Device index of a device that is connected directly, not through a receiver. </summary>
	const byte DEVICE_INDEX = 0xFF;
	const byte SOFTWARE_ID = 0x01;
	const byte ERROR_FEATURE_INDEX = 0xFF;
	/// <summary> Connection notification: this sub-id in byte 2, LINK_LOST in byte 4 while the link is lost. </summary>
	const byte CONNECTION_NOTIFICATION = 0x41;
	const byte LINK_LOST = 0x40;
	const int REQUEST_TIMEOUT_MS = 2000;
	const int READ_TIMEOUT_MS = 100;

	sealed class device_state
	{
		internal HidStream stream;
		internal string path;
		internal Thread reader;
		internal readonly object request_lock = new object();
		/// <summary> The answer awaited, under lock (this), with its feature index and function byte. </summary>
		internal TaskCompletionSource<byte[]> pending;
		internal int pending_key;
		internal IntPtr on_connection_changed;
		/// <summary> Notification callbacks by feature index &lt;&lt; 8 | event. </summary>
		internal readonly Dictionary<int, IntPtr> callbacks = new Dictionary<int, IntPtr>();
	}

	static device_state state(device* dev)
	{
		return (device_state)GCHandle.FromIntPtr(dev->m_state).Target;
	}

	static string hex(byte[] report, int count)
	{
		return BitConverter.ToString(report, 0, count);
	}

	/// <summary>
	///  A device-protocol interface declares the long report in its report descriptor.
	/// </summary>
	internal static bool device_is_hidpp(HidDevice hid)
	{
		try
		{
			return hid.GetReportDescriptor().TryGetReport(ReportType.Output, LONG_REPORT_ID, out _);
		}
		catch (Exception)
		{
			// A descriptor that cannot be read or parsed is not one of ours.
			return false;
		}
	}

	/// <summary>
	///  Opens the interface; null when it cannot be opened.
	/// </summary>
	internal static device* device_open(HidDevice hid)
	{
		if (!hid.TryOpen(out HidStream stream))
			return null;
		stream.ReadTimeout = READ_TIMEOUT_MS;
		var dev = (device*)NativeMemory.AllocZeroed((nuint)sizeof(device));
		dev->m_state = GCHandle.ToIntPtr(GCHandle.Alloc(new device_state { stream = stream, path = hid.DevicePath }));
		return dev;
	}

	internal static string device_path(device* dev)
	{
		return state(dev).path;
	}

	/// <summary>
	///  Closes the stream, waits for the reader to stop and frees the device.
	/// </summary>
	internal static void device_close(device* dev)
	{
		var s = state(dev);
		s.stream.Dispose();
		if (s.reader != null && s.reader != Thread.CurrentThread)
			s.reader.Join();
		GCHandle.FromIntPtr(dev->m_state).Free();
		NativeMemory.Free(dev);
	}

	internal static void device_set_connection_callback(device* dev, IntPtr callback)
	{
		state(dev).on_connection_changed = callback;
	}

	internal static void device_subscribe(device* dev, byte feature_index, byte event_id, IntPtr callback)
	{
		var s = state(dev);
		lock (s.callbacks)
			s.callbacks[feature_index << 8 | event_id] = callback;
	}

	internal static void device_unsubscribe(device* dev, byte feature_index)
	{
		var s = state(dev);
		lock (s.callbacks)
			foreach (int key in s.callbacks.Keys.Where(key => key >> 8 == feature_index).ToList())
				s.callbacks.Remove(key);
	}

	/// <summary>
	///  Reads the device's reports on a thread of its own until the token is cancelled or the
	///  device is gone.
	/// </summary>
	internal static void device_start_reading(device* dev, CancellationToken token)
	{
		var s = state(dev);
		IntPtr sender = (IntPtr)dev;
		s.reader = new Thread(() => read_reports(s, sender, token)) { IsBackground = true, Name = "hidpp reader " + s.path };
		s.reader.Start();
	}

	static void read_reports(device_state s, IntPtr sender, CancellationToken token)
	{
		var report = new byte[Math.Max(s.stream.Device.GetMaxInputReportLength(), LONG_REPORT_LENGTH)];
		while (!token.IsCancellationRequested)
		{
			int count;
			try
			{
				count = s.stream.Read(report, 0, report.Length);
			}
			catch (TimeoutException)
			{
				continue;
			}
			catch (Exception e) when (e is IOException || e is ObjectDisposedException)
			{
				break;
			}
			if (count >= PARAMETERS_OFFSET + 1)
				dispatch(s, (device*)sender, report, count);
		}
	}

	static void dispatch(device_state s, device* sender, byte[] report, int count)
	{
		byte feature_index = report[2];
		byte function = report[3];
		if (feature_index == CONNECTION_NOTIFICATION)
		{
			IntPtr callback = s.on_connection_changed;
			if (callback != IntPtr.Zero)
				((delegate* unmanaged<device*, byte, void>)callback)(sender, (byte)((report[4] & LINK_LOST) == 0 ? 1 : 0));
			return;
		}
		if (feature_index == ERROR_FEATURE_INDEX)
		{
			// [0xFF, feature index, function byte, error code]
			answer(s, report[3] << 8 | report[4], report, count);
			return;
		}
		if ((function & 0x0F) == 0)
		{
			IntPtr callback;
			lock (s.callbacks)
				s.callbacks.TryGetValue(feature_index << 8 | function >> 4, out callback);
			if (callback != IntPtr.Zero)
				fixed (byte* parameters = &report[PARAMETERS_OFFSET])
					((delegate* unmanaged<device*, void*, void>)callback)(sender, parameters);
			return;
		}
		answer(s, feature_index << 8 | function, report, count);
	}

	static void answer(device_state s, int key, byte[] report, int count)
	{
		lock (s)
		{
			if (s.pending != null && s.pending_key == key)
				s.pending.TrySetResult(report.Take(count).ToArray());
		}
	}

	/// <summary>
	///  Sends a request and returns the 16 parameter bytes of its answer. An error answer throws
	///  ResponseError; no answer within the timeout throws TimeoutException.
	/// </summary>
	internal static byte[] device_request(device* dev, byte feature_index, byte function, params byte[] parameters)
	{
		var s = state(dev);
		var request = new byte[LONG_REPORT_LENGTH];
		request[0] = LONG_REPORT_ID;
		request[1] = DEVICE_INDEX;
		request[2] = feature_index;
		request[3] = (byte)(function << 4 | SOFTWARE_ID);
		Array.Copy(parameters, 0, request, PARAMETERS_OFFSET, parameters.Length);
		lock (s.request_lock)
		{
			var pending = new TaskCompletionSource<byte[]>(TaskCreationOptions.RunContinuationsAsynchronously);
			lock (s)
			{
				s.pending_key = feature_index << 8 | request[3];
				s.pending = pending;
			}
			try
			{
				s.stream.Write(request);
				if (!pending.Task.Wait(REQUEST_TIMEOUT_MS))
					throw new TimeoutException("The device did not answer " + hex(request, request.Length));
			}
			finally
			{
				lock (s)
					s.pending = null;
			}
			byte[] response = pending.Task.Result;
			if (response[2] == ERROR_FEATURE_INDEX)
				throw new ResponseError("The device answered with an error", response[5], hex(request, request.Length), hex(response, response.Length));
			var result = new byte[LONG_REPORT_LENGTH - PARAMETERS_OFFSET];
			Array.Copy(response, PARAMETERS_OFFSET, result, 0, Math.Min(result.Length, response.Length - PARAMETERS_OFFSET));
			return result;
		}
	}

	sealed class device_watcher
	{
		internal DeviceList list;
		internal EventHandler<DeviceListChangedEventArgs> changed;
		internal IntPtr on_added;
		internal IntPtr on_removed;
		/// <summary> The announced devices by path. </summary>
		internal readonly Dictionary<string, IntPtr> devices = new Dictionary<string, IntPtr>();
	}

	/// <summary>
	///  Announces the device-protocol interfaces of the list that are there now, then those that
	///  come and go, through the two callbacks. The callee takes over each device it is handed.
	/// </summary>
	internal static IntPtr device_watch(DeviceList list, IntPtr on_added, IntPtr on_removed)
	{
		var watcher = new device_watcher { list = list, on_added = on_added, on_removed = on_removed };
		watcher.changed = (sender, e) => device_watch_scan(watcher);
		list.Changed += watcher.changed;
		device_watch_scan(watcher);
		return GCHandle.ToIntPtr(GCHandle.Alloc(watcher));
	}

	internal static void device_unwatch(IntPtr handle)
	{
		var watcher = (device_watcher)GCHandle.FromIntPtr(handle).Target;
		watcher.list.Changed -= watcher.changed;
		GCHandle.FromIntPtr(handle).Free();
	}

	static void device_watch_scan(device_watcher watcher)
	{
		lock (watcher)
		{
			var present = new HashSet<string>();
			NativeStandard.DeviceEventArgs args;
			foreach (HidDevice hid in watcher.list.GetHidDevices().Where(device_is_hidpp))
			{
				present.Add(hid.DevicePath);
				if (watcher.devices.ContainsKey(hid.DevicePath))
					continue;
				args.device = device_open(hid);
				if (args.device == null)
					continue;
				watcher.devices[hid.DevicePath] = (IntPtr)args.device;
				((delegate* unmanaged<device*, NativeStandard.DeviceEventArgs*, void>)watcher.on_added)(null, &args);
			}
			foreach (string path in watcher.devices.Keys.Where(path => !present.Contains(path)).ToList())
			{
				args.device = (device*)watcher.devices[path];
				watcher.devices.Remove(path);
				((delegate* unmanaged<device*, NativeStandard.DeviceEventArgs*, void>)watcher.on_removed)(null, &args);
			}
		}
	}
}
