/*
 * Holds a key-settings panel and a two-tab view whose tabs switch when two text blocks are
 * clicked. A DriverEntity passed in from outside goes straight to the key panel.
 */
using S61.Cmd;
using S61.Control;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace S61.MainTab
{
    /// <summary>
    /// CmdMain.xaml 的交互逻辑
    /// </summary>
    public partial class CmdMain : UserControl
    {
        public ShowImageButton Image;

        public CmdMain()
        {
            InitializeComponent();
        }
        public void MyMain_KeySetting_event(DriverEntity en)
        {
            keyMain.KeyMainShow(en);
        }


        private void TextBlock_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            tabMain.SelectedIndex = 0;
        }

        /// <summary>
        /// Selects the second tab. The handler above selects the first, following the XAML tab
        /// order.
        /// </summary>
        private void TextBlock_PreviewMouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            tabMain.SelectedIndex = 1;
        }
    }
}
