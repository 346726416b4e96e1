using System.Windows;
using System.Windows.Input;
using S61.Cmd;
using Common;

namespace S61.子界面
{
    /// <summary>
    /// The Windows "Snap To" setting: the pointer moves to the default button of a new dialog box.
    /// Read when the dialog opens and set on save.
    /// </summary>
    public partial class MouseJduSetting : Window
    {
        public const int SPI_GETSNAPTODEFBUTTON = 0x005F;
        public const int SPI_SETSNAPTODEFBUTTON = 0x0060;
        /// <summary>
        /// SPIF_TELLALL stores the setting in the user profile and tells running programs.
        /// </summary>
        public const int SPIF_TELLALL = 0x0003;

        public MouseJduSetting()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            btnSave.Text = MyXml.liCurrentLan[109];
            int snap = 0;
            FileIO.SystemParametersInfo(SPI_GETSNAPTODEFBUTTON, 0, ref snap, 0);
            cheSnap.IsChecked = snap != 0;
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void btnClose_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void btnClose_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Close();
        }

        private void btnSave_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void btnSave_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            FileIO.SystemParametersInfo(SPI_SETSNAPTODEFBUTTON, cheSnap.IsChecked == true ? 1 : 0, 0, SPIF_TELLALL);
            OutBuffClass.ShowMsg(MyXml.liCurrentLan[156]);
        }
    }
}
