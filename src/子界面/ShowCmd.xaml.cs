/*
 * Edits the function assigned to one key of the profile held in MainWindow.MainProfileEntity. A
 * constructor records the key's list index and its one-based slot. Bind reads the key's stored
 * CommonType to open the matching page and load that page's control, and tab clicks switch
 * SelectCommType and reload the chosen control. On OK, Apply writes the chosen function into the
 * key, through GetMouseData or the macro slot table. It then passes the key's slot to
 * SendingDataClass.SendKeyData, saves key, macro and DPI data through KBSQLManage, raises
 * ShowFunctionEvent and closes. The static IsSelectFunction and FunctionID persist across
 * instances and decide whether and what Apply writes.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Interop;
using S61.Cmd;
using System.Linq;
using S61.CmdTab;
using S61.MainTab;
using System.Drawing.Printing;
using S61.Control;

namespace S61.子界面
{
    public partial class ShowCmd : Window
    {
        /// <summary>
        /// Static, so the value carries over between dialog instances. Apply saves nothing unless
        /// it is true, and a tab click or binding a key resets it to false.
        /// </summary>
        public static bool IsSelectFunction=false;
        public delegate void CloseFormEvent();
        /// <summary>
        /// Index into Key_List for the key being edited; it is zero-based and used for every
        /// Key_List read and write in this dialog.
        /// </summary>
        public int SelectKeyindex = 0;
        /// <summary>
        /// One-based slot of the same key; Apply and GetMouseData subtract one to reach
        /// MacroRelationByte, and Apply passes that zero-based value to SendKeyData.
        /// </summary>
        public int SelectKeyMacroindex = 0;
        /// <summary>
        /// Set by Bind from its argument; the rest of the dialog reads SelectKeyindex instead.
        /// </summary>
        public int KeyIndex = 0;
        public delegate void ShowFunctionName(int functionIndex);
        /// <summary>
        /// Static, so every instance shares it. GetMouseData uses it as the index into
        /// FunctionClass.FunctionNameListMouse, and the computer and media tabs bind to it.
        /// </summary>
        public static int FunctionID;
        /// <summary>
        /// Backing delegate for ShowFunctionEvent. Apply invokes it with SelectKeyindex after
        /// saving, and only when a handler is attached.
        /// </summary>
        private ShowFunctionName showFunctionHandlers;
        /// <summary>
        /// The function type Apply will write. Bind, tab clicks and the macro control's
        /// ChangeTypeEvent all set it.
        /// </summary>
        public KeyCommon.CommonType SelectCommType;
        CloseFormEvent closeFormHandlers;
         public event ShowFunctionName ShowFunctionEvent
        {
            add { showFunctionHandlers += value; }
            remove { showFunctionHandlers -= value; }
        }
         public event CloseFormEvent CloseForm_Event
         {
             add { closeFormHandlers += value; }
             remove { closeFormHandlers -= value; }
         }
        public  ShowCmd()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Takes both indices directly from the button and wires CloseForm_Event to close this
        /// window.
        /// </summary>
        public ShowCmd(MyRadioButton Selectkey, MouseProfileEntity ProfileEntity)
        {
            InitializeComponent();
             
            SelectKeyindex = Selectkey.KeyboardIndex;
            SelectKeyMacroindex = Selectkey.MacroIndex;
            CloseForm_Event += new CloseFormEvent(ExitShowCmdForm);
        }
        public ShowCmd(KeyNumBtn Selectkey)
        {
            InitializeComponent();

            // KeyID is one-based. For KeyID "3", SelectKeyindex becomes 2 and SelectKeyMacroindex
            // becomes 3, so Apply later writes Key_List[2] and MacroRelationByte[2].
            // Convert.ToInt32 throws if KeyID is not numeric text.
            SelectKeyindex = Convert.ToInt32(Selectkey.KeyID) - 1;
            SelectKeyMacroindex = Convert.ToInt32(Selectkey.KeyID); ;
            CloseForm_Event += new CloseFormEvent(ExitShowCmdForm);
        }

        private void cmd_Loaded(object sender, RoutedEventArgs e)
        {
           
            SetLanAndImage();

            btnHot.SetLanAndImage();
            ComputerSetting.SetLanAndImage();
            btnMedia.SetLanAndImage();
            btnMouse.SetLanAndImage();
            // Removing the handler before adding it keeps exactly one subscription even if Loaded
            // fires more than once.
            btnMacro.ChangeTypeEvent -= new MacroSetting.ChangeCommTypeEvent(ChangeSelectCommType);
            btnMacro.ChangeTypeEvent += new MacroSetting.ChangeCommTypeEvent(ChangeSelectCommType);
          
        }
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            // The window handle exists only once the source is initialized, so the message hook is
            // added here rather than in a constructor.
            win_SourceInitialized(this, e);
        }
        private void win_SourceInitialized(object sender, EventArgs e)
        {
            HwndSource winSource = PresentationSource.FromVisual(this) as HwndSource;
            if (winSource != null)
            {
                winSource.AddHook(WndProc);
            }
        }
        protected virtual IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {

            // Only a message with this id and an lParam of 120 is acted on: it closes the dialog.
            // Returning zero without setting handled lets every message continue to normal
            // processing.
            if (msg == 0x0465)
            {
                if (lParam.ToInt32() == 120)
                {
                    ExitShowCmdForm();
                }
            }
            return IntPtr.Zero;
        }
        public void ExitShowCmdForm()
        {
            Close();
        }
        public void ChangeSelectCommType(KeyCommon.CommonType Type)
        {
            // Handler for the macro control's ChangeTypeEvent, so a change made inside that
            // control updates the type Apply writes.
            SelectCommType = Type;
        }

        #region 标题栏事件

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void btnClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the press handled stops it from bubbling to Window_MouseLeftButtonDown,
            // whose DragMove would otherwise run on the close button.
            e.Handled = true;
            this.Close();
        }
        
        #endregion

        #region 功能选项栏控制
        private void TextBlock_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Each tab click clears the flag, so Apply writes nothing until the flag is set again
            // after this click.
            IsSelectFunction = false;
            // The foreach cast requires every child of myTabButton to be a TextBlock; any other
            // child throws InvalidCastException. Enabling all of them and then disabling the
            // clicked one marks the current tab.
            foreach (TextBlock tx in myTabButton.Children)
            {
                if (tx.IsEnabled == false)
                    tx.IsEnabled = true;
            }
            TextBlock t= sender as TextBlock;
            t.IsEnabled = false;

            // The clicked tab's Tag becomes the page index and also picks the case below. An index
            // with no case changes the page but leaves SelectCommType as it was.
            MyCmd.SelectedIndex = Convert.ToInt16(t.Tag);
            switch (MyCmd.SelectedIndex)
            {
                case 0:
                    SelectCommType = KeyCommon.CommonType.键盘宏;

                    break;
                case 1:
                    SelectCommType = KeyCommon.CommonType.鼠标功能;
                    // The mouse tab reloads from the key's stored entry each time it is opened.
                    btnMouse.Bind(MainWindow.MainProfileEntity.Key_List[SelectKeyindex],true);
                    break;
                case 2:
                    SelectCommType = KeyCommon.CommonType.热键功能;
                 
                    break;
                case 3:
                    // The computer and media tabs bind the static FunctionID, not the key's
                    // stored FunctionID.
                    ComputerSetting.Bind(FunctionID);
                    SelectCommType = KeyCommon.CommonType.电脑功能;
                    break;
                case 4:

                    btnMedia.Bind(FunctionID);
                    SelectCommType = KeyCommon.CommonType.多媒体;
                    break;
                case 5:
                    // The keyboard command tab gets bytes 1 to 3 of the key's stored UsingByte,
                    // the same bytes GetMouseData writes back when FunctionID is 56.
                    btnKeyBoard.BindKeyBoard(MainWindow.MainProfileEntity.Key_List[SelectKeyindex].UsingByte[1], MainWindow.MainProfileEntity.Key_List[SelectKeyindex].UsingByte[2],MainWindow.MainProfileEntity.Key_List[SelectKeyindex].UsingByte[3]);
                    SelectCommType = KeyCommon.CommonType.键盘命令;
                    break;


            }
        }
        #endregion

        #region MyRegion
        /// <summary>
        /// The switch reads Key_List[Keyindex - 1], so Keyindex is one-based, while the page
        /// controls load from Key_List[SelectKeyindex]. Both must therefore refer to the same key.
        /// </summary>
        public void Bind(int Keyindex)
        {
            IsSelectFunction = false;
            btnMacro.LoadMacroName();
            KeyIndex = Keyindex;
            // Opens the page for the stored type. The keyboard command and default cases disable
            // no tab text. Any type not listed falls back to page 0 with the default type, which
            // Apply skips unless another type is chosen.
            switch (MainWindow.MainProfileEntity.Key_List[Keyindex - 1]._commonType)
            {
                case KeyCommon.CommonType.键盘宏:
                    MyCmd.SelectedIndex = 0;
                    SelectCommType = KeyCommon.CommonType.键盘宏;
                    Macro.IsEnabled = false;
                    IsSelectFunction = false;

                    try
                    {
                        // If no macro in MacroNamesList has the ID stored for this key, Find
                        // returns null and m.MacroID throws. The catch then binds the first listed
                        // macro, or ID 0 when the list is empty.
                        Macro m=MainTab.MacroMain.MacroNamesList.ToList().Find(var => var.MacroID == MainWindow.MainProfileEntity.MacroRelationByte[SelectKeyindex]);

                        btnMacro.Bind(m.MacroID, MainWindow.MainProfileEntity.Key_List[SelectKeyindex].UsingByte[3]);
                    }
                   catch (Exception)
                    {
                        if (MainTab.MacroMain.MacroNamesList.Count > 0)
                        {
                            Macro m = MainTab.MacroMain.MacroNamesList[0];
                            btnMacro.Bind(m.MacroID, MainWindow.MainProfileEntity.Key_List[SelectKeyindex].UsingByte[3]);
                        }
                        else
                        {
                            btnMacro.Bind(0, 0);
                        }
                    }
                    break;
                case KeyCommon.CommonType.鼠标功能:
                    MyCmd.SelectedIndex = 1;
                    SelectCommType = KeyCommon.CommonType.鼠标功能;
                    Mouse.IsEnabled = false;
                    btnMouse.Bind(MainWindow.MainProfileEntity.Key_List[SelectKeyindex],false);
                    break;
                case KeyCommon.CommonType.热键功能:
                    MyCmd.SelectedIndex = 2;
                    SelectCommType = KeyCommon.CommonType.热键功能;
                    KeyHot.IsEnabled = false;
                    btnHot.Bind(MainWindow.MainProfileEntity.Key_List[SelectKeyindex].FunctionID);
                    break;
                case KeyCommon.CommonType.电脑功能:
                    MyCmd.SelectedIndex = 3;
                    SelectCommType = KeyCommon.CommonType.电脑功能;
                    Cmd.IsEnabled = false;
                    ComputerSetting.Bind(MainWindow.MainProfileEntity.Key_List[SelectKeyindex].FunctionID);
                    break;
                case KeyCommon.CommonType.多媒体:
                    MyCmd.SelectedIndex = 4;
                    SelectCommType = KeyCommon.CommonType.多媒体;
                    Media.IsEnabled = false;
                    btnMedia.Bind(MainWindow.MainProfileEntity.Key_List[SelectKeyindex].FunctionID);
                    break;
                case KeyCommon.CommonType.键盘命令:
                    MyCmd.SelectedIndex = 5;
                    SelectCommType = KeyCommon.CommonType.键盘命令;
                    btnKeyBoard.BindKeyBoard(MainWindow.MainProfileEntity.Key_List[SelectKeyindex].UsingByte[1], MainWindow.MainProfileEntity.Key_List[SelectKeyindex].UsingByte[2], MainWindow.MainProfileEntity.Key_List[SelectKeyindex].UsingByte[3]);
                    break;
                default:
                    MyCmd.SelectedIndex = 0;
                    SelectCommType = KeyCommon.CommonType.默认功能;
                    break;
            }

        }

        private void Apply()
        {
            // Nothing is written unless a function was picked after the last reset of
            // IsSelectFunction. Either way the dialog closes at the end, except on the two early
            // returns in the macro case, which leave it open.
            if (IsSelectFunction)
            {
                if (SelectCommType != KeyCommon.CommonType.默认功能)
                {

                    #region MyRegion
                    switch (SelectCommType)
                    {
                        case KeyCommon.CommonType.键盘命令:
                            // Keyboard commands also go through GetMouseData; with FunctionID 56
                            // it copies the keyboard control's bytes.
                            GetMouseData();
                            break;
                        case KeyCommon.CommonType.键盘宏:

                            if (btnMacro.SelectMacroIcon != null && btnMacro.SelectMacroIcon.Tag != null)
                            {
                               
                                // Counts the other keys that hold a macro, meaning nonzero
                                // entries. With five in use one more is allowed; at six the
                                // assignment is refused.
                                int UsingCount = 0;
                                for (int i = 0; i < MainWindow.MainProfileEntity.MacroRelationByte.Length; i++)
                                {
                                    if (MainWindow.MainProfileEntity.MacroRelationByte[i] > 0 && i != SelectKeyMacroindex - 1)
                                    {
                                        UsingCount++;
                                    }
                                }
                                if (UsingCount < 6)
                                {
                                    // Writing the macro ID into this key's slot marks it as a
                                    // macro key. GetMouseData clears the same slot to 0 when
                                    // another function is chosen.
                                    MainWindow.MainProfileEntity.MacroRelationByte[SelectKeyMacroindex - 1] = btnMacro.GetMacroIDByte();

                                    // The selected macro ID must be in MacroNamesList. Otherwise
                                    // Find returns null and .MacroName throws.
                                    MainWindow.MainProfileEntity.Key_List[SelectKeyindex].KeyText = MainTab.MacroMain.MacroNamesList.ToList().Find(var => var.MacroID == btnMacro.GetMacroIDByte()).MacroName;
                                    Macro m = MainTab.MacroMain.MacroNamesList.ToList().Find(var => var.MacroID == btnMacro.GetMacroIDByte());


                                    // Macro keys store 0xFF as FunctionID instead of a table
                                    // index.
                                    MainWindow.MainProfileEntity.Key_List[SelectKeyindex].FunctionID = 0xFF;
                                    KBSQLManage.MacroDataMethod(m, KBSQLManage.MacroManageType.UpMacroItemData,MainWindow.IsUsingProfileID);
                                }
                                else
                                {
                                    string StrMsg = string.Empty;
                                    switch (MyXml.CurrentLan)
                                    {
                                        case "English":
                                            StrMsg = "The macro settings are full";
                                            break;
                                        case "Chinese":
                                            StrMsg = "宏设置空间不足。";
                                            break;
                                        case "Korean":
                                            StrMsg = "매크로 세팅 공간이 부족합니다.";
                                            break;
                                        default:
                                            break;
                                    }

                                    OutBuffClass.ShowMsg(StrMsg);

                                    return;
                                }
                            }
                            else
                                return;
                            break;
                        default:
                            // A mouse function is copied only when the mouse control has a
                            // selected icon; the other types reaching this branch are always
                            // copied.
                            if (SelectCommType == KeyCommon.CommonType.鼠标功能)
                            {
                                if (btnMouse.icon != null)
                                {
                                    GetMouseData();
                                }
                            }
                            else
                            {
                                GetMouseData();
                            }
                            break;
                    }



                    // The entity is updated first so that SendKeyData and both saves see the new
                    // values. The listener is notified last.
                    MainWindow.MainProfileEntity.Key_List[SelectKeyindex]._commonType = SelectCommType;
                    MainWindow.MainProfileEntity.Key_List[SelectKeyindex].IsSetting = true;
                    SendingDataClass.SendKeyData(SelectKeyMacroindex- 1);

                    KBSQLManage.SaveKeyAndMacro(MainWindow.MainProfileEntity.Key_List, MainWindow.MainProfileEntity.MacroRelationByte, MainWindow.IsUsingProfileName,MainWindow.IsUsingProfileID);
                    KBSQLManage.SaveDPIAndRP(MainWindow.MainProfileEntity.MouseParameterEntity, MainWindow.IsUsingProfileName,MainWindow.IsUsingProfileID);
                    if (showFunctionHandlers != null)
                    {
                        showFunctionHandlers(SelectKeyindex);
                    }
                    #endregion
                }

            }
            Close();
        }
        /// <summary>
        /// FunctionID must be a valid index into FunctionNameListMouse.
        /// </summary>
        private void GetMouseData()
        {

            // After one of three ways of filling UsingByte, the key always takes KeyText and
            // FunctionID from the table entry at FunctionID.
            if (FunctionID == 56)
            {
                // This branch writes the keyboard control's bytes into the shared static table
                // entry before copying all four bytes to the key, so the entry keeps the last
                // keyboard choice.
                FunctionClass.FunctionNameListMouse[FunctionID].code[1] = (byte)btnKeyBoard.KeyID;
                FunctionClass.FunctionNameListMouse[FunctionID].code[2] = (byte)btnKeyBoard.Byte1;
                FunctionClass.FunctionNameListMouse[FunctionID].code[3] = (byte)btnKeyBoard.Byte2;
                MainWindow.MainProfileEntity.Key_List[SelectKeyindex].UsingByte[0] = FunctionClass.FunctionNameListMouse[FunctionID].code[0];
                MainWindow.MainProfileEntity.Key_List[SelectKeyindex].UsingByte[1] = FunctionClass.FunctionNameListMouse[FunctionID].code[1];
                MainWindow.MainProfileEntity.Key_List[SelectKeyindex].UsingByte[2] = FunctionClass.FunctionNameListMouse[FunctionID].code[2];
                MainWindow.MainProfileEntity.Key_List[SelectKeyindex].UsingByte[3] = FunctionClass.FunctionNameListMouse[FunctionID].code[3];
            }
            else if (FunctionID == 42)
            {
                // The DPI bytes overwrite the key's existing array from index 0. Bytes beyond
                // dpi.Length keep their previous values, and dpi must not be longer than
                // UsingByte.
                byte[] dpi = btnMouse.GetDPI();
                for (int i = 0; i < dpi.Length; i++)
                {
                    MainWindow.MainProfileEntity.Key_List[SelectKeyindex].UsingByte[i] = dpi[i];
                }
            }
            else
            {
                // A copy, so the key never shares its bytes with the table entry.
                MainWindow.MainProfileEntity.Key_List[SelectKeyindex].UsingByte = (byte[])FunctionClass.FunctionNameListMouse[FunctionID].code.Clone();
            }

            MainWindow.MainProfileEntity.Key_List[SelectKeyindex].KeyText = FunctionClass.FunctionNameListMouse[FunctionID].Name;
            MainWindow.MainProfileEntity.Key_List[SelectKeyindex].FunctionID = FunctionID;
            // Clearing the macro slot means the key no longer counts toward the macro limit
            // checked in Apply.
            MainWindow.MainProfileEntity.MacroRelationByte[SelectKeyMacroindex - 1] = 0;
        }
        #endregion


        private void btnOK_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The press is handled only to keep it from reaching the window's drag handler; saving
            // happens in btnOK_click.
            e.Handled = true;

        }

        private void btnCancel_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
           // Cancel closes without calling Apply, so the profile is left unchanged.
           this.Close();
        }
        private void btnCancel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {


            e.Handled = true;
        }

        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {

        }

        public void SetLanAndImage()
        {

            // Reads fixed positions of MyXml.liCurrentLan, which must hold at least 50 entries to
            // reach index 49.
            ShowTips.Text = MyXml.liCurrentLan[14];
            Macro.Text = MyXml.liCurrentLan[15];
            Mouse.Text = MyXml.liCurrentLan[16];
            KeyHot.Text = MyXml.liCurrentLan[20];
            Cmd.Text = MyXml.liCurrentLan[31];
            Media.Text = MyXml.liCurrentLan[38];
            btnOK.Text = MyXml.liCurrentLan[48];
            btnCancel.Text = MyXml.liCurrentLan[49];
        }

        private void btnOK_click(object sender, EventArgs e)
        {
            Apply();
        }

  
    }
}
