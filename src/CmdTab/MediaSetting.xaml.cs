/*
 * Shows icon buttons whose Tags are function ids and keeps one of them selected, marked by
 * IsEnable false. Bind selects a button by an id from the caller and stores that id in
 * ShowCmd.FunctionID. A left-button release selects the clicked button, copies its Tag to
 * FunctionID and sets ShowCmd.IsSelectFunction. SetLanAndImage labels each button from
 * FunctionClass.FunctionNameListMouse, using its Tag as the index.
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
    /// MediaSetting.xaml 的交互逻辑
    /// </summary>
    public partial class MediaSetting : UserControl
    {
        public List<global::ZHX.IconButton> ListIcon = new List<global::ZHX.IconButton>();

        public MediaSetting()
        {
            InitializeComponent();
            ListIcon.Add(btnMycmputer);
            ListIcon.Add(btnclrl);
            ListIcon.Add(btnmedia);
            ListIcon.Add(btnmute );
            ListIcon.Add(btnnext);
            ListIcon.Add(btnplay );
            ListIcon.Add(btnpro );
            ListIcon.Add(btnstop );
            ListIcon.Add(btnvola );
            ListIcon.Add(btnvolj );
            ListIcon.Add(btnemail);
            ListIcon.Add(btnie);
        }

        public void Bind(int MyKey)
        {
            ShowCmd.FunctionID = MyKey;
            ClearIsEnable();
            // Each Tag must parse as a short. If no Tag equals MyKey, every button ends up with
            // IsEnable true while FunctionID still holds MyKey.
            global::ZHX.IconButton ib = ListIcon.Find(var => Convert.ToInt16(var.Tag.ToString()) == ShowCmd.FunctionID);
            if (ib != null) ib.IsEnable = false;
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
            e.Handled = true;
        }

        public void ClearIsEnable()
        {
            foreach (global::ZHX.IconButton ib in ListIcon)
            {
                // Only the selected buttons are written, so unselected ones get no property
                // change.
                if (!ib.IsEnable)
                    ib.IsEnable = true;
            }
        }

        public void SetLanAndImage()
        {
            foreach (global::ZHX.IconButton ib in ListIcon)
            {
                ib.Text = FunctionClass.FunctionNameListMouse[Convert.ToInt16(ib.Tag)].Name;
                ib.TextFamily = new FontFamily(S61.Cmd.MyXml.DefaultFont); 
                ib.TextSize = 11;
            }
        }
    }
}
