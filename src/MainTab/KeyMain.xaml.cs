/*
 * Code-behind for a WPF panel that lets the user reassign nine buttons. Each button is shown as a
 * KeyNumBtn with a numbered badge image beside it. Clicking a key or its badge opens the ShowCmd
 * dialog, whose callback, ShowKeyFunctionName, writes defaults into the static
 * MainWindow.MainProfileEntity.Key_List and refreshes the key's caption. The dialog is refused
 * when no other key would keep FunctionID 0. Key_List is read by zero-based index, while
 * KeyNumBtn.KeyID and badge tags are one-based strings. Macro renames and deletions arrive through
 * ChangeUsingMacroName and DeleteMacroSendDefaultToMouse, which update the list and save it
 * through KBSQLManage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;


using System.Collections;
using S61.Cmd;
using S61.子界面;
using S61.Control;

namespace S61.MainTab
{
    /// <summary>
    /// KeyMain.xaml 的交互逻辑
    /// </summary>
    public partial class KeyMain : UserControl
    {
        /// <summary>
        /// KeyMainShow overwrites this with the parent's value; until that call it holds the
        /// instance created here.
        /// </summary>
        public DriverEntity MyDriverEntity = new DriverEntity();


        /// <summary>
        /// Set on every key click before the FunctionID 0 check, so it names the last key clicked
        /// even when the dialog is refused.
        /// </summary>
        private KeyNumBtn LastSelectKey = new KeyNumBtn();
        /// <summary>
        /// Filled by btnIndex with the nine key buttons. Badge clicks search it by KeyID, so a key
        /// not added here cannot be reached from its badge.
        /// </summary>
        private List<KeyNumBtn> AllKeyList = new List<KeyNumBtn>();
        public KeyMain()
        {
            // InitializeComponent must run first. It loads the XAML that assigns btnLeft and the
            // other named fields, which are null before it, so btnIndex would otherwise add nulls.
            InitializeComponent();

            btnIndex();
        }
        /// <summary>
        /// Appends rather than replaces, so each extra call adds the nine buttons to the list
        /// again; Find in the badge handler would still return the first match.
        /// </summary>
        public void btnIndex()
        {

            // The order of this list is not used for indexing; every lookup goes by KeyID.
            AllKeyList.Add(btnLeft);
            AllKeyList.Add(btnRight);
            AllKeyList.Add(btnMid);
            AllKeyList.Add(btnForward);
            AllKeyList.Add(btnBack);
            AllKeyList.Add(btnDpi);
            AllKeyList.Add(btnDpiIncrease);
            AllKeyList.Add(btnLightMode);
            AllKeyList.Add(btnDPISwitch);
        }
        /// <summary>
        /// 父界面传过来的
        /// </summary>
        /// <param name="en"></param>
        public void KeyMainShow(DriverEntity en)
        {
            MyDriverEntity = en;
        }

        /// <summary>
        /// 键盘按键点击后的赛选大类的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLeft_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Counts keys with FunctionID 0 across the whole Key_List, then removes the clicked
            // key from that count. For example, if only key 1 has FunctionID 0, clicking key 1
            // gives 1 - 1 = 0 and the message shows. Clicking key 2 instead gives 1 and the dialog
            // opens.
            int count = 0;
            KeyNumBtn knbtn = sender as KeyNumBtn;
            LastSelectKey = knbtn;
            foreach (var item in MainWindow.MainProfileEntity.Key_List)
            {
                if (item.FunctionID == 0)
                {
                    count++;
                }
            }
            // KeyID is a one-based numeric string, and subtracting 1 turns it into the Key_List
            // index, so KeyID "1" reads entry 0. A non-numeric KeyID makes Convert throw.
            if (MainWindow.MainProfileEntity.Key_List[Convert.ToInt16(knbtn.KeyID) - 1].FunctionID == 0)
            {
                count--;
            }



            // The dialog opens only if some other key still holds FunctionID 0, whatever this key
            // is changed to.
            if (count >= 1)
            {
                ShowCmd cmd = new ShowCmd(knbtn);
                // The handler is attached before the modal ShowDialog call, so any event ShowCmd
                // raises while it is open reaches ShowKeyFunctionName.
                cmd.ShowFunctionEvent += new ShowCmd.ShowFunctionName(ShowKeyFunctionName);
                // Owner together with CenterOwner places the dialog centered over the main window
                // and keeps it in front of it.
                cmd.Owner = App.Current.MainWindow;
                cmd.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                // Bind takes the one-based KeyID, while ShowKeyFunctionName treats its argument
                // as a zero-based index.
                cmd.Bind(Convert.ToInt32(knbtn.KeyID));
                // ShowDialog blocks this handler until the dialog closes.
                cmd.ShowDialog();
            }
            else
            {
                // Starts empty, so for a language other than the three listed, ShowMsg is still
                // called, with an empty message.
                string msg = string.Empty;
                switch (MyXml.CurrentLan)
                {
                    case ("Chinese"):
                        msg = "请至少保留一个左键。";
                        break;
                    case ("English"):
                        msg = "Please keep at least one left button";
                        break;
                    case ("Korean"):
                        msg = "최소한 하나의 왼쪽 버튼을 유지하십시오.";
                        break;
                    default:
                        break;
                }
                OutBuffClass.ShowMsg(msg);
            }
        }
        /// <summary>
        /// 功能选择完后的回调方法
        /// </summary>
        public void ShowKeyFunctionName(int keyindex)
        {
            // The catch uses a bare throw, which keeps the original stack trace, so any exception
            // below reaches the caller unchanged.
            try
            {
                // Converts the zero-based index to the one-based key number used as the case
                // label. An index outside 0–8 matches no case and changes nothing.
                int btntag = keyindex + 1;
                // Each case follows one pattern: a key still set to 默认功能 gets that key's fixed
                // default FunctionID and KeyText, then the caption is chosen by type. The defaults
                // for indexes 0–8 are FunctionID 0, 1, 2, 4, 3, 8, 9, 41, 42.
                switch (btntag)
                {
                    case (1):

                        // KeyText comes from the current language table, entry 8 for this key;
                        // keys 2 to 5 use entries 9, 10, 12 and 11.
                        if (MainWindow.MainProfileEntity.Key_List[keyindex]._commonType == KeyCommon.CommonType.默认功能)
                        {
                            MainWindow.MainProfileEntity.Key_List[keyindex].KeyText = MyXml.liCurrentLan[8];
                            MainWindow.MainProfileEntity.Key_List[keyindex].FunctionID = 0;
                        }
                        // This is not an else of the check above, so a 默认功能 key falls to the else
                        // branch and shows the list name at its newly set FunctionID.
                        if (MainWindow.MainProfileEntity.Key_List[keyindex]._commonType == KeyCommon.CommonType.键盘宏)
                        {
                            // The macro is found by matching MacroID against MacroRelationByte at
                            // this key's zero-based index. If no macro has that ID, Find returns
                            // null and reading MacroName throws.
                            btnLeft.Text = MacroMain.MacroNamesList.ToList().Find(var => var.MacroID == MainWindow.MainProfileEntity.MacroRelationByte[btntag - 1]).MacroName;
                        }
                        else
                        {
                            // FunctionID is used directly as an index into FunctionNameListMouse,
                            // so it must lie within that list's range.
                            btnLeft.Text = FunctionClass.FunctionNameListMouse[MainWindow.MainProfileEntity.Key_List[keyindex].FunctionID].Name;
                        }
                        break;
                    case (2):

                        if (MainWindow.MainProfileEntity.Key_List[keyindex]._commonType == KeyCommon.CommonType.默认功能)
                        {
                            MainWindow.MainProfileEntity.Key_List[keyindex].KeyText = MyXml.liCurrentLan[9];
                            MainWindow.MainProfileEntity.Key_List[keyindex].FunctionID = 1;
                        }
                        if (MainWindow.MainProfileEntity.Key_List[keyindex]._commonType == KeyCommon.CommonType.键盘宏)
                        {
                            btnRight.Text = MacroMain.MacroNamesList.ToList().Find(var => var.MacroID == MainWindow.MainProfileEntity.MacroRelationByte[btntag - 1]).MacroName;
                        }
                        else
                        {
                            btnRight.Text = FunctionClass.FunctionNameListMouse[MainWindow.MainProfileEntity.Key_List[keyindex].FunctionID].Name;
                        }
                        break;
                    case (3):

                        if (MainWindow.MainProfileEntity.Key_List[keyindex]._commonType == KeyCommon.CommonType.默认功能)
                        {
                            MainWindow.MainProfileEntity.Key_List[keyindex].KeyText = MyXml.liCurrentLan[10];
                            MainWindow.MainProfileEntity.Key_List[keyindex].FunctionID = 2;
                        }
                        if (MainWindow.MainProfileEntity.Key_List[keyindex]._commonType == KeyCommon.CommonType.键盘宏)
                        {
                            btnMid.Text = MacroMain.MacroNamesList.ToList().Find(var => var.MacroID == MainWindow.MainProfileEntity.MacroRelationByte[btntag - 1]).MacroName;
                        }
                        else
                        {
                            btnMid.Text = FunctionClass.FunctionNameListMouse[MainWindow.MainProfileEntity.Key_List[keyindex].FunctionID].Name;
                        }
                        break;
                    case (6):

                        if (MainWindow.MainProfileEntity.Key_List[keyindex]._commonType == KeyCommon.CommonType.默认功能)
                        {
                            // Literal text rather than a language table entry, so this caption is
                            // the same in every language.
                            MainWindow.MainProfileEntity.Key_List[keyindex].KeyText = "DPI+";
                            MainWindow.MainProfileEntity.Key_List[keyindex].FunctionID = 8;
                        }
                        if (MainWindow.MainProfileEntity.Key_List[keyindex]._commonType == KeyCommon.CommonType.键盘宏)
                        {
                            btnDpi.Text = MacroMain.MacroNamesList.ToList().Find(var => var.MacroID == MainWindow.MainProfileEntity.MacroRelationByte[btntag - 1]).MacroName;
                        }
                        else
                        {
                            btnDpi.Text = FunctionClass.FunctionNameListMouse[MainWindow.MainProfileEntity.Key_List[keyindex].FunctionID].Name;
                        }
                        break;
                    case (7):

                        if (MainWindow.MainProfileEntity.Key_List[keyindex]._commonType == KeyCommon.CommonType.默认功能)
                        {
                            MainWindow.MainProfileEntity.Key_List[keyindex].KeyText = "DPI-";
                            MainWindow.MainProfileEntity.Key_List[keyindex].FunctionID = 9;
                        }
                        if (MainWindow.MainProfileEntity.Key_List[keyindex]._commonType == KeyCommon.CommonType.键盘宏)
                        {
                            btnDpiIncrease.Text = MacroMain.MacroNamesList.ToList().Find(var => var.MacroID == MainWindow.MainProfileEntity.MacroRelationByte[btntag - 1]).MacroName;
                        }
                        else
                        {
                            btnDpiIncrease.Text = FunctionClass.FunctionNameListMouse[MainWindow.MainProfileEntity.Key_List[keyindex].FunctionID].Name;
                        }
                        break;
                    // Key 4 (index 3) defaults to FunctionID 4 and language entry 12, while key 5
                    // gets FunctionID 3 and entry 11, so neither value follows key order.
                    case (4):

                        if (MainWindow.MainProfileEntity.Key_List[keyindex]._commonType == KeyCommon.CommonType.默认功能)
                        {
                            MainWindow.MainProfileEntity.Key_List[keyindex].KeyText = MyXml.liCurrentLan[12];
                            MainWindow.MainProfileEntity.Key_List[keyindex].FunctionID = 4;
                        }
                        if (MainWindow.MainProfileEntity.Key_List[keyindex]._commonType == KeyCommon.CommonType.键盘宏)
                        {
                            btnForward.Text = MacroMain.MacroNamesList.ToList().Find(var => var.MacroID == MainWindow.MainProfileEntity.MacroRelationByte[btntag - 1]).MacroName;
                        }
                        else
                        {
                            btnForward.Text = FunctionClass.FunctionNameListMouse[MainWindow.MainProfileEntity.Key_List[keyindex].FunctionID].Name;
                        }
                        break;
                    case (5):

                        if (MainWindow.MainProfileEntity.Key_List[keyindex]._commonType == KeyCommon.CommonType.默认功能)
                        {
                            MainWindow.MainProfileEntity.Key_List[keyindex].KeyText = MyXml.liCurrentLan[11];
                            MainWindow.MainProfileEntity.Key_List[keyindex].FunctionID = 3;
                        }
                        if (MainWindow.MainProfileEntity.Key_List[keyindex]._commonType == KeyCommon.CommonType.键盘宏)
                        {
                            btnBack.Text = MacroMain.MacroNamesList.ToList().Find(var => var.MacroID == MainWindow.MainProfileEntity.MacroRelationByte[btntag - 1]).MacroName;
                        }
                        else
                        {
                            btnBack.Text = FunctionClass.FunctionNameListMouse[MainWindow.MainProfileEntity.Key_List[keyindex].FunctionID].Name;
                        }
                        break;
                    case (8):

                        if (MainWindow.MainProfileEntity.Key_List[keyindex]._commonType == KeyCommon.CommonType.默认功能)
                        {
                            // Unlike keys 1 to 7, this default also refreshes UsingByte and takes
                            // KeyText from the function list instead of a language table.
                            // FunctionID is set first because both following lines index the list
                            // with it.
                            MainWindow.MainProfileEntity.Key_List[keyindex].FunctionID = 41;
                            // Clone gives the key its own byte array, so later edits to UsingByte
                            // leave the shared list entry untouched.
                            MainWindow.MainProfileEntity.Key_List[keyindex].UsingByte = (byte[])FunctionClass.FunctionNameListMouse[MainWindow.MainProfileEntity.Key_List[keyindex].FunctionID].code.Clone();
                            MainWindow.MainProfileEntity.Key_List[keyindex].KeyText = FunctionClass.FunctionNameListMouse[MainWindow.MainProfileEntity.Key_List[keyindex].FunctionID].Name;
                        }
                        if (MainWindow.MainProfileEntity.Key_List[keyindex]._commonType == KeyCommon.CommonType.键盘宏)
                        {
                            btnLightMode.Text = MacroMain.MacroNamesList.ToList().Find(var => var.MacroID == MainWindow.MainProfileEntity.MacroRelationByte[btntag - 1]).MacroName;
                        }
                        else
                        {
                            btnLightMode.Text = FunctionClass.FunctionNameListMouse[MainWindow.MainProfileEntity.Key_List[keyindex].FunctionID].Name;
                        }
                        break;
                    case (9):

                        if (MainWindow.MainProfileEntity.Key_List[keyindex]._commonType == KeyCommon.CommonType.默认功能)
                        {
                            // Same steps as key 8, with FunctionID 42.
                            MainWindow.MainProfileEntity.Key_List[keyindex].FunctionID = 42;
                            MainWindow.MainProfileEntity.Key_List[keyindex].UsingByte = (byte[])FunctionClass.FunctionNameListMouse[MainWindow.MainProfileEntity.Key_List[keyindex].FunctionID].code.Clone();
                            MainWindow.MainProfileEntity.Key_List[keyindex].KeyText = FunctionClass.FunctionNameListMouse[MainWindow.MainProfileEntity.Key_List[keyindex].FunctionID].Name;
                        }
                        if (MainWindow.MainProfileEntity.Key_List[keyindex]._commonType == KeyCommon.CommonType.键盘宏)
                        {
                            btnDPISwitch.Text = MacroMain.MacroNamesList.ToList().Find(var => var.MacroID == MainWindow.MainProfileEntity.MacroRelationByte[btntag - 1]).MacroName;
                        }
                        else
                        {
                            btnDPISwitch.Text = FunctionClass.FunctionNameListMouse[MainWindow.MainProfileEntity.Key_List[keyindex].FunctionID].Name;
                        }
                        break;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 改变用户宏名。
        /// </summary>
        /// <param name="keyIndexList"></param>
        public void ChangeUsingMacroName(ArrayList keyIndexList, string MacroName)
        {
            // keyIndexList holds zero-based Key_List indexes in an ArrayList. Convert.ToInt32
            // accepts any convertible element, for example the int 3 or the string "3".
            for (int i = 0; i < keyIndexList.Count; i++)
            {
                int keyindex = Convert.ToInt32(keyIndexList[i]);
                // Index 3 maps to btnForward and 4 to btnBack, matching keys 4 and 5 in
                // ShowKeyFunctionName. Indexes outside 0–8 are skipped.
                switch (keyindex)
                {
                    case (0):

                        // The button text and KeyText both receive the new name. Later matching by
                        // KeyText, as in DeleteMacroSendDefaultToMouse, therefore finds the renamed
                        // macro.
                        btnLeft.Text = MainWindow.MainProfileEntity.Key_List[keyindex].KeyText = MacroName; ;
                        break;
                    case (1):

                        btnRight.Text = MainWindow.MainProfileEntity.Key_List[keyindex].KeyText = MacroName; ;
                        break;
                    case (2):

                        btnMid.Text = MainWindow.MainProfileEntity.Key_List[keyindex].KeyText = MacroName; ;
                        break;
                    case (3):

                        btnForward.Text = MainWindow.MainProfileEntity.Key_List[keyindex].KeyText = MacroName; ;
                        break;
                    case (4):

                        btnBack.Text = MainWindow.MainProfileEntity.Key_List[keyindex].KeyText = MacroName; ;
                        break;
                    case (5):

                        btnDpi.Text = MainWindow.MainProfileEntity.Key_List[keyindex].KeyText = MacroName; ;
                        break;
                    case (6):

                        btnDpiIncrease.Text = MainWindow.MainProfileEntity.Key_List[keyindex].KeyText = MacroName; ;
                        break;
                    case (7):

                        btnLightMode.Text = MainWindow.MainProfileEntity.Key_List[keyindex].KeyText = MacroName; ;
                        break;
                    case (8):

                        btnDPISwitch.Text = MainWindow.MainProfileEntity.Key_List[keyindex].KeyText = MacroName; ;
                        break;
                }
            }
            // Saved once after the loop, even when the list is empty or no index matched, under
            // the profile name and ID currently held by MainWindow. SendingDataClass.SendKeyData
            // is not called on this path.
            KBSQLManage.SaveKeyAndMacro(MainWindow.MainProfileEntity.Key_List, MainWindow.MainProfileEntity.MacroRelationByte, MainWindow.IsUsingProfileName, MainWindow.IsUsingProfileID);
        }
        /// <summary>
        /// 删除宏后，软件鼠标区发送默认功能值
        /// </summary>
        /// <param name="_deleteMacroNameList"></param>
        public void DeleteMacroSendDefaultToMouse(ArrayList _deleteMacroNameList)
        {
            // Every key whose KeyText equals a deleted macro name is reset, so matching relies on
            // KeyText holding the macro name. The == comparison is exact and case-sensitive.
            for (int i = 0; i < _deleteMacroNameList.Count; i++)
            {
                for (int j = 0; j < MainWindow.MainProfileEntity.Key_List.Count; j++)
                {
                    if (MainWindow.MainProfileEntity.Key_List[j].KeyText == _deleteMacroNameList[i].ToString())
                    {
                        // Default FunctionIDs on this path are 0, 1, 2, 8, 9, 3, 4, 5, 6 for
                        // indexes 0–8. These are not the values ShowKeyFunctionName assigns: index
                        // 3 gets 8 here and 4 there. An index past 8 keeps its current FunctionID.
                        switch (j)
                        {
                            case (0):
                                MainWindow.MainProfileEntity.Key_List[j].FunctionID = 0;
                                break;
                            case (1):
                                MainWindow.MainProfileEntity.Key_List[j].FunctionID = 1;
                                break;
                            case (2):
                                MainWindow.MainProfileEntity.Key_List[j].FunctionID = 2;
                                break;
                            case (3):
                                MainWindow.MainProfileEntity.Key_List[j].FunctionID = 8;
                                break;
                            case (4):
                                MainWindow.MainProfileEntity.Key_List[j].FunctionID = 9;
                                break;
                            case (5):
                                MainWindow.MainProfileEntity.Key_List[j].FunctionID = 3;
                                break;
                            case (6):
                                MainWindow.MainProfileEntity.Key_List[j].FunctionID = 4;
                                break;
                            case (7):
                                MainWindow.MainProfileEntity.Key_List[j].FunctionID = 5;
                                break;
                            case (8):
                                MainWindow.MainProfileEntity.Key_List[j].FunctionID = 6;
                                break;
                        }
                        // IsSetting is cleared, and UsingByte and KeyText are taken from the
                        // function list entry at the new FunctionID, so the key no longer refers
                        // to the macro.
                        MainWindow.MainProfileEntity.Key_List[j].IsSetting = false;
                        MainWindow.MainProfileEntity.Key_List[j].UsingByte = (byte[])FunctionClass.FunctionNameListMouse[MainWindow.MainProfileEntity.Key_List[j].FunctionID].code.Clone();
                        MainWindow.MainProfileEntity.Key_List[j].KeyText = FunctionClass.FunctionNameListMouse[MainWindow.MainProfileEntity.Key_List[j].FunctionID].Name;
                        // The type is set to 鼠标功能 before ShowKeyFunctionName runs. That call then
                        // takes the non-macro branch and shows the list name for the new
                        // FunctionID. It also leaves FunctionID alone instead of applying its own
                        // 默认功能 values.
                        MainWindow.MainProfileEntity.Key_List[j]._commonType = KeyCommon.CommonType.鼠标功能;
                        ShowKeyFunctionName(j);
                    }
                }
            }
            // Runs once after all resets, sending the key data before the same state is saved.
            // With no match it still sends and saves the unchanged list.
            SendingDataClass.SendKeyData();
            KBSQLManage.SaveKeyAndMacro(MainWindow.MainProfileEntity.Key_List, MainWindow.MainProfileEntity.MacroRelationByte, MainWindow.IsUsingProfileName, MainWindow.IsUsingProfileID);
        }



        private void btnLeft_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

            // Marking the preview press handled stops WPF from invoking MouseLeftButtonDown
            // handlers that are not registered for handled events, so the action runs only from
            // the release handler.
            e.Handled = true;
        }

        private void btnLeft_MouseEnter(object sender, MouseEventArgs e)
        {
            // Highlights the badge beside the hovered key. KeyID 6 updates btn_no7 with image 6
            // and KeyID 7 updates btn_no6 with image 7, a crossing btn_no1_MouseEnter repeats. A
            // new BitmapImage is built from the application's resources on every hover; an
            // unlisted KeyID changes nothing.
            switch (Convert.ToInt16((sender as KeyNumBtn).KeyID))
            {
                case (1):
                    btn_no1.ImageUp = new BitmapImage(new Uri("pack://application:,,,/Resources/1点击-D.png"));
                    break;
                case (2):
                    btn_no2.ImageUp = new BitmapImage(new Uri("pack://application:,,,/Resources/2点击-D.png"));
                    break;
                case (3):
                    btn_no3.ImageUp = new BitmapImage(new Uri("pack://application:,,,/Resources/3点击-D.png"));
                    break;
                case (5):
                    btn_no5.ImageUp = new BitmapImage(new Uri("pack://application:,,,/Resources/5点击-D.png"));
                    break;
                case (4):
                    btn_no4.ImageUp = new BitmapImage(new Uri("pack://application:,,,/Resources/4点击-D.png"));
                    break;
                case (6):
                    btn_no7.ImageUp = new BitmapImage(new Uri("pack://application:,,,/Resources/6点击-D.png"));
                    break;
                case (7):
                    btn_no6.ImageUp = new BitmapImage(new Uri("pack://application:,,,/Resources/7点击-D.png"));
                    break;
                case (8):
                    btn_no8.ImageUp = new BitmapImage(new Uri("pack://application:,,,/Resources/8点击-D.png"));
                    break;
                case (9):
                    btn_no9.ImageUp = new BitmapImage(new Uri("pack://application:,,,/Resources/9点击-D.png"));
                    break;

            }
        }

        private void btnLeft_MouseLeave(object sender, MouseEventArgs e)
        {
            // Restores the badge image set by btnLeft_MouseEnter, using the same crossed pairing
            // for keys 6 and 7.
            switch (Convert.ToInt16((sender as KeyNumBtn).KeyID))
            {
                case (1):
                    btn_no1.ImageUp = new BitmapImage(new Uri("pack://application:,,,/Resources/1原.png"));
                    break;
                case (2):
                    btn_no2.ImageUp = new BitmapImage(new Uri("pack://application:,,,/Resources/2原.png"));
                    break;
                case (3):
                    btn_no3.ImageUp = new BitmapImage(new Uri("pack://application:,,,/Resources/3原.png"));
                    break;
                case (5):
                    btn_no5.ImageUp = new BitmapImage(new Uri("pack://application:,,,/Resources/5原.png"));
                    break;
                case (4):
                    btn_no4.ImageUp = new BitmapImage(new Uri("pack://application:,,,/Resources/4原.png"));
                    break;
                case (6):
                    btn_no7.ImageUp = new BitmapImage(new Uri("pack://application:,,,/Resources/6原.png"));
                    break;
                case (7):
                    btn_no6.ImageUp = new BitmapImage(new Uri("pack://application:,,,/Resources/7原.png"));
                    break;
                case (8):
                    btn_no8.ImageUp = new BitmapImage(new Uri("pack://application:,,,/Resources/8原.png"));
                    break;
                case (9):
                    btn_no9.ImageUp = new BitmapImage(new Uri("pack://application:,,,/Resources/9原.png"));
                    break;
            }
        }

        private void btn_no1_MouseEnter(object sender, MouseEventArgs e)
        {
            // Hovering a badge highlights its key with the shared btnNumBtn-d image. The badge is
            // identified by its XAML Name, so a badge with any other name matches no case and
            // nothing changes.
            switch ((sender as BrivoLor.imageButton).Name)
            {
                case ("btn_no1"):
                    btnLeft.ImageUp = new BitmapImage(new Uri("pack://application:,,,/Resources/btnNumBtn-d.png"));
                    break;
                case ("btn_no2"):
                    btnRight.ImageUp = new BitmapImage(new Uri("pack://application:,,,/Resources/btnNumBtn-d.png"));
                    break;
                case ("btn_no3"):
                    btnMid.ImageUp = new BitmapImage(new Uri("pack://application:,,,/Resources/btnNumBtn-d.png"));
                    break;
                case ("btn_no4"):
                    btnForward.ImageUp = new BitmapImage(new Uri("pack://application:,,,/Resources/btnNumBtn-d.png"));
                    break;
                case ("btn_no5"):
                    btnBack.ImageUp = new BitmapImage(new Uri("pack://application:,,,/Resources/btnNumBtn-d.png"));
                    break;
                case ("btn_no6"):
                    btnDpiIncrease.ImageUp = new BitmapImage(new Uri("pack://application:,,,/Resources/btnNumBtn-d.png"));
                    break;
                case ("btn_no7"):
                    btnDpi.ImageUp = new BitmapImage(new Uri("pack://application:,,,/Resources/btnNumBtn-d.png"));
                    break;
                case ("btn_no8"):
                    btnLightMode.ImageUp = new BitmapImage(new Uri("pack://application:,,,/Resources/btnNumBtn-d.png"));
                    break;
                case ("btn_no9"):
                    btnDPISwitch.ImageUp = new BitmapImage(new Uri("pack://application:,,,/Resources/btnNumBtn-d.png"));
                    break;
            }
        }

        private void btn_no1_MouseLeave(object sender, MouseEventArgs e)
        {
            // Counterpart of btn_no1_MouseEnter that puts back btnNumBtn-N. The cases appear in a
            // different order, but each badge maps to the same key.
            switch ((sender as BrivoLor.imageButton).Name)
            {
                case ("btn_no1"):
                    btnLeft.ImageUp = new BitmapImage(new Uri("pack://application:,,,/Resources/btnNumBtn-N.png"));
                    break;
                case ("btn_no2"):
                    btnRight.ImageUp = new BitmapImage(new Uri("pack://application:,,,/Resources/btnNumBtn-N.png"));
                    break;
                case ("btn_no3"):
                    btnMid.ImageUp = new BitmapImage(new Uri("pack://application:,,,/Resources/btnNumBtn-N.png"));
                    break;
                case ("btn_no4"):
                    btnForward.ImageUp = new BitmapImage(new Uri("pack://application:,,,/Resources/btnNumBtn-N.png"));
                    break;
                case ("btn_no6"):
                    btnDpiIncrease.ImageUp = new BitmapImage(new Uri("pack://application:,,,/Resources/btnNumBtn-N.png"));
                    break;
                case ("btn_no5"):
                    btnBack.ImageUp = new BitmapImage(new Uri("pack://application:,,,/Resources/btnNumBtn-N.png"));
                    break;
                case ("btn_no7"):
                    btnDpi.ImageUp = new BitmapImage(new Uri("pack://application:,,,/Resources/btnNumBtn-N.png"));
                    break;
                case ("btn_no8"):
                    btnLightMode.ImageUp = new BitmapImage(new Uri("pack://application:,,,/Resources/btnNumBtn-N.png"));
                    break;
                case ("btn_no9"):
                    btnDPISwitch.ImageUp = new BitmapImage(new Uri("pack://application:,,,/Resources/btnNumBtn-N.png"));
                    break;
            }
        }
        public void G9ShowView(int state)
        {
            // Only state 0 shows the ninth key and its badge; any other value hides both. Hidden
            // keeps their layout space, so the other controls do not shift.
            if (state == 0)
            {
                btnDPISwitch.Visibility = Visibility.Visible;
                btn_no9.Visibility = Visibility.Visible;
            }
            else
            {
                btnDPISwitch.Visibility = Visibility.Hidden;
                btn_no9.Visibility = Visibility.Hidden;
            }
        }

        private void btn_no1_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The badge's Tag must be a string equal to some key's KeyID; for example, Tag "3"
            // finds the key whose KeyID is "3". With no match, Find returns null and that null is
            // passed on as sender.
            var knbtn = AllKeyList.Find(var => var.KeyID == (sender as BrivoLor.imageButton).Tag.ToString());
            // The click handler never reads its event args, so passing null is accepted. The key
            // button goes in as sender because the handler casts sender to KeyNumBtn.
            btnLeft_PreviewMouseLeftButtonUp(knbtn, null);
        }

        /// <summary>
        /// 韩语界面设置按钮字体
        /// </summary>
        public void SetLanAndImage()
        {
            // Only Korean changes anything; English and other languages keep the fonts set in
            // XAML.
            switch (MyXml.CurrentLan)
            {
                case ("English"):
                    break;
                case ("Korean"):

                    // Every child of keyList is cast to KeyNumBtn, so a child of any other type
                    // would throw InvalidCastException.
                    foreach (var item in keyList.Children)
                    {
                        ((KeyNumBtn)item).TextFamily = new FontFamily(MyXml.DefaultFont);
                    }
                    break;
                default:
                    break;
            }
        }
    }
}
