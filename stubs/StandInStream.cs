// Stand-in for an open HID interface of the simulated device: writes go to the device, reads
// take the reports that it sends.
using System;
using System.Collections.Concurrent;
using System.Threading;
using HidSharp;

namespace DeviceStandIn
{
    internal sealed class StandInStream : HidStream
    {
        private readonly StandInDevice m_device;
        private readonly BlockingCollection<byte[]> m_reports = new BlockingCollection<byte[]>();

        internal StandInStream(StandInDevice device) : base(device)
        {
            m_device = device;
        }

        public override int ReadTimeout { get; set; } = Timeout.Infinite;
        public override int WriteTimeout { get; set; } = Timeout.Infinite;

        internal void Send(byte[] report)
        {
            try
            {
                m_reports.Add(report);
            }
            catch (InvalidOperationException)
            {
                // Closed: nobody reads any more.
            }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            if (m_reports.IsAddingCompleted)
                throw new ObjectDisposedException(nameof(StandInStream));
            if (!m_reports.TryTake(out byte[] report, ReadTimeout))
            {
                if (m_reports.IsAddingCompleted)
                    throw new ObjectDisposedException(nameof(StandInStream));
                throw new TimeoutException();
            }
            int length = Math.Min(count, report.Length);
            Array.Copy(report, 0, buffer, offset, length);
            return length;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            var report = new byte[count];
            Array.Copy(buffer, offset, report, 0, count);
            m_device.Receive(report);
        }

        protected override void Dispose(bool disposing)
        {
            m_reports.CompleteAdding();
            base.Dispose(disposing);
        }

        public override void GetFeature(byte[] buffer, int offset, int count) => throw new NotSupportedException();
        public override void SetFeature(byte[] buffer, int offset, int count) => throw new NotSupportedException();
    }
}
