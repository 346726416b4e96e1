/*
 * Checks the tables FunctionClass builds from the loaded language, its slider-to-register mapping
 * and its two default 33-byte light blocks. The table tests first call LoadTables, so each name
 * they compare comes from MyXml.liCurrentLan for the language just loaded. The "Static" collection
 * makes xUnit run these tests one at a time with the other classes that change shared static
 * state.
 */
using System;
using System.Linq;
using S61.Cmd;
using Xunit;

namespace S61.Tests
{
    [Collection("Static")]
    public class FunctionClassTests
    {
        /// <summary>
        /// Builds the three tables the way the start does, from a freshly loaded language.
        /// </summary>
        private static void LoadTables(string language)
        {
            // Fails at once if the language does not load, since every name below is read from the
            // loaded texts.
            Assert.True(MyXml.LoadLanguage(language));
            // Each table is emptied before its Get call so the checks see only the entries built
            // for this language.
            FunctionClass.OriginalKeyCodeList.Clear();
            FunctionClass.FunctionNameListMouse.Clear();
            FunctionClass.FunctionNameList.Clear();
            FunctionClass.GetOriginalKeyCodeList();
            FunctionClass.GetFunctionNameListMouse();
            FunctionClass.GetFunctionNameList();
        }

        [Theory]
        [InlineData("Chinese")]
        [InlineData("English")]
        [InlineData("Korean")]
        public void Tables_TakeTheLoadedLanguage(string language)
        {
            LoadTables(language);

            // The keys are sorted before comparing, so only the set 0 to 56, 57 entries, is
            // checked, not their order.
            Assert.Equal(Enumerable.Range(0, 57), FunctionClass.FunctionNameListMouse.Keys.OrderBy(k => k));
            Assert.All(FunctionClass.FunctionNameListMouse.Values, f => Assert.False(string.IsNullOrEmpty(f.Name)));
            Assert.Equal(9, FunctionClass.OriginalKeyCodeList.Count);
            // No sort here: FunctionNameList must give its keys in the order 0 to 44 as well as
            // hold that set.
            Assert.Equal(Enumerable.Range(0, 45), FunctionClass.FunctionNameList.Keys);
            Assert.Equal(MyXml.liCurrentLan[8], FunctionClass.OriginalKeyCodeList[0].Name);
            Assert.Equal(MyXml.liCurrentLan[11], FunctionClass.OriginalKeyCodeList[4].Name);
        }

        /// <summary>
        /// The defaults KeyMain gives each key (0, 1, 2, 4, 3, 8, 9, 41, 42), the DPI entry 42
        /// ShowCmd fills, the icon entries, and 56 for keyboard commands.
        /// </summary>
        [Theory]
        [InlineData(0, new byte[] { 0x01, 0x00, 0xf0, 0x00 }, 8)]
        [InlineData(1, new byte[] { 0x01, 0x00, 0xf1, 0x00 }, 9)]
        [InlineData(2, new byte[] { 0x01, 0x00, 0xf2, 0x00 }, 10)]
        [InlineData(3, new byte[] { 0x01, 0x00, 0xf4, 0x00 }, 11)]
        [InlineData(4, new byte[] { 0x01, 0x00, 0xf3, 0x00 }, 12)]
        [InlineData(7, new byte[] { 0x08, 0xf0, 0x19, 0x05 }, 19)]
        [InlineData(10, new byte[] { 0x07, 0x00, 0x03, 0x00 }, 13)]
        [InlineData(24, new byte[] { 0x03, 0x00, 0xb6, 0x00 }, 41)]
        [InlineData(33, new byte[] { 0x03, 0x00, 0x94, 0x01 }, 32)]
        [InlineData(40, new byte[] { 0x03, 0x00, 0x8a, 0x01 }, 161)]
        [InlineData(55, new byte[] { 0x03, 0x00, 0x23, 0x02 }, 162)]
        public void FunctionNameListMouse_CodeAndNameAt(int key, byte[] code, int textId)
        {
            // The expected name is read back from the same text list, so the check holds whatever
            // the wording of each id.
            LoadTables("English");

            Assert.Equal(code, FunctionClass.FunctionNameListMouse[key].code);
            Assert.Equal(MyXml.liCurrentLan[textId], FunctionClass.FunctionNameListMouse[key].Name);
        }

        [Theory]
        [InlineData(8, new byte[] { 0x07, 0x00, 0x01, 0x00 }, "DPI+")]
        [InlineData(9, new byte[] { 0x07, 0x00, 0x02, 0x00 }, "DPI-")]
        [InlineData(41, new byte[] { 0x09, 0x00, 0x01, 0x00 }, "灯光切换")]
        [InlineData(42, new byte[] { 0x0a, 0x00, 0x09, 0x00 }, "快速DPI")]
        [InlineData(56, new byte[] { 0x01, 0x00, 0x00, 0x00 }, "热键")]
        public void FunctionNameListMouse_FixedNames(int key, byte[] code, string name)
        {
            // Korean is loaded, yet these entries carry the fixed strings in the data, so their
            // names do not follow the language.
            LoadTables("Korean");

            Assert.Equal(code, FunctionClass.FunctionNameListMouse[key].code);
            Assert.Equal(name, FunctionClass.FunctionNameListMouse[key].Name);
        }

        [Theory]
        [InlineData(0, 4)]
        [InlineData(10, 27)]
        [InlineData(60, 140)]
        [InlineData(61, 144)]
        public void MG635UAChangeDpiData_MapsSliderToRegister(int bar, int register)
        {
            // Only these four pairs are asserted; no formula linking position and register is
            // checked.
            Assert.Equal(register, FunctionClass.MG635UAChangeDpiData(bar));
        }

        [Theory]
        [InlineData(-1)]
        [InlineData(62)]
        public void MG635UAChangeDpiData_OutsideTheSlider_Throws(int bar)
        {
            // Positions 0 to 61 are valid; -1 and 62, one past each end, fall outside the array
            // and throw instead of being clamped.
            Assert.Throws<IndexOutOfRangeException>(() => FunctionClass.MG635UAChangeDpiData(bar));
        }

        [Fact]
        public void GetDefaultLightByte_Layout()
        {
            byte[] light = FunctionClass.GetDefaultLightByte();

            Assert.Equal(33, light.Length);
            // Mode 2, speed 1, brightness 1, light on, LED slot 5.
            Assert.Equal(new byte[] { 0x00, 0x02, 0x01, 0x01, 0x00 }, light.Take(5));
            // Byte 26 is the only byte checked between the fixed bytes 5 to 12 and the zero tail
            // from 27; bytes 13 to 25 are not checked.
            Assert.Equal(0x05, light[26]);
            Assert.Equal(new byte[] { 0x3F, 0x00, 0x00, 0x3F, 0x00, 0x2F, 0x3F, 0x1F }, light.Skip(5).Take(8));
            Assert.All(light.Skip(27), b => Assert.Equal(0, b));
        }

        [Fact]
        public void GetDefault7Color_Layout()
        {
            byte[] colors = FunctionClass.GetDefault7Color();

            Assert.Equal(33, colors.Length);
            byte[][] expected =
            {
                new byte[] { 0x3f, 0x3f, 0x3f }, new byte[] { 0x3f, 0x00, 0x00 }, new byte[] { 0x00, 0x3f, 0x00 },
                new byte[] { 0x00, 0x00, 0x3f }, new byte[] { 0x3f, 0x00, 0x3f }, new byte[] { 0x3f, 0x3f, 0x00 },
                new byte[] { 0x00, 0x3f, 0x3f }
            };
            // Each color is a four-byte group at 4 × i: a zero, then three values; for i = 6 that
            // is the zero at 24 and the values at 25 to 27.
            for (int i = 0; i < 7; i++)
            {
                Assert.Equal(expected[i], colors.Skip(1 + 4 * i).Take(3));
                Assert.Equal(0, colors[4 * i]);
            }
            // Bytes 28 to 32, after the seventh group, stay zero.
            Assert.All(colors.Skip(28), b => Assert.Equal(0, b));
        }
    }
}
