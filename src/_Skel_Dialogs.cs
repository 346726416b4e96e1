// TEMPORARY SKELETON (Dialogs): the missing types with the members their callers use, so the
// tree compiles while this part is written. Delete this file once its types have real files.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Windows.Controls;
using System.Windows.Media;
using S61.Cmd;
namespace S61.CmdTab { public class MouseSetting : UserControl { public void SetLanAndTmage() {} public void Bind(KeyCommon key, bool fromTab) {} public SYRONOR.IconButton icon; public byte[] GetDPI() { return null; } }
 public class KeyBoardSetting : UserControl { public void BindKeyBoard(byte modifier, byte key1, byte key2) {} public byte KeyID; public byte Byte1; public byte Byte2; } }
namespace S61.子界面 { public class DPISettingA : System.Windows.Window { public void Bind() {} } public class RPSetting : System.Windows.Window {} public class DPISetting : System.Windows.Window {}
 public class DoubleClickSetting : System.Windows.Window { public DoubleClickSetting(DriverEntity d) {} } public class MouseJduSetting : System.Windows.Window {}
 public class MacroEdit : System.Windows.Window { public MacroEdit(LayerItem item) {} public int Delay; public int EventType; public int KeyValue; public int PointX; public int PointY; }
 public class MacroNameEdit : System.Windows.Window { public MacroNameEdit(string name, ListBox list) {} public string NewMacroName; } }
