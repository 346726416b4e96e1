/*
 * Shows a grid of icon buttons and keeps one of them selected: the selected button has IsEnable
 * set to false, and its Tag holds a function id. Bind selects a button from an id the caller
 * passes in. A left-button release selects the clicked button, stores its Tag in the shared
 * ShowCmd.FunctionID and sets ShowCmd.IsSelectFunction. Both paths call ClearIsEnable first, so at
 * most one button in ListIcon is selected at a time.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using S61.子界面;

namespace S61.CmdTab
{
    /// <summary>
    /// ComputerSetting.xaml 的交互逻辑
    /// </summary>
    public partial class ComputerSetting : UserControl
    {
        /// <summary>
        /// These are the buttons that take part in selection. btnMycmputer and btnclrl get text in
        /// SetLanAndImage but are not in this list, so Bind and ClearIsEnable never touch them.
        /// </summary>
        public List<global::ZHX.IconButton> ListIcon = new List<global::ZHX.IconButton>();

        public ComputerSetting()
        {
            InitializeComponent();
            ListIcon.Add(btnStar);
            ListIcon.Add(btnLockScreen);
            ListIcon.Add(btnAction);
            ListIcon.Add(btnLink);
            ListIcon.Add(btnShare);
            ListIcon.Add(btnSwitch);
            ListIcon.Add(btnRun);
            ListIcon.Add(btnLeftLock);
            ListIcon.Add(btndouble3);
            ListIcon.Add(btndouble5);
        }

        public void Bind(int functionid)
        {
            // FunctionID is stored before the lookup, so it keeps the id even when no button
            // matches. Unlike a click, Bind leaves IsSelectFunction as it is.
            ShowCmd.FunctionID = functionid;
            ClearIsEnable();
            // Each Tag must parse as a short, and a null Tag throws. With no match, nothing is
            // highlighted, yet FunctionID keeps the id.
            global::ZHX.IconButton ib = ListIcon.Find(var => Convert.ToInt16(var.Tag.ToString()) == ShowCmd.FunctionID);
            if (ib != null)
            {
                ib.IsEnable = false;
            }
        }

        private void bt_Left_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ShowCmd.IsSelectFunction = true;
            ClearIsEnable();
            global::ZHX.IconButton im = sender as global::ZHX.IconButton;
            if (im != null)
            {
                im.IsEnable = false;
                ShowCmd.FunctionID = Convert.ToInt32(im.Tag);
            }
        }

        private void bt_Left_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the press handled stops it from bubbling to parent elements; selection
            // happens on the release.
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

        public void SetLanAndImage()
        {
            btnMycmputer.Text = S61.Cmd.MyXml.liCurrentLan[32];
            btnclrl.Text = S61.Cmd.MyXml.liCurrentLan[33];
            btnLink.Text = S61.Cmd.MyXml.liCurrentLan[34];
            btnStar.Text = S61.Cmd.MyXml.liCurrentLan[35];
            btnLockScreen.Text = S61.Cmd.MyXml.liCurrentLan[36]; //锁屏
            btnAction.Text = S61.Cmd.MyXml.liCurrentLan[37]; //动作追随
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
