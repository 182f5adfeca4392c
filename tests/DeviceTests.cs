using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DeviceStandIn;
using garlanix.hidppio;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A provider over the stand-in device list with one device plugged in.
    /// </summary>
    public sealed class StandInSetup : IDisposable
    {
        public readonly StandInDeviceList List = new StandInDeviceList();
        public readonly StandInDevice Device;
        public readonly HidppDeviceProvider Provider;
        public DeviceBase Dev;

        public StandInSetup(byte profile_format = 4)
        {
            Device = new StandInDevice("/dev/standin0", profile_format);
            List.Add(Device);
            Provider = new HidppDeviceProvider(List);
            Provider.DeviceAdded += device => Dev = device;
        }

        public void Dispose() => Provider.Dispose();

        /// <summary>
        /// Waits for a callback that comes from the device's reader thread.
        /// </summary>
        public static T Await<T>(Action<Action<T>> subscribe)
        {
            var received = new TaskCompletionSource<T>();
            subscribe(value => received.TrySetResult(value));
            Assert.True(received.Task.Wait(TimeSpan.FromSeconds(5)), "no notification");
            return received.Task.Result;
        }
    }

    public class DeviceTests
    {
        [Fact]
        public void DevicesAreAnnouncedAsTheyComeAndGo()
        {
            using var setup = new StandInSetup();
            var added = new List<DeviceBase>();
            var removed = new List<DeviceBase>();
            setup.Provider.DeviceAdded += added.Add;
            setup.Provider.DeviceRemoved += removed.Add;
            Assert.Single(added);

            var second = new StandInDevice("/dev/standin1");
            setup.List.Add(second);
            Assert.Equal(2, added.Count);
            setup.List.Remove(second);
            Assert.Equal(new[] { added[1] }, removed);

            // Disposing again, after the provider did, and the provider twice, does nothing.
            removed[0].Dispose();
            setup.Provider.Dispose();
        }

        [Fact]
        public void FeaturesComeFromTheDeviceOncePerType()
        {
            using var setup = new StandInSetup();
            var feature = setup.Dev.GetFeature<CentppFeature0600>();
            Assert.Same(feature, setup.Dev.GetFeature<CentppFeature0600>());
            Assert.Equal(0x0600, feature.Descr.Id);
            Assert.Equal(setup.Device.FeatureIndex(0x0600), feature.Descr.Index);
            Assert.Equal(1, feature.Descr.Version);
            Assert.Equal((byte)FeatureOptions.ENGINEERING_HIDDEN, feature.Descr.Options);
            Assert.Same(setup.Dev, feature.Dev);
        }

        [Fact]
        public void AFeatureTheDeviceLacksIsRefused()
        {
            using var setup = new StandInSetup();
            setup.Device.RemoveFeature(0x8061);
            var error = Assert.ThrowsAny<Exception>(() => setup.Dev.GetFeature<Feature8061>());
            Assert.IsType<NotSupportedException>(error.GetBaseException());
            Assert.NotNull(setup.Dev.GetFeature<Feature8070>());
        }

        [Fact]
        public void NotificationsRaiseTheFeaturesEvents()
        {
            using var setup = new StandInSetup();
            var onboard = setup.Dev.GetFeature<Feature8100>();
            Assert.Equal(2, StandInSetup.Await<int>(handler => { onboard.OnProfileActivateBroadcast += handler; setup.Device.Notify(0x8100, 0, 2); }));
            Assert.Equal(4, StandInSetup.Await<int>(handler => { onboard.OnActiveResolutionChangeBroadcast += handler; setup.Device.Notify(0x8100, 1, 4); }));

            var led8070 = setup.Dev.GetFeature<Feature8070>();
            var sync = StandInSetup.Await<Feature8070.SyncEffectEvent>(handler => { led8070.OnSyncEffectBroadcast += handler; setup.Device.Notify(0x8070, 0, 0, 3, 9); });
            Assert.Equal((Feature8070.SyncEffectEvent.ZONE_CONTROL.ALL, 3, 9), (sync.zone_control, sync.zone_index, sync.effect_counter));

            var led8071 = setup.Dev.GetFeature<Feature8071>();
            var sync8071 = StandInSetup.Await<Feature8071.EffectSyncEvent>(handler => { led8071.OnEffectSyncBroadcast += handler; setup.Device.Notify(0x8071, 0, 1, 7); });
            Assert.Equal((1, 7), (sync8071.rgb_cluster_index, sync8071.effect_counter));
            var activity8071 = StandInSetup.Await<Feature8071.UserActivityEvent>(handler => { led8071.OnUserActivityBroadcast += handler; setup.Device.Notify(0x8071, 1, 1); });
            Assert.Equal(Feature8071.UserActivityEvent.ACTIVITY_TYPE.USER_ACTIVITY_DETECTED, activity8071.activity_type);

            var led0600 = setup.Dev.GetFeature<CentppFeature0600>();
            var sync0600 = StandInSetup.Await<CentppFeature0600.EffectSyncEvent>(handler => { led0600.OnEffectSyncBroadcast += handler; setup.Device.Notify(0x0600, 0, 2, 8); });
            Assert.Equal((2, 8), (sync0600.rgb_cluster_index, sync0600.effect_counter));
            var activity0600 = StandInSetup.Await<CentppFeature0600.UserActivityEvent>(handler => { led0600.OnUserActivityBroadcast += handler; setup.Device.Notify(0x0600, 1, 1); });
            Assert.Equal(CentppFeature0600.UserActivityEvent.ACTIVITY_TYPE.USER_ACTIVITY_DETECTED, activity0600.activity_type);
        }

        [Fact]
        public void LinkChangesAreAnnounced()
        {
            using var setup = new StandInSetup();
            Assert.False(StandInSetup.Await<bool>(handler => { setup.Dev.ConnectionChanged += (device, connected) => handler(connected); setup.Device.NotifyConnection(false); }));
            var back = StandInSetup.Await<bool>(handler => { setup.Dev.ConnectionChanged += (device, connected) => { if (connected) handler(connected); }; setup.Device.NotifyConnection(true); });
            Assert.True(back);
        }
    }
}
