/*
 * Lets the user set the Windows pointer speed and the pointer precision flag, and stores both in
 * the active profile. On load, GetPoint fills the slider and checkbox from the profile record or
 * from the system. Save applies both controls to the system through SystemParametersInfo, copies
 * them into MainWindow.MainProfileEntity and persists them with KBSQLManage.SaveDPIAndRP. Default
 * only resets the controls, so nothing changes until Save.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using S61.Cmd;
using Common;
using System.Windows.Input;

using System.Windows.Forms;
using System.Windows.Threading;
namespace S61.子界面
{
    /// <summary>
    /// MousePointerSetting.xaml 的交互逻辑
    /// </summary>
    public partial class MousePointerSetting : Window
    {
        public const int SPI_SETMOUSESPEED = 0x0071;

        public const int SPI_GETMOUSESPEED = 0x0070;


        /// <summary>
        /// Holds the speed passed between the slider and SystemParametersInfo; slider 0 corresponds
        /// to system speed 1.
        /// </summary>
        public int MousePoint;
        /// <summary>
        /// Nonzero means the precision option is on.
        /// </summary>
        public int MousePointaccuracy;
        public Cmd.DriverEntity myDriveren;

        public MousePointerSetting()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            SetLanAndImage();
            //get the speed
            GetPoint();
            if (MousePointaccuracy > 0)
            {
                cheDaccuracy.IsChecked = true;
            }
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }


        public void GetPoint()
        {
            // Looks up the saved mouse settings for the profile in use. Without a record, the
            // slider starts from the system's reported speed and the accuracy field keeps its
            // current value.
            MouseParameter mps = KBSQLManage.FindMouseParameter(MainWindow.IsUsingProfileID);
            if (mps != null)
            {
                slider1.Value = Convert.ToInt16(mps.MouseMoveSpeed);
                MousePointaccuracy = Convert.ToInt16(mps.MouseSpeedaccuracy);
            }
            else
            {
                slider1.Value = SystemInformation.MouseSpeed;
            }
            cheDaccuracy.IsChecked = MousePointaccuracy == 0 ? false : true;
            MousePoint = Convert.ToInt16(slider1.Value);
            // The profile entity receives this first value, taken from the record or from
            // SystemInformation, before the live system speed replaces MousePoint below.
            MainWindow.MainProfileEntity.MouseParameterEntity.MouseMoveSpeed = MousePoint;
            // Overwrites MousePoint with the current Windows speed, which Windows keeps in 1..20.
            // The slider therefore ends up showing this live value rather than the saved one.
            FileIO.SystemParametersInfo(SPI_GETMOUSESPEED, 0, ref MousePoint, 0);

            // System speed 1 is shown as slider 0, mirroring Save, which sends 1 for slider 0.
            if (MousePoint == 1)
            {
                MousePoint = 0;
            }
            slider1.Value = MousePoint;
            //1. 获取鼠标移动速度, win32 API ：SystemParametersInfo ，
            // 2. 设置鼠标移动速度，win32 API ：SystemParametersInfo
            int[] MouseAcc = new int[3];

            // This read comes after the checkbox was set above. Through Window_Loaded a nonzero
            // result can check the box but never uncheck it.
            // SPI_GETMOUSE fills three ints; the third is the precision flag.
            FileIO.SystemParametersInfo(3, 0, MouseAcc, 0);
            MousePointaccuracy = MouseAcc[2];
        }
        private void btnClose_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        private void btnClose_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        public void SetMousePrecision(bool IsPoint)
        {
            // Writes the same three-int layout that GetPoint reads: both thresholds are set to
            // zero and the precision flag goes last, 1 for checked.
            int Precision = IsPoint ? 1 : 0;
            int[] MouseAcc = new int[3];
            //1. 获取鼠标移动精确度, win32 API ：SystemParametersInfo ，
            //2. 设置鼠标移动精确度，win32 API ：SystemParametersInfo  
            MouseAcc[0] = 0;
            MouseAcc[1] = 0;
            MouseAcc[2] = Precision;

            FileIO.SystemParametersInfo(4, 0, MouseAcc, 0);
        }

        private void btnSave_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Slider 0 is sent as speed 1, since Windows speeds start at 1; any other value passes
            // through unchanged, so 10 stays 10.
            if (slider1.Value == 0)
            {
                MousePoint = 1;
            }
            else
            {
                MousePoint = Convert.ToInt16(slider1.Value);
            }
            FileIO.SystemParametersInfo(SPI_SETMOUSESPEED, 0, MousePoint, 0);
            SetMousePrecision((bool)(cheDaccuracy.IsChecked));

            // The stored speed is the value sent to Windows, so slider 0 is saved as 1.
            MainWindow.MainProfileEntity.MouseParameterEntity.MouseMoveSpeed = MousePoint;
            MainWindow.MainProfileEntity.MouseParameterEntity.MouseSpeedaccuracy = false == cheDaccuracy.IsChecked ? 0 : 1;
            // Persists the updated mouse parameters under the active profile's name and ID, then
            // shows a confirmation text from the language list.
            KBSQLManage.SaveDPIAndRP(MainWindow.MainProfileEntity.MouseParameterEntity, MainWindow.IsUsingProfileName, MainWindow.IsUsingProfileID);

            OutBuffClass.ShowMsg(MyXml.liCurrentLan[156]);
        }

        private void btnSave_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void btnDefault_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void btnDefault_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Resets only the controls, to speed 10 with precision off. Windows and the profile
            // stay unchanged until Save.
            MousePoint = 10;
            slider1.Value = MousePoint;
            cheDaccuracy.IsChecked = false;

        }

        private void checkBox1_Checked(object sender, RoutedEventArgs e)
        {
        }

        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void checkBox1_Unchecked(object sender, RoutedEventArgs e)
        {
        }

        public void SetLanAndImage()
        {
            smallIconButton1.Text = MyXml.liCurrentLan[114];
            btnSave.Text = MyXml.liCurrentLan[109];
            btnDefault.Text = MyXml.liCurrentLan[113];

            cheDaccuracy.Content = MyXml.liCurrentLan[115];
            btnSave.Text = MyXml.liCurrentLan[109];
            btnDefault.Text = MyXml.liCurrentLan[113];
            labShow.Text = MyXml.liCurrentLan[68];
            labFast.Text = MyXml.liCurrentLan[66];

            // Only the speed label's left margin depends on the language; any other language keeps
            // the XAML margin.
            switch (MyXml.CurrentLan)
            {
                case "Chinese":
                    labShow.Margin = new Thickness(38, 135, 0, 0);
                    break;

                case "English":
                    labShow.Margin = new Thickness(18, 135, 0, 0);
                    break;

                case "Korean":
                    labShow.Margin = new Thickness(26, 135, 0, 0);
                    break;
            }
        }
    }
}
