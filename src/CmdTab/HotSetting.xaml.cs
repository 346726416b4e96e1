/*
 * Shows a set of icon buttons and keeps one of them selected by setting its IsEnable to false.
 * Bind picks the button whose Tag equals a given id. A left-button release picks the clicked
 * button, writes its Tag into the shared ShowCmd.FunctionID and sets ShowCmd.IsSelectFunction.
 * SetLanAndImage labels every listed button from FunctionClass.FunctionNameListMouse, using each
 * button's Tag as the index, and applies the default font at size 11.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using S61.子界面;

namespace S61.CmdTab
{
    /// <summary>
    /// HotSetting.xaml 的交互逻辑
    /// </summary>
    public partial class HotSetting : UserControl
    {
        public List<global::ZHX.IconButton> ListIcon = new List<global::ZHX.IconButton>();
        public HotSetting()
        {
            InitializeComponent();
            ListIcon.Clear();
            ListIcon.Add(bt_cut);
            ListIcon.Add(bt_copy);
            ListIcon.Add(bt_paste);
            ListIcon.Add(bt_cancel);
            ListIcon.Add(bt_WindowMin);
            ListIcon.Add(bt_WindowMax);
            ListIcon.Add(bt_ZoonIn);
            ListIcon.Add(bt_ZoonOut);
            ListIcon.Add(bt_ZoonDefult);
            ListIcon.Add(btnClose);
            ListIcon.Add(btnStar);
            ListIcon.Add(btnUp);
            ListIcon.Add(btnDown);
        }

        public void Bind(int functionid)
        {
            ShowCmd.FunctionID = functionid;
            ClearIsEnable();
            // Example: Bind(3) when one button's Tag is "3" resets every other button and sets
            // only that button's IsEnable to false.
            global::ZHX.IconButton ib = ListIcon.Find(var => Convert.ToInt16(var.Tag.ToString()) == ShowCmd.FunctionID);
            if (ib != null)
            {
                ib.IsEnable = false;
            }
        }



        private void bt_Left_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ShowCmd.IsSelectFunction = true;
            global::ZHX.IconButton im = sender as global::ZHX.IconButton;
            // All buttons are reset first so only the sender stays highlighted. A sender that is
            // not an IconButton leaves none highlighted and FunctionID unchanged.
            foreach (global::ZHX.IconButton ib in ListIcon)
            {
                ib.IsEnable = true;
            }

            if (im != null)
            {
                ShowCmd.FunctionID = Convert.ToInt32(im.Tag);
                im.IsEnable = false;
            }
        }

        private void bt_Left_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Handling the press keeps it from bubbling to parent elements; selection is done on
            // the release.
            e.Handled = true;
        }

        public void ClearIsEnable()
        {
            foreach (global::ZHX.IconButton ib in ListIcon)
            {
                if (!ib.IsEnable)
                    ib.IsEnable = true;
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        public void SetLanAndImage()
        {
            foreach (global::ZHX.IconButton ib in ListIcon)
            {
                // The Tag doubles as an index into the name list: a Tag of "7" gives the label
                // FunctionNameListMouse[7].Name. A Tag outside the list's range throws, and the
                // loop stops partway through.
                ib.Text = FunctionClass.FunctionNameListMouse[Convert.ToInt16(ib.Tag)].Name;
                ib.TextFamily = new FontFamily(S61.Cmd.MyXml.DefaultFont);
                ib.TextSize = 11;
            }
        }
    }
}
