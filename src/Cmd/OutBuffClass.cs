using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using S61.MainTab;

namespace S61.Cmd
{
    /// <summary>
    /// Message boxes, and the older macro upload: MacroItemToBuff builds the 512-byte block from
    /// the shown steps, PackPower sends it and raises MessageBox_event with the result.
    /// </summary>
    public class OutBuffClass
    {
        public enum MsgType
        {
            NoMsg,
            Error,
            Success,
            CopyMsg,
            InputNoMsg
        }

        public delegate void MessageBox(MsgType msg);

        /// <summary>
        /// Raised by PackPower with CurrentMsgType when every report went out, else with Error.
        /// </summary>
        public event MessageBox MessageBox_event;

        public MsgType CurrentMsgType;
        public int MacroCmdType;
        /// <summary>
        /// The macro's number, sent as the slot of command 0x13.
        /// </summary>
        public int Number;
        /// <summary>
        /// Picks the repeat count from MacroMain.MacroNamesList; read back by the event handler.
        /// </summary>
        public int MacroID;
        public string MacroName;

        /// <summary>
        /// The block built by MacroItemToBuff, sent by PackPower.
        /// </summary>
        private byte[] _macroBuffer = new byte[512];

        /// <summary>
        /// Builds the 512-byte block from list's steps (its Items are LayerItems) with
        /// SendingDataClass.MacroItemToBuff. The repeat count is that of the MacroNamesList macro
        /// with MacroID, or 1 when there is none.
        /// </summary>
        public void MacroItemToBuff(ListBox list)
        {
            Macro listed = MacroMain.MacroNamesList.FirstOrDefault(m => m.MacroID == MacroID);
            Macro macro = new Macro();
            macro.MacroID = MacroID;
            macro.RepeateTime = listed != null ? listed.RepeateTime : 1;
            macro.MacroItemData = new MacroDatas(new ObservableCollection<LayerItem>(list.Items.OfType<LayerItem>()));
            _macroBuffer = SendingDataClass.MacroItemToBuff(macro);
        }

        /// <summary>
        /// Sends the block as SendingDataClass.SendUsingMacro does: command 0x13 with the slot
        /// (Number), then 16 data reports of 32 bytes, 20 ms apart. Stops at the first failed
        /// send and raises MessageBox_event with Error; otherwise with CurrentMsgType.
        /// </summary>
        public void PackPower(HIDDevice hid)
        {
            byte[] _buff = new byte[9];
            _buff[1] = 0x13;
            _buff[2] = (byte)Number;
            bool sent = hid.SendToDevice64(_buff, 2);
            Thread.Sleep(20);
            for (int i = 0; sent && i < 16; i++)
            {
                _buff = new byte[33];
                Array.Copy(_macroBuffer, i * 32, _buff, 1, 32);
                sent = hid.SendToDevice64(_buff, 0);
                Thread.Sleep(20);
            }
            MessageBox_event?.Invoke(sent ? CurrentMsgType : MsgType.Error);
        }

        /// <summary>
        /// Shows text in the Msg dialog over the main window and waits until it is closed. Any
        /// thread may call it; the dialog opens on the UI thread.
        /// </summary>
        public static void ShowMsg(string text)
        {
            Application app = Application.Current;
            if (app == null)
            {
                return;
            }
            app.Dispatcher.Invoke(new Action(delegate
            {
                Msg msg = new Msg(text);
                Window owner = app.MainWindow;
                if (owner != null && owner.IsLoaded)
                {
                    msg.Owner = owner;
                    msg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                }
                msg.ShowDialog();
            }));
        }
    }
}
