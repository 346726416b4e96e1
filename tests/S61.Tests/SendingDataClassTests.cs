/*
 * Checks how MacroItemToBuff packs a macro into a 512-byte block: a big-endian repeat count in
 * bytes 0 and 1, then the steps, then zeros. A short step is a delay byte holding half the delay,
 * with bit 7 set for a release, then its value; a long step is 0x01 or 0x81, the value, and four
 * bytes from ChangeLongDelayTime.
 */
using System.Linq;
using S61.Cmd;
using Xunit;

namespace S61.Tests
{
    [Collection("Static")]
    public class SendingDataClassTests
    {
        private static Macro MakeMacro(int repeat, params LayerItem[] steps)
        {
            Macro macro = new Macro { RepeateTime = repeat };
            foreach (LayerItem step in steps)
            {
                macro.MacroItemData.MacroLayers.Add(step);
            }
            return macro;
        }

        private static LayerItem Step(int eventType, int keyValue, int delay, int x = 0, int y = 0)
        {
            return new LayerItem { EventType = eventType, KeyValue = keyValue, Delay = delay, PointX = x, PointY = y };
        }

        /// <summary>Checks the bytes after the repeat count, then the two-byte terminator and zero fill.</summary>
        private static void AssertEvents(byte[] block, byte[] events)
        {
            Assert.Equal(512, block.Length);
            Assert.Equal(events, block.Skip(2).Take(events.Length).ToArray());
            Assert.All(block.Skip(2 + events.Length), b => Assert.Equal(0, b));
        }

        [Fact]
        public void RepeatCount_BigEndian_ThenTerminator_UnknownTypesAddNothing()
        {
            // 300 is 0x012C, hence 0x01 then 0x2C; steps of type 1 and 6 write no bytes.
            byte[] block = SendingDataClass.MacroItemToBuff(MakeMacro(300, Step(1, 5, 100), Step(6, 5, 100)));

            Assert.Equal(0x01, block[0]);
            Assert.Equal(0x2C, block[1]);
            AssertEvents(block, new byte[0]);
        }

        [Theory]
        [InlineData(2, 0x41, 100, 50, 0x04)]   // key down, A through keyASCII
        [InlineData(3, 0x41, 100, 0xB2, 0x04)] // key up sets bit 7
        [InlineData(2, 0xA2, 20, 10, 0xE0)]    // Left Ctrl
        [InlineData(4, 240, 20, 10, 240)]      // mouse button down, value as is
        [InlineData(5, 240, 20, 0x8A, 240)]    // mouse button up
        [InlineData(8, 1, 30, 15, 1)]          // wheel
        [InlineData(9, 0, 254, 127, 0)]        // wheel, longest short delay
        [InlineData(2, 0x41, 4, 5, 0x04)]      // delay below 10 is raised to 10
        public void ShortForm_DelayByteThenValue(int type, int key, int delay, int first, int second)
        {
            LayerItem step = Step(type, key, delay);
            byte[] block = SendingDataClass.MacroItemToBuff(MakeMacro(1, step));

            AssertEvents(block, new[] { (byte)first, (byte)second });
            // The step's own Delay is checked too, since a delay under 10 is raised in the step
            // itself: 4 becomes 10 and encodes as 5.
            Assert.True(step.Delay >= 10);
        }

        [Theory]
        [InlineData(2, 0x41, 1000, 0x01, 0x04)]
        [InlineData(3, 0x41, 1000, 0x81, 0x04)]
        [InlineData(4, 241, 1000, 0x01, 241)]
        [InlineData(5, 241, 1000, 0x81, 241)]
        [InlineData(8, 1, 1000, 0x01, 1)]
        public void LongForm_TypeValueThenTimeBytes(int type, int key, int delay, int first, int second)
        {
            byte[] block = SendingDataClass.MacroItemToBuff(MakeMacro(1, Step(type, key, delay)));

            // Delay 1000 gives 00 01 01 F4: flag byte 1, then 500, half of 1000, as two big-endian
            // bytes.
            AssertEvents(block, new byte[] { (byte)first, (byte)second, 0x00, 0x01, 0x01, 0xF4 });
        }

        [Theory]
        [InlineData(40, new byte[] { 20, 0xFF, 0xFF, 0xFB, 0x01, 0x2C })]
        [InlineData(1000, new byte[] { 0x01, 0xFF, 0xFF, 0xFB, 0x01, 0x2C, 0x00, 0x01, 0x01, 0xF4 })]
        public void Point_NegativeCoordinates_TwosComplement(int delay, byte[] events)
        {
            // The point step writes 0xFF where other steps put their value, then X and Y as two
            // big-endian bytes each: -5 is FF FB and 300 is 01 2C.
            byte[] block = SendingDataClass.MacroItemToBuff(MakeMacro(1, Step(10, 0, delay, -5, 300)));

            AssertEvents(block, events);
        }

        [Fact]
        public void SeveralSteps_FollowEachOther()
        {
            byte[] block = SendingDataClass.MacroItemToBuff(MakeMacro(2, Step(2, 0x0D, 100), Step(3, 0x0D, 300)));

            Assert.Equal(0x00, block[0]);
            Assert.Equal(0x02, block[1]);
            // Enter down after 100 is short, 50 then 0x28; the release after 300 is long, 0x81 and
            // 0x28, then 150 as 00 96 after the flag bytes.
            AssertEvents(block, new byte[] { 50, 0x28, 0x81, 0x28, 0x00, 0x01, 0x00, 0x96 });
        }

        [Theory]
        [InlineData(1000, 0x00, 0x01, 0x01, 0xF4)]
        [InlineData(200, 0x00, 0x00, 0x00, 0x64)]
        [InlineData(255, 0x00, 0x01, 0x00, 0x7F)]
        [InlineData(140000, 0x00, 0x01, 0x11, 0x70)] // 70000 keeps only its low 16 bits
        public void ChangeLongDelayTime_FlagAndHalfSpan(int span, int b0, int b1, int b2, int b3)
        {
            // 140000 halves to 70000, 0x11170, whose low 16 bits give 11 70; 200 halves to 100
            // with flag byte 0, while 255 gives 127 with flag 1.
            Assert.Equal(new[] { (byte)b0, (byte)b1, (byte)b2, (byte)b3 }, SendingDataClass.ChangeLongDelayTime(span));
        }
    }
}
