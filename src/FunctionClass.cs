/*
 * Static lookup tables pairing four-byte function codes with display names, plus helpers that
 * return default buffers, a default colour list and an index-to-value table. The Get* fill methods
 * add entries to shared static collections, so callers run each one once after the language
 * strings in MyXml.liCurrentLan are loaded; the names are copied in at that moment. The
 * byte-buffer and colour helpers allocate a new object on every call and touch no shared state.
 * MG635UAChangeDpiData maps a bar position to a number through a fixed 62-entry table.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Media;
using S61.Cmd;

namespace S61
{
    /// <summary>
    /// Holds only static members, so all callers in the process share the same tables.
    /// </summary>
    public class FunctionClass
    {
        /// <summary>
        /// Ordered list of code and name pairs filled by GetOriginalKeyCodeList, so an entry's
        /// position is its identity; it starts empty until that method runs.
        /// </summary>
        public static List<Function> OriginalKeyCodeList = new List<Function>();
        /// <summary>
        /// One code and name pair. Because it is a struct, copying it copies the array reference,
        /// not the bytes, so changing code[i] through a copy changes the stored entry.
        /// </summary>
        public struct Function
        {
            /// <summary>
            /// Always four bytes in the entries built here.
            /// </summary>
            public byte[] code;
            /// <summary>
            /// Either a string taken from MyXml.liCurrentLan when the table was filled, or a
            /// literal that stays the same in every language.
            /// </summary>
            public string Name;
        }
        public static List<byte[]> FunctionList = new List<byte[]>();
        /// <summary>
        /// Key-to-name table filled by GetFunctionNameList with consecutive keys 0 to 44.
        /// </summary>
        public static Dictionary<int, string> FunctionNameList = new Dictionary<int, string>();

        /// <summary>
        /// Key-to-entry table filled by GetFunctionNameListMouse with consecutive keys 0 to 56, so
        /// a key equals its insertion order.
        /// </summary>
        public static Dictionary<int, Function> FunctionNameListMouse = new Dictionary<int, Function>();
        /// <summary>
        /// Appends nine entries without clearing the list first, so a second call leaves every
        /// entry in it twice. liCurrentLan must already be loaded, because the names are read once
        /// here.
        /// </summary>
        public static void GetOriginalKeyCodeList()
        {
            // The entries named from liCurrentLan[8] to [12] have byte 2 values f0, f1, f2, f4 and
            // f3, in that order. GetFunctionNameListMouse pairs the same byte 2 values with the
            // same names but uses a different first byte.
            OriginalKeyCodeList.Add(new Function() { code = new byte[] { 0x02, 0x00, 0xf0, 0x00 }, Name = MyXml.liCurrentLan[8] });
            OriginalKeyCodeList.Add(new Function() { code = new byte[] { 0x02, 0x00, 0xf1, 0x00 }, Name = MyXml.liCurrentLan[9] });
            OriginalKeyCodeList.Add(new Function() { code = new byte[] { 0x02, 0x00, 0xf2, 0x00 }, Name = MyXml.liCurrentLan[10] });
            // Literal names such as this one do not change when the language list changes.
            OriginalKeyCodeList.Add(new Function() { code = new byte[] { 0x06, 0x00, 0x02, 0x00 }, Name = "DPI-" });
            OriginalKeyCodeList.Add(new Function() { code = new byte[] { 0x02, 0x00, 0xf4, 0x00 }, Name = MyXml.liCurrentLan[11] });
            OriginalKeyCodeList.Add(new Function() { code = new byte[] { 0x02, 0x00, 0xf3, 0x00 }, Name = MyXml.liCurrentLan[12] });
            OriginalKeyCodeList.Add(new Function() { code = new byte[] { 0x06, 0x00, 0x01, 0x00 }, Name = "DPI+" });
            // This entry and the next use the same bytes and names as keys 41 and 42 of
            // FunctionNameListMouse.
            OriginalKeyCodeList.Add(new Function() { code = new byte[] { 0x09, 0x00, 0x01, 0x00 }, Name = "灯光切换" });
            OriginalKeyCodeList.Add(new Function() { code = new byte[] { 0x0a, 0x00, 0x09, 0x00 }, Name = "快速DPI" });
        }
        /// <summary>
        /// Uses Dictionary.Add, so a second call throws ArgumentException on key 0 after the first
        /// call has filled the table. It reads liCurrentLan at indices up to 162, so that list must
        /// hold at least 163 entries.
        /// </summary>
        public static void GetFunctionNameListMouse()
        {
            // Keys 0 to 4 keep the f0, f1, f2, f4, f3 order and the name indices 8 to 12 used in
            // OriginalKeyCodeList.
            FunctionNameListMouse.Add(0, new Function() { code = new byte[] { 0x01, 0x00, 0xf0, 0 }, Name = MyXml.liCurrentLan[8] });
            FunctionNameListMouse.Add(1, new Function() { code = new byte[] { 0x01, 0x00, 0xf1, 0 }, Name = MyXml.liCurrentLan[9] });
            FunctionNameListMouse.Add(2, new Function() { code = new byte[] { 0x01, 0x00, 0xf2, 0 }, Name = MyXml.liCurrentLan[10] });
            FunctionNameListMouse.Add(3, new Function() { code = new byte[] { 0x01, 0x00, 0xf4, 0 }, Name = MyXml.liCurrentLan[11] });
            FunctionNameListMouse.Add(4, new Function() { code = new byte[] { 0x01, 0x00, 0xf3, 0 }, Name = MyXml.liCurrentLan[12] });
            FunctionNameListMouse.Add(5, new Function() { code = new byte[] { 0x04, 0x00, 0x01, 0 }, Name = MyXml.liCurrentLan[17] });
            FunctionNameListMouse.Add(6, new Function() { code = new byte[] { 0x04, 0x00, 0x02, 0 }, Name = MyXml.liCurrentLan[18] });
            // Keys 7, 53 and 54 share the first three bytes 08 f0 19 and differ only in the last
            // byte: 05, 07 and 0b.
            FunctionNameListMouse.Add(7, new Function() { code = new byte[] { 0x08, 0xf0, 0x19, 0x05 }, Name = MyXml.liCurrentLan[19] });
            // Keys 8 to 10 share the first byte 07 and differ in the third byte: 01, 02 and 03.
            FunctionNameListMouse.Add(8, new Function() { code = new byte[] { 0x07, 0x00, 0x01, 0 }, Name = "DPI+" });
            FunctionNameListMouse.Add(9, new Function() { code = new byte[] { 0x07, 0x00, 0x02, 0 }, Name = "DPI-" });
            FunctionNameListMouse.Add(10, new Function() { code = new byte[] { 0x07, 0x00, 0x03, 0 }, Name = MyXml.liCurrentLan[13] });
            FunctionNameListMouse.Add(11, new Function() { code = new byte[] { 0x00, 0xe2, 0x09, 0x3d }, Name = MyXml.liCurrentLan[157] });
            FunctionNameListMouse.Add(12, new Function() { code = new byte[] { 0x00, 0xe2, 0x2c, 0x1b }, Name = MyXml.liCurrentLan[29] });
            FunctionNameListMouse.Add(13, new Function() { code = new byte[] { 0x00, 0xe2, 0x2c, 0x11 }, Name = MyXml.liCurrentLan[30] });
            FunctionNameListMouse.Add(14, new Function() { code = new byte[] { 0x00, 0xe3, 0x07, 0x00 }, Name = MyXml.liCurrentLan[158] });
            FunctionNameListMouse.Add(15, new Function() { code = new byte[] { 0x00, 0xe0, 0xe1, 0x2b }, Name = MyXml.liCurrentLan[159] });
            FunctionNameListMouse.Add(16, new Function() { code = new byte[] { 0x00, 0xe0, 0x2b, 0x00 }, Name = MyXml.liCurrentLan[160] });
            FunctionNameListMouse.Add(17, new Function() { code = new byte[] { 0x00, 0xe0, 0x2e, 0x00 }, Name = MyXml.liCurrentLan[26] });
            FunctionNameListMouse.Add(18, new Function() { code = new byte[] { 0x00, 0xe0, 0x2d, 0x00 }, Name = MyXml.liCurrentLan[27] });
            FunctionNameListMouse.Add(19, new Function() { code = new byte[] { 0x00, 0xe0, 0x27, 0x00 }, Name =  MyXml.liCurrentLan[28]});
            FunctionNameListMouse.Add(20, new Function() { code = new byte[] { 0x00, 0xe0, 0x06, 0x00 }, Name = MyXml.liCurrentLan[22] });
            FunctionNameListMouse.Add(21, new Function() { code = new byte[] { 0x00, 0xe0, 0x1b, 0x00 }, Name = MyXml.liCurrentLan[21] });
            FunctionNameListMouse.Add(22, new Function() { code = new byte[] { 0x00, 0xe0, 0x19, 0x00 }, Name = MyXml.liCurrentLan[23] });
            FunctionNameListMouse.Add(23, new Function() { code = new byte[] { 0x00, 0xe0, 0x1d, 0x00 }, Name = MyXml.liCurrentLan[24] });
            // Keys 24 to 33, 40 and 55 all start with 03 00. Bytes 2 and 3 vary, and byte 3 is
            // non-zero in 31 to 33, 40 and 55.
            FunctionNameListMouse.Add(24, new Function() { code = new byte[] { 0x03, 0x00, 0xb6, 0x00 }, Name = MyXml.liCurrentLan[41] });
            FunctionNameListMouse.Add(25, new Function() { code = new byte[] { 0x03, 0x00, 0xb5, 0x00 }, Name = MyXml.liCurrentLan[42] });
            FunctionNameListMouse.Add(26, new Function() { code = new byte[] { 0x03, 0x00, 0xcd, 0x00 }, Name = MyXml.liCurrentLan[39] });
            FunctionNameListMouse.Add(27, new Function() { code = new byte[] { 0x03, 0x00, 0xb7, 0x00 }, Name = MyXml.liCurrentLan[40] });
            FunctionNameListMouse.Add(28, new Function() { code = new byte[] { 0x03, 0x00, 0xe2, 0x00 }, Name = MyXml.liCurrentLan[45] });
            FunctionNameListMouse.Add(29, new Function() { code = new byte[] { 0x03, 0x00, 0xe9, 0x00 }, Name = MyXml.liCurrentLan[43] });
            FunctionNameListMouse.Add(30, new Function() { code = new byte[] { 0x03, 0x00, 0xea, 0x00 }, Name = MyXml.liCurrentLan[44] });
            FunctionNameListMouse.Add(31, new Function() { code = new byte[] { 0x03, 0x00, 0x83, 0x01 }, Name = MyXml.liCurrentLan[46] });
            FunctionNameListMouse.Add(32, new Function() { code = new byte[] { 0x03, 0x00, 0x92, 0x01 }, Name = MyXml.liCurrentLan[33] });
            FunctionNameListMouse.Add(33, new Function() { code = new byte[] { 0x03, 0x00, 0x94, 0x01 }, Name = MyXml.liCurrentLan[32] });
            FunctionNameListMouse.Add(34, new Function() { code = new byte[] { 0x01, 0xe3, 0x0f, 0x00 }, Name = MyXml.liCurrentLan[36] });
            FunctionNameListMouse.Add(35, new Function() { code = new byte[] { 0x01, 0xe3, 0x04, 0x00 }, Name = MyXml.liCurrentLan[37] });
            FunctionNameListMouse.Add(36, new Function() { code = new byte[] { 0x01, 0xe3, 0x0e, 0x00 }, Name = MyXml.liCurrentLan[34] });
            FunctionNameListMouse.Add(37, new Function() { code = new byte[] { 0x01, 0xe3, 0x06, 0x00 }, Name = "Share Charm" });
            FunctionNameListMouse.Add(38, new Function() { code = new byte[] { 0x00, 0xe0, 0x1c, 0x00 }, Name = MyXml.liCurrentLan[25] });
            FunctionNameListMouse.Add(39, new Function() { code = new byte[] { 0x01, 0xe3, 0x00, 0x00 }, Name = MyXml.liCurrentLan[35] });
            FunctionNameListMouse.Add(40, new Function() { code = new byte[] { 0x03, 0x00, 0x8a, 0x01 }, Name = MyXml.liCurrentLan[161] });
            FunctionNameListMouse.Add(41, new Function() { code = new byte[] { 0x09, 0x00, 0x01, 0x00 }, Name = "灯光切换" });
            FunctionNameListMouse.Add(42, new Function() { code = new byte[] { 0x0a, 0x00, 0x09, 0x00 }, Name = "快速DPI" });
            FunctionNameListMouse.Add(43, new Function() { code = new byte[] { 0x0c, 0x00, 0xfb, 0x00 }, Name = "交换窗口" });
            FunctionNameListMouse.Add(44, new Function() { code = new byte[] { 0x01, 0xe3, 0x15, 0x00 }, Name = "运行" });
            FunctionNameListMouse.Add(45, new Function() { code = new byte[] { 0x01, 0x00, 0x4c, 0x00 }, Name = "删除" });
            FunctionNameListMouse.Add(46, new Function() { code = new byte[] { 0x01, 0xe0, 0x04, 0x00 }, Name = "全选" });
            FunctionNameListMouse.Add(47, new Function() { code = new byte[] { 0x01, 0xe0, 0x11, 0x00 }, Name = "新建" });
            FunctionNameListMouse.Add(48, new Function() { code = new byte[] { 0x01, 0xe0, 0x13, 0x00 }, Name = "打印" });
            FunctionNameListMouse.Add(49, new Function() { code = new byte[] { 0x01, 0xe0, 0x16, 0x00 }, Name = "保存" });
            FunctionNameListMouse.Add(50, new Function() { code = new byte[] { 0x04, 0x00, 0x03, 0x00 }, Name = "左移" });
            FunctionNameListMouse.Add(51, new Function() { code = new byte[] { 0x04, 0x00, 0x04, 0x00 }, Name = "右移" });
            FunctionNameListMouse.Add(52, new Function() { code = new byte[] { 0x0b, 0x00, 0xf0, 0x00 }, Name = "锁定" });
            FunctionNameListMouse.Add(53, new Function() { code = new byte[] { 0x08, 0xf0, 0x19, 0x07 }, Name = "三连击" });
            FunctionNameListMouse.Add(54, new Function() { code = new byte[] { 0x08, 0xf0, 0x19, 0x0b }, Name = "五连击" });
            FunctionNameListMouse.Add(55, new Function() { code = new byte[] { 0x03, 0x00, 0x23, 0x02 }, Name = MyXml.liCurrentLan[162] });
            // The last entry, key 56, has zeros in every byte except the first.
            FunctionNameListMouse.Add(56, new Function() { code = new byte[] { 0x01, 0x00, 0x00, 0x00 }, Name = "热键" });

        }
        /// <summary>
        /// Uses Dictionary.Add, so calling it twice throws on key 0. Unlike the other tables, its
        /// names are literals and do not follow liCurrentLan.
        /// </summary>
        public static void GetFunctionNameList()
        {
            FunctionNameList.Add(0, "左键");
            FunctionNameList.Add(1, "右键");
            FunctionNameList.Add(2, "中键");
            FunctionNameList.Add(3, "双击");
            FunctionNameList.Add(4, "上滚");
            FunctionNameList.Add(5, "下滚");
            FunctionNameList.Add(6, "后退");
            FunctionNameList.Add(7, "前进");
            FunctionNameList.Add(8, "媒体播放器");
            FunctionNameList.Add(9, "播放/暂停 ");
            FunctionNameList.Add(10, "下一曲");
            FunctionNameList.Add(11, "上一曲");
            FunctionNameList.Add(12, "停止");
            FunctionNameList.Add(13, "静音");
            FunctionNameList.Add(14, "音量加大");
            FunctionNameList.Add(15, "音量减小");
            FunctionNameList.Add(16, "邮件");
            FunctionNameList.Add(17, "计算器");
            FunctionNameList.Add(18, "我的电脑");
            FunctionNameList.Add(19, "主页");
            FunctionNameList.Add(20, "复制");
            FunctionNameList.Add(21, "粘贴");
            FunctionNameList.Add(22, "剪切");
            FunctionNameList.Add(23, "删除");
            FunctionNameList.Add(24, "重做");
            FunctionNameList.Add(25, "撤销");
            FunctionNameList.Add(26, "放大");
            FunctionNameList.Add(27, "缩小");
            FunctionNameList.Add(28, "默认缩放");
            FunctionNameList.Add(29, "退出");
            FunctionNameList.Add(30, "最大化窗口");
            FunctionNameList.Add(31, "最小化窗口");
            FunctionNameList.Add(32, "开始");
            FunctionNameList.Add(33, "运行程序");
            FunctionNameList.Add(34, "锁定屏幕");
            FunctionNameList.Add(35, "添加虚拟桌面");
            FunctionNameList.Add(36, "关闭虚拟桌面");
            FunctionNameList.Add(37, "开启操作中心");
            FunctionNameList.Add(38, "连接");
            FunctionNameList.Add(39, "Share Charm");
            FunctionNameList.Add(40, "网络浏览器");
            FunctionNameList.Add(41, "用户文件夹");
            FunctionNameList.Add(42, "新窗口");
            FunctionNameList.Add(43, "IE前进键");
            FunctionNameList.Add(44, "IE后退键");
        }

        /// <summary>
        /// Returns a new 33-byte array each call. Only the seven three-byte groups starting at
        /// offsets 1, 5, 9, 13, 17, 21 and 25 are set. The bytes between them (4, 8, …, 24) and
        /// bytes 26 to 32 stay zero because new arrays start zeroed.
        /// </summary>
        public static byte[] GetDefault7Color()
        {
            var config = new byte[33];
            // The explicit 0x00 writes only restate the zero default; the groups read (3f,3f,3f),
            // (3f,00,00), (00,3f,00), (00,00,3f), (3f,00,3f), (3f,3f,00) and (00,3f,3f).
            config[0] = 0x00;
            config[1] = 0x3f;
            config[2] = 0x3f;
            config[3] = 0x3f;
            config[5] = 0x3f;
            config[6] = 0x00;
            config[7] = 0x00;
            config[9] = 0x00;
            config[10] = 0x3f;
            config[11] = 0x00;
            config[13] = 0x00;
            config[14] = 0x00;
            config[15] = 0x3f;
            config[17] = 0x3f;
            config[18] = 0x00;
            config[19] = 0x3f;
            config[21] = 0x3f;
            config[22] = 0x3f;
            config[23] = 0x00;
            config[25] = 0x00;
            config[26] = 0x3f;
            config[27] = 0x3f;
            return config;
        }

        /// <summary>
        /// Builds a new seven-item collection on every call, so one caller editing or observing its
        /// copy does not affect another. Purple appears at both index 1 and index 6.
        /// </summary>
        public static ObservableCollection<Color> GetCheckBoxDefaultColor()
        {
            var config = new ObservableCollection<Color>()
            {
                Colors.Cyan,
                Colors.Purple,
                Colors.Blue,
                Colors.Green,
                Colors.Red,
                Colors.White,
                Colors.Purple
            };
            return config;
        }

        /// <summary>
        /// Returns a new 33-byte array with indices 0 to 26 set explicitly and 27 to 32 left at
        /// zero. Because each call allocates a fresh buffer, a caller may change it before use
        /// without affecting later defaults.
        /// </summary>
        public static byte[] GetDefaultLightByte()
        {
            var sbytData = new byte[33];
            sbytData[0] = 0x00;
            sbytData[1] = 0x02;
            sbytData[2] = 0x01;
            sbytData[3] = 0x01;
            sbytData[4] = 0x00;
            sbytData[5] = 0x3F;
            sbytData[6] = 0x00;
            sbytData[7] = 0x00;
            sbytData[8] = 0x3F;
            sbytData[9] = 0x00;
            sbytData[10] = 0x2F;
            sbytData[11] = 0x3F;
            sbytData[12] = 0x1F;
            sbytData[13] = 0x00;
            sbytData[14] = 0x00;
            sbytData[15] = 0x3F;
            sbytData[16] = 0x00;
            sbytData[17] = 0x00;
            sbytData[18] = 0x00;
            sbytData[19] = 0x3F;
            sbytData[20] = 0x00;
            sbytData[21] = 0x3F;
            sbytData[22] = 0x3F;
            sbytData[23] = 0x1F;
            sbytData[24] = 0x00;
            sbytData[25] = 0x3F;
            sbytData[26] = 0x05;
            return sbytData;
        }

        public static void GetMG635UADpiDictionary()
        {
        }

        /// <summary>
        /// Looks up barValue in a fixed table and returns the entry unchanged. Valid input is 0 to
        /// 61: 0 gives 4, 2 gives 9, 12 gives 31 and 61 gives 144. Any value outside that range
        /// throws IndexOutOfRangeException from the array access.
        /// </summary>
        public static int MG635UAChangeDpiData(int barValue)
        {
            var resultValue = 0;
            // 62 entries in strictly increasing order. Neighbouring entries differ by 2 or 3,
            // except the last step, from 140 to 144. The array is rebuilt on every call.
            var arr635Dpi = new int[]{4,6,9,11,13,15,18,20,22,24,27,29,
                                        31,33,36,38,40,43,45,47,49,52,54,56,58,61,63,
                                        65,67,70,72,74,77,79,81,83,86,88,90,92,95,97,
                                        99,102,104,106,108,111,113,115,117,120,122,124,
                                        127,129,131,133,135,138,140,144};
            // No clamping is done, so the caller must keep barValue within 0 to 61.
            resultValue = arr635Dpi[barValue];
            return resultValue;
        }
    }
}
