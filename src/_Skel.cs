// TEMPORARY SKELETON: every missing type with the members its callers use, so the tree compiles
// while each part is written. Each part moves out of this file into its own file.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using S61.Cmd;
namespace BrivoLor { public class imageButton : SYRONOR.IconButton { public bool StartButton {get;set;} public event EventHandler click; } }
namespace ZHX { public class IconButton : SYRONOR.IconButton {} }
namespace SYRONOR { public class IconButton : UserControl {
 public ImageSource ImageUp {get;set;} public ImageSource ImageHover {get;set;} public ImageSource ImageDown {get;set;} public ImageSource ImageDisable {get;set;}
 public string Text {get;set;} public double TextSize {get;set;} public FontFamily TextFamily {get;set;} public bool IsEnable {get;set;} } }
namespace S61.Control {
 public class KeyNumBtn : SYRONOR.IconButton { public string KeyID {get;set;} }
 public class BigIconButton : SYRONOR.IconButton {}
 public class SmallIconButton : SYRONOR.IconButton {}
 public class ShowImageButton : SYRONOR.IconButton {}
 public class MyRadioButton : RadioButton { public int KeyboardIndex {get;set;} public int MacroIndex {get;set;} }
 public class BaseColorControl : UserControl { public event EventHandler ColorChanged; }
 public class DiyColorControl : UserControl { public List<CheckBox> MyListBorder = new List<CheckBox>(); public CheckBox SelectedBorder; public bool IsMulti; public int MultiIndex; public event EventHandler ColorChanged; }
 public class ColorTrack : UserControl { public Slider slider1 = new Slider(); public event Action MyColor_Event; }
 public class RGBSetting : UserControl { public ColorTrack TrR = new ColorTrack(), TrG = new ColorTrack(), TrB = new ColorTrack(); }
}
namespace S61 { public partial class MainWindow : System.Windows.Window {
 public static MouseProfileEntity MainProfileEntity = new MouseProfileEntity();
 public static HIDDevice MyHID = new HIDDevice();
 public static string IsUsingProfileName = "";
 public static int IsUsingProfileID = 1;
 public static DataTable MyKeyData = new DataTable();
 public MyXml Myxml = new MyXml();
} }
namespace S61.Cmd {
 public class HIDDevice { public bool SendToDevice64(byte[] report, int kind) { return false; } public bool GetDataInReport(ref byte[] buffer) { return false; } }
 public static class KBSQLManage { public enum MacroManageType {MacroNameData, MacroItemData, UpMacroItemData, UpMacroNameData, DelMacro}
  public static void SaveKeyAndMacro(List<KeyCommon> keys, byte[] macroRelation, string profileName, int profileID) {}
  public static int MacroDataMethod(Macro macro, MacroManageType type, int profileID) { return 0; }
  public static MouseParameter FindMouseParameter(int profileID) { return null; }
  public static void SaveDPIAndRP(MouseParameter parameter, string profileName, int profileID) {}
  public static void UpdateLightData(int profileID, LightCommon light) {}
 }
 public static class SQLManage { public enum SaveMacroType {MacroItemData, UpMacroNameData}
  public static void SaveMacroData(Macro macro, ObservableCollection<LayerItem> layers, SaveMacroType type, string profileName) {} }
 public class MyXml { public static List<string> liCurrentLan = new List<string>(); public static string CurrentLan = "English"; public static string DefaultFont = "Arial";
  public string HelpFileFolderDir = ""; public string UserHelpFileFolderDir = "";
  public void OutputMacro(string file, Macro macro, ListBox steps, string repeatText) {}
  public bool InputMacro(string file, S61.MainTab.MacroMain macroMain) { return false; } }
 public class OutBuffClass { public enum MsgType {NoMsg, Error, Success, CopyMsg, InputNoMsg}
  public delegate void MessageBox(MsgType msg); public event MessageBox MessageBox_event;
  public MsgType CurrentMsgType; public int MacroCmdType; public int Number; public int MacroID; public string MacroName;
  public void MacroItemToBuff(ListBox list) {} public void PackPower(HIDDevice hid) {}
  public static void ShowMsg(string text) {} }
 public class KeyboardHookLib { public enum KeyAction {KeyDown,KeyUp} public struct HookStruct{ public int vkCode; }
  public delegate void ProcessKeyHandle(HookStruct param, out bool handle, KeyAction action);
  public void InstallHook(ProcessKeyHandle callback) {} public void UninstallHook() {} }
 public static class ConvertKey { public static int Dekey(int usage) { return 0; } }
}
namespace S61.Cmd.DeciveClass { public static class MyMouseDecive { public static DeciveType _DeciveType; } public enum DeciveType { NoDecive, MG635U, MG635U_A } }
namespace S61.SettingUI { public static class keyASCII { public static byte ToIndex(byte vk) { return 0; } } }
namespace Common { public static class FileIO {
 public static int SystemParametersInfo(int action, int param, ref int vparam, int init) { return 0; }
 public static int SystemParametersInfo(int action, int param, int vparam, int init) { return 0; }
 public static int SystemParametersInfo(int action, int param, int[] vparam, int init) { return 0; } } }
namespace S61.CmdTab { public class MouseSetting : UserControl { public void SetLanAndTmage() {} public void Bind(KeyCommon key, bool fromTab) {} public SYRONOR.IconButton icon; public byte[] GetDPI() { return null; } }
 public class KeyBoardSetting : UserControl { public void BindKeyBoard(byte modifier, byte key1, byte key2) {} public byte KeyID; public byte Byte1; public byte Byte2; } }
namespace S61.MainTab { public class ConfigMain : UserControl {} }
namespace S61.子界面 { public class DPISettingA : System.Windows.Window { public void Bind() {} } public class RPSetting : System.Windows.Window {} public class DPISetting : System.Windows.Window {}
 public class DoubleClickSetting : System.Windows.Window { public DoubleClickSetting(DriverEntity d) {} } public class MouseJduSetting : System.Windows.Window {}
 public class MacroEdit : System.Windows.Window { public MacroEdit(LayerItem item) {} public int Delay; public int EventType; public int KeyValue; public int PointX; public int PointY; }
 public class MacroNameEdit : System.Windows.Window { public MacroNameEdit(string name, ListBox list) {} public string NewMacroName; } }
namespace S61 { public partial class App : System.Windows.Application { [STAThread] public static void Main() { new App().Run(); } } }
