// TEMPORARY SKELETON (Device): the missing types with the members their callers use, so the
// tree compiles while this part is written. Delete this file once its types have real files.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Windows.Controls;
using System.Windows.Media;
using S61.Cmd;
namespace S61.Cmd {
 public class HIDDevice { public bool OpenDevice() { return false; } public int ReleaseNumber; public bool SendToDevice64(byte[] report, int kind) { return false; } public bool GetDataInReport(ref byte[] buffer) { return false; } }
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
