using System;
using System.Windows;
using System.Windows.Input;
using S61.Cmd;
using Common;

namespace S61.子界面
{
    /// <summary>
    /// The Windows double-click time, read when the dialog opens and set on save.
    /// </summary>
    public partial class DoubleClickSetting : Window
    {
        /// <summary>
        /// SPIF_TELLALL stores the setting in the user profile and tells running programs.
        /// </summary>
        public const int SPI_SETDOUBLECLICKTIME = 0x0020;
        public const int SPIF_TELLALL = 0x0003;
        public const int DefaultTime = 500;

        public DriverEntity myDriveren;

        public DoubleClickSetting(DriverEntity _myDriveren)
        {
            InitializeComponent();
            this.myDriveren = _myDriveren;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            smallIconButton1.Text = MyXml.liCurrentLan[116];
            btnSave.Text = MyXml.liCurrentLan[109];
            btnDefault.Text = MyXml.liCurrentLan[113];
            // The slider coerces to 200..900 ms.
            slider1.Value = System.Windows.Forms.SystemInformation.DoubleClickTime;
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

        private void btnDefault_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Only the slider is reset; nothing reaches Windows until Save.
        /// </summary>
        private void btnDefault_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            slider1.Value = DefaultTime;
        }

        private void btnSave_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void btnSave_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            FileIO.SystemParametersInfo(SPI_SETDOUBLECLICKTIME, Convert.ToInt32(slider1.Value), 0, SPIF_TELLALL);
            OutBuffClass.ShowMsg(MyXml.liCurrentLan[156]);
        }
    }
}
