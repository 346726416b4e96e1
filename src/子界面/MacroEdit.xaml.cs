using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using S61.Cmd;
using S61.MainTab;
using S61.SettingUI;

namespace S61.子界面
{
    /// <summary>
    /// Edits one macro step. The event type can change only within the step's kind (key down/up,
    /// button down/up, wheel up/down, move), so the macro keeps its length. The results are read
    /// by the caller once DialogResult is true; Cancel leaves the step as it is.
    /// </summary>
    public partial class MacroEdit : Window
    {
        public int Delay;
        public int EventType;
        public int KeyValue;
        public int PointX;
        public int PointY;

        public MacroEdit(LayerItem item)
        {
            InitializeComponent();
            Delay = item.Delay;
            EventType = item.EventType;
            KeyValue = item.KeyValue;
            PointX = item.PointX;
            PointY = item.PointY;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            btnOK.Text = MyXml.liCurrentLan[48];
            btnCancel.Text = MyXml.liCurrentLan[49];
            switch (EventType)
            {
                case 2:
                case 3:
                    AddType(MyXml.liCurrentLan[103], 2);
                    AddType(MyXml.liCurrentLan[104], 3);
                    txtKey.Text = MacroMain.KeyConvertKeyStr((System.Windows.Forms.Keys)KeyValue);
                    txtKey.Visibility = Visibility.Visible;
                    break;
                case 4:
                case 5:
                    AddType(MyXml.liCurrentLan[103], 4);
                    AddType(MyXml.liCurrentLan[104], 5);
                    // The codes of a recorded button, as MacroMain.GetMouseText names them.
                    AddButton(MyXml.liCurrentLan[8], 240);
                    AddButton(MyXml.liCurrentLan[9], 241);
                    AddButton(MyXml.liCurrentLan[10], 242);
                    AddButton(MyXml.liCurrentLan[12], 243);
                    AddButton(MyXml.liCurrentLan[11], 244);
                    comButton.Visibility = Visibility.Visible;
                    break;
                case 8:
                case 9:
                    AddType(MyXml.liCurrentLan[17], 8);
                    AddType(MyXml.liCurrentLan[18], 9);
                    break;
                case 6:
                case 10:
                    AddType("X / Y", EventType);
                    txtPointX.Text = PointX.ToString();
                    txtPointY.Text = PointY.ToString();
                    PointPanel.Visibility = Visibility.Visible;
                    break;
                default:
                    AddType(EventType.ToString(), EventType);
                    break;
            }
            txtDelay.Text = Delay.ToString();
        }

        /// <summary>
        /// Adds an event type choice, selected when it is the step's type.
        /// </summary>
        private void AddType(string text, int type)
        {
            ComboBoxItem ci = new ComboBoxItem { Content = text, Tag = type };
            comType.Items.Add(ci);
            if (type == EventType)
            {
                comType.SelectedItem = ci;
            }
        }

        /// <summary>
        /// Adds a mouse button choice, selected when it is the step's button.
        /// </summary>
        private void AddButton(string text, int code)
        {
            ComboBoxItem ci = new ComboBoxItem { Content = text, Tag = code };
            comButton.Items.Add(ci);
            if (code == KeyValue)
            {
                comButton.SelectedItem = ci;
            }
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        /// <summary>
        /// Takes the pressed key as the step's key (its virtual-key code), if the mouse can send it.
        /// </summary>
        private void txtKey_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = true;
            Key key = e.Key == Key.System ? e.SystemKey : e.Key;
            int vk = KeyInterop.VirtualKeyFromKey(key);
            if (vk > 0 && vk < 256 && keyASCII.ToIndex((byte)vk) != 0)
            {
                txtKey.Tag = vk;
                txtKey.Text = MacroMain.KeyConvertKeyStr((System.Windows.Forms.Keys)vk);
            }
        }

        private void txtDelay_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = new Regex("[^0-9]+").IsMatch(e.Text);
        }

        private void Point_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = new Regex("[^-0-9]+").IsMatch(e.Text);
        }

        private void btn_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Keeps Window_MouseLeftButtonDown from starting DragMove on the button.
            e.Handled = true;
        }

        /// <summary>
        /// Refuses, with the dialog left open, a delay outside 0..65535 ms or a point outside the
        /// 16 bits the mouse takes.
        /// </summary>
        private void btnOK_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            int delay, x = PointX, y = PointY;
            if (!int.TryParse(txtDelay.Text, out delay) || delay < 0 || delay > 65535)
            {
                return;
            }
            if (PointPanel.Visibility == Visibility.Visible)
            {
                if (!int.TryParse(txtPointX.Text, out x) || x < short.MinValue || x > short.MaxValue
                    || !int.TryParse(txtPointY.Text, out y) || y < short.MinValue || y > short.MaxValue)
                {
                    return;
                }
            }
            int type = Convert.ToInt32((comType.SelectedItem as ComboBoxItem).Tag);
            if (txtKey.Tag != null)
            {
                KeyValue = (int)txtKey.Tag;
            }
            if (comButton.SelectedItem != null)
            {
                KeyValue = Convert.ToInt32((comButton.SelectedItem as ComboBoxItem).Tag);
            }
            if ((type == 8 || type == 9) && type != EventType)
            {
                // A wheel step that turns round takes the other code of its pair (0/1 or
                // 246/247, up/down in MacroMain.GetMouseText).
                KeyValue = (KeyValue >= 246 ? 246 : 0) + (type == 9 ? 1 : 0);
            }
            Delay = delay;
            EventType = type;
            PointX = x;
            PointY = y;
            DialogResult = true;
            Close();
        }

        private void btnCancel_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Close();
        }
    }
}
