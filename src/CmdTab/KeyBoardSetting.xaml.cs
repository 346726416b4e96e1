using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using S61.Cmd;
using S61.MainTab;
using S61.SettingUI;
using S61.子界面;

namespace S61.CmdTab
{
    /// <summary>
    /// ShowCmd's keyboard tab: captures up to three keys pressed while its box has the focus.
    /// KeyID, Byte1 and Byte2 hold their HID usages in the order pressed, modifiers included
    /// (0xE0 to 0xE7), e.g. Ctrl+C gives 0xE0, 0x06, 0.
    /// </summary>
    public partial class KeyBoardSetting : UserControl
    {
        public byte KeyID;
        public byte Byte1;
        public byte Byte2;

        /// <summary>
        /// Keys held down in the current combination; the first press after all are released
        /// starts a new one.
        /// </summary>
        private readonly HashSet<Key> downKeys = new HashSet<Key>();

        public KeyBoardSetting()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows a stored combination: three HID usages (0 for none).
        /// </summary>
        public void BindKeyBoard(byte modifier, byte key1, byte key2)
        {
            ShowCmd.FunctionID = 56;
            KeyID = modifier;
            Byte1 = key1;
            Byte2 = key2;
            downKeys.Clear();
            ShowKeys();
        }

        /// <summary>
        /// The key itself; Alt combinations arrive as Key.System.
        /// </summary>
        private static Key RealKey(KeyEventArgs e)
        {
            if (e.Key == Key.System)
                return e.SystemKey;
            if (e.Key == Key.ImeProcessed)
                return e.ImeProcessedKey;
            return e.Key;
        }

        private void txtKey_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Every key is taken, so Tab, Alt or Enter do not move the focus or press a button.
            e.Handled = true;
            Key key = RealKey(e);
            if (e.IsRepeat || key == Key.None)
            {
                return;
            }
            byte usage = keyASCII.ToIndex((byte)KeyInterop.VirtualKeyFromKey(key));
            if (usage == 0)
            {
                // A key the mouse cannot send is left out of the combination.
                return;
            }
            if (downKeys.Count == 0)
            {
                KeyID = 0;
                Byte1 = 0;
                Byte2 = 0;
            }
            downKeys.Add(key);
            if (usage == KeyID || usage == Byte1 || usage == Byte2)
            {
                return;
            }
            else if (KeyID == 0)
            {
                KeyID = usage;
            }
            else if (Byte1 == 0)
            {
                Byte1 = usage;
            }
            else if (Byte2 == 0)
            {
                Byte2 = usage;
            }
            else
            {
                // Keys past the third are not taken.
                return;
            }
            ShowCmd.FunctionID = 56;
            ShowCmd.IsSelectFunction = true;
            ShowKeys();
        }

        private void txtKey_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            e.Handled = true;
            downKeys.Remove(RealKey(e));
        }

        private void txtKey_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            downKeys.Clear();
        }

        /// <summary>
        /// Writes the combination as text, e.g. "LControlKey + LShiftKey + A".
        /// </summary>
        private void ShowKeys()
        {
            List<string> parts = new List<string>();
            foreach (byte usage in new byte[] { KeyID, Byte1, Byte2 })
            {
                int vk = ConvertKey.Dekey(usage);
                if (usage != 0 && vk != 0)
                {
                    parts.Add(MacroMain.KeyConvertKeyStr((System.Windows.Forms.Keys)vk));
                }
            }
            txtKey.Text = string.Join(" + ", parts);
        }
    }
}
