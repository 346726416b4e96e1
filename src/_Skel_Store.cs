// TEMPORARY SKELETON (Store): the missing types with the members their callers use, so the
// tree compiles while this part is written. Delete this file once its types have real files.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Windows.Controls;
using System.Windows.Media;
using S61.Cmd;
namespace S61.Cmd {
 public static class KBSQLManage { public enum MacroManageType {MacroNameData, MacroItemData, UpMacroItemData, UpMacroNameData, DelMacro}
  public static string DataBasePath = "";
  public static void SaveKeyAndMacro(List<KeyCommon> keys, byte[] macroRelation, string profileName, int profileID) {}
  public static int MacroDataMethod(Macro macro, MacroManageType type, int profileID) { return 0; }
  public static MouseParameter FindMouseParameter(int profileID) { return null; }
  public static void SaveDPIAndRP(MouseParameter parameter, string profileName, int profileID) {}
  public static void UpdateLightData(int profileID, LightCommon light) {}
  public static List<KeyCommon> FindKeyList(int profileID) { return null; }
  public static byte[] FindMacroRelation(int profileID) { return null; }
  public static List<Macro> FindMacroList(int profileID) { return new List<Macro>(); }
  public static LightCommon FindLightData(int profileID) { return null; }
 }
 public static class SQLManage { public enum SaveMacroType {MacroItemData, UpMacroNameData}
  public static void SaveMacroData(Macro macro, ObservableCollection<LayerItem> layers, SaveMacroType type, string profileName) {} }
}
