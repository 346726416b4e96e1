/*
 * Implements a WPF control that records, edits, stores and exports macros built from key, mouse
 * button, wheel and position steps. All macros live in the static MacroNamesList. The steps of the
 * macro on screen live in the static MacroLayers, which the step list is usually bound to. The
 * start and insert buttons install a keyboard hook whose OnKeyPress callback turns key events into
 * LayerItem steps, and mouse buttons arrive through the btnMouseInput handlers. MacroLength keeps
 * a running size estimate, and CheckMacroFullAndStop ends recording once it passes Len. Apply,
 * rename and import hand the macro to SaveMacroToSQL, ConvertMacroData parses device byte lists
 * back into steps, and selecting a macro reloads MacroLayers from its stored steps.
 */
using BrivoLor;
using S61.Cmd;
using S61.Cmd.DeciveClass;
using S61.子界面;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Forms;
using CheckBox = System.Windows.Controls.CheckBox;
using ListBox = System.Windows.Controls.ListBox;
using MacroManageType = S61.Cmd.KBSQLManage.MacroManageType;
using TextBox = System.Windows.Controls.TextBox;
using UserControl = System.Windows.Controls.UserControl;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;

namespace S61.MainTab
{
    /// <summary>
    /// MacroMain.xaml 的交互逻辑
    /// </summary>
    public partial class MacroMain : UserControl
    {
        /// <summary>
        /// Signature for the event raised after a delete. The list holds the deleted macro's name
        /// once for each MacroRelationByte slot that pointed at it, so two slots give two copies of
        /// the name.
        /// </summary>
        public delegate void DeleteAndSendDefault(ArrayList _deleteList);
        /// <summary>
        /// Signature for the rename event. The list holds the indexes of the MacroRelationByte
        /// slots that use the renamed macro's ID, and the string is the new name.
        /// </summary>
        public delegate void ChangeMacroName(ArrayList _MacroList, string MacroName);

        /// <summary>
        /// Raised only when at least one relation slot referenced the deleted macro. If no slot
        /// matched, nothing fires.
        /// </summary>
        public event DeleteAndSendDefault DeleteAndSendDefault_Event;
        /// <summary>
        /// Raised from the rename dialog only when one or more relation slots use the renamed
        /// macro's ID, and before the macro's own name is changed.
        /// </summary>
        public event ChangeMacroName ChangeMacroName_Event;

        /// <summary>
        /// Upper bound for MacroLength. Both recording entry points set it to 245 before installing
        /// the hook. CheckMacroFullAndStop uses a strict greater-than, so a length of exactly 245
        /// still accepts steps and the step that pushes it past is kept.
        /// </summary>
        private int Len = 500;
        /// <summary>
        /// Builds and sends device packets in CopyMacro(Macro, MsgType). Results come back through
        /// its MessageBox_event, which RegisterEvent wires to myOutBuff_MessageBox_event.
        /// </summary>
        public OutBuffClass myOutBuff = new OutBuffClass();

        /// <summary>
        /// Shared by every instance of the control. Each entry keeps its own step collection in
        /// MacroItemData. The name list is bound to views sorted by Number, except after a delete,
        /// which binds it in stored order.
        /// </summary>
        public static ObservableCollection<Macro> MacroNamesList = new ObservableCollection<Macro>();
        /// <summary>
        /// Working copy of the shown macro's steps. It is cleared on selection change, start, add
        /// and delete. AddMacro and ImportMacro copy its items into a new collection, so clearing
        /// it afterwards leaves the stored macro intact.
        /// </summary>
        public static ObservableCollection<LayerItem> MacroLayers = new ObservableCollection<LayerItem>();

        /// <summary>
        /// While true, selection changes and MacroDataListBind leave MacroLayers alone, and the
        /// double-click rename is blocked.
        /// </summary>
        public bool IsEditMacroName;
        /// <summary>
        /// Set by Return in the name list. The NoMsg branch of myOutBuff_MessageBox_event then
        /// saves TempMacroName instead of the selected macro and clears the flag.
        /// </summary>
        public bool EnterUpdateName;
        /// <summary>
        /// Fixed step delay in milliseconds. It is parsed from the comDelay text when recording or
        /// inserting starts, and CompDelay uses it when MacroDelay is unchecked.
        /// </summary>
        public int ComDelayTime;
        /// <summary>
        /// The last recorded step whose delay is still open. CompDelay fills in its Delay when the
        /// next step arrives or recording stops.
        /// </summary>
        public LayerItem TempLayerItem;
        /// <summary>
        /// Moment the pending step was recorded. A measured delay is the time from this moment to
        /// the next step.
        /// </summary>
        private DateTime CurrentDelay;
        /// <summary>
        /// Macro being renamed, set by the double-click dialog. The Return handler and the NoMsg
        /// case read it.
        /// </summary>
        public Macro TempMacroName;

        /// <summary>
        /// Inline edit button and text box. While TempTxtEdit is visible, selection changes are
        /// ignored. Return hides the text box and shows the button again.
        /// </summary>
        public imageButton TempImgbuttonEdit;
        public TextBox TempTxtEdit;

        public ObservableCollection<string> KeysList = new ObservableCollection<string>();

        /// <summary>
        /// Position after which the next inserted step goes. Each insert moves it forward by one,
        /// so steps recorded in a row stay in order. Clicking the step list and the insert button
        /// also set it.
        /// </summary>
        public int InsertMacroIndex;
        /// <summary>
        /// True in insert mode. Key, mouse and position steps then go to InsertMacroIndex + 1
        /// instead of the end of MacroLayers.
        /// </summary>
        public bool Is_InsertMacro;

        #region
        /// <summary>
        /// 全局键盘钩子操作对象
        /// </summary>
        private KeyboardHookLib _keyboardHook = null;

        /// <summary>
        /// 宏长度
        /// </summary>
        public int MacroLength = 0;

        /// <summary>
        /// 是否正在安装宏
        /// </summary>
        public bool IsMacroStar = false;

        /// <summary>
        /// 初始化键盘钩子对象
        /// </summary>
        public void InitHook()
        {
            // Only creates the hook object. InstallHook runs later, in the start and insert
            // handlers, and UninstallHook runs in MacroStop.
            _keyboardHook = new KeyboardHookLib();
        }
        #endregion
        private LayerItem olditem = new LayerItem();
        public MacroMain()
        {
            InitializeComponent();
            RegisterEvent();
            InitHook();
            // InitDelay fills comDelay, which exists only after InitializeComponent. RegisterEvent
            // and InitHook must also run before any handler uses myOutBuff or _keyboardHook.
            InitDelay();
        }
        /// <summary>
        /// 初始化延时
        /// </summary>
        public void InitDelay()
        {
            // Builds the 100 entries "10ms" to "1000ms" in steps of 10. The start and insert
            // handlers strip the last two characters to get the number, for example "250ms" gives
            // 250.
            List<string> List = new List<string>();
            for (int i = 1; i <=100; i++)
            {
                int num = i * 10;
                string SS = num + "ms";
                List.Add(SS);
            }
            comDelay.ItemsSource = List;
            // Matches the first entry, so a fresh control records with a fixed 10 ms delay.
            comDelay.SelectedItem = "10ms";
        }
        /// <summary>
        /// 初始化宏名称列表数据
        /// </summary>
        public void AddMacroNameListData()
        {
            // With macros present, the list is bound to a view sorted by Number and the first one
            // is selected, which makes SelectionChanged load its steps. With none, the binding is
            // cleared. Either way ButtonEnabled then matches the buttons to the item count.
            if (MacroNamesList.Count > 0)
            {
                MyMacroNameList.DisplayMemberPath = "MacroName";
                MyMacroNameList.SelectedValuePath = "MacroID";
                // A sorted sequence raises no collection change notices, so each add below assigns
                // ItemsSource again so the new entry appears.
                var list = MacroNamesList.OrderBy(p => p.Number);
                MyMacroNameList.ItemsSource = list;
                MyMacroNameList.SelectedIndex = 0;
            }
            else
            {
                MyMacroNameList.ItemsSource = null;
            }
            ButtonEnabled();
        }
        
        public void ButtonEnabled()
        {
            // Every button listed below is enabled exactly when the name list has at least one
            // item, and disabled together when it is empty.
            bool _IsEnable = false;
            if (MyMacroNameList.Items.Count > 0)
            {
                _IsEnable = true;
            }
            else
            {
                _IsEnable = false;
            }
            btnApplyMacro.IsEnabled = _IsEnable;
            btnCopyMacro.IsEnabled = _IsEnable;
            btnMacroDel.IsEnabled = _IsEnable;
            btnOut.IsEnabled = _IsEnable;
            btnStart.IsEnabled = _IsEnable;
            btnInsert.IsEnabled = _IsEnable;
            btnStop.IsEnabled = _IsEnable;
            btnItemUp.IsEnabled = _IsEnable;
            btnitemDown.IsEnabled = _IsEnable;
            btnDel.IsEnabled = _IsEnable;
        }
        public void CopyEnabled(bool IsEnabled)
        {
            // Writes each of the three buttons only when its state differs from the requested one.
            if (IsEnabled != btnCopyMacro.IsEnabled) btnCopyMacro.IsEnabled = IsEnabled;
            if (IsEnabled != btnMacroAdd.IsEnabled) btnMacroAdd.IsEnabled = IsEnabled;
            if (IsEnabled != btnMacroDel.IsEnabled) btnMacroDel.IsEnabled = IsEnabled;
        }

        /// <summary>
        /// 增加宏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMacroAdd_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The limit of 100 matches the 1 to 100 searches in AddMacroName, AddMacroID and
            // CopyNumber, so below it each search finds a free value.
            if (MacroNamesList.Count < 100)
            {
                // The name is the language text plus the first free suffix, and the ID is the
                // lowest free ID. Example: with suffixes 1 and 2 and IDs 1 and 3 taken, the new
                // macro gets suffix 3 and ID 2.
                int _ID = AddMacroName();
                int _ID2 = AddMacroID();
                Macro m = new Macro
                {
                    MacroName = MyXml.liCurrentLan[145] + _ID,
                    Number = CopyNumber(1),
                    MacroID = _ID2,
                    MacroType = 0,
                    IsNewMacro = true
                };
                m.RepeateTime = 1;
                // AddMacro copies the current MacroLayers into the new macro, so clearing first
                // gives it an empty step list.
                MacroLayers.Clear();
                AddMacro(m);
                ButtonEnabled();
            }
        }

        /// <summary>
        /// 复制宏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCopyMacro_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (MacroNamesList.Count < 100)
            {
                if (MyMacroNameList.SelectedItem != null)
                {
                    // A new macro has no stored steps yet, so copying it only shows a message and
                    // the built copy is discarded.
                    Macro OldMacro = MyMacroNameList.SelectedItem as Macro;
                    Macro m = new Macro
                    {
                        MacroName = CopyMacroName(OldMacro.MacroName),
                        Number = CopyNumber(OldMacro.Number),
                        MacroID = AddMacroID(),
                        MacroType = 0,
                        IsNewMacro = OldMacro.IsNewMacro,
                        DelayType = OldMacro.DelayType,
                        MacroItemData = new MacroDatas(MacroLayers)
                    };
                    //若是新宏点击复制就提示：新宏无数据，请键入宏数据
                    if (OldMacro.IsNewMacro)
                    {
                        OutBuffClass.ShowMsg(MyXml.liCurrentLan[97]);
                    } else {
                        // Both the source and the copy are given this one collection, so they hold
                        // the same LayerItem objects after the copy.
                        ObservableCollection<LayerItem> temp = new ObservableCollection<LayerItem>();
                        for (int i = 0; i < OldMacro.MacroItemData.MacroLayers.Count; i++)
                        {
                            temp.Add(OldMacro.MacroItemData.MacroLayers[i]);
                        }
                        OldMacro.MacroItemData.MacroLayers = temp;
                        m.MacroItemData.MacroLayers = temp;
                        m.RepeateTime = OldMacro.RepeateTime;
                        // The copy keeps the source's IsNewMacro, which is false here. CopyMacro
                        // therefore does not select it, SaveMacro takes its update path, and the
                        // selection is set explicitly afterwards.
                        CopyMacro(m);
                        SaveMacro(m, MacroManageType.MacroItemData);
                        MyMacroNameList.SelectedItem = m;
                    }
                    
                }
            }
        }

        /// <summary>
        /// Strips everything from the first "_Copy" onward, appends "_Copy_", and tries suffixes 1
        /// to 100, returning the first name no macro has. Example: "Macro3" becomes
        /// "Macro3_Copy_1", and copying "Macro3_Copy_1" gives "Macro3_Copy_2" when _1 exists. If
        /// all 100 are taken, the _100 name is returned anyway.
        /// </summary>
        public string CopyMacroName(string MacroName)
        {
            bool IsHaving = false;
            string NewStr=string.Empty;
            string RestrictedStr = string.Empty;
            // The match is case sensitive, so "_copy" counts as no copy marker.
            if (!MacroName.Contains("_Copy"))
            {
                RestrictedStr = MacroName + "_Copy_";
            }
            else {
                int Indexlong = MacroName.IndexOf("_Copy");
                 RestrictedStr = MacroName.Substring(0, Indexlong) + "_Copy_";
            }
            for (int j = 1; j <=100; j++)
            {
                IsHaving = true;
                NewStr = RestrictedStr + j;
                foreach (Macro m in MacroNamesList)
                {
                    if (NewStr == m.MacroName)
                    {
                        IsHaving = false;
                    }
                }
                if (IsHaving)
                {
                    break;
                }
            }
            return NewStr;
        }
        public int CopyNumber(int Number)
        {
            // 这里判断包括1-100
            bool IsHaving = false;
            int Num = 0;
            // The result depends only on MacroNamesList: the lowest Number from 1 to 100 that no
            // macro has, or 100 when every one is taken. Example: Numbers 1, 2 and 4 give 3.
            for (int j = 1; j <=100; j++)
            {
                IsHaving = true;
                Num = j;
                foreach (Macro m in MacroNamesList)
                {
                    if (Num == m.Number)
                    {
                        IsHaving = false;
                    }
                }
                if (IsHaving)
                {
                    break;
                }
            }
            return Num;
        }
        /// <summary>
        /// Gives the macro a new MacroDatas whose collection holds the current MacroLayers items,
        /// so later clears of MacroLayers do not empty it. The macro is then added, its delay mode
        /// is shown, the sorted view is rebound, and selecting it runs SelectionChanged, which
        /// reloads MacroLayers from the stored copy.
        /// </summary>
        public void AddMacro(Macro m)
        {
            m.MacroItemData = new MacroDatas();
            ObservableCollection<LayerItem> temp = new ObservableCollection<LayerItem>();
            for (int i = 0; i < MacroLayers.Count; i++)
            {
                temp.Add(MacroLayers[i]);
            }
            m.MacroItemData.MacroLayers = temp;
            MacroNamesList.Add(m);
            // Setting IsChecked raises Checked or Unchecked when the value changes, and CheckDelay
            // then writes it back to the macro selected at that moment.
            MacroDelay.IsChecked = m.DelayType;
            MyMacroNameList.DisplayMemberPath = "MacroName";
            MyMacroNameList.SelectedValuePath = "MacroID";
            var list = MacroNamesList.OrderBy(p => p.Number);
            MyMacroNameList.ItemsSource = list;
            MyMacroNameList.SelectedItem = m;
            // With m just selected, this holds whenever the list has any item.
            if (MyMacroNameList.SelectedItem != null || MyMacroNameList.Items.Count > 0)
            {
                btnCopyMacro.IsEnabled = true;
                btnMacroDel.IsEnabled = true;
            }
            MyMacroNameList.ScrollIntoView(m);
        }
        public void ImportMacro(Macro m)
        {
            // Same sequence as AddMacro: copy MacroLayers into the macro, add it, show its delay
            // mode, rebind sorted, select and scroll to it.
            m.MacroItemData = new MacroDatas();
            ObservableCollection<LayerItem> temp = new ObservableCollection<LayerItem>();
            for (int i = 0; i < MacroLayers.Count; i++)
            {
                temp.Add(MacroLayers[i]);
            }
            m.MacroItemData.MacroLayers = temp;
            MacroNamesList.Add(m);
            MacroDelay.IsChecked = m.DelayType;
            MyMacroNameList.DisplayMemberPath = "MacroName";
            MyMacroNameList.SelectedValuePath = "MacroID";
            var list = MacroNamesList.OrderBy(p => p.Number);
            MyMacroNameList.ItemsSource = list;
            MyMacroNameList.SelectedItem = m;
            if (MyMacroNameList.SelectedItem != null || MyMacroNameList.Items.Count > 0)
            {
                btnCopyMacro.IsEnabled = true;
                btnMacroDel.IsEnabled = true;
            }
            MyMacroNameList.ScrollIntoView(m);
        }
        public void CopyMacro(Macro m)
        {
            // Unlike AddMacro, the macro's MacroItemData is kept as it is. Selection moves to it
            // only when it is a new macro.
            MacroNamesList.Add(m);
            MyMacroNameList.DisplayMemberPath = "MacroName";
            MyMacroNameList.SelectedValuePath = "MacroID";
            var list = MacroNamesList.OrderBy(p => p.Number);
            MyMacroNameList.ItemsSource = list;
            if (m.IsNewMacro )
            {
                MyMacroNameList.SelectedItem = m;
            }
            MyMacroNameList.ScrollIntoView(m);
        }

        /// <summary>
        /// Returns the lowest ID from 1 to 100 that no macro uses. The inner loop stops at the
        /// first clash. If all 100 are used, it returns 1, its starting value.
        /// </summary>
        public int AddMacroID()
        {
            int MacroID = 1;
            bool IsOK = true;
            for (int j = 1; j <=100; j++)
            {
                IsOK = true;
                foreach (Macro m in MacroNamesList)
                {
                    if (j == m.MacroID)
                    {
                        IsOK = false;
                        break;
                    }
                }
                if (IsOK)
                {
                    MacroID = j;
                    break;
                }
            }
            return MacroID;
        }

        /// <summary>
        /// Compares whole names, language text plus number, so a renamed macro frees its suffix.
        /// Returns the first free number from 1 to 100, or 100 when all are taken.
        /// </summary>
        public int AddMacroName()
        {
            int num = 0;
            bool IsOK = true;
            string s = MyXml.liCurrentLan[145];
            string name = string.Empty;
            for (int i = 1; i <=100; i++)
            {
                IsOK = true;
                name = s + i;
                num = i;
                foreach (Macro m in MacroNamesList)
                {
                    if (name == m.MacroName)
                    {
                        IsOK = false;
                    }
                }
                if (IsOK)
                {
                    break;
                }
            }
            return num;
        }

        /// <summary>
        /// 删除宏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMacroDel_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (MyMacroNameList.Items.Count == 0 ||MyMacroNameList.SelectedItem==null) return;
            // Index captured before removal so a neighbour can be selected afterwards.
            int index = MyMacroNameList.SelectedIndex;
            Macro m = (Macro)MyMacroNameList.SelectedItem;
            MacroNamesList.Remove(m);
            MacroLayers.Clear();
            DefaultKeyEntityID(m.MacroID);
            // Removes the macro from storage for the active profile ID before the relation slots
            // are cleared.
            KBSQLManage.MacroDataMethod(m, KBSQLManage.MacroManageType.DelMacro, MainWindow.IsUsingProfileID);
            ArrayList tempList = new ArrayList();
            // Every relation slot that pointed at this ID is reset to zero, and the name is
            // collected once per slot for the event below.
            for (int i = 0; i < MainWindow.MainProfileEntity.MacroRelationByte.Length; i++)
            {
                if (MainWindow.MainProfileEntity.MacroRelationByte[i] == m.MacroID)
                {
                    MainWindow.MainProfileEntity.MacroRelationByte[i] = 0x00;
                    tempList.Add(m.MacroName);
                }
            }
            if (tempList.Count > 0)
            {
                if (DeleteAndSendDefault_Event != null)
                {
                    DeleteAndSendDefault_Event(tempList);
                }
            }
            // Rebinds to a plain list in stored order, not sorted by Number.
            MyMacroNameList.ItemsSource = MacroNamesList.ToList();
            
            // Deleting the first item selects the new first item. Otherwise the item above the
            // deleted one is selected, for example deleting index 3 selects index 2. Deleting the
            // only item falls to the last branch and sets -1, which clears the selection.
            if (index == 0 && MyMacroNameList.Items.Count > 0)
            {
                MyMacroNameList.SelectedIndex = 0;
            }
            else if (index >MyMacroNameList.Items.Count)
            {

            }
            else
            {
                MyMacroNameList.SelectedIndex = index - 1;
            }
            // With no macros left, the step list is unbound so old steps disappear.
            if (MyMacroNameList.Items.Count == 0)
                MyMacroDataList.ItemsSource = null;
            ButtonEnabled();
            
        }

        public void DefaultKeyEntityID(int MacroID)
        {
            
        }

        /// <summary>
        /// 表示键盘按下或者抬起
        /// </summary>
        /// <param name="hookStruct"></param>
        /// <param name="handle"></param>
        /// <param name="MyKey"></param>
        public void OnKeyPress(KeyboardHookLib.HookStruct hookStruct, out bool handle, KeyboardHookLib.KeyAction MyKey)
        {
            // The out flag is always left false.
            handle = false;
            Keys FfKey = (Keys)hookStruct.vkCode;

            #region
            // Once the size is over Len, the check stops recording and this event adds nothing.
            // Otherwise both methods run, each acting only on its own KeyAction, so one event
            // makes at most one step, followed by renumbering.
            if (CheckMacroFullAndStop())
            {
                
            }
            else
            {
                KeyBoardDown(FfKey, MyKey);
                KeyBoardUp(FfKey, MyKey);
                SortMacroLayers();
            }


            #endregion
        }

        /// <summary>
        /// 计算延时
        /// </summary>
        /// <param name="item"></param>
        public void CompDelay(LayerItem item)
        {
            // Delays are settled one step late: a step's delay is the gap until the next step.
            // With no pending step, the new one becomes pending and the clock starts. With one
            // pending, it gets the measured or fixed delay, the new step becomes pending and the
            // clock restarts. A null item, sent on stop, only settles the pending step and leaves
            // TempLayerItem set. Example: steps at 0 and 320 ms with measured delay give the first
            // step 320 and add 4 to MacroLength.
            if (item == null)
            {
                if (TempLayerItem != null)
                {
                    if (MacroDelay.IsChecked.GetValueOrDefault())
                    {
                        // Ticks are 100 ns units, so dividing by 10000 gives whole milliseconds.
                        TempLayerItem.Delay = (int)((DateTime.Now.Ticks - CurrentDelay.Ticks) / 10000);
                        // A delay above 254 adds 4 more to MacroLength, the same rule
                        // SelectionChanged applies when it reloads a macro.
                        if (TempLayerItem.Delay > 254)
                        {
                            MacroLength += 4;
                        }
                    }
                    else
                    {
                        // Fixed mode ignores the clock and stores the combo value for every step.
                        TempLayerItem.Delay = ComDelayTime;

                        if (ComDelayTime > 254)
                        {
                            MacroLength += 4;
                        }
                    }
                }
            }
            else
            {
                if (TempLayerItem == null)
                {
                    CurrentDelay = DateTime.Now;
                    TempLayerItem = item;
                }
                else
                {
                    if (MacroDelay.IsChecked.GetValueOrDefault())
                    {
                        TempLayerItem.Delay = (int)((DateTime.Now.Ticks - CurrentDelay.Ticks) / 10000);
                        if (TempLayerItem.Delay > 254)
                        {
                            MacroLength += 4;
                        }
                    }
                    else
                    {
                        TempLayerItem.Delay = ComDelayTime;

                        if (ComDelayTime > 254)
                        {
                            MacroLength += 4;
                        }
                    }
                    if (item != null)
                    {
                        TempLayerItem = item;
                    }
                    // The pending step's delay may have grown MacroLength, so the limit is checked
                    // again before the clock restarts.
                    CheckMacroFullAndStop();
                    CurrentDelay = DateTime.Now;
                }
            }
        }
       public static string KeyConvertKeyStr(Keys KeyValue) 
       {
           {
               // The cast keeps only the low 8 bits of the Keys value, dropping modifier flags.
               // The byte is formatted as two uppercase hex digits and used as a column name in
               // the first row of MyKeyData. Example: Keys.A (0x41) reads column "CODE_41". A
               // column that does not exist makes the DataRow indexer throw.
               int keyInt = (byte)KeyValue;
               return MainWindow.MyKeyData.Rows[0]["CODE_" + keyInt.ToString("X2")].ToString();
           }
       }
        /// <summary>
        ///赋值
        /// </summary>
        /// <param name="DownKey"></param>
        /// <param name="MyKey"></param>
        public void KeyBoardDown(Keys DownKey, KeyboardHookLib.KeyAction MyKey)
        {
            // Acts only on KeyDown and makes an EventType 2 step. Num is a provisional value from
            // the progress bar, later replaced by SortMacroLayers.
            if (MyKey == KeyboardHookLib.KeyAction.KeyDown)
            {
                 LayerItem l;
                if (Is_InsertMacro)
                {
                    l = new LayerItem
                    {
                        KeyValue = (byte)DownKey,
                        Content=DownKey.ToString(),
                        MyContent = KeyConvertKeyStr(DownKey),
                        EventType = 2,
                        Num = (int)progressBarCount.Value+1,
                        Delay = 0
                    };

                    // The new step goes after the selected step. The old index is selected, then
                    // InsertMacroIndex moves on so the next recorded step lands right after this
                    // one. Example: from index 4, steps go to 5, then 6.
                    MacroLayers.Insert(InsertMacroIndex + 1, l);
                    // Each key step counts 2 toward MacroLength, and a long delay adds 4 more
                    // through CompDelay.
                    MacroLength += 2;
                    CheckMacroFullAndStop();
                    CompDelay(l);
                    MyMacroDataList.SelectedIndex = InsertMacroIndex;
                    InsertMacroIndex = InsertMacroIndex + 1;
                }
                else
                {
                     l = new LayerItem
                    {
                        KeyValue = (byte)DownKey,
                        Content = DownKey.ToString(),
                        MyContent = KeyConvertKeyStr(DownKey),
                        EventType = 2,
                        Num = (int)progressBarCount.Value+1,
                        Delay = 0
                    };
                    MacroLayers.Add(l);
                    MacroLength += 2;
                    CheckMacroFullAndStop();
                    CompDelay(l);
                    MyMacroDataList.SelectedIndex = MacroLayers.Count-1;
                }
                // Moves the progress count up by one and rebinds the list to MacroLayers.
                ItemBind();
            }
        }

        /// <summary>
        /// 赋值
        /// </summary>
        /// <param name="UpKey"></param>
        /// <param name="MyKey"></param>
        public void KeyBoardUp(Keys UpKey, KeyboardHookLib.KeyAction MyKey)
        {
            // Mirror of KeyBoardDown for KeyUp, making an EventType 3 step. No limit check runs
            // here; the next OnKeyPress call checks before adding more.
            if (MyKey == KeyboardHookLib.KeyAction.KeyUp)
            {
                LayerItem l;
                if (Is_InsertMacro)
                {
                    l = new LayerItem
                    {
                        KeyValue = (byte)UpKey,
                        Content = UpKey.ToString(),
                        MyContent = KeyConvertKeyStr(UpKey),
                        EventType = 3,
                        Num = (int)progressBarCount.Value+1,
                        Delay = 0
                    };
                    MacroLayers.Insert(InsertMacroIndex + 1, l);
                    MacroLength += 2;
                    CompDelay(l);
                    MyMacroDataList.SelectedIndex = InsertMacroIndex;
                    InsertMacroIndex = InsertMacroIndex + 1;
                }
                else
                {
                    l = new LayerItem
                    {
                        KeyValue = (byte)UpKey,
                        Content = UpKey.ToString(),
                        MyContent = KeyConvertKeyStr(UpKey),
                        EventType = 3,
                        Num = (int)progressBarCount.Value+1,
                        Delay = 0
                    };
                    MacroLayers.Add(l);
                    MacroLength += 2;
                    CompDelay(l);
                    MyMacroDataList.SelectedIndex = MacroLayers.Count - 1;
                }
                ItemBind();
            }
        }

        /// <summary>
        /// 重新排列宏数据序号
        /// </summary>
        public void SortMacroLayers()
        {
            // Sets Num to 1..n in list order. Inserts and moves leave the provisional numbers out
            // of order until this runs.
            for (int j = 0; j < MacroLayers.Count; j++)
            {
                MacroLayers[j].Num = j + 1;
            }
        }
        /// <summary>
        /// 鼠标键被按下
        /// </summary>
        /// <param name="action"></param>
        /// <param name="e"></param>
        private void ButtonMacro(string action, MouseButtonEventArgs e)
        {
            // Records a step only while the start or insert button is active. Each button maps to
            // a KeyValue from 240 to 244, as in the inner switch, with its language label. The
            // action text picks EventType 4 for the MouseDown handler's text and 5 for anything
            // else. Unlike key steps, Delay starts at 10 and CompDelay runs before the step joins
            // MacroLayers.
            switch (e.ChangedButton)
            {
                case MouseButton.Left:
                case MouseButton.Middle:
                case MouseButton.Right:
                case MouseButton.XButton1:
                case MouseButton.XButton2:
                    {
                        if (btnStart.StartButton || btnInsert.StartButton)
                        {
                            int KeyValue = 0;
                            int EventType = 0;
                            string KeyValueText = string.Empty;
                            LayerItem temp = null;
                            switch (e.ChangedButton)
                            {
                                
                                case MouseButton.Left:
                                    KeyValueText = MyXml.liCurrentLan[8];
                                    KeyValue = 240;
                                    break;
                                case MouseButton.Middle:
                                    KeyValueText = MyXml.liCurrentLan[10];
                                    KeyValue = 242;
                                    break;
                                case MouseButton.Right:
                                    KeyValueText = MyXml.liCurrentLan[9];
                                    KeyValue = 241;
                                    break;
                                case MouseButton.XButton2:
                                    KeyValueText = MyXml.liCurrentLan[11];
                                    KeyValue = 244;
                                    break;
                                case MouseButton.XButton1:
                                    KeyValueText = MyXml.liCurrentLan[12];
                                    KeyValue = 243;
                                    break;

                            }
                            // The MouseDown handler passes liCurrentLan[103] + ":" and the MouseUp
                            // handler passes liCurrentLan[104] + ":", so this split separates
                            // presses from releases.
                            if (action.Contains(MyXml.liCurrentLan[103] + ":"))
                            {
                                EventType = 4;
                            }
                            else
                            {
                                EventType = 5;
                            }

                            if (Is_InsertMacro)
                            {

                                temp = new LayerItem
                                {
                                    KeyValue = KeyValue,
                                    Content = e.ChangedButton.ToString(),
                                    MyContent = KeyValueText,
                                    EventType = EventType,
                                    Num = (int)progressBarCount.Value+1,
                                    Delay = 10
                                };
                                // Mouse steps count 2 toward MacroLength, like key steps.
                                MacroLength += 2;
                                CompDelay(temp);
                                MacroLayers.Insert(InsertMacroIndex + 1, temp);
                                MyMacroDataList.SelectedIndex = InsertMacroIndex;
                                InsertMacroIndex = InsertMacroIndex + 1;
                            }
                            else
                            {
                                temp = new LayerItem
                                {
                                    KeyValue = KeyValue,
                                    Content = e.ChangedButton.ToString(),
                                    MyContent = KeyValueText,
                                    EventType = EventType,
                                    Num = (int)progressBarCount.Value+1,
                                    Delay = 10
                                };
                                MacroLength += 2;
                                CompDelay(temp); 
                                MacroLayers.Add(temp);
                                MyMacroDataList.SelectedIndex = MacroLayers.Count - 1;
                            }
                            ItemBind();
                            SortMacroLayers();
                        }
                        break;
                    }
            }
            // The event is marked handled for these five buttons whether or not a step was
            // recorded, which stops it routing further.
            e.Handled = true;
        }
        /// <summary>
        /// Called only right after a step is added, so MacroLayers is never empty when its last
        /// item is scrolled into view. The count goes up by one even for inserted steps.
        /// </summary>
        public void ItemBind()
        {
            progressBarCount.Value += 1;
            MyMacroDataList.ItemsSource = MacroLayers;
            MyMacroDataList.ScrollIntoView(MacroLayers[MacroLayers.Count - 1]);
        }
        #region 【开始录制】按钮 处理
        /// <summary>
        /// 开始录制宏数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStart_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the press handled leaves the work to the button-up handler below.
            e.Handled = true;
        }
        private void btnStart_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
           
            // Resets the size limit and count for a fresh recording that replaces the shown steps.
            Len = 245;
            IsMacroStar = true;
            MacroLength = 0;
            // Focus moves to a read-only box, so typed keys being recorded do not edit any
            // control.
            txtime.Focus();
            txtime.IsReadOnly = true;
            progressBarCount.Value = 0;
            btnStart.StartButton = true;
            btnStop.StartButton = false;

            btnDel.IsEnable = false;
            btnitemDown.IsEnable = false;
            btnItemUp.IsEnable = false;
            btnInsert.IsEnable = false;
            Is_InsertMacro = false;

            btnMacroAdd.IsEnable = false;
            btnCopyMacro.IsEnable = false;
            btnMacroDel.IsEnable = false;
            btnInput.IsEnable = false;
            btnOut.IsEnable = false;
            btnApplyMacro.IsEnable = false;
            MyMacroNameList.IsEnabled = false;

            // Only the working copy is cleared. The selected macro keeps its stored steps until
            // Apply replaces them.
            MacroLayers.Clear();
            // With no pending step, the first recorded step starts the timing in CompDelay.
            TempLayerItem = null;
            comDelay.IsEnabled = false;
            // Strips the "ms" suffix, for example "250ms" gives 250. This must happen before the
            // hook is installed so the first CompDelay call uses the current value.
            ComDelayTime = Convert.ToInt16(comDelay.Text.Substring(0, comDelay.Text.Length - 2));
            MyMacroDataList.ItemsSource = MacroLayers;
            _keyboardHook.InstallHook(OnKeyPress);
        }
        /// <summary>
        /// Restores the controls disabled by start or insert and removes the hook. It leaves
        /// IsMacroStar and the add, copy and delete buttons to the stop handler.
        /// CheckMacroFullAndStop calls it too when the size limit is passed.
        /// </summary>
        public void MacroStop()
        {
            btnInput.IsEnable = true;
            btnOut.IsEnable = true;
            btnApplyMacro.IsEnable = true;
            MyMacroNameList.IsEnabled = true;
            comDelay.IsEnabled = true;
            btnStart.StartButton = false;
            btnInsert.StartButton = false;
            btnStop.StartButton = true;

            btnStart.IsEnable = true;
            btnInsert.IsEnable = true;
            btnDel.IsEnable = true;
            btnItemUp.IsEnable = true;
            btnitemDown.IsEnable = true;
            btnClear.IsEnable = true;

            if (_keyboardHook != null)
            {
                _keyboardHook.UninstallHook();
            }
            if (MyMacroDataList.Items.Count > 0 && MyMacroNameList.SelectedItem != null)
            {
                btnApplyMacro.IsEnabled = true;
            }
        }
        public bool CheckMacroFullAndStop()
        {
            bool isFull =false;
           // True only when MacroLength is strictly above Len. In that case recording is stopped
           // and Apply is enabled when there are steps and a selected macro. Calling it again
           // while full stops again.
           if (MacroLength > Len)
            {
                MacroStop();
                if (MyMacroDataList.Items.Count > 0 && MyMacroNameList.SelectedItem != null)
                {
                    btnApplyMacro.IsEnabled = true;
                }
                isFull = true;
            }
           else 
            {
                 isFull = false;
            }
           return isFull;
        }
        public void SetNumber()
        {
            // Unlike SortMacroLayers, this numbers the items shown in the list and sets the
            // progress count to their total instead of adding one.
            for (int i = 0; i < MyMacroDataList.Items.Count; i++)
            {
                (MyMacroDataList.Items[i] as LayerItem).Num = i + 1;
            }
            progressBarCount.Value = MyMacroDataList.Items.Count;
        }
        /// <summary>
        /// 停止录制宏数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStop_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Only a running recording is finished: with steps present, the pending step gets its
            // delay, then the hook is removed. The flag is cleared and add, copy and delete are
            // re-enabled in every case. Apply and rename call this with null arguments to end any
            // recording first.
            if (IsMacroStar)
            {
                if (MyMacroDataList.Items.Count > 0)
                {
                    CompDelay(null);
                }
                MacroStop();
            }
            IsMacroStar = false;


            btnMacroAdd.IsEnable = true;
            btnCopyMacro.IsEnable = true;
            btnMacroDel.IsEnable = true;
        }
        #endregion
        /// <summary>
        /// 清空录制数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClear_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Empties only the working steps and resets size and count. The macro's stored steps
            // stay until Apply.
            MacroLength = 0;
            MacroLayers.Clear();
            progressBarCount.Value = 0;
            MyMacroDataList.ItemsSource = MacroLayers;
        }
        private void btnDel_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (MyMacroDataList.SelectedItem != null)
            {
                // Index kept so the step above the removed one can be selected. Removing the first
                // step sets -1, which clears the selection.
                int ItemIndex = MyMacroDataList.SelectedIndex;
                MacroLayers.Remove(MyMacroDataList.SelectedItem as LayerItem);
                MyMacroDataList.ItemsSource = MacroLayers;
                MyMacroDataList.SelectedIndex = ItemIndex - 1;
                // Each removal takes back only 2. MacroLength is always even here, so it never
                // drops below zero.
                if (MacroLength > 0)
                {
                    MacroLength -= 2;
                }
                // Renumbers the remaining steps and sets the count to how many are left.
                SetNumber();
                if (ItemIndex > 0)
                {
                    MyMacroDataList.ScrollIntoView(MyMacroDataList.Items[ItemIndex - 1]);
                }
            }
        }
        /// <summary>
        /// 向上
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageButton_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The selected step swaps places with the one above it. Indexes from the list are
            // applied to MacroLayers, which matches while the list is bound to it. The moved step
            // stays selected at its new index, and the numbers are redone.
            if(MyMacroDataList.SelectedItem!=null&& MyMacroDataList.SelectedIndex>0)
            {
                int index1 = MyMacroDataList.SelectedIndex - 1;
                int index2 = MyMacroDataList.SelectedIndex;
                LayerItem temp = MacroLayers[index1];
                MacroLayers[index1] = MacroLayers[index2];
                MacroLayers[index2] = temp;
                MyMacroDataList.ItemsSource = MacroLayers;
                MyMacroDataList.SelectedItem = MacroLayers[index1];
                MyMacroDataList.ScrollIntoView(MyMacroDataList.SelectedItem);
                SortMacroLayers();
            }
        }
        /// <summary>
        /// 向下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnitemDown_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Mirror of the move up: the guard excludes the last step, the selected step swaps
            // with the one below, and stays selected.
            if (MyMacroDataList.SelectedItem != null && MyMacroDataList.SelectedIndex < MyMacroDataList.Items.Count - 1)
            {
                int index1 = MyMacroDataList.SelectedIndex;
                int index2 = MyMacroDataList.SelectedIndex + 1;
                LayerItem temp = MacroLayers[index2];
                MacroLayers[index2] = MacroLayers[index1];
                MacroLayers[index1] = temp;
                MyMacroDataList.ItemsSource = MacroLayers;
                MyMacroDataList.SelectedItem = MacroLayers[index2];
                MyMacroDataList.ScrollIntoView(MyMacroDataList.SelectedItem);
                SortMacroLayers();
            }
        }
        /// <summary>
        /// 插入宏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageButton_PreviewMouseLeftButtonUp_1(object sender, MouseButtonEventArgs e)
        {
            // Insert mode needs at least one step. Unlike start, it keeps MacroLayers, MacroLength
            // and the progress count, so recorded steps join the existing ones.
            if (MyMacroDataList.SelectedItems == null || MyMacroDataList.Items.Count == 0) { return; }
            // With nothing selected this is -1, so the first inserted step goes to position 0.
            InsertMacroIndex = MyMacroDataList.SelectedIndex;
            Len = 245;
            btnMacroAdd.IsEnable = false;
            btnCopyMacro.IsEnable = false;
            btnMacroDel.IsEnable = false;
            IsMacroStar = true;
            txtime.Focus();
            txtime.IsReadOnly = true;
            btnStart.IsEnable = false;
            btnDel.IsEnable = false;
            btnitemDown.IsEnable = false;
            btnItemUp.IsEnable = false;
            btnInsert.StartButton = true;
            btnStop.StartButton = false;
            btnClear.IsEnable = false;
            Is_InsertMacro = true;
            TempLayerItem = null;
            comDelay.IsEnabled = false;
            // Same "ms" stripping as the start handler, for example "10ms" gives 10, done before
            // the hook is installed.
            ComDelayTime = Convert.ToInt16(comDelay.Text.Substring(0, comDelay.Text.Length - 2));
            _keyboardHook.InstallHook(OnKeyPress);
        }

        private void progressBarCount_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The label shows the current step count over a fixed 80.
            txtMacroCount.Text = progressBarCount.Value + "/80";
        }

        #region
        private void btnMouseInput_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The limit is checked before the press is recorded, so a full macro stops recording
            // first and ButtonMacro then finds the start and insert buttons inactive.
            CheckMacroFullAndStop();
            ButtonMacro(MyXml.liCurrentLan[103] + ":", e);
        }

        private void btnMouseInput_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Same order as the press handler, for a release step.
            CheckMacroFullAndStop();
            ButtonMacro(MyXml.liCurrentLan[104] + ":", e);
        }

        #endregion
        #region 【单个宏数据】 修改处理
        /// <summary>
        /// 打开单个宏数据修改界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MyMacroDataList_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Opens the step editor for the selected step. On OK, Delay, EventType and KeyValue
            // are copied back and the shown text is rebuilt from the new type: key text for 2 and
            // 3, mouse labels for 4, 5, 8 and 9, and a coordinate text for 6 and 10.
            if (MyMacroDataList.SelectedItem != null)
            {
                LayerItem item = MyMacroDataList.SelectedItem as LayerItem;
                MacroEdit ma = new MacroEdit(item);
                ma.Owner = System.Windows.Application.Current.MainWindow;
                if (ma.ShowDialog() == true)
                {
                    item.Delay = ma.Delay;
                    item.EventType = ma.EventType;
                    item.KeyValue = ma.KeyValue;
                    switch (item.EventType)
                    {
                        case 2:
                            item.MyContent =KeyConvertKeyStr((Keys)item.KeyValue);
                            break;
                        case 3:
                            item.MyContent = KeyConvertKeyStr((Keys)item.KeyValue);
                            break;
                        case 4:
                            item.MyContent = GetMouseText(item.KeyValue);
                            break;
                        case 5:
                            item.MyContent = GetMouseText(item.KeyValue);
                            break;
                        case 6:
                            item.PointX = ma.PointX;
                            item.PointY = ma.PointY;
                            // Position steps take their coordinates from the dialog before the
                            // text is built.
                            item.MyContent = "坐标 , X:" + item.PointX + " , Y:" + item.PointY;
                            break;
                        case 8:
                            item.MyContent = GetMouseText(item.KeyValue);
                            break;
                        case 9:
                            item.MyContent = GetMouseText(item.KeyValue);
                            break;
                        case 10:
                            item.PointX = ma.PointX;
                            item.PointY = ma.PointY;
                            item.MyContent = "坐标 , X:" + item.PointX + " , Y:" + item.PointY;
                            break;
                    }
                    // The selected macro gets a new collection of the working steps. For device
                    // types other than those listed, the loop adds nothing and the macro's stored
                    // steps become empty. Only macros already stored are saved here; a new macro
                    // waits for Apply.
                    Macro m = MyMacroNameList.SelectedItem as Macro;
                    ObservableCollection<LayerItem> temp = new ObservableCollection<LayerItem>();
                    for (int i = 0; i < MacroLayers.Count; i++)
                    {
                        switch (MyMouseDecive._DeciveType)
                        {
                            case DeciveType.NoDecive:
                            case DeciveType.MG635U:
                            case DeciveType.MG635U_A:
                                temp.Add(MacroLayers[i]);
                                break;
                        }
                    }
                    m.MacroItemData = new MacroDatas();
                    m.MacroItemData.MacroLayers = temp;
                    if (!m.IsNewMacro)
                    {
                        SaveMacroToSQL(m, MacroManageType.UpMacroItemData);    
                    }
                    
                }
            }
        }
        /// <summary>
        /// Maps a stored KeyValue to its label. 240 to 244 give the same labels ButtonMacro used, 0
        /// and 246 share one label, and 1 and 247 share another. 245 and any other value give an
        /// empty string.
        /// </summary>
        public string GetMouseText(int var)
        {
            string text = string.Empty;
            switch (var)
            {
                case 0:
                    text = MyXml.liCurrentLan[17];
                    break;
                case 1:
                    text = MyXml.liCurrentLan[18];
                    break;
                case 244:
                    text = MyXml.liCurrentLan[11];

                    break;
                case 243:
                    text = MyXml.liCurrentLan[12];
                    break;
                case 240:
                    text = MyXml.liCurrentLan[8];
                    break;
                case 241:
                    text = MyXml.liCurrentLan[9];
                    break;
                case 242:
                    text = MyXml.liCurrentLan[10];
                    break;
                case 246:
                    text = MyXml.liCurrentLan[17];
                    break;
                case 247:
                    text = MyXml.liCurrentLan[18];
                    break;
                case 245:
                    break;
                default:
                    break;
            }
            return text;
        }

        #endregion
        #region 应用宏
        /// <summary>
        /// 应用宏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnApplyMacro_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
             
            // Ends any recording first so the last step gets its delay before the steps are
            // stored.
            btnStop_PreviewMouseLeftButtonUp(null, null);
            if (MyMacroDataList.Items.Count > 0)
            {
                Macro m = MyMacroNameList.SelectedItem as Macro;
                ObservableCollection<LayerItem> temp = new ObservableCollection<LayerItem>();
                // Copies the working steps into a new collection for the listed device types. For
                // any other type the macro ends up with no steps.
                for (int i = 0; i < MacroLayers.Count; i++)
                {
                    switch (MyMouseDecive._DeciveType)
                    {
                        case DeciveType.NoDecive:
                        case DeciveType.MG635U:
                            temp.Add(MacroLayers[i]);
                            break;
                        case DeciveType.MG635U_A:
                            temp.Add(MacroLayers[i]);
                            break;
                    }

                }
                m.MacroItemData = new MacroDatas();
                m.MacroItemData.MacroLayers = temp;
                // textBoxRP only accepts digit keys (see textBoxRP_PreviewKeyDown); an empty box
                // keeps the macro's own count.
                int repeat;
                if (int.TryParse(textBoxRP.Text, out repeat)) m.RepeateTime = repeat;
                
                // A new macro is inserted with MacroItemData, while a stored one is updated with
                // UpMacroItemData. Only stored macros send key data to the device before the save.
                MacroManageType _MacroManageType=MacroManageType.MacroNameData;
                if (m.IsNewMacro) _MacroManageType = MacroManageType.MacroItemData;
                else _MacroManageType = MacroManageType.UpMacroItemData;
                if(!m.IsNewMacro)
                    SendingDataClass.SendKeyData();
                SaveMacroToSQL(m, _MacroManageType);
            }
        }
        #endregion
        /// <summary>
        /// 保存宏到数据库
        /// </summary>
        /// <param name="m">宏</param>
        /// <param name="type">宏数据类型</param>
        public void SaveMacroToSQL(Macro m,MacroManageType type) 
        {
            // Only a positive result from MacroDataMethod counts as saved. A first save clears
            // IsNewMacro; for an existing macro, the MacroNamesList entry with the same MacroID
            // gets the new layer list.
            if(KBSQLManage.MacroDataMethod(m, type, MainWindow.IsUsingProfileID)>0)
            {
                if (m.IsNewMacro)
                    m.IsNewMacro = false;
                else
                    MacroNamesList.ToList().Find(var => var.MacroID == m.MacroID).MacroItemData.MacroLayers = m.MacroItemData.MacroLayers;


                // The success message appears only on this path. A save that returns zero or less
                // shows nothing.
                OutBuffClass.ShowMsg(MyXml.liCurrentLan[98]);

            }
        }

        public void SaveMacro(Macro m, MacroManageType type)
        {
            // Same storage and list update as SaveMacroToSQL but without the message. The copy
            // handler uses this one.
            if (KBSQLManage.MacroDataMethod(m, type, MainWindow.IsUsingProfileID) > 0)
            {
                if (m.IsNewMacro)
                    m.IsNewMacro = false;
                else
                    MacroNamesList.ToList().Find(var => var.MacroID == m.MacroID).MacroItemData.MacroLayers = m.MacroItemData.MacroLayers;
            }
        }
              

        public void CopyMacro(Macro m, OutBuffClass.MsgType myMsg)
        {
            // The macro's Number, ID and name are set on myOutBuff before MacroItemToBuff reads
            // the steps shown in the list and PackPower sends the buffer through MainWindow.MyHID.
            myOutBuff.CurrentMsgType = myMsg;
            myOutBuff.MacroCmdType = 0x01;
            myOutBuff.Number = m.Number;
            myOutBuff.MacroID = m.MacroID;
            myOutBuff.MacroName = m.MacroName;
            myOutBuff.MacroItemToBuff(MyMacroDataList);
            myOutBuff.PackPower(MainWindow.MyHID);
        }
        private void uc_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs on every Loaded event, so the name list is rebound and its first macro selected
            // each time the control is shown.
            AddMacroNameListData();
        }

        public void RegisterEvent()
        {
            // Removing before adding keeps a single subscription if RegisterEvent runs more than
            // once.
            myOutBuff.MessageBox_event -= new OutBuffClass.MessageBox(myOutBuff_MessageBox_event);
            myOutBuff.MessageBox_event += new OutBuffClass.MessageBox(myOutBuff_MessageBox_event);
        }

        public void myOutBuff_MessageBox_event(OutBuffClass.MsgType msg)
        {
            // Dispatcher.Invoke runs the body on this control's UI thread and blocks the caller
            // until it finishes. Error does nothing. Success and InputNoMsg store the selected
            // macro with the working steps, and only Success shows the message. NoMsg stores a
            // name change. CopyMsg stores the macro matching myOutBuff.MacroID with its own steps
            // and selects it. These saves go through SQLManage with the profile name, not
            // KBSQLManage with the profile ID.
            this.Dispatcher.Invoke(() =>
            {

                switch (msg)
                {
                    case OutBuffClass.MsgType.Error:

                        break;
                    case OutBuffClass.MsgType.Success:
                        Macro m = MyMacroNameList.SelectedItem as Macro;
                        m.IsNewMacro = false;
                        SQLManage.SaveMacroData(m, MacroLayers, SQLManage.SaveMacroType.MacroItemData, MainWindow.IsUsingProfileName);
                        OutBuffClass.ShowMsg(MyXml.liCurrentLan[98]);
                        break;
                    case OutBuffClass.MsgType.NoMsg:
                        Macro temp = null;
                        // After a Return rename, the renamed macro is saved instead of the current
                        // selection, and the flag is cleared so later NoMsg results use the
                        // selection again.
                        if (!EnterUpdateName)
                        {
                            temp = MyMacroNameList.SelectedItem as Macro;
                        }
                        else
                        {
                            temp = TempMacroName;
                            EnterUpdateName = false;
                        }
                        SQLManage.SaveMacroData(temp, null, SQLManage.SaveMacroType.UpMacroNameData, MainWindow.IsUsingProfileName);
                        break;
                    case OutBuffClass.MsgType.CopyMsg:
                        Macro temp3 = MacroNamesList.ToList().Find(var => var.MacroID == myOutBuff.MacroID);
                        temp3.IsNewMacro = false;
                        SQLManage.SaveMacroData(temp3, temp3.MacroItemData.MacroLayers, SQLManage.SaveMacroType.MacroItemData, MainWindow.IsUsingProfileName);
                        MacroNameFindItem(myOutBuff.MacroID);
                        break;
                    case OutBuffClass.MsgType.InputNoMsg:
                        Macro temp2 = MyMacroNameList.SelectedItem as Macro;
                        temp2.IsNewMacro = false;
                        SQLManage.SaveMacroData(temp2, MacroLayers, SQLManage.SaveMacroType.MacroItemData, MainWindow.IsUsingProfileName);
                        break;
                    default:
                        break;
                }
                
            });
        }

        public void MacroNameFindItem(int ID)
        {
            // Every macro with this ID is selected in turn, so with duplicate IDs the last match
            // wins.
            foreach (Macro m1 in MacroNamesList)
            {
                if (m1.MacroID == ID)
                {
                    // If selecting fails, the list is rebound to MacroNamesList itself and the
                    // selection retried.
                    try
                    {
                        MyMacroNameList.SelectedItem = m1;
                    }
                    catch (Exception)
                    {
                        MyMacroNameList.ItemsSource = MacroNamesList;
                        MyMacroNameList.SelectedItem = m1;
                    }
                }
            }
        }
        private void MyMacroNameList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selection changes are ignored while the inline editor is open or a rename is in
            // progress, so the working steps are not reset under the editor.
            if(TempTxtEdit!=null&&TempTxtEdit.Visibility == System.Windows.Visibility.Visible)
            {
                return;
            }
            if (IsEditMacroName)
            {
                return;
            }
            // The size estimate and working steps are reset before the new macro's steps are
            // counted back in.
            MacroLength = 0;
            MacroLayers.Clear();
            MyMacroDataList.ItemsSource = MacroLayers;
            if (e.AddedItems.Count > 0)
            {
                Macro m = e.AddedItems[0] as Macro;
                Debug.WriteLine("MacroID:" + m.MacroID);
                Macro SelectMacro = MacroNamesList.ToList().Find(var => var.MacroID == m.MacroID);
                // The new thread only calls Dispatcher.Invoke, so the reload itself runs on the UI
                // thread, after this handler has returned.
                Thread thread = new Thread(delegate()
                {
                    this.Dispatcher.Invoke(delegate()
                    {
                        if (SelectMacro.MacroItemData == null)
                        {
                            // A macro created with no step data shows an empty list.
                            MyMacroDataList.ItemsSource = null;//当点击新宏
                        }
                        else
                        {
                            
                            // The list shows the macro's own collection, while MacroLayers is
                            // filled below with the same LayerItem objects.
                            MyMacroDataList.ItemsSource = MacroNamesList.ToList().Find(var => var.MacroID == m.MacroID).MacroItemData.MacroLayers;
                            textBoxRP.Text = SelectMacro.RepeateTime.ToString();
                            ObservableCollection<LayerItem> MyListTemp = MacroNamesList.ToList().Find(var => var.MacroID == m.MacroID).MacroItemData.MacroLayers;
                            // Rebuilds the size estimate: 2 for types 2 to 5, 8 and 9, 6 for type
                            // 10, nothing for type 6, plus 4 for any delay above 254. Example: a
                            // key press with a 300 ms delay and a key release with 10 ms give 2 +
                            // 4 + 2 = 8.
                            foreach (LayerItem l in MyListTemp)
                            {
                                switch (l.EventType)
                                {
                                    case 2:
                                        MacroLength += 2;
                                        break;
                                    case 3:
                                        MacroLength += 2;
                                        break;
                                    case 4:
                                        MacroLength += 2;
                                        break;
                                    case 5:
                                        MacroLength += 2;
                                        break;
                                    case 8:
                                        MacroLength += 2;
                                        break;
                                    case 9:
                                        MacroLength += 2;
                                        break;
                                    case 10:
                                        MacroLength += 6;
                                        break;

                                }
                                if (l.Delay > 254)
                                {
                                    MacroLength += 4;
                                }
                                MacroLayers.Add(l);
                            }
                            // The first step is selected whenever the macro has steps.
                            if (MacroLayers.Count > 0)
                            {
                                MyMacroDataList.SelectedIndex = 0;
                            }

                        }
                    });
                });
                thread.Start();
            }
        }

        /// <summary>
        /// 增加 或 改变 宏 数据列表
        /// </summary>
        /// <param name="myMouseMacroData"></param>
        public void MacroDataListBind(ArrayList myMouseMacroData)
        {
            // Runs on the UI thread. Non-empty device data is ignored while a rename is in
            // progress. ConvertMacroData appends to MacroLayers without clearing it, then the list
            // shows the result, the last step is selected, the count is set to the step total, and
            // copy, add and delete are enabled.
            this.Dispatcher.Invoke(() =>
            {
                if (myMouseMacroData.Count > 0 && !IsEditMacroName)
                {
                    ConvertMacroData(myMouseMacroData);
                    MyMacroDataList.ItemsSource = MacroLayers;
                    MyMacroDataList.SelectedIndex = MacroLayers.Count - 1;
                    MyMacroDataList.ScrollIntoView(MacroLayers[MacroLayers.Count - 1]);
                    progressBarCount.Value = MyMacroDataList.Items.Count;
                    CopyEnabled(true);
                }
            });
        }
        public void MacroDataListBindXml()
        {
            this.Dispatcher.Invoke(() =>
            {
                // Binds the already filled MacroLayers with no parsing. It indexes the last step,
                // so MacroLayers must not be empty when this is called. Apply is enabled
                // afterwards.
                MyMacroDataList.ItemsSource = MacroLayers;
                MyMacroDataList.SelectedIndex = MacroLayers.Count - 1;
                MyMacroDataList.ScrollIntoView(MacroLayers[MacroLayers.Count - 1]);
                progressBarCount.Value = MyMacroDataList.Items.Count;
                btnApplyMacro.IsEnabled = true;
            });
        }
        /// <summary>
        /// 转换增加修改宏数据的转换方法
        /// </summary>
        /// <param name="myMouseMacroData"></param>
        public void ConvertMacroData(ArrayList myMouseMacroData)
        {
            // Empty input changes nothing, including the delay settings.
            if (myMouseMacroData.Count > 0)
            {
                #region
                bool delaysDiffer = false;
                int temp = 0;
                int indexNum = 0;
                int high = 0;
                int low = 0;
                int j = 0;
                int delay = 0;
                LayerItem l = null;
                // Walks a flat list of device record bytes. Each record starts with a type byte,
                // and the index jumps by that record's length. Key and button records (2 to 5) are
                // 5 bytes, a position (6) is 8, wheel records (8, 9) are 4, and any other byte
                // moves on by 1. A byte that starts no record, or a button record with an unknown
                // button, adds no step.
                for (int i = 0; i < myMouseMacroData.Count;)
                {
                    l = null;
                    // The list items are boxed numbers, and each field is converted on its own.
                    int recordType = Convert.ToInt16(myMouseMacroData[i]);
                    switch (recordType)
                    {
                        #region KeyDown
                        case 0x02:
                            indexNum += 1;
                            high = Convert.ToInt16(myMouseMacroData[i + 3]);
                            low = Convert.ToInt16(myMouseMacroData[i + 4]);
                            // Delays are two bytes, high byte first. Example: 0x01, 0x2C gives 256
                            // + 44 = 300 ms.
                            delay = (high << 8) + low ;
                            j = Convert.ToInt16(myMouseMacroData[i + 1]);
                            // The byte at offset 1 is turned into a Keys value by ConvertKey.Dekey
                            // before the key text is looked up.
                            Keys downKey = (Keys)ConvertKey.Dekey(j);
                            l = new LayerItem
                            {
                                KeyValue = (byte)downKey,
                                Content = downKey.ToString(),
                                MyContent = KeyConvertKeyStr(downKey),
                                EventType = 2,
                                Num = indexNum,
                                Delay = delay
                            };
                            // A record cut short at the end of the list makes the ArrayList
                            // indexer throw before this jump.
                            i = i + 5;
                            break;
                        #endregion
                        #region KeyUp
                        case 0x03:
                            indexNum += 1;
                            high = Convert.ToInt16(myMouseMacroData[i + 3]);
                            low = Convert.ToInt16(myMouseMacroData[i + 4]);
                            delay = (high << 8) + low ;
                            j = Convert.ToInt16(myMouseMacroData[i + 1]);
                            Keys upKey = (Keys)ConvertKey.Dekey(j);
                            l = new LayerItem
                            {
                                KeyValue = (byte)upKey,
                                Content = upKey.ToString(),
                                MyContent = KeyConvertKeyStr(upKey),
                                EventType = 3,
                                Num = indexNum,
                                Delay = delay
                            };
                            i = i + 5;
                            break;
                        #endregion
                        #region MouseDown
                        case 0x04:
                            // The step number goes up before the button byte is checked, so an
                            // unknown button leaves a gap in Num.
                            indexNum += 1;
                            high = Convert.ToInt16(myMouseMacroData[i + 3]);
                            low = Convert.ToInt16(myMouseMacroData[i + 4]);
                            delay = (high << 8) + low ;
                            j = Convert.ToInt16(myMouseMacroData[i + 1]);
                            // Only button bytes 1, 2 and 3 make a step, labelled like the left,
                            // right and middle entries in ButtonMacro. The stored KeyValue is the
                            // raw byte, not 240 to 242.
                            switch (j)
                            {
                                case 0x01:
                                    l = new LayerItem
                                    {
                                        KeyValue = (byte)j,
                                        Content = MyXml.liCurrentLan[8],
                                        MyContent = MyXml.liCurrentLan[8],
                                        EventType = 4,
                                        Num = indexNum,
                                        Delay = delay
                                    };
                                    break;
                                case 0x02:
                                    l = new LayerItem
                                    {
                                        KeyValue = (byte)j,
                                        Content = MyXml.liCurrentLan[9],
                                        MyContent = MyXml.liCurrentLan[9],
                                        EventType = 4,
                                        Num = indexNum,
                                        Delay = delay
                                    };
                                    break;
                                case 0x03:
                                    l = new LayerItem
                                    {
                                        KeyValue = (byte)j,
                                        Content = MyXml.liCurrentLan[10],
                                        MyContent = MyXml.liCurrentLan[10],
                                        EventType = 4,
                                        Num = indexNum,
                                        Delay = delay
                                    };
                                    break;
                            }

                            i = i + 5;
                            break;
                        #endregion
                        #region MouseUp
                        // Mirror of the press record, making EventType 5 steps for the same three
                        // button bytes.
                        case 0x05:
                            indexNum += 1;
                            high = Convert.ToInt16(myMouseMacroData[i + 3]);
                            low = Convert.ToInt16(myMouseMacroData[i + 4]);
                            delay = (high << 8) + low ;
                            j = Convert.ToInt16(myMouseMacroData[i + 1]);
                            switch (j)
                            {
                                case 0x01:
                                    l = new LayerItem
                                    {
                                        KeyValue = (byte)j,
                                        Content = MyXml.liCurrentLan[8],
                                        MyContent = MyXml.liCurrentLan[8],
                                        EventType = 5,
                                        Num = indexNum,
                                        Delay = delay
                                    };
                                    break;
                                case 0x02:
                                    l = new LayerItem
                                    {
                                        KeyValue = (byte)j,
                                        Content = MyXml.liCurrentLan[9],
                                        MyContent = MyXml.liCurrentLan[9],
                                        EventType = 5,
                                        Num = indexNum,
                                        Delay = delay
                                    };
                                    break;
                                case 0x03:
                                    l = new LayerItem
                                    {
                                        KeyValue = (byte)j,
                                        Content = MyXml.liCurrentLan[10],
                                        MyContent = MyXml.liCurrentLan[10],
                                        EventType = 5,
                                        Num = indexNum,
                                        Delay = delay
                                    };
                                    break;
                            }
                            i = i + 5;
                            break;
                        #endregion
                        #region Position
                        // Position records hold X and Y as two bytes each, low byte first, then
                        // skip one byte before the two delay bytes at offsets 6 and 7.
                        case 0x06:
                            indexNum += 1;
                            byte h = 0x00;
                            int temp1 = Convert.ToInt16(myMouseMacroData[i + 1]);
                            int temp2 = Convert.ToInt16(myMouseMacroData[i + 2]);
                            int temp3 = Convert.ToInt16(myMouseMacroData[i + 3]);
                            int temp4 = Convert.ToInt16(myMouseMacroData[i + 4]);
                            high = Convert.ToInt16(myMouseMacroData[i + 6]);
                            low = Convert.ToInt16(myMouseMacroData[i + 7]);
                            delay = (high << 8) + low ;
                            int Xpoint = (temp2 << 8) + temp1;
                            h = Convert.ToByte(myMouseMacroData[i + 2]);
                            // A set top bit in the high byte marks a negative value, so 65536 is
                            // taken off. Example: low 0xFE and high 0xFF give 65534, which becomes
                            // -2.
                            if ((h & 0x80) != 0x00)
                            {
                                Xpoint = (-1 * (65536 - Xpoint));
                            }
                            int Ypoint = (temp4 << 8) + temp3;
                            h = Convert.ToByte(myMouseMacroData[i + 4]);
                            if ((h & 0x80) != 0x00)
                            {
                                Ypoint = (-1 * (65536 - Ypoint));
                            }
                            string NewPoint = "坐标 , X:" + Xpoint + " , Y:" + Ypoint;
                            l = new LayerItem
                            {
                                KeyValue = 0,
                                Content = NewPoint,
                                MyContent = NewPoint,
                                EventType = 6,
                                Num = indexNum,
                                Delay = delay,
                                PointX = Xpoint,
                                PointY = Ypoint
                            };
                            i = i + 8;
                            break;
                        #endregion
                        #region 滚轮
                        // Wheel records have only a type byte, two delay bytes and one trailing
                        // byte. The two types get the two labels GetMouseText gives for 0 and 1.
                        case 0x08:
                            indexNum += 1;
                            high = Convert.ToInt16(myMouseMacroData[i + 2]);
                            low = Convert.ToInt16(myMouseMacroData[i + 3]);
                            delay = (high << 8) + low ;
                            l = new LayerItem
                            {
                                KeyValue = 0,
                                Content = MyXml.liCurrentLan[17],
                                MyContent = MyXml.liCurrentLan[17],
                                EventType = 8,
                                Num = indexNum,
                                Delay = delay
                            };
                            i = i + 4;
                            break;
                        case 0x09:
                            indexNum += 1;
                            high = Convert.ToInt16(myMouseMacroData[i + 2]);
                            low = Convert.ToInt16(myMouseMacroData[i + 3]);
                            delay = (high << 8) + low ;
                            l = new LayerItem
                            {
                                KeyValue = 0,
                                Content = MyXml.liCurrentLan[18],
                                MyContent = MyXml.liCurrentLan[18],
                                EventType = 9,
                                Num = indexNum,
                                Delay = delay
                            };
                            i = i + 4;
                            break;
                        #endregion
                        // Any other type byte is skipped one byte at a time until a known record
                        // type is found.
                        default:
                            i = i + 1;
                            break;
                    }
                    if (l == null)
                    {
                        continue;
                    }
                    // A zero delay counts as not seen yet. Once a nonzero delay is held, any later
                    // delay that differs sets delaysDiffer, which switches on measured delays. If
                    // all delays match, that delay becomes the fixed one in comDelay. Example: 50,
                    // 50, 50 leaves MacroDelay unchecked and selects "50ms".
                    if (temp == 0)
                    {
                        temp = l.Delay;
                    }
                    else
                    {
                        if (l.Delay != temp)
                            delaysDiffer = true;
                        else
                            temp = l.Delay;
                    }
                    MacroLayers.Add(l);
                }
                // Setting the box raises Checked or Unchecked when the value changes, and
                // CheckDelay then stores it as the selected macro's DelayType.
                MacroDelay.IsChecked = delaysDiffer;

                // Export is enabled once the working list holds any step, including steps added
                // before this call.
                if (MacroLayers.Count > 0) btnOut.IsEnabled = true;
                #endregion
                // In fixed mode the shared delay is selected by its "ms" text. A delay that is not
                // a multiple of 10 from 10 to 1000, or 0 when every delay was zero, matches no
                // entry.
                if (MacroDelay.IsChecked != true)
                    comDelay.SelectedItem = temp + "ms";
            }

        }
        private void btnMouseInput_MouseWheel(object sender, MouseWheelEventArgs e)
        {

        }

        /// <summary>
        /// Only double-clicks that land on one of the list's items start a rename. Recording is
        /// stopped before the dialog opens.
        /// </summary>
        private void MyMacroNameList_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // ContainerFromElement finds the list item under the click. Clicks on empty space or
            // the scroll bar return null and start nothing.
            if (ItemsControl.ContainerFromElement(MyMacroNameList, e.OriginalSource as DependencyObject) != null && !IsEditMacroName)
            {
                TempMacroName = MyMacroNameList.SelectedItem as Macro;
                if(TempMacroName!=null)
                {
                    btnStop_PreviewMouseLeftButtonUp(null, null);
                    MacroNameEdit m = new MacroNameEdit(TempMacroName.MacroName, MyMacroNameList);
                    m.Owner = System.Windows.Application.Current.MainWindow;
                    if (m.ShowDialog() == true)
                    {
                        // Collects every relation slot index that uses this ID so subscribers can
                        // relabel those slots with the new name.
                        ArrayList _MacroList = new ArrayList();
                        for (int i = 0; i < MainWindow.MainProfileEntity.MacroRelationByte.Length; i++)
                        {
                            if (MainWindow.MainProfileEntity.MacroRelationByte[i] == TempMacroName.MacroID)
                            {
                                _MacroList.Add(i);
                            }
                        }
                        if (_MacroList.Count > 0)
                        {
                            if (ChangeMacroName_Event != null)
                            {
                                ChangeMacroName_Event(_MacroList, m.NewMacroName);
                            }
                        }
                        if (TempMacroName.MacroName != m.NewMacroName)
                        {
                            TempMacroName.MacroName = m.NewMacroName;
                        }
                        // A macro not yet stored only changes in memory; its name is stored with
                        // the first save of its steps.
                        if (!TempMacroName.IsNewMacro)
                        {
                            SaveMacroToSQL(TempMacroName, MacroManageType.UpMacroNameData);    
                        }
                       
                    }
                   
                   
                }
            }
        }

        private void btnOut_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Export needs a selected macro and at least one shown step. The dialog suggests the
            // macro name as the file name, and the repeat box text is passed as it stands.
            if (MyMacroNameList.SelectedItem == null||MyMacroDataList.Items.Count==0) return;
            MainWindow main = (MainWindow)System.Windows.Application.Current.MainWindow;
            SaveFileDialog df = new SaveFileDialog();
            Macro m = MyMacroNameList.SelectedItem as Macro;
            df.Filter = "(*.xml)|*.xml";
            df.FileName = m.MacroName;
            if (df.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                main.Myxml.OutputMacro(df.FileName, m, MyMacroDataList, textBoxRP.Text);
            }
        }

        private void btnInput_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // A true result saves whatever macro is selected after InputMacro returns and
            // refreshes the buttons. False or any exception shows the same message.
            MainWindow main = (MainWindow)System.Windows.Application.Current.MainWindow;
            OpenFileDialog df = new OpenFileDialog();
            df.Filter = "Xml files (*.Xml)|*.Xml";
            if (df.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    if (main.Myxml.InputMacro(df.FileName, this))
                    {
                        SaveMacroToSQL(MyMacroNameList.SelectedItem as Macro, MacroManageType.MacroItemData);
                        ButtonEnabled();
                    }
                    else
                    {
                        OutBuffClass.ShowMsg(MyXml.liCurrentLan[146]);
                    }
                }
                catch (Exception)
                {
                    OutBuffClass.ShowMsg(MyXml.liCurrentLan[146]);
                }

            }
        }

        private void MacroDelay_Checked(object sender, RoutedEventArgs e)
        {
            // Both handlers share CheckDelay, so either state change is stored on the selected
            // macro.
            CheckDelay();
        }
        private void MacroDelay_Unchecked(object sender, RoutedEventArgs e)
        {
            CheckDelay();
        }
        public void CheckDelay()
        {
            // With no macro selected, the box state is not stored anywhere.
            if (MyMacroNameList.SelectedItem != null)
            {
                (MyMacroNameList.SelectedItem as Macro).DelayType = (bool)MacroDelay.IsChecked;
            }
        }

        private void MyMacroNameList_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Return closes the inline editor whenever both edit controls have been set, even if
            // the editor is already hidden. A changed name is applied, EnterUpdateName is set for
            // the later NoMsg save, and only stored macros are saved now.
            if(e.Key == Key.Return && TempTxtEdit != null && TempImgbuttonEdit != null)
            {
                TempTxtEdit.Visibility = Visibility.Hidden;
                TempImgbuttonEdit.Visibility = Visibility.Visible;
                if (TempMacroName != null)
                {
                    EnterUpdateName = true;
                    if (TempMacroName.MacroName != TempTxtEdit.Text)
                        TempMacroName.MacroName = TempTxtEdit.Text;
                    if (!TempMacroName.IsNewMacro)
                    {
                        SaveMacroToSQL(TempMacroName, MacroManageType.UpMacroNameData);    
                    }
                }
            }
        }

        private void btnitemDown_Copy_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void MyMacroDataList_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Clicking a step makes it the insertion point. With nothing selected this is -1, so
            // the next insert goes to the top.
            InsertMacroIndex = MyMacroDataList.SelectedIndex;
        }

        public void ClearListBoxMacro()
        {
            // Items.Clear works only while ItemsSource is null. With a bound source, WPF throws
            // InvalidOperationException.
            MyMacroDataList.Items.Clear();
        }
        private void textBoxRP_PreviewKeyDown(object sender, KeyEventArgs e)
        {

            // Any key pressed with Shift is blocked, which also blocks the symbols on the digit
            // row.
            bool shiftdown=(Keyboard.Modifiers & ModifierKeys.Shift) != 0;
            if (shiftdown)
            {
                e.Handled = true;
                return;
            }

            // Besides top-row and keypad digits, only Delete, Backspace, Tab and Return get
            // through. Everything else is marked handled and never reaches the box.
            if ((e.Key < Key.D0 || e.Key > Key.D9) && (e.Key < Key.NumPad0 || e.Key > Key.NumPad9) && !(e.Key == Key.Delete || e.Key == Key.Back || e.Key == Key.Tab || e.Key == Key.Return))
            {
                e.Handled = true;
            }
        }

        public void SetLanAndImage()
        {
            // All captions come from the current language table. English also moves three text
            // blocks to a top of 28, Korean applies MyXml.DefaultFont to the listed controls, and
            // other languages get only the captions.
            btnStart.Text = MyXml.liCurrentLan[82];
            btnInsert.Text = MyXml.liCurrentLan[83];
            btnStop.Text = MyXml.liCurrentLan[84];
            btnClear.Text = MyXml.liCurrentLan[85];
            btnDel.Text = MyXml.liCurrentLan[86];
            btnItemUp.Text = MyXml.liCurrentLan[87];
            btnitemDown.Text = MyXml.liCurrentLan[88];
            TextBlockUserTime.Text = MyXml.liCurrentLan[89];
            TextBlockRPtime.Text = MyXml.liCurrentLan[90];
            TextBlockMacroTime.Text = MyXml.liCurrentLan[91];
            btnMouseInput.Text = MyXml.liCurrentLan[92];
            btnInput.Text = MyXml.liCurrentLan[93];
            btnOut.Text = MyXml.liCurrentLan[94];
            btnApplyMacro.Text = MyXml.liCurrentLan[96];
            textBlock1.Text = MyXml.liCurrentLan[76];
            textBlock.Text = MyXml.liCurrentLan[78];
            Text1.Text = MyXml.liCurrentLan[79];
            Text2.Text = MyXml.liCurrentLan[80];
            Text3.Text = MyXml.liCurrentLan[81];
            switch (MyXml.CurrentLan)
            {
                case "English":
                    Canvas.SetTop(Text1, 28);
                    Canvas.SetTop(Text2, 28);
                    Canvas.SetTop(Text3, 28);
                    break;
                case "Korean":
                    TextBlockUserTime.FontFamily = new FontFamily(MyXml.DefaultFont);
                    Text1.FontFamily = new FontFamily(MyXml.DefaultFont);
                    Text2.FontFamily = new FontFamily(MyXml.DefaultFont);
                    Text3.FontFamily = new FontFamily(MyXml.DefaultFont);
                    MyMacroDataList.FontFamily = new FontFamily(MyXml.DefaultFont);
                    btnMouseInput.FontFamily = new FontFamily(MyXml.DefaultFont);
                    btnStart.FontFamily = new FontFamily(MyXml.DefaultFont);
                    btnInsert.FontFamily = new FontFamily(MyXml.DefaultFont);
                    btnStop.FontFamily = new FontFamily(MyXml.DefaultFont);
                    btnClear.FontFamily = new FontFamily(MyXml.DefaultFont);
                    btnDel.FontFamily = new FontFamily(MyXml.DefaultFont);
                    btnItemUp.FontFamily = new FontFamily(MyXml.DefaultFont);
                    btnitemDown.FontFamily = new FontFamily(MyXml.DefaultFont);
                    btnInput.FontFamily = new FontFamily(MyXml.DefaultFont);
                    btnOut.FontFamily = new FontFamily(MyXml.DefaultFont);
                    btnApplyMacro.FontFamily = new FontFamily(MyXml.DefaultFont);
                    MyMacroNameList.FontFamily = new FontFamily(MyXml.DefaultFont);
                    break;
                default:
                    break;
            }
        }

        private void btnitemPoint_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // A position step needs at least one macro and a size still within Len. The dialog's
            // owner is the main window's own Owner, not the main window.
            if (MyMacroNameList.Items.Count > 0)
            {
                if (MacroLength > Len)
                    return;
                CheckMacroFullAndStop();
                MacroPointInsert mpi = new MacroPointInsert();
                mpi.Owner = System.Windows.Application.Current.MainWindow.Owner;
                if (mpi.ShowDialog() == true)
                {
                    // In insert mode with a valid selection, the step goes after the selected one
                    // and InsertMacroIndex moves on, as for recorded keys. Otherwise it is
                    // appended at the end.
                    if (Is_InsertMacro && MyMacroDataList.SelectedIndex >= 0 && MyMacroDataList.SelectedIndex < MyMacroDataList.Items.Count)
                    {
                        InsertMacroIndex = MyMacroDataList.SelectedIndex;
                        LayerItem temp = new LayerItem
                        {
                            KeyValue = 0x0A,
                            Content = mpi.PointText,
                            MyContent = mpi.PointText,
                            EventType = 10,
                            Num = (int)progressBarCount.Value + 1,
                            Delay = mpi.mDelay,
                            PointX = mpi.mPointX,
                            PointY = mpi.mPointY
                        };
                        MacroLayers.Insert(InsertMacroIndex + 1, temp);
                        MacroLength += 2;
                        CheckMacroFullAndStop();
                        // Passing the step to CompDelay makes it the pending step, so while
                        // recording continues, its dialog delay is replaced once the next step or
                        // a stop arrives.
                        CompDelay(temp);
                        MyMacroDataList.SelectedIndex = InsertMacroIndex;
                        InsertMacroIndex = InsertMacroIndex + 1;
                        SortMacroLayers();
                    }
                    else
                    {
                        LayerItem temp = new LayerItem
                        {
                            KeyValue = 0x0A,
                            Content = mpi.PointText,
                            MyContent = mpi.PointText,
                            EventType = 10,
                            Num = (int)progressBarCount.Value + 1,
                            Delay = mpi.mDelay,
                            PointX = mpi.mPointX,
                            PointY = mpi.mPointY
                        };
                        MacroLayers.Add(temp);
                        MacroLength += 2;
                        CheckMacroFullAndStop();
                        CompDelay(temp);
                        MyMacroDataList.SelectedIndex = MacroLayers.Count - 1;
                    }
                    // The count goes up and the list is rebound, then every Num is rewritten so
                    // the provisional number above is replaced.
                    ItemBind();
                    SortMacroLayers();
                }
            }
        }
       
    }
}
