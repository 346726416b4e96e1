using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using S61.Cmd;
using S61.子界面;

namespace S61.CmdTab
{
    /// <summary>
    /// ShowCmd's mouse tab: one icon per mouse function of FunctionClass.FunctionNameListMouse,
    /// each Tag the key of its entry, and a DPI step selector for quick DPI (entry 42).
    /// </summary>
    public partial class MouseSetting : UserControl
    {
        /// <summary>
        /// The entry of FunctionNameListMouse whose bytes GetDPI copies.
        /// </summary>
        private const int QuickDpiID = 42;

        public List<global::ZHX.IconButton> ListIcon = new List<global::ZHX.IconButton>();

        /// <summary>
        /// The icon chosen in this dialog, or null while none was clicked.
        /// </summary>
        public SYRONOR.IconButton icon;

        public MouseSetting()
        {
            InitializeComponent();
            ListIcon.Add(bt_Left);
            ListIcon.Add(bt_Right);
            ListIcon.Add(bt_Middle);
            ListIcon.Add(bt_Back);
            ListIcon.Add(bt_Forward);
            ListIcon.Add(bt_WheelUp);
            ListIcon.Add(bt_WheelDown);
            ListIcon.Add(bt_DoubleClick);
            ListIcon.Add(bt_DpiUp);
            ListIcon.Add(bt_DpiDown);
            ListIcon.Add(bt_DpiLoop);
            ListIcon.Add(bt_Light);
            ListIcon.Add(bt_QuickDpi);
            ListIcon.Add(bt_TiltLeft);
            ListIcon.Add(bt_TiltRight);
        }

        /// <summary>
        /// Marks the key's current function. Opened on the key (fromTab false) it also makes that
        /// function the dialog's FunctionID, as the other tabs' Bind do; a tab click leaves
        /// FunctionID alone. A quick DPI key shows the DPI step its bytes hold.
        /// </summary>
        public void Bind(KeyCommon key, bool fromTab)
        {
            if (!fromTab)
            {
                ShowCmd.FunctionID = key.FunctionID;
            }
            icon = null;
            ClearIsEnable();
            global::ZHX.IconButton ib = ListIcon.Find(var => Convert.ToInt32(var.Tag) == key.FunctionID);
            if (ib != null)
            {
                ib.IsEnable = false;
            }
            comDpiLv.SelectionChanged -= comDpiLv_SelectionChanged;
            comDpiLv.SelectedIndex = key.FunctionID == QuickDpiID ? DpiStepOf(key.UsingByte[2]) : -1;
            comDpiLv.SelectionChanged += comDpiLv_SelectionChanged;
            DpiPanel.Visibility = key.FunctionID == QuickDpiID ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// A copy of entry 42's bytes with byte 2, the DPI value, taken from the chosen step of
        /// the profile (DPIData1..6). With no step chosen, or a step the profile holds no value
        /// for, the entry's own value stays.
        /// </summary>
        public byte[] GetDPI()
        {
            byte[] dpi = (byte[])FunctionClass.FunctionNameListMouse[QuickDpiID].code.Clone();
            int value = DpiStepValue(comDpiLv.SelectedIndex);
            if (value > 0)
            {
                dpi[2] = (byte)value;
            }
            return dpi;
        }

        /// <summary>
        /// The stored DPI value of step index 0..5, or 0 for no step.
        /// </summary>
        private int DpiStepValue(int index)
        {
            MouseParameter mp = MainWindow.MainProfileEntity.MouseParameterEntity;
            switch (index)
            {
                case 0: return mp.DPIData1;
                case 1: return mp.DPIData2;
                case 2: return mp.DPIData3;
                case 3: return mp.DPIData4;
                case 4: return mp.DPIData5;
                case 5: return mp.DPIData6;
                default: return 0;
            }
        }

        /// <summary>
        /// The first step index whose stored value equals value, or -1.
        /// </summary>
        private int DpiStepOf(int value)
        {
            for (int i = 0; i < 6; i++)
            {
                if (DpiStepValue(i) == value)
                {
                    return i;
                }
            }
            return -1;
        }

        private void bt_Left_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            global::ZHX.IconButton im = sender as global::ZHX.IconButton;
            if (im == null)
            {
                return;
            }
            ShowCmd.IsSelectFunction = true;
            ClearIsEnable();
            ShowCmd.FunctionID = Convert.ToInt32(im.Tag);
            im.IsEnable = false;
            icon = im;
            if (ShowCmd.FunctionID == QuickDpiID)
            {
                DpiPanel.Visibility = Visibility.Visible;
                if (comDpiLv.SelectedIndex < 0)
                {
                    comDpiLv.SelectedIndex = 0;
                }
            }
            else
            {
                DpiPanel.Visibility = Visibility.Collapsed;
            }
        }

        private void bt_Left_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Handling the press stops it bubbling to the window's DragMove.
            e.Handled = true;
        }

        /// <summary>
        /// Choosing a step chooses quick DPI too, so a changed step alone is applied.
        /// </summary>
        private void comDpiLv_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (comDpiLv.SelectedIndex >= 0 && DpiPanel.Visibility == Visibility.Visible)
            {
                ShowCmd.IsSelectFunction = true;
                ShowCmd.FunctionID = QuickDpiID;
                ClearIsEnable();
                bt_QuickDpi.IsEnable = false;
                icon = bt_QuickDpi;
            }
        }

        public void ClearIsEnable()
        {
            foreach (global::ZHX.IconButton ib in ListIcon)
            {
                if (!ib.IsEnable)
                    ib.IsEnable = true;
            }
        }

        public void SetLanAndImage()
        {
            foreach (global::ZHX.IconButton ib in ListIcon)
            {
                ib.Text = FunctionClass.FunctionNameListMouse[Convert.ToInt32(ib.Tag)].Name;
                ib.TextFamily = new FontFamily(S61.Cmd.MyXml.DefaultFont);
                ib.TextSize = 11;
            }
        }
    }
}
