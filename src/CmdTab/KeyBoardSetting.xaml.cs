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
    /// ShowCmd's keyboard tab: captures modifiers and up to two keys pressed while its box has
    /// the focus. KeyID holds the modifier bits in HID order, Byte1 and Byte2 the HID usages.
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
        /// Shows a stored combination: modifier bits and two HID usages (0 for none).
        /// </summary>
        public void BindKeyBoard(byte modifier, byte key1, byte key2)
        {
            KeyID = modifier;
            Byte1 = key1;
            Byte2 = key2;
            downKeys.Clear();
            ShowKeys();
        }

        /// <summary>
        /// The modifier bit of a Ctrl, Shift, Alt or Windows key, or 0 for any other key.
        /// </summary>
        private static byte ModifierBit(Key key)
        {
            switch (key)
            {
                case Key.LeftCtrl: return 0x01;
                case Key.LeftShift: return 0x02;
                case Key.LeftAlt: return 0x04;
                case Key.LWin: return 0x08;
                case Key.RightCtrl: return 0x10;
                case Key.RightShift: return 0x20;
                case Key.RightAlt: return 0x40;
                case Key.RWin: return 0x80;
                default: return 0;
            }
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
            byte bit = ModifierBit(key);
            byte usage = bit == 0 ? keyASCII.ToIndex((byte)KeyInterop.VirtualKeyFromKey(key)) : (byte)0;
            if (bit == 0 && usage == 0)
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
            if (bit != 0)
            {
                KeyID |= bit;
            }
            else if (usage == Byte1 || usage == Byte2)
            {
                return;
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
                // Keys past the second are not taken.
                return;
            }
            ShowCmd.FunactionID = 56;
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
        /// Writes the combination as text, e.g. "LCtrl + LShift + A".
        /// </summary>
        private void ShowKeys()
        {
            string[] names = { "LCtrl", "LShift", "LAlt", "LWin", "RCtrl", "RShift", "RAlt", "RWin" };
            List<string> parts = new List<string>();
            for (int i = 0; i < 8; i++)
            {
                if ((KeyID & (1 << i)) != 0)
                {
                    parts.Add(names[i]);
                }
            }
            foreach (byte usage in new byte[] { Byte1, Byte2 })
            {
                int vk = ConvertKey.Dekey(usage);
                if (usage != 0 && vk != 0)
                {
                    parts.Add(MacroMain.KeyConventKeyStr((System.Windows.Forms.Keys)vk));
                }
            }
            txtKey.Text = string.Join(" + ", parts);
        }
    }
}
