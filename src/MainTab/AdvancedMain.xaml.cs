/*
 * Hosts large icon buttons that each open one modal settings dialog, chosen by the button's
 * numeric Tag when the left button is released. The wheel and double-click dialogs both receive
 * the DriverEntity instance this control holds, so they work on the same object. SetLanAndImage
 * relabels the buttons from the current language table and changes their font for Korean.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using S61.子界面;
using S61.Cmd;
using S61.Control;

namespace S61.MainTab
{
    /// <summary>
    /// AdvancedMain.xaml 的交互逻辑
    /// </summary>
    public partial class AdvancedMain : UserControl
    {
        /// <summary>
        /// Created with the control and passed to RollerSetting and DoubleClickSetting each time
        /// one of them opens.
        /// </summary>
        public DriverEntity MyDriverEntity = new DriverEntity();

        public DPISetting dpiForm;

        /// <summary>
        /// These fields keep the last dialogs opened by cases 1 and 2, and each click replaces them
        /// with a new window. The other dialogs live only in locals.
        /// </summary>
        public DPISettingA dpiFormA;
        public RPSetting rp;

        public AdvancedMain()
        {
            InitializeComponent();
        }

        private void BigIconButton_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        private void BigIconButton_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// The Tag set on each button in the XAML picks the dialog. Each dialog is modal and
        /// centred on the main window.
        /// </summary>
        private void BigIconButton_MouseLeftButtonUp_1(object sender, MouseButtonEventArgs e)
        {
            // Tag is an object set in XAML. Convert.ToInt16 turns "3" into 3 and a null Tag into
            // 0, which falls to default and opens nothing. A non-numeric Tag throws
            // FormatException. A sender that isn't a BigIconButton makes the cast null, so reading
            // Tag throws.
            switch (Convert.ToInt16((sender as BigIconButton).Tag))
            {
                case 1:
                    // Bind is called before the dialog is shown. ShowDialog then blocks this
                    // handler until the dialog closes.
                    dpiFormA = new DPISettingA();
                    dpiFormA.Bind();
                    dpiFormA.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                    dpiFormA.Owner = System.Windows.Application.Current.MainWindow;
                    dpiFormA.ShowDialog();
                    break;

                case 2:
                    rp = new RPSetting();
                    rp.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                    rp.Owner = System.Windows.Application.Current.MainWindow;
                    rp.ShowDialog();
                    break;

                case 3:

                    // Receives MyDriverEntity, while its wheel values come from the stored profile
                    // or from Windows, as its constructor shows.
                    RollerSetting rl = new RollerSetting(MyDriverEntity);
                    rl.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                    rl.Owner = System.Windows.Application.Current.MainWindow;
                    rl.ShowDialog();
                    break;

                case 4:
                    MousePointerSetting mp = new MousePointerSetting();
                    mp.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                    mp.Owner = System.Windows.Application.Current.MainWindow;
                    mp.ShowDialog();
                    break;

                case 5:
                    DoubleClickSetting dc = new DoubleClickSetting(MyDriverEntity);
                    dc.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                    dc.Owner = System.Windows.Application.Current.MainWindow;
                    dc.ShowDialog();
                    break;

                case 6:
                    MouseJduSetting mj = new MouseJduSetting();
                    mj.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                    mj.Owner = System.Windows.Application.Current.MainWindow;
                    mj.ShowDialog();
                    break;

                case 7:
                    SilenceHeightSetting sh = new SilenceHeightSetting();
                    sh.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                    sh.Owner = System.Windows.Application.Current.MainWindow;
                    sh.ShowDialog();
                    break;

                default:

                    break;
            }
        }

        private void BigIconButton_MouseLeftButtonDown_4(object sender, MouseButtonEventArgs e)
        {
            // Marks the press as handled so it stops bubbling to ancestor handlers. The dialog
            // opens on the matching button-up.
            e.Handled = true;
        }

        // 切换界面语言
        public void SetLanAndImage()
        {
            // Captions are read from MyXml.liCurrentLan by fixed index, so an index past the end
            // of the current table throws.
            BtnDPI.Text = MyXml.liCurrentLan[107];
            btnRP.Text = MyXml.liCurrentLan[110];
            BtnWheel.Text = MyXml.liCurrentLan[111];
            BtnPoint.Text = MyXml.liCurrentLan[114];
            BtnDoubleClick.Text = MyXml.liCurrentLan[116];

            // Only Korean changes the font, to MyXml.DefaultFont. English and any other language
            // keep the fonts already set.
            switch (MyXml.CurrentLan)
            {
                case "English":
                    break;

                case "Korean":
                    BtnDPI.TextFamily = new FontFamily(MyXml.DefaultFont);
                    btnRP.TextFamily = new FontFamily(MyXml.DefaultFont);
                    BtnWheel.TextFamily = new FontFamily(MyXml.DefaultFont);
                    BtnPoint.TextFamily = new FontFamily(MyXml.DefaultFont);
                    BtnDoubleClick.TextFamily = new FontFamily(MyXml.DefaultFont);
                    break;
            }
        }
    }
}
