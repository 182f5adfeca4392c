/*
 * Checks onboard-profile handling against a setup whose Device exposes raw sector bytes: each test
 * builds a setup for one profile format, gets Feature8100 from setup.Dev, reads a profile, and
 * compares its getters with the bytes in Device.Sector. Setter changes are persisted by passing
 * the profile back to WriteProfile and reading the sector again. The profile object holds its own
 * bytes until it is disposed, which the clone test relies on. The two constants pick either the
 * newer layout, with bunny-hopping and analog-button components, or the classic layout with
 * dpi_v1.
 */
using System;
using System.IO;
using garlanix.hidppio;
using garlanix.hidppio.errors;
using garlanix.hidppio.onboard_profiles;
using Xunit;

namespace Tests
{
    public class OnboardProfileTests
    {
        /// <summary>
        /// Format selectors passed to the setup: HARPY yields the layout checked by the first two
        /// tests, and PROTOSS_HYJAL the classic one.
        /// </summary>
        private const byte HARPY = 4, PROTOSS_HYJAL = 1;

        [Fact]
        public void ReadsTheProfilesAndEachSetting()
        {
            using var setup = new StandInSetup(HARPY);
            var onboard = setup.Dev.GetFeature<Feature8100>();
            var info = onboard.GetOnboardProfilesInfo();
            // The info reports 16 sectors of 255 bytes and 6 buttons, so valid button indexes for
            // the per-button getters run from 0 to 5, which the second test relies on.
            Assert.Equal((Feature8100.PROFILE_FORMAT.PROFILE_FORMAT_HARPY, 255, 16, 6), (info.profile_format, info.sector_size, info.sector_count, info.button_count));
            var directory = onboard.GetProfileDirectory().values;
            Assert.Equal(new[] { 1, 2, 3 }, new[] { directory[0].sector, directory[1].sector, directory[2].sector });

            // directory[1].sector is 2, so profile and raw both refer to sector 2; multi-byte
            // fields are big-endian, e.g. the default DPI is raw[2] as high byte and raw[3] as low
            // byte.
            using var profile = onboard.ReadProfile(directory[1].sector);
            byte[] raw = setup.Device.Sector(2);
            Assert.Equal((ReportRateExtended)raw[0], profile.GetReportRateWireless());
            Assert.Equal((ReportRateExtended)raw[1], profile.GetReportRateWired());
            Assert.Equal((raw[2] << 8 | raw[3], raw[4] << 8 | raw[5]), (profile.GetDpiDefaultResolution(), profile.GetDpiShiftResolution()));
            Assert.Equal(raw[10] << 8 | raw[11], profile.GetWriteCounter());
            Assert.Equal(raw[12] << 8 | raw[13], profile.GetPowerSaveTimeout());
            Assert.Equal(raw[14] << 8 | raw[15], profile.GetPowerOffTimeout());
            Assert.Equal(raw[16], (byte)profile.GetLightingFlags());
            Assert.Equal(raw[17], profile.GetBunnyHoppingTimeout());
            // The passive effect of cluster 1 keeps its effect id at byte 147 with its data array
            // right after it, so data[9] sits at byte 157.
            var cluster = profile.GetCluster1Passive();
            Assert.Equal((Feature8071.EFFECT_ID)raw[147], cluster.effect_id);
            Assert.Equal(raw[157], cluster.data[9]);
            // Analog buttons from byte 158, four bytes each: button 2 at 166.
            Assert.Equal(raw[166], profile.GetActuationPoint(2));
            Assert.Equal(raw[167], profile.GetRapidTriggerSensitivity(2));
            Assert.Equal(raw[168] != 0, profile.GetRapidTriggerEnable(2));
            Assert.Equal(raw[169], profile.GetHapticLevel(2));
        }

        [Fact]
        public void ChangedSettingsAreWrittenToTheDevice()
        {
            using var setup = new StandInSetup(HARPY);
            var onboard = setup.Dev.GetFeature<Feature8100>();
            // The inner block disposes the edited profile before the sector is read again, so the
            // assertions below see only what WriteProfile stored.
            using (var profile = onboard.ReadProfile(1))
            {
                profile.SetReportRateWired(ReportRateExtended.REPORT_RATE_EXT_125_US);
                profile.SetReportRateWireless(ReportRateExtended.REPORT_RATE_EXT_1_MS);
                profile.SetDpiDefaultResolution(400);
                profile.SetDpiShiftResolution(800);
                profile.SetWriteCounter(258);
                profile.SetPowerSaveTimeout(300);
                profile.SetPowerOffTimeout(600);
                // 0x1FF does not fit the lighting-flags byte; the read-back below expects 0xFF,
                // keeping only the low eight bits.
                profile.SetLightingFlags(0x1FF);
                profile.SetBunnyHoppingTimeout(7);
                profile.SetActuationPoint(40, 5);
                profile.SetRapidTriggerSensitivity(3, 5);
                profile.SetRapidTriggerEnable(true, 5);
                profile.SetHapticLevel(2, 5);
                profile.SetCluster0Active(new Feature8071.EffectDataCycling { period = 1000 });
                onboard.WriteProfile(1, profile);
            }
            using var again = onboard.ReadProfile(1);
            Assert.Equal(ReportRateExtended.REPORT_RATE_EXT_125_US, again.GetReportRateWired());
            Assert.Equal(ReportRateExtended.REPORT_RATE_EXT_1_MS, again.GetReportRateWireless());
            Assert.Equal((400, 800), (again.GetDpiDefaultResolution(), again.GetDpiShiftResolution()));
            Assert.Equal((258, 300, 600), (again.GetWriteCounter(), again.GetPowerSaveTimeout(), again.GetPowerOffTimeout()));
            Assert.Equal((byte)0xFF, again.GetLightingFlags());
            Assert.Equal(7, again.GetBunnyHoppingTimeout());
            Assert.Equal((40, 3, true, 2), (again.GetActuationPoint(5), again.GetRapidTriggerSensitivity(5), again.GetRapidTriggerEnable(5), again.GetHapticLevel(5)));
            var effect = new Feature8071.EffectDataCycling(again.GetCluster0Active());
            Assert.Equal(1000, effect.period);
            // 258 is 0x0102, stored big-endian at bytes 10 and 11 of sector 1.
            Assert.Equal(new byte[] { 0x01, 0x02 }, setup.Device.Sector(1)[10..12]);
            // Index 6 is one past the six buttons reported by the info, so the getter throws
            // instead of returning a value.
            Assert.Throws<ArgumentOutOfRangeException>(() => again.GetActuationPoint(6));
        }

        [Fact]
        public void TheClassicFamilyReadsDpiV1AndLacksTheNewerComponents()
        {
            using var setup = new StandInSetup(PROTOSS_HYJAL);
            var onboard = setup.Dev.GetFeature<Feature8100>();
            using var profile = onboard.ReadProfile(1);
            byte[] raw = setup.Device.Sector(1);
            // In the classic layout the report rate takes byte 0, so the default and shift DPI sit
            // at bytes 1-2 and 3-4, one byte earlier than the newer layout's 2-3 and 4-5.
            Assert.Equal((raw[1] << 8 | raw[2], raw[3] << 8 | raw[4]), (profile.GetDpiDefaultResolution(), profile.GetDpiShiftResolution()));
            profile.SetDpiShiftResolution(1600);
            Assert.Equal(1600, profile.GetDpiShiftResolution());
            Assert.Equal((ReportRate)raw[0], profile.GetReportRate());
            profile.SetReportRate(ReportRate.REPORT_RATE_2_MS);
            Assert.Equal(ReportRate.REPORT_RATE_2_MS, profile.GetReportRate());
            Assert.Equal(raw[8], (byte)profile.GetPowerMode());
            Assert.Equal(raw[9] != 0, profile.GetAngleSnapping());
            // Toggling flips which byte-9 check holds, so the test works whichever value the
            // sector started with.
            profile.SetAngleSnapping(!profile.GetAngleSnapping());
            Assert.Equal(raw[9] == 0, profile.GetAngleSnapping());

            // Components that the classic formats lack: fallbacks, and setters that change nothing.
            Assert.False(profile.HasComponent(ComponentId.bunny_hopping));
            Assert.False(profile.HasComponent(ComponentId.analog_button));
            Assert.True(profile.HasComponent(ComponentId.side_power_save));
            Assert.Equal(ReportRateExtended.REPORT_RATE_EXT_INVALID, profile.GetReportRateWired());
            Assert.Equal(255, profile.GetBunnyHoppingTimeout());
            Assert.Equal(255, profile.GetActuationPoint(0));
            Assert.Equal(0, profile.GetWriteCounter());
            Assert.Equal(Feature8071.EFFECT_ID.EFFECT_ID_DISABLED, profile.GetCluster0Active().effect_id);
            // The clone snapshots the profile before the setters run; writing the edited profile
            // to sector 1 and the snapshot to sector 2, then comparing the sectors apart from
            // their final two bytes, shows the setters for missing components changed nothing.
            using var before = profile.Clone();
            profile.SetBunnyHoppingTimeout(3);
            profile.SetWriteCounter(9);
            profile.SetCluster0Active(new Feature8071.EffectDataFixed());
            onboard.WriteProfile(1, profile);
            onboard.WriteProfile(2, before);
            Assert.Equal(setup.Device.Sector(2)[..^2], setup.Device.Sector(1)[..^2]);
        }

        [Fact]
        public void TheNewerFamilyHasItsComponents()
        {
            using var setup = new StandInSetup(HARPY);
            using var profile = setup.Dev.GetFeature<Feature8100>().ReadProfile(1);
            Assert.True(profile.HasComponent(ComponentId.bunny_hopping));
            Assert.True(profile.HasComponent(ComponentId.analog_button));
            Assert.False(profile.HasComponent(ComponentId.dpi_v1));
            // The mirror case of the classic test: getters for classic-only components fall back
            // to REPORT_RATE_INVALID and false.
            Assert.Equal(ReportRate.REPORT_RATE_INVALID, profile.GetReportRate());
            Assert.False(profile.GetAngleSnapping());
        }

        [Fact]
        public void ACloneKeepsItsOwnBytes()
        {
            using var setup = new StandInSetup(HARPY);
            // No using here, because the test disposes the profile itself to check use after
            // disposal.
            var profile = setup.Dev.GetFeature<Feature8100>().ReadProfile(1);
            profile.SetBunnyHoppingTimeout(5);
            // The clone is taken while the timeout is 5; the later set and the Dispose of the
            // original leave it at 5, so the two share no bytes.
            using var clone = profile.Clone();
            profile.SetBunnyHoppingTimeout(9);
            profile.Dispose();
            Assert.Equal(5, clone.GetBunnyHoppingTimeout());
            Assert.Throws<InvalidOperationException>(() => profile.GetBunnyHoppingTimeout());
        }

        [Fact]
        public void DeviceAndDataErrorsAreReported()
        {
            using var setup = new StandInSetup(HARPY);
            var onboard = setup.Dev.GetFeature<Feature8100>();
            // Flipping every bit of one byte inside sector 3 makes ReadProfile reject the sector
            // with InvalidDataException instead of returning a profile.
            setup.Device.Sector(3)[100] ^= 0xFF;
            Assert.Throws<InvalidDataException>(() => onboard.ReadProfile(3));
            // The device refuses sector 16, and the ResponseError carries error code 3 together
            // with the request and response frames as hyphen-separated hex strings.
            var error = Assert.Throws<ResponseError>(() => onboard.ReadProfile(16));
            Assert.Equal(0x03, error.ErrorCode);
            Assert.StartsWith("11-FF-", error.Request);
            Assert.StartsWith("11-FF-FF-", error.Response);
        }
    }
}
