using System.Collections.Generic;
using garlanix.hidppio;
using OnboardMemoryManager.Models;
using Xunit;

namespace Tests
{
    public class AppModelTests
    {
        [Fact]
        public void AClampedAnalogSettingIsStoredAndAnnouncedOnce()
        {
            var button = new AnalogButton { ClampActuationPoint = value => System.Math.Min(value, 90) };
            var changes = new List<string>();
            button.PropertyChanged += (sender, e) => changes.Add(e.PropertyName);
            button.ActuationPoint = 120;
            Assert.Equal(90, button.ActuationPoint);
            Assert.Equal(new[] { nameof(AnalogButton.ActuationPoint) }, changes);
            button.ActuationPoint = 90;
            button.HapticLevel = 0;
            Assert.Single(changes);
        }

        [Fact]
        public void AProfileShowsTheDevicesSettingsAndSavesChanges()
        {
            using var setup = new StandInSetup(4);
            var feature = setup.Dev.GetFeature<Feature8100>();
            var profile = new HIDProfile(feature, 1, setup.Device.ButtonCount);
            byte[] raw = setup.Device.Sector(1);
            Assert.Equal(raw[17] * 100u, profile.BunnyHoppingTimeout);
            Assert.Equal(setup.Device.ButtonCount, profile.AnalogButtons.Count);
            Assert.Equal(raw[158 + 4], profile.AnalogButtons[1].ActuationPoint);

            profile.BunnyHoppingTimeout = 800;
            profile.AnalogButtons[1].HapticLevel = 300;
            Assert.True(profile.Dirty);
            profile.Save();
            Assert.False(profile.Dirty);
            using var saved = feature.ReadProfile(1);
            Assert.Equal(8, saved.GetBunnyHoppingTimeout());
            Assert.Equal(255, saved.GetHapticLevel(1));
        }
    }
}
