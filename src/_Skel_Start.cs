// TEMPORARY SKELETON (Start): the missing types with the members their callers use, so the
// tree compiles while this part is written. Delete this file once its types have real files.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Windows.Controls;
using System.Windows.Media;
using S61.Cmd;
namespace S61 { public partial class MainWindow : System.Windows.Window {
 public static MouseProfileEntity MainProfileEntity = new MouseProfileEntity();
 public static HIDDevice MyHID = new HIDDevice();
 public static string IsUsingProfileName = "";
 public static int IsUsingProfileID = 1;
 public static DataTable MyKeyData = new DataTable();
 public MyXml Myxml = new MyXml();
} }
namespace S61 { public partial class App : System.Windows.Application { [STAThread] public static void Main() { new App().Run(); } } }
namespace S61.Cmd {
 public class MyXml { public static List<string> liCurrentLan = new List<string>(); public static string CurrentLan = "English"; public static string DefaultFont = "Arial";
  public string HelpFileFolderDir = ""; public string UserHelpFileFolderDir = "";
  public void OutputMacro(string file, Macro macro, ListBox steps, string repeatText) {}
  public bool InputMacro(string file, S61.MainTab.MacroMain macroMain) { return false; } }
}
namespace S61.MainTab { public class ConfigMain : UserControl {} }
