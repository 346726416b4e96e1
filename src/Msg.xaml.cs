/*
 * Shows a one-button message dialog whose body text comes from the caller and whose title and
 * button label come from the current language list. Pressing OK closes it with DialogResult true,
 * and pressing elsewhere on the window drags it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using S61.Cmd;
using Common;
using System.Windows.Media;

namespace S61
{
    /// <summary>
    /// Msg.xaml 的交互逻辑
    /// </summary>
    public partial class Msg : Window
    {
        public Msg(string txts)
        {
             InitializeComponent();
            txt.Text = txts;
            this.txtTitle.Text = Cmd.MyXml.liCurrentLan[99];
            btnOK.Text = Cmd.MyXml.liCurrentLan[134];
            // Only Korean swaps the title, body and button to the configured default font; English
            // and any other language keep the fonts set in XAML.
            switch (S61.Cmd.MyXml.CurrentLan)
            {
                case "English":
                    break;
                case "Korean":
                    btnOK.TextFamily = new FontFamily(S61.Cmd.MyXml.DefaultFont);
                    this.txtTitle.FontFamily = new FontFamily(S61.Cmd.MyXml.DefaultFont);
                    txt.FontFamily = new FontFamily(S61.Cmd.MyXml.DefaultFont);
                    break;
            }
        }

        /// <summary>
        /// Acts on the press, not the release, and marks the press handled before closing the
        /// dialog.
        /// </summary>
        private void btnOK_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            this.DialogResult = true;
            this.Close();
        }

        private void Window_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ButtonState == MouseButtonState.Pressed)
                DragMove();
        }



        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
        }

        public delegate void MainHidd();
    }
}
