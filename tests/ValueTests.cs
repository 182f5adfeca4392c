/*
 * Unit tests for standalone value types, with no setup or device: report-rate bitmasks, LED effect
 * records of three feature versions, macro and directory-entry equality, and the byte and ushort
 * buffers. Most tests check that copies made by Clone or by copy constructors hold their own data,
 * by changing one side and asserting on the other.
 */
using System.Linq;
using garlanix.hidppio;
using Xunit;

namespace Tests
{
    public class ValueTests
    {
        [Fact]
        public void MaxReportRateWalksUpToTheFirstGap()
        {
            // 8, 4, 2 and 1 ms
            Assert.Equal(ReportRateExtended.REPORT_RATE_EXT_1_MS, new ReportRates(0x0F).getMaxReportRate());
            // 8 and 4 ms, then a gap below 1 ms and 500 us
            var gap = new ReportRates(0x1B);
            // getMaxReportRate walks the mask from bit 0 and stops at the first clear bit: 0x1B is
            // 11011 in binary, so clear bit 2 stops it at 4 ms even though bits 3 and 4 are set.
            Assert.Equal(ReportRateExtended.REPORT_RATE_EXT_4_MS, gap.getMaxReportRate());
            Assert.True(gap.hasReportRate(ReportRateExtended.REPORT_RATE_EXT_500_US));
            // hasReportRate tests a single bit, while isMaxReportRate is false here because the
            // walk ended at 4 ms.
            Assert.False(gap.isMaxReportRate(ReportRateExtended.REPORT_RATE_EXT_500_US));
            var none = new ReportRates(0);
            // With no bits set the walk stops at once and yields REPORT_RATE_EXT_INVALID.
            Assert.Equal(ReportRateExtended.REPORT_RATE_EXT_INVALID, none.getMaxReportRate());
            Assert.False(none.isValid());
        }

        [Fact]
        public void EffectRecordsOfEachLedFeatureVersion()
        {
            var effect8070 = new Feature8070.EffectDataCycling { period = 1000 };
            // 1000 is 0x03E8, stored big-endian in data bytes 5 and 6.
            Assert.Equal(new byte[] { 0x03, 0xE8 }, new[] { effect8070.data[5], effect8070.data[6] });
            var copy8070 = new Feature8070.EffectDataCycling(effect8070);
            copy8070.period = 5;
            Assert.Equal(1000, effect8070.period);

            var effect8071 = new Feature8071.EffectDataCycling { period = 0x0105 };
            // Period 0x0105 yields speed 5, its low byte.
            Assert.Equal(5, effect8071.speed);
            // Building a fixed effect from a cycling one sets the FIXED id, and zeroing data[6] of
            // the copy leaves the source period intact, so the constructor copies the data.
            var copy8071 = new Feature8071.EffectDataFixed(effect8071);
            Assert.Equal(Feature8071.EFFECT_ID.FIXED, copy8071.effect_id);
            copy8071.data[6] = 0;
            Assert.Equal(0x0105, effect8071.period);

            var effect0600 = new CentppFeature0600.EffectDataCycling { period = 300 };
            var copy0600 = new CentppFeature0600.EffectDataCycling(effect0600);
            Assert.Equal(300, copy0600.period);
            copy0600.period = 0;
            Assert.Equal(300, effect0600.period);
        }

        [Fact]
        public void MacrosCompareByBehaviourAndEntriesWithNulls()
        {
            var a = new Feature8100.OnboardMacro { button_behavior = Feature8100.BUTTON_BEHAVIOR.REMAPPING, remapping_opcode = Feature8100.REMAPPING_OPCODES.GENERIC_MOUSE_BUTTON, mouse_button = 1, key_code = 4 };
            var b = a.Clone();
            b.key_code = 5;
            // Equality for a mouse-button remapping ignores key_code, so these two are equal;
            // changing mouse_button breaks it.
            Assert.True(Feature8100.OnboardMacro.op_Equality(a, b));
            b.mouse_button = 2;
            Assert.False(Feature8100.OnboardMacro.op_Equality(a, b));
            // op_Assign copies b's fields into a, restoring equality.
            a.op_Assign(b);
            Assert.True(Feature8100.OnboardMacro.op_Equality(a, b));

            var entry = new Feature8100.OnboardProfileDirectoryEntry { sector = 2, enabled = true };
            Assert.True(Feature8100.OnboardProfileDirectoryEntry.op_Equality(entry, entry.Clone()));
            // Directory-entry equality handles nulls: one null side is unequal, and two nulls are
            // equal.
            Assert.False(Feature8100.OnboardProfileDirectoryEntry.op_Equality(entry, null));
            Assert.True(Feature8100.OnboardProfileDirectoryEntry.op_Equality(null, null));
            // A default-constructed info reports SECTOR_COUNT_RULE_INVALID.
            Assert.Equal(Feature8100.SECTOR_COUNT_RULE.SECTOR_COUNT_RULE_INVALID, new Feature8100.OnboardProfilesInfo().sector_count_rule);
        }

        [Fact]
        public void BuffersIndexCopyAndEnumerate()
        {
            var bytes = new ByteBuffer(3) { [0] = 1, [2] = 3 };
            // The clone is taken before bytes[1] changes and keeps 1, 0, 3; the unset index 1
            // reads as 0.
            var byteCopy = bytes.Clone();
            bytes[1] = 9;
            Assert.Equal(new byte[] { 1, 0, 3 }, byteCopy.ToArray());
            // Count() comes from LINQ, so this checks that the buffer enumerates its three
            // elements.
            Assert.Equal(3, bytes.Count());

            var shorts = new UShortBuffer(new ushort[] { 500, 1000 });
            var shortCopy = shorts.Clone();
            shorts[0] = 1;
            Assert.Equal(new ushort[] { 500, 1000 }, shortCopy.ToArray());
        }
    }
}
