// TEMPORARY SKELETON (Controls): the missing types with the members their callers use, so the
// tree compiles while this part is written. Delete this file once its types have real files.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Windows.Controls;
using System.Windows.Media;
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
