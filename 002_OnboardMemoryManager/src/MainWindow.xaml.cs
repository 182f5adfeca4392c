using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using garlanix.hidppio;
using OnboardMemoryManager.Models;

namespace OnboardMemoryManager
{
    /// <summary>
    /// Watches the devices, shows the profiles of the first one with onboard profiles and saves
    /// the changed ones.
    /// </summary>
    public partial class MainWindow : Window
    {
        private readonly HidppDeviceProvider _provider;
        private DeviceBase _device;

        public MainWindow()
        {
            InitializeComponent();
            _provider = new HidppDeviceProvider();
            // Devices are announced on the device layer's threads.
            _provider.DeviceAdded += device => Dispatcher.BeginInvoke(new Action(() => ShowDevice(device)));
            _provider.DeviceRemoved += device => Dispatcher.BeginInvoke(new Action(() => ForgetDevice(device)));
            Closed += (sender, e) => _provider.Dispose();
        }

        private void ShowDevice(DeviceBase device)
        {
            if (_device != null)
                return;
            try
            {
                var feature = device.GetFeature<Feature8100>();
                var info = feature.GetOnboardProfilesInfo();
                Profiles.ItemsSource = feature.GetProfileDirectory().values
                    .Where(entry => entry.enabled)
                    .Select(entry => new HIDProfile(feature, entry.sector, info.button_count))
                    .ToList();
                Profiles.SelectedIndex = 0;
                _device = device;
                Status.Text = "Device connected.";
            }
            catch (Exception error)
            {
                Status.Text = "The device's profiles cannot be read: " + (error.InnerException ?? error).Message;
            }
        }

        private void ForgetDevice(DeviceBase device)
        {
            if (device != _device)
                return;
            _device = null;
            Profiles.ItemsSource = null;
            Status.Text = "Waiting for a device…";
        }

        private void OnSave(object sender, RoutedEventArgs e)
        {
            try
            {
                foreach (HIDProfile profile in (Profiles.ItemsSource as IEnumerable<HIDProfile>) ?? Enumerable.Empty<HIDProfile>())
                {
                    if (profile.Dirty)
                        profile.Save();
                }
                Status.Text = "Saved.";
            }
            catch (Exception error)
            {
                Status.Text = "Saving failed: " + error.Message;
            }
        }
    }
}
