/*
 * Shows the saved macros as a panel of icon buttons plus three radio buttons for a macro's run
 * mode, and turns the selection into byte codes. LoadMacroName builds the buttons from
 * MainTab.MacroMain.MacroNamesList and stores each macro's ID in the button's Tag. A button is
 * marked as selected by re-enabling every button and then disabling that one, either through Bind
 * or through a click. A click also raises ChangeTypeEvent and sets the radio buttons from the
 * macro's RepeateTime. GetMacroIDByte and GetMode read the selection back, so LoadMacroName must
 * run before Bind, which searches ListIcon.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using S61.子界面;

namespace S61.CmdTab
{
    /// <summary>
    /// MacroSetting.xaml 的交互逻辑
    /// </summary>
    public partial class MacroSetting : UserControl
    {
        public int MacroID = 0;
        /// <summary>
        /// Holds the buttons that LoadMacroName builds, in list order; Bind and ClearIsEnable work
        /// on this list, not on ShowPanel.
        /// </summary>
        public List<SYRONOR.IconButton> ListIcon = new List<SYRONOR.IconButton>();
        /// <summary>
        /// Starts as a button that is not in ListIcon and has a null Tag, so GetMacroIDByte returns
        /// 0 until something is selected.
        /// </summary>
        public SYRONOR.IconButton SelectMacroIcon = new SYRONOR.IconButton();
        public MacroSetting()
        {
            InitializeComponent();
        }

        public delegate void ChangeCommTypeEvent(KeyCommon.CommonType type);
        /// <summary>
        /// Raised on each macro click with 键盘宏, so a host can switch its command type.
        /// </summary>
        public event ChangeCommTypeEvent ChangeTypeEvent;

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

        }
        /// <summary>
        /// Builds one button per saved macro, in place of any built before; each button's Tag holds
        /// the macro ID that Bind, GetMacroIDByte and the release handler read back.
        /// </summary>
        public void LoadMacroName()
        {
            // Clearing both collections keeps ListIcon and ShowPanel matched when the buttons are
            // rebuilt.
            ListIcon.Clear();
            ShowPanel.Children.Clear();
            if (MainTab.MacroMain.MacroNamesList.Count > 0)
            {
                show.Visibility = System.Windows.Visibility.Visible;
                foreach (Cmd.Macro item in MainTab.MacroMain.MacroNamesList)
                {
                    // Macros flagged IsNewMacro get no button.
                    if (!item.IsNewMacro)
                    {
                        SYRONOR.IconButton bt = new SYRONOR.IconButton();
                        bt.ImageUp = new BitmapImage(new Uri("pack://application:,,,/Resources/CmdMacro-N.png"));
                        bt.ImageHover = new BitmapImage(new Uri("pack://application:,,,/Resources/CmdMacro-D.png"));
                        bt.ImageDown = new BitmapImage(new Uri("pack://application:,,,/Resources/CmdMacro-D.png"));
                        bt.ImageDisable = new BitmapImage(new Uri("pack://application:,,,/Resources/CmdMacro-D.png"));

                        bt.Text = item.MacroName;
                        bt.Tag = item.MacroID;
                        bt.Width = 100;
                        bt.Height = 100;
                        bt.TextSize = 11;
                        bt.TextFamily = new FontFamily(Cmd.MyXml.DefaultFont);
                        // Selection happens only on release; the press handler just marks the
                        // event handled.
                        bt.MouseLeftButtonDown += bt_Left_MouseLeftButtonDown;
                        bt.MouseLeftButtonUp += Macro_MouseLeftButtonUp;
                        ListIcon.Add(bt);
                        ShowPanel.Children.Add(bt);
                    }
                }
            }
            else
            {
                show.Visibility = System.Windows.Visibility.Hidden;
            }
        }
        public void Bind(int functionid,int Mode)
        {
            ClearIsEnable();
            // Each Tag is parsed as Int16 through its string, so IDs compare by number, e.g. Tag 5
            // matches functionid 5; with no match SelectMacroIcon becomes null and every button
            // stays enabled.
            SelectMacroIcon = ListIcon.Find(var => System.Convert.ToInt16(var.Tag.ToString()) == functionid);
            if (SelectMacroIcon != null)
            {
                SelectMacroIcon.IsEnable = false;
            }
        }

        private void Macro_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ShowCmd.IsSelectFunction = true;

            if (ChangeTypeEvent != null)
            {
                ChangeTypeEvent(KeyCommon.CommonType.键盘宏);
            }
            SelectMacroIcon = sender as SYRONOR.IconButton;
            ClearIsEnable();
            SelectMacroIcon.IsEnable = false;
            if (SelectMacroIcon != null)
            {
                try
                {
                    // The macro is looked up by its ID as a byte; if none matches, Find returns
                    // null and reading RepeateTime throws into the catch.
                    int repeateTime = MainTab.MacroMain.MacroNamesList.ToList().Find(var => var.MacroID == System.Convert.ToByte(SelectMacroIcon.Tag)).RepeateTime;
                    CheckMode(repeateTime);
                }
                catch (Exception)
                {
                    // 242 is the manual mode, which CheckMode shows with radMacro2.
                    CheckMode(242);
                }
            }
        }

        public byte GetMacroIDByte()
        {
            // Convert.ToByte throws OverflowException for IDs above 255.
            byte FunctionCodeNum = System.Convert.ToByte(SelectMacroIcon.Tag);
            return FunctionCodeNum;
        }
        private void bt_Left_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Stops the press from reaching parent elements.
            e.Handled = true;
        }



        public void ClearIsEnable()
        {
            // Afterwards every button is enabled, so a single disable by the caller marks one
            // selection.
            foreach (SYRONOR.IconButton item in ListIcon)
            {
                if (!item.IsEnable)
                    item.IsEnable = true;
            }           
        }

        private void radMacro1_Checked(object sender, RoutedEventArgs e)
        {
            ShowCmd.IsSelectFunction = true;
        }

        public void CreateChecked()
        {
            // With all three unchecked, GetMode falls back to 242.
            radMacro1.IsChecked = false;
            radMacro2.IsChecked = false;
            radMacro3.IsChecked = false;
        }
        public void CheckMode(int Mode)
        {
            // For example, a RepeateTime of 241 checks radMacro3; any value other than 240 or 241
            // checks radMacro2.
            switch (Mode)
            {
                case 240: //单次
                    radMacro1.IsChecked = true;
                    break;
                case 241://循环
                    radMacro3.IsChecked = true;
                    break;
                case 242://手动
                default:
                    radMacro2.IsChecked = true;
                    break;
            }
        }

        public byte GetMode()
        {
            byte TrueMode = 242;
            // Only the first checked RadioButton among the direct children of show counts.
            foreach (var item in show.Children)
            {
                if (item is RadioButton)
                {
                    RadioButton rb = item as RadioButton;
                    if (rb.IsChecked == true)
                    {
                        ShowCmd.IsSelectFunction = true;//监听到模式的选择
                        // The Tag is read as a hex string, e.g. "F1" gives 241.
                        TrueMode = System.Convert.ToByte(System.Convert.ToInt16(rb.Tag.ToString(),16));
                        break;
                    }
                }
            }
            return TrueMode;
        }
    }
}
