/*
 * Builds byte reports from the current profile in MainWindow.MainProfileEntity and sends them
 * through MainWindow.MyHID.SendToDevice64: key-to-macro assignments, macro scripts, LED data,
 * report rate, DPI levels and a few single-byte commands. Command reports are 9-byte buffers whose
 * byte 1 is an operation ID and are sent with the second argument 2. Payload reports are 33-byte
 * buffers whose byte 0 stays 0 and are sent with 0. A macro upload runs in a fixed order:
 * SendKeyData sets KeyIndex, SendUsingMacro reads it as the slot, MacroItemToBuff fills the shared
 * OneMacroDataList and packs it into 512 bytes, and the key table follows operation 0x12. Fixed
 * Thread.Sleep pauses between reports space the sequence out and block the calling thread.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Data.SQLite;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using S61.Cmd;
using S61.MainTab;
using keyASCII = S61.SettingUI.keyASCII;
using DeciveClass = S61.Cmd.DeciveClass;
using DataGrid = System.Windows.Controls.DataGrid;

namespace S61
{
    /// <summary>
    /// Holds no instance state; every member is static, so uploads started from different places
    /// share KeyIndex and OneMacroDataList.
    /// </summary>
    public class SendingDataClass
    {

        /// <summary>
        /// Slot number for the macro being uploaded: SendKeyData counts it up from 0 across nonzero
        /// MacroRelationByte entries and SendUsingMacro writes it into the 0x13 header, so the
        /// first macro goes to slot 1.
        /// </summary>
        public static int KeyIndex = 0;
        /// <summary>
        /// Scratch list for MacroItemToBuff holding boxed ints that are cut to bytes only at the
        /// end; it is cleared at the start of each conversion, so two conversions must not run at
        /// the same time.
        /// </summary>
        public static ArrayList OneMacroDataList = new ArrayList();
        /// <summary>
        /// Uploads the macro of every key whose MacroRelationByte entry is nonzero, then sends
        /// operation 0x12 and the full key table. KeyIndex is recounted from 0.
        /// </summary>
        public static void SendKeyData()
        {
            KeyIndex = 0;
            int i = 0;
            byte[] Applydata;
            // The index i is the key position and is used as the Key_List index, so Key_List must
            // be at least as long as MacroRelationByte for keys 2 to 8.
            for (; i != MainWindow.MainProfileEntity.MacroRelationByte.Length; i++)
            {
                if (MainWindow.MainProfileEntity.MacroRelationByte[i] != 0)
                {
                    // Example: MacroRelationByte {0, 5, 0, 7} gives KeyIndex 1 at i = 1 and
                    // KeyIndex 2 at i = 3, so Key_List[3].UsingByte becomes {0x09, 0x00, 0x02,
                    // 0x00}.
                    KeyIndex = KeyIndex + 1;
                    Applydata = new byte[4];
                    Applydata[0] = 0x09;
                    Applydata[1] = 0x00;
                    Applydata[2] = (byte)KeyIndex;
                    Applydata[3] = 0x00;
                    // Only keys 2 to 8 receive the entry; keys 0 and 1, and any index above 8,
                    // keep their UsingByte, yet their macros are still uploaded and still use up a
                    // slot number.
                    switch (i)
                    {
                        case 0:
                            break;

                        case 1:
                            break;

                        case 2:
                            MainWindow.MainProfileEntity.Key_List[2].UsingByte = Applydata;
                            break;

                        case 3:
                            MainWindow.MainProfileEntity.Key_List[3].UsingByte = Applydata;
                            break;

                        case 4:
                            MainWindow.MainProfileEntity.Key_List[4].UsingByte = Applydata;
                            break;

                        case 5:
                            MainWindow.MainProfileEntity.Key_List[5].UsingByte = Applydata;
                            break;

                        case 6:
                            MainWindow.MainProfileEntity.Key_List[6].UsingByte = Applydata;
                            break;

                        case 7:
                            MainWindow.MainProfileEntity.Key_List[7].UsingByte = Applydata;
                            break;

                        case 8:
                            MainWindow.MainProfileEntity.Key_List[8].UsingByte = Applydata;
                            break;

                    }
                    // Must follow the KeyIndex increment, since SendUsingMacro reads KeyIndex for
                    // the slot it announces.
                    SendUsingMacro(i);
                    Thread.Sleep(30);
                }
            }
            // Operation 0x12 carries no parameters; bytes 7 and 8 are zero from allocation, and
            // the 40 ms pause comes before the key table.
            byte[] _buff = new byte[9];
            _buff[0] = 0x00;
            _buff[1] = 0x12;//operation ID
            _buff[2] = 0x00;
            _buff[3] = 0x00;
            _buff[4] = 0x00;
            _buff[5] = 0x00;
            _buff[6] = 0x00;
            MainWindow.MyHID.SendToDevice64(_buff, 2);
            Thread.Sleep(40);
            SendingKeyUsingByte();
        }
        /// <summary>
        /// Uploads only the macro of the key at Index, but still walks all earlier entries so
        /// KeyIndex reaches the slot a full SendKeyData would assign. Example: MacroRelationByte
        /// {0, 4, 0, 9} with Index 3 gives KeyIndex 2 at i = 3, so the macro goes to slot 2 and
        /// Key_List[3].UsingByte becomes {9, 0, 2, 0}. If the entry at Index is zero or Index is
        /// out of range, no macro is sent, yet 0x12 and the key table still go out.
        /// </summary>
        public static void SendKeyData(int Index)
        {
            KeyIndex = 0;
            int i = 0;
            byte[] Applydata;
            for (; i != MainWindow.MainProfileEntity.MacroRelationByte.Length; i++)
            {
                if (MainWindow.MainProfileEntity.MacroRelationByte[i] != 0)
                {
                    // Counted before the Index test, so a nonzero entry at Index includes itself
                    // in its slot number; after the loop KeyIndex holds the total count, not the
                    // uploaded slot.
                    KeyIndex = KeyIndex + 1;
                }
                if (i == Index && MainWindow.MainProfileEntity.MacroRelationByte[i] != 0)
                {
                    Applydata = new byte[4];
                    Applydata[0] = 0x09;
                    Applydata[1] = 0x00;
                    Applydata[2] = (byte)KeyIndex;
                    Applydata[3] = 0x00;
                    switch (i)
                    {
                        case 0:
                            break;

                        case 1:
                            break;

                        case 2:
                            MainWindow.MainProfileEntity.Key_List[2].UsingByte = Applydata;
                            break;

                        case 3:
                            MainWindow.MainProfileEntity.Key_List[3].UsingByte = Applydata;
                            break;

                        case 4:
                            MainWindow.MainProfileEntity.Key_List[4].UsingByte = Applydata;
                            break;

                        case 5:
                            MainWindow.MainProfileEntity.Key_List[5].UsingByte = Applydata;
                            break;

                        case 6:
                            MainWindow.MainProfileEntity.Key_List[6].UsingByte = Applydata;
                            break;

                        case 7:
                            MainWindow.MainProfileEntity.Key_List[7].UsingByte = Applydata;
                            break;

                        case 8:
                            MainWindow.MainProfileEntity.Key_List[8].UsingByte = Applydata;
                            break;

                    }
                    SendUsingMacro(i);
                    Thread.Sleep(30);
                }
            }
            byte[] _buff = new byte[9];
            _buff[0] = 0x00;
            _buff[1] = 0x12;//operation ID
            _buff[2] = 0x00;
            _buff[3] = 0x00;
            _buff[4] = 0x00;
            _buff[5] = 0x00;
            _buff[6] = 0x00;
            MainWindow.MyHID.SendToDevice64(_buff, 2);
            Thread.Sleep(40);
            SendingKeyUsingByte();
        }
        /// <summary>
        /// Packs the first four bytes of each Key_List UsingByte into two 33-byte reports: keys 0
        /// to 6 fill bytes 1-28 of the first, with key k at 1 + 4k (key 3 at 13-16), while keys 7
        /// and 8 sit at bytes 25-32 of the second. Key_List needs at least nine entries and each
        /// UsingByte at least four bytes, or an index exception stops the send partway.
        /// </summary>
        public static void SendingKeyUsingByte()
        {
            byte[] _buff = new byte[33];
            _buff[1] = MainWindow.MainProfileEntity.Key_List[0].UsingByte[0];
            _buff[2] = MainWindow.MainProfileEntity.Key_List[0].UsingByte[1];
            _buff[3] = MainWindow.MainProfileEntity.Key_List[0].UsingByte[2];
            _buff[4] = MainWindow.MainProfileEntity.Key_List[0].UsingByte[3];
            _buff[5] = MainWindow.MainProfileEntity.Key_List[1].UsingByte[0];
            _buff[6] = MainWindow.MainProfileEntity.Key_List[1].UsingByte[1];
            _buff[7] = MainWindow.MainProfileEntity.Key_List[1].UsingByte[2];
            _buff[8] = MainWindow.MainProfileEntity.Key_List[1].UsingByte[3];
            _buff[9] = MainWindow.MainProfileEntity.Key_List[2].UsingByte[0];
            _buff[10] = MainWindow.MainProfileEntity.Key_List[2].UsingByte[1];
            _buff[11] = MainWindow.MainProfileEntity.Key_List[2].UsingByte[2];
            _buff[12] = MainWindow.MainProfileEntity.Key_List[2].UsingByte[3];
            _buff[13] = MainWindow.MainProfileEntity.Key_List[3].UsingByte[0];
            _buff[14] = MainWindow.MainProfileEntity.Key_List[3].UsingByte[1];
            _buff[15] = MainWindow.MainProfileEntity.Key_List[3].UsingByte[2];
            _buff[16] = MainWindow.MainProfileEntity.Key_List[3].UsingByte[3];
            _buff[17] = MainWindow.MainProfileEntity.Key_List[4].UsingByte[0];
            _buff[18] = MainWindow.MainProfileEntity.Key_List[4].UsingByte[1];
            _buff[19] = MainWindow.MainProfileEntity.Key_List[4].UsingByte[2];
            _buff[20] = MainWindow.MainProfileEntity.Key_List[4].UsingByte[3];
            _buff[21] = MainWindow.MainProfileEntity.Key_List[5].UsingByte[0];
            _buff[22] = MainWindow.MainProfileEntity.Key_List[5].UsingByte[1];
            _buff[23] = MainWindow.MainProfileEntity.Key_List[5].UsingByte[2];
            _buff[24] = MainWindow.MainProfileEntity.Key_List[5].UsingByte[3];
            _buff[25] = MainWindow.MainProfileEntity.Key_List[6].UsingByte[0];
            _buff[26] = MainWindow.MainProfileEntity.Key_List[6].UsingByte[1];
            _buff[27] = MainWindow.MainProfileEntity.Key_List[6].UsingByte[2];
            _buff[28] = MainWindow.MainProfileEntity.Key_List[6].UsingByte[3];
            _buff[29] = 0;
            _buff[30] = 0;
            _buff[31] = 0;
            _buff[32] = 0;
            MainWindow.MyHID.SendToDevice64(_buff, 0);
            Thread.Sleep(40);
            // A fresh array is allocated so nothing from the first report carries over; bytes 1-8
            // are set to zero and bytes 9-24 stay zero from allocation.
            _buff = new byte[33];
            _buff[1] = 0x00;
            _buff[2] = 0x00;
            _buff[3] = 0x00;
            _buff[4] = 0x00;
            _buff[5] = 0x00;
            _buff[6] = 0x00;
            _buff[7] = 0x00;
            _buff[8] = 0x00;

            _buff[25] = MainWindow.MainProfileEntity.Key_List[7].UsingByte[0];
            _buff[26] = MainWindow.MainProfileEntity.Key_List[7].UsingByte[1];
            _buff[27] = MainWindow.MainProfileEntity.Key_List[7].UsingByte[2];
            _buff[28] = MainWindow.MainProfileEntity.Key_List[7].UsingByte[3];

            _buff[29] = MainWindow.MainProfileEntity.Key_List[8].UsingByte[0];
            _buff[30] = MainWindow.MainProfileEntity.Key_List[8].UsingByte[1];
            _buff[31] = MainWindow.MainProfileEntity.Key_List[8].UsingByte[2];
            _buff[32] = MainWindow.MainProfileEntity.Key_List[8].UsingByte[3];

            MainWindow.MyHID.SendToDevice64(_buff, 0);
        }
        /// <summary>
        /// Ends by re-uploading every macro and the full key table through SendKeyData, so what
        /// reaches the device comes from the current MacroRelationByte and Key_List.
        /// </summary>
        public static void SendDeleteMacroKeyData(ArrayList DeleteKeyList)
        {
            int i = 0;
            for (; i < DeleteKeyList.Count; i++)
            {
            }
            SendKeyData();
        }
        /// <summary>
        /// Uploads one macro to the slot given by the current KeyIndex, so KeyIndex must be set
        /// before the call. A macro with the ID from MacroRelationByte must exist in
        /// MacroNamesList, because a null result fails inside MacroItemToBuff.
        /// </summary>
        public static void SendUsingMacro(int keymacroIndex)
        {
            int i = 0;
            int _indexTest;
            byte[] MacroBuffer;
            Macro _currentMacro;
            byte[] _buff;
            // The relation byte holds the macro ID, matched against MacroID in
            // MacroMain.MacroNamesList; Find returns null when nothing matches.
            int _ID = (MainWindow.MainProfileEntity.MacroRelationByte[keymacroIndex]);
            _currentMacro = MainTab.MacroMain.MacroNamesList.ToList().Find(var => var.MacroID == _ID);
            MacroBuffer = MacroItemToBuff(_currentMacro);
            _buff = new byte[9];
            // Header 0x13 with the slot number in byte 2 goes out before the macro data; byte 0
            // stays 0.
            _buff[1] = 0x13;
            _buff[2] = (byte)KeyIndex;
            _buff[3] = 0x00;
            _buff[4] = 0x00;
            _buff[5] = 0x00;
            _buff[6] = 0x00;
            MainWindow.MyHID.SendToDevice64(_buff, 2);
            Debug.WriteLine("index send:" + KeyIndex.ToString());
            Thread.Sleep(20);
            // Sends the 512-byte buffer as 16 reports of 32 bytes, each copied to offset 1 of a
            // zeroed 33-byte array; for i = 2, MacroBuffer[64..95] fills bytes 1-32. Each report
            // is followed by a 20 ms pause.
            for (i = 0; i < 16; i++)
            {
                _indexTest = i * 32;
                _buff = new byte[33];
                Array.Copy(MacroBuffer, _indexTest, _buff, 1, 32);
                MainWindow.MyHID.SendToDevice64(_buff, 0);
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Encodes a macro as a flat byte script in a zero-filled 512-byte array: two repeat-count
        /// bytes, one record per layer, then two zero bytes. Layers with event types other than 2,
        /// 3, 4, 5, 8, 9 and 10 add nothing. Types 3 and 5 differ from 2 and 4 only by the high bit
        /// in the short form and by 129 instead of 1 in the long form. Types 2 and 3 map KeyValue
        /// through keyASCII.ToIndex, while 4, 5, 8 and 9 send it unchanged.
        /// </summary>
        public static byte[] MacroItemToBuff(Macro Macro)
        {
            byte[] back = new byte[512];
            OneMacroDataList.Clear();
            // High byte, then low byte; bytes are cut only at the final copy, so RepeateTime 300
            // (0x012C) becomes 1 and 44.
            OneMacroDataList.Add(Macro.RepeateTime >> 8);
            OneMacroDataList.Add(Macro.RepeateTime);
            int j = 0;


            foreach (LayerItem layer in Macro.MacroItemData.MacroLayers)
            {
                j++;
                int KeyValue = 0;
                int KeyType = 0;
                // _Delay keeps the original delay: it chooses short or long form and feeds
                // ChangeLongDelayTime, while the short form uses layer.Delay after the clamp
                // below.
                int _Delay = layer.Delay;
                // Raises delays of 10 or less to 10 on the layer object itself, so the caller's
                // macro is changed by the conversion; a delay of 4 is encoded as 10 / 2 = 5.
                if (!(layer.Delay > 10)) layer.Delay = 10;
                switch (layer.EventType)
                {
                    case 2:
                        KeyValue = keyASCII.ToIndex((Byte)layer.KeyValue);
                        // Delays up to 254 use the short form: one byte of Delay / 2 (at most
                        // 127), then the key byte. Longer delays send type 1 or 129, the key byte
                        // and four time bytes from ChangeLongDelayTime.
                        if (!(_Delay > 254))
                        {
                            KeyType = (Byte)(layer.Delay / 2);
                            OneMacroDataList.Add(KeyType);
                            OneMacroDataList.Add(KeyValue);

                        }
                        else
                        {
                            KeyType = 1;
                            byte[] _timebyte = ChangeLongDelayTime(_Delay);
                            OneMacroDataList.Add(KeyType);
                            OneMacroDataList.Add(KeyValue);
                            OneMacroDataList.Add(_timebyte[0]);
                            OneMacroDataList.Add(_timebyte[1]);
                            OneMacroDataList.Add(_timebyte[2]);
                            OneMacroDataList.Add(_timebyte[3]);
                        }
                        break;
                    case 3:
                        KeyValue = keyASCII.ToIndex((Byte)layer.KeyValue);
                        if (!(_Delay > 254))
                        {
                            // Example: Delay 100 gives 50 | 0x80 = 0xB2, while the same delay in a
                            // type 2 layer gives 0x32.
                            KeyType = (Byte)((layer.Delay / 2) | 0x80);
                            OneMacroDataList.Add(KeyType);
                            OneMacroDataList.Add(KeyValue);

                        }

                        else
                        {
                            KeyType = 129;
                            byte[] _timebyte = ChangeLongDelayTime(_Delay);
                            OneMacroDataList.Add(KeyType);
                            OneMacroDataList.Add(KeyValue);
                            OneMacroDataList.Add(_timebyte[0]);
                            OneMacroDataList.Add(_timebyte[1]);
                            OneMacroDataList.Add(_timebyte[2]);
                            OneMacroDataList.Add(_timebyte[3]);
                        }
                        break;
                    case 4:
                        KeyValue = layer.KeyValue;
                        if (!(_Delay > 254))
                        {
                            KeyType = (Byte)(layer.Delay / 2);
                            OneMacroDataList.Add(KeyType);
                            OneMacroDataList.Add(KeyValue);

                        }

                        else
                        {
                            KeyType = 1;
                            byte[] _timebyte = ChangeLongDelayTime(_Delay);
                            OneMacroDataList.Add(KeyType);
                            OneMacroDataList.Add(KeyValue);
                            OneMacroDataList.Add(_timebyte[0]);
                            OneMacroDataList.Add(_timebyte[1]);
                            OneMacroDataList.Add(_timebyte[2]);
                            OneMacroDataList.Add(_timebyte[3]);
                        }
                        break;
                    case 5:
                        KeyValue = layer.KeyValue;
                        if (!(_Delay > 254))
                        {
                            KeyType = (Byte)((layer.Delay / 2) | 0x80);
                            OneMacroDataList.Add(KeyType);
                            OneMacroDataList.Add(KeyValue);

                        }

                        else
                        {
                            KeyType = 129;
                            byte[] _timebyte = ChangeLongDelayTime(_Delay);
                            OneMacroDataList.Add(KeyType);
                            OneMacroDataList.Add(KeyValue);
                            OneMacroDataList.Add(_timebyte[0]);
                            OneMacroDataList.Add(_timebyte[1]);
                            OneMacroDataList.Add(_timebyte[2]);
                            OneMacroDataList.Add(_timebyte[3]);
                        }
                        break;
                    case 8:
                        KeyValue = layer.KeyValue;
                        if (!(_Delay > 254))
                        {
                            KeyType = (Byte)(layer.Delay / 2);
                            OneMacroDataList.Add(KeyType);
                            OneMacroDataList.Add(KeyValue);

                        }

                        else
                        {
                            KeyType = 1;
                            byte[] _timebyte = ChangeLongDelayTime(_Delay);
                            OneMacroDataList.Add(KeyType);
                            OneMacroDataList.Add(KeyValue);
                            OneMacroDataList.Add(_timebyte[0]);
                            OneMacroDataList.Add(_timebyte[1]);
                            OneMacroDataList.Add(_timebyte[2]);
                            OneMacroDataList.Add(_timebyte[3]);
                        }
                        break;
                    case 9:
                        KeyValue = layer.KeyValue;
                        if (!(_Delay > 254))
                        {
                            // The cast applies to layer.Delay before the division, which gives the
                            // same result here because layer.Delay is between 10 and 254 in this
                            // branch.
                            KeyType = (Byte)layer.Delay / 2;
                            OneMacroDataList.Add(KeyType);
                            OneMacroDataList.Add(KeyValue);

                        }
                        else
                        {
                            KeyType = 1;
                            byte[] _timebyte = ChangeLongDelayTime(_Delay);
                            OneMacroDataList.Add(KeyType);
                            OneMacroDataList.Add(KeyValue);
                            OneMacroDataList.Add(_timebyte[0]);
                            OneMacroDataList.Add(_timebyte[1]);
                            OneMacroDataList.Add(_timebyte[2]);
                            OneMacroDataList.Add(_timebyte[3]);
                        }
                        break;
                    case 10:
                        // Mouse-position records use key byte 0xff followed by X and Y as
                        // big-endian 16-bit values, and in the long form the four time bytes come
                        // after the coordinates. Example: x = 800 adds 0x03, then 0x20.
                        KeyValue = 0xff;
                        int x = layer.PointX;
                        int y = layer.PointY;
                        if (!(_Delay > 254))
                        {
                            KeyType = (Byte)layer.Delay / 2;
                            OneMacroDataList.Add(KeyType);
                            OneMacroDataList.Add(KeyValue);
                            OneMacroDataList.Add(x >> 8);
                            OneMacroDataList.Add(x);
                            OneMacroDataList.Add(y >> 8);
                            OneMacroDataList.Add(y);

                        }
                        else
                        {
                            KeyType = 1;
                            byte[] _timebyte = ChangeLongDelayTime(_Delay);
                            OneMacroDataList.Add(KeyType);
                            OneMacroDataList.Add(KeyValue);
                            OneMacroDataList.Add(x >> 8);
                            OneMacroDataList.Add(x);
                            OneMacroDataList.Add(y >> 8);
                            OneMacroDataList.Add(y);

                            OneMacroDataList.Add(_timebyte[0]);
                            OneMacroDataList.Add(_timebyte[1]);
                            OneMacroDataList.Add(_timebyte[2]);
                            OneMacroDataList.Add(_timebyte[3]);
                        }

                        break;
                }

            }
            OneMacroDataList.Add(0);
            OneMacroDataList.Add(0);

            // Each boxed int is cut to its low byte; a list longer than 512 entries would index
            // past back and throw, and unused trailing bytes remain 0.
            for (ushort i = 0; i< OneMacroDataList.Count; i++)
            {
                back[i] = (byte)Convert.ToInt32(OneMacroDataList[i]);
            }
            return back;
        }
        /// <summary>
        /// Builds the four time bytes of a long-form record: byte 0 is 0, byte 1 is 1 only when the
        /// span exceeds 254, and bytes 2-3 hold span / 2 as a big-endian 16-bit value. Example:
        /// 1000 gives 500 = 0x01F4, so {0x00, 0x01, 0x01, 0xF4}. Spans above 131071 lose the bits
        /// above 16 after halving.
        /// </summary>
        public static byte[] ChangeLongDelayTime(int _spantime)
        {
            byte[] _mytime = new byte[4];
            _mytime[0] = 0;
            if (_spantime > 254)
            {
                _mytime[1] = 0x01;
            }
            int _mydata = _spantime / 2;
            _mytime[2] = (byte)(_mydata >> 8);
            _mytime[3] = (byte)(_mydata);

            return _mytime;
        }
        /// <summary>
        /// Sends operation 0x02 with no parameters, no pause and no reply read.
        /// </summary>
        public static void SetKeyboardDefault()
        {
            byte[] _buff = new byte[9];
            _buff[0] = 0x00;
            _buff[1] = 0x02;//operation ID
            _buff[2] = 0x00;
            _buff[3] = 0x00;
            _buff[4] = 0x00;
            _buff[5] = 0x00;
            _buff[6] = 0x00;
            MainWindow.MyHID.SendToDevice64(_buff, 2);
        }



        #region -    滑鼠資料處理    -
        /// <summary>
        /// Scales a 0-255 value to 0-63 by integer division; 255 gives 63 and 3 gives 0.
        /// </summary>
        public static byte ChangeColorToData(byte _ColorValue)
        {
            byte _changeValue = (byte)(_ColorValue / 4);

            return _changeValue;
        }
        /// <summary>
        /// Two-step LED upload: the 0x14 command goes first, then LightByte is sent as it stands,
        /// so its length and layout come from Lightentity. The 50 ms pause before the command
        /// spaces it from whatever was sent just before.
        /// </summary>
        public static void SetLEDmode()
        {
            Thread.Sleep(50);
            byte[] _buff = new byte[9];                             //通知FW 傳送LED資料
            _buff[0] = 0x00;
            _buff[1] = 0x14;
            MainWindow.MyHID.SendToDevice64(_buff, 2);

            Thread.Sleep(50);                                               //等待FW 接收

            MainWindow.MyHID.SendToDevice64(MainWindow.MainProfileEntity.Lightentity.LightByte, 0);
        }

        /// <summary>
        /// Operation 0x01 with the report rate in byte 2; the cast keeps only the low 8 bits of
        /// ReportingRate.
        /// </summary>
        public static void SetReportRate()
        {
            byte[] _buff = new byte[9];
            _buff[0] = 0x00;
            _buff[1] = 0x01;
            _buff[2] = (byte)MainWindow.MainProfileEntity.MouseParameterEntity.ReportingRate;
            _buff[3] = 0x00;
            MainWindow.MyHID.SendToDevice64(_buff, 2);
        }

        /// <summary>
        /// Operation 0x03 with a layout that depends on the device type: MG635U sends four DPI
        /// values in bytes 2-5 and the level in byte 6, and MG635U_A sends six values in bytes 2-7
        /// and the level in byte 8. Any other device type sends the command with all parameter
        /// bytes zero.
        /// </summary>
        public static void SetDPIData()
        {
            byte[] _buff = new byte[9];
            _buff[0] = 0x00;
            _buff[1] = 0x03;
            if (DeciveClass.MyMouseDecive._DeciveType == DeciveClass.DeciveType.MG635U)
            {
                _buff[2] = (byte)MainWindow.MainProfileEntity.MouseParameterEntity.DPIData1;
                _buff[3] = (byte)MainWindow.MainProfileEntity.MouseParameterEntity.DPIData2;
                _buff[4] = (byte)MainWindow.MainProfileEntity.MouseParameterEntity.DPIData3;
                _buff[5] = (byte)MainWindow.MainProfileEntity.MouseParameterEntity.DPIData4;
                _buff[6] = (byte)MainWindow.MainProfileEntity.MouseParameterEntity.DPILv;
            }
            else if (DeciveClass.MyMouseDecive._DeciveType == DeciveClass.DeciveType.MG635U_A)
            {
                // Each value equal to 0x78 is sent as 0xef and any other value passes through, so
                // 0x78 becomes 0xef while 0x40 stays 0x40.
                _buff[2] = (byte)((MainWindow.MainProfileEntity.MouseParameterEntity.DPIData1 == 0x78) ? 0xef : MainWindow.MainProfileEntity.MouseParameterEntity.DPIData1);
                _buff[3] = (byte)((MainWindow.MainProfileEntity.MouseParameterEntity.DPIData2 == 0x78) ? 0xef : MainWindow.MainProfileEntity.MouseParameterEntity.DPIData2);
                _buff[4] = (byte)((MainWindow.MainProfileEntity.MouseParameterEntity.DPIData3 == 0x78) ? 0xef : MainWindow.MainProfileEntity.MouseParameterEntity.DPIData3);
                _buff[5] = (byte)((MainWindow.MainProfileEntity.MouseParameterEntity.DPIData4 == 0x78) ? 0xef : MainWindow.MainProfileEntity.MouseParameterEntity.DPIData4);
                _buff[6] = (byte)((MainWindow.MainProfileEntity.MouseParameterEntity.DPIData5 == 0x78) ? 0xef : MainWindow.MainProfileEntity.MouseParameterEntity.DPIData5);
                _buff[7] = (byte)((MainWindow.MainProfileEntity.MouseParameterEntity.DPIData6 == 0x78) ? 0xef : MainWindow.MainProfileEntity.MouseParameterEntity.DPIData6);
                _buff[8] = (byte)MainWindow.MainProfileEntity.MouseParameterEntity.DPILv;

            }
            MainWindow.MyHID.SendToDevice64(_buff, 2);

        }
        /// <summary>
        /// Sends operation 0x05 and waits 30 ms; it reads nothing back itself.
        /// </summary>
        public static void GetG9ButtonState()
        {
            byte[] _buff = new byte[9];
            _buff[0] = 0x00;
            _buff[1] = 0x05;
            MainWindow.MyHID.SendToDevice64(_buff, 2);
            Thread.Sleep(30);
        }
        /// <summary>
        /// Sends operation 0x94 and reads an input report right after it, with no pause in between,
        /// unlike the commands here that sleep.
        /// </summary>
        public static void GetLEDData()
        {
            byte[] _buff = new byte[9];
            _buff[1] = 0x94;
            MainWindow.MyHID.SendToDevice64(_buff, 2);
            byte[] _RxBuf = new byte[9];
            MainWindow.MyHID.GetDataInReport(ref _RxBuf);
        }

        #endregion

    }
}
