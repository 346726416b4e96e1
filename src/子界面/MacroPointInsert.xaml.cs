/*
 * Collects an X,Y coordinate and a delay for a macro step. Key and text handlers filter and clamp
 * the boxes as the user types. OK parses them into mPointX, mPointY and mDelay, builds PointText
 * and sets DialogResult true, so callers read those public fields after the dialog returns true.
 * Cancel closes without setting them, and OnKeyPress always reports a key as not handled.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using S61.Cmd;
using System.Windows.Input;
using System.Windows.Threading;
using System.Text.RegularExpressions;
using Common;
namespace S61.子界面
{
    /// <summary>
    /// MacroPointInsert.xaml 的交互逻辑
    /// </summary>
    public partial class MacroPointInsert : Window
    {
        public string PointText = string.Empty;
        public int mPointX = 0;
        public int mPointY = 0;
        public int mDelay = 0;
        KeyboardHookLib _keyboardHook = null;
        public MacroPointInsert()
        {
            InitializeComponent();
        }
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            btnOK.Text = MyXml.liCurrentLan[48];
            btnCancel.Text = MyXml.liCurrentLan[49];
        }

        public void OnKeyPress(KeyboardHookLib.HookStruct hookStruct, out bool handle, KeyboardHookLib.KeyAction MyKey)
        {
            handle = false;
        }

        private void txtDelay_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (e.Text.Length > 0)
            {
                // Rejects any chunk containing a non-digit, so typing can never put a minus sign
                // or letters into the delay box.
                System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex("[^0-9]+");
                e.Handled = re.IsMatch(e.Text);
            }
        }
        private void txtDelay_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            // Runs after every key release. It clamps the delay to 1..65535, and an empty box
            // becomes 1. Digits past Int32's range clamp to 65535 too.
            if (txtDelay.Text.Length > 0)
            {
                try
                {
                    if (Convert.ToInt32(txtDelay.Text) > 65535) txtDelay.Text = "65535";//UInt16.MaxValue=65535=2^16-1
                }
                catch (OverflowException)
                {
                    txtDelay.Text = "65535";
                }

                if (Convert.ToInt32(txtDelay.Text) < 1) txtDelay.Text = "1";
            }
            else txtDelay.Text = "1";
            // Rewriting Text moves the caret, so it is put back at the end and typing continues
            // after the last digit.
            txtDelay.SelectionStart = txtDelay.Text.Length;
        }

        private void txtKey_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            var textBox = sender as System.Windows.Controls.TextBox;
            if (e.Text.Length > 0)
            {
                // Allows digits and the minus sign; the block below then limits where the minus
                // may go.
                System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex("[^-0-9]+");//[^-0-9]+
                e.Handled = re.IsMatch(e.Text);
            }
            // A minus is accepted only into an empty box or when a selection will be replaced. So
            // "12" cannot become "12-" by typing, but selecting all of "12" and typing "-" is
            // allowed.
            if (e.Text == "-")
            {
                if (textBox.Text.Length > 0)
                {
                    e.Handled = true;
                }
                if (textBox.SelectionLength > 0)
                {
                    e.Handled = false;
                }
            }
        }

        private void btnOK_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The origin 0,0 is treated as no point, and the dialog stays open.
                if (PointX.Text == "0" && PointY.Text == "0")
                {
                    return;
                }
                // A lone minus passes the input filter but is not a number, so it is rejected
                // before parsing, as is an empty box.
                if (PointX.Text == "" || PointX.Text == "-")
                {
                    return;
                }
                if (PointY.Text == "" || PointY.Text == "-")
                {
                    return;
                }
                if (txtDelay.Text == "" || txtDelay.Text == "-")
                {
                    return;
                }
                // If a later conversion throws, the fields already assigned here keep their new
                // values while the dialog stays open.
                mPointX = Convert.ToInt32(PointX.Text);
                mPointY = Convert.ToInt32(PointY.Text);
                mDelay = Convert.ToInt32(txtDelay.Text);
                PointText = "坐标 , X:" + mPointX + " , Y:" + mPointY;
                this.DialogResult = true;
            }
            catch (Exception)
            {
                // A value that does not parse is rejected like the cases above.
                return;
            }
            // Reached only after every check and conversion has succeeded.
            this.Close();
        }

        private void btnCancel_PreviewMouseLeftButtonUp_1(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        private void btnOK_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the press handled keeps the window's MouseLeftButtonDown drag handler from
            // running for presses on OK.
            e.Handled = true;
        }
        /// <summary>
        /// Clamps the coordinate box that raised the event to -9999..9999 on each key release, and
        /// an empty box becomes 1. For example, typing 12345 leaves 9999.
        /// </summary>
        private void PointY_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            var textBox = sender as System.Windows.Controls.TextBox;
            try
            {
                if (textBox.Text.Length > 0)
                {
                    if (Convert.ToInt32(textBox.Text) > 9999) textBox.Text = "9999";

                    if (Convert.ToInt32(textBox.Text) < -9999) textBox.Text = "-9999";
                }
                else textBox.Text = "1";
            }
            catch (Exception)
            {
                // Text that does not convert, such as a lone "-" or digits beyond Int32, is left
                // as typed. The checks at OK then reject it or fail on it.
                if (textBox.Text.Length > 0)
                {
                    char[] charlist = textBox.Text.ToCharArray();

                    for (int i = 1; i < charlist.Length; i++)
                    {
                        if (charlist[i] == '-')
                        {
                            e.Handled = false;
                        }
                    }

                }
            }
            textBox.SelectionStart = textBox.Text.Length;
        }
    }
}
