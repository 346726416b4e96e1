/*
 * Checks that keyASCII.ToIndex, from virtual-key code to usage code, and ConvertKey.Dekey, back
 * again, undo each other for every mapped key and give 0 for the rest.
 */
using S61.Cmd;
using S61.SettingUI;
using Xunit;

namespace S61.Tests
{
    /// <summary>
    /// Not in the "Static" collection, so xUnit may run it alongside other test classes.
    /// </summary>
    public class KeyTableTests
    {
        [Theory]
        [InlineData(0x41, 0x04)] // A
        [InlineData(0x5A, 0x1D)] // Z
        [InlineData(0x30, 0x27)] // 0
        [InlineData(0x0D, 0x28)] // Enter
        [InlineData(0x7B, 0x45)] // F12
        [InlineData(0x26, 0x52)] // Up
        [InlineData(0x60, 0x62)] // Keypad 0
        [InlineData(0xA2, 0xE0)] // Left Ctrl
        [InlineData(0x5C, 0xE7)] // Right Win
        public void KnownKeys_MapBothWays(int vk, int usage)
        {
            Assert.Equal(usage, keyASCII.ToIndex((byte)vk));
            Assert.Equal(vk, ConvertKey.Dekey(usage));
        }

        [Fact]
        public void EveryMappedKey_RoundTrips_AndUnmappedGiveZero()
        {
            int mapped = 0;
            // All 256 byte values are tried; 104 map, and each must come back unchanged through
            // Dekey.
            for (int vk = 0; vk < 256; vk++)
            {
                byte usage = keyASCII.ToIndex((byte)vk);
                if (usage != 0)
                {
                    mapped++;
                    Assert.Equal(vk, ConvertKey.Dekey(usage));
                }
            }
            // The reverse pass checks each nonzero Dekey result against ToIndex, so neither
            // direction holds a mapping the other lacks.
            for (int usage = 1; usage < 256; usage++)
            {
                int vk = ConvertKey.Dekey(usage);
                if (vk != 0)
                {
                    Assert.Equal(usage, keyASCII.ToIndex((byte)vk));
                }
            }
            Assert.Equal(104, mapped);
            Assert.Equal(0, keyASCII.ToIndex(0x11)); // generic Ctrl has no usage
            Assert.Equal(0, ConvertKey.Dekey(0xE8));
        }
    }
}
