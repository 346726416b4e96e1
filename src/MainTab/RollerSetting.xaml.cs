/*
 * Dialog that sets how far the mouse wheel scrolls: a slider and text box give lines per notch,
 * and a check box switches to one page per notch. Start-up values come from the active profile's
 * stored parameters, or from Windows when the profile has none. Saving writes the choice to
 * Windows through SystemParametersInfo, to the shared profile entity on MainWindow, and to the
 * database, then shows a message. IsLineMode and a one-second timer control what the text box
 * accepts and when focus is cycled.
 */
using S61.Cmd;
using System;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace S61.MainTab
{
    /// <summary>
    /// RollerSetting.xaml 的交互逻辑
    /// </summary>
    public partial class RollerSetting : Window
    {
        public RollerSetting(DriverEntity _myDriveren)
        {
            InitializeComponent();

            this.myDriveren = _myDriveren;
            ScrollLoad();

            sliderInitValue();
        }

        /// <summary>
        /// These are the Win32 SystemParametersInfo codes for reading and setting wheel lines per
        /// notch. SPIF_TELLALL both updates the user profile and broadcasts the change.
        /// </summary>
        public const int SPIF_TELLALL = 0x0003;
        public const int SPI_GETWHEELSCROLLLINES = 0x0068;
        public const int SPI_SETWHEELSCROLLLINES = 0x0069;
        public DriverEntity myDriveren;
        public DispatcherTimer timer = new DispatcherTimer();
        /// <summary>
        /// WheelSpeed holds lines per notch and defaults to 3. WheelPage is 0 for line mode and 1
        /// for page mode, matching MouseParameter.RollerPage.
        /// </summary>
        public int WheelSpeed = 3;
        public int WheelPage = 0;

        /// <summary>
        /// True when the page box is unchecked. In that state digits can be typed; otherwise all
        /// typed text is rejected.
        /// </summary>
        private bool IsLineMode = false;

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void btnClose_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Close();
        }

        private void btnClose_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Stops the press from reaching Window_MouseLeftButtonDown, so clicking the button
            // does not start DragMove.
            e.Handled = true;
        }

        //load roller text
        public void ScrollLoad()
        {
            MouseParameter mouseParameter = KBSQLManage.FindMouseParameter(MainWindow.IsUsingProfileID);
            if (mouseParameter != null)
            {
                WheelSpeed = Convert.ToInt16(mouseParameter.Roller);
                WheelPage = Convert.ToInt16(mouseParameter.RollerPage);
            }
            else
            {
                // Only reached when the profile has no stored parameters. WheelPage stays 0 unless
                // Windows reports page scrolling.
                Common.FileIO.SystemParametersInfo(SPI_GETWHEELSCROLLLINES, 0, ref WheelSpeed, 0);
                // -1 is Windows' page scrolling, kept as the page box with 3 lines.
                if (WheelSpeed < 0)
                {
                    WheelPage = 1;
                    WheelSpeed = 3;
                }
            }

            MainWindow.MainProfileEntity.MouseParameterEntity.Roller = WheelSpeed;

            timer.Interval = TimeSpan.FromMilliseconds(1000);
            // The handler is subscribed once here because the constructor calls ScrollLoad only
            // once. A second call would add a second handler.
            timer.Tick += new EventHandler(timer_Tick);
        }

        /// <summary>
        /// 滑块初始值
        /// </summary>
        public void sliderInitValue()
        {
            if (WheelSpeed > 100)
            {
                slider1.Value = 100;
            }
            if (WheelSpeed < 0)
            {
                slider1.Value = 3;
            }
            // For example, WheelPage 1 checks the box and sets IsLineMode to false, while
            // WheelPage 0 leaves the box unchecked and allows digits to be typed.
            chePage.IsChecked = ((WheelPage == 0) ? false : true);
            IsLineMode = (bool)chePage.IsChecked ? false : true;
            slider1.Value = WheelSpeed;
        }

        private void btnSave_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The new thread immediately hands all the work back to the UI thread through
            // Dispatcher.Invoke, since that work reads the slider and the check box.
            new Thread(new ThreadStart(ApplyWheel)).Start();
        }

        public void ApplyWheel()
        {
            this.Dispatcher.Invoke(new Action(delegate
            {
                int step = 0;
                // A step of -1 asks Windows for page scrolling. Otherwise the slider value is the
                // line count, for example 5 lines per notch.
                if (chePage.IsChecked == true)
                    step = -1;
                else
                    step = Convert.ToInt16(slider1.Value);

                // The slider value is stored even in page mode, so the line count is kept when the
                // user switches back.
                WheelSpeed = Convert.ToInt16(slider1.Value);
                MainWindow.MainProfileEntity.MouseParameterEntity.Roller = WheelSpeed;
                // Only an unchecked box gives 0, so a null check state counts as page mode.
                MainWindow.MainProfileEntity.MouseParameterEntity.RollerPage = (chePage.IsChecked == false) ? 0 : 1;

                Common.FileIO.SystemParametersInfo(SPI_SETWHEELSCROLLLINES, step, ref step, SPIF_TELLALL);
                Common.FileIO.SystemParametersInfo(SPI_SETWHEELSCROLLLINES, step, 0, SPIF_TELLALL);
                KBSQLManage.SaveDPIAndRP(MainWindow.MainProfileEntity.MouseParameterEntity, MainWindow.IsUsingProfileName, MainWindow.IsUsingProfileID);
                OutBuffClass.ShowMsg(MyXml.liCurrentLan[156]);
            }));
        }

        private void btnSave_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void txtWheel_KeyUp(object sender, KeyEventArgs e)
        {
            // The key-up is marked handled only in line mode. Enter cycles focus from the slider
            // back to the text box at once. Any other key restarts the one-second timer, so the
            // same cycle runs once typing pauses.
            e.Handled = IsLineMode;
            switch (e.Key)
            {
                case Key.Enter:
                    slider1.Focus();
                    txtWheel.Focus();
                    break;

                default:
                    timer.Stop();
                    timer.Start();
                    break;
            }
        }

        private void tb_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (IsLineMode)
            {
                // Rejects typed text that contains a non-digit, so "7" passes while "-" or "a" is
                // dropped. The size of the number is not limited here.
                Regex re = new Regex("[^0-9]+");
                e.Handled = re.IsMatch(e.Text);
            }
            else
            {
                e.Handled = true;
            }
        }

        public void timer_Tick(object sender, EventArgs e)
        {
            // Runs the same focus cycle as Enter, once, then stops the timer so it does not repeat
            // every second.
            slider1.Focus();
            txtWheel.Focus();
            timer.Stop();
        }

        private void chePage_Checked(object sender, RoutedEventArgs e)
        {
            slider1.IsEnabled = false;
            IsLineMode = false;
        }

        private void chePage_Unchecked(object sender, RoutedEventArgs e)
        {
            slider1.IsEnabled = true;
            IsLineMode = true;
        }

        private void btnDefault_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Restores the default of 3 lines per notch in line mode, and sets the text box to "3"
            // directly as well.
            slider1.Value = 3;
            chePage.IsChecked = false;
            txtWheel.Text = slider1.Value.ToString();
        }

        public void SetLanAndImage()
        {
            smallIconButton1.Text = MyXml.liCurrentLan[111];
            btnSave.Text = MyXml.liCurrentLan[109];
            btnDefault.Text = MyXml.liCurrentLan[113];
            chePage.Content = MyXml.liCurrentLan[112];

            switch (MyXml.CurrentLan)
            {
                case "Chinese":
                    // Only the page box position changes per language. Any language not listed
                    // keeps the XAML margin.
                    chePage.Margin = new Thickness(440, 45, 0, 0);
                    break;
                case "English":
                    chePage.Margin = new Thickness(420, 45, 0, 0);
                    break;
                case "Korean":
                    chePage.Margin = new Thickness(354+10, 45, 0, 0);
                    break;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            SetLanAndImage();
        }
    }
}
