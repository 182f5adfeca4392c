// Stand-in for the machine's HID device list: the simulated devices that a test plugs in and
// removes, each change raising the list's Changed event as HidSharp's own lists do.
using System.Collections.Generic;
using HidSharp;

namespace DeviceStandIn
{
    public sealed class StandInDeviceList : DeviceList
    {
        private readonly List<Device> m_devices = new List<Device>();

        public override bool AreDriversBeingInstalled => false;

        public override IEnumerable<Device> GetAllDevices()
        {
            lock (m_devices)
                return m_devices.ToArray();
        }

        public void Add(StandInDevice device)
        {
            lock (m_devices)
                m_devices.Add(device);
            RaiseChanged();
        }

        public void Remove(StandInDevice device)
        {
            lock (m_devices)
                m_devices.Remove(device);
            RaiseChanged();
        }
    }
}
