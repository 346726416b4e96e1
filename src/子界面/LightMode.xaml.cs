/*
 * A WPF control that edits the lighting part of the active profile,
 * MainWindow.MainProfileEntity.Lightentity: effect mode, brightness, speed, LED index and a
 * palette of colours in diyColorControl1. ControlInit copies the stored values into the combo
 * boxes; the save handler reads them back, fills the profile fields and the LightByte array, sends
 * them with SendingDataClass.SetLEDmode, stores them with KBSQLManage and then sends and stores
 * DPI data. Colours come from a bitmap sampled under the picker thumb, from base swatches or from
 * the three RGB channel controls, and each source writes into the selected palette entry and the
 * sliders. ResetLight rebuilds default settings and replays the load and optionally the save path.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using S61.Cmd;
using S61.Control;
using System.Threading;
using Color = System.Windows.Media.Color;
using MessageBox = System.Windows.MessageBox;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;
using FontFamily = System.Windows.Media.FontFamily;
using Image = System.Windows.Controls.Image;
using DateTime = System.DateTime;

namespace S61.子界面
{
    /// <summary>
    /// LightMode.xaml 的交互逻辑
    /// </summary>
    public partial class LightMode : UserControl
    {
        public LightMode()
        {
            InitializeComponent();

            // The picker image sits in the Resources folder under the Windows Forms startup path
            // and is opened both as a WPF BitmapImage and as a System.Drawing bitmap.
            string filename = System.Windows.Forms.Application.StartupPath + "\\Resources\\Canvas.png";
            Image canvas = new Image();
            canvas.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(filename));
            System.Windows.Media.Imaging.BitmapSource bs = (System.Windows.Media.Imaging.BitmapSource)canvas.Source;
            Map = new System.Drawing.Bitmap(bs.PixelWidth, bs.PixelHeight, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
            // Map is replaced here by the bitmap loaded from the file, and this is the copy that
            // the picker handlers read with GetPixel.
            Map = new System.Drawing.Bitmap(filename);

            // The three channel controls share one handler, so a change in any channel rebuilds
            // the whole colour from all three slider values.
            RGBValue.TrR.MyColor_Event += TrR_MyColor_Event;
            RGBValue.TrG.MyColor_Event += TrR_MyColor_Event;
            RGBValue.TrB.MyColor_Event += TrR_MyColor_Event;
        }

        /// <summary>
        /// Bitmap sampled by DragDelta and canvas1_MouseLeftButtonDown to turn a picker position
        /// into a colour.
        /// </summary>
        public System.Drawing.Bitmap Map;

        /// <summary>
        /// Saved palette brushes that CopyListSettingValue writes back into the palette entries,
        /// index for index.
        /// </summary>
        public List<SolidColorBrush> CopySCBList = new List<SolidColorBrush>();

        /// <summary>
        /// When true at the next mode change, it is cleared and the palette is restored from
        /// CopySCBList before the new mode is applied.
        /// </summary>
        public bool IsDraw = false;

        /// <summary>
        /// Enum values equal comMode item indices; the profile stores each mode as value plus one,
        /// so stored 1 means ColorAutoLoop and stored 5 (saved for ColorOff) falls to the default
        /// branch of ControlInit.
        /// </summary>
        public enum ColorMode
        {
            ColorAutoLoop = 0,          //轮询(Whorl)
            Always = 1,                 //套圈(Circle)
            SevenColorLoop = 2,          //七彩(Rainbow)
            DoubleColor = 3,            //双色轮询(DuelColorPolling)
            ColorOff = 4                //关闭(Close)
        }

        /// <summary>
        /// Copies the profile colours into the palette entries. The palette must have at least as
        /// many entries as CheckBoxColorList.
        /// </summary>
        public void GetSevenColorInProfile()
        {
            for (int i = 0; i < MainWindow.MainProfileEntity.Lightentity.CheckBoxColorList.Count; i++)
            {
                // Each entry gets a new brush built from the stored colour with the same index.
                diyColorControl1.MyListBorder[i].Background = new SolidColorBrush(MainWindow.MainProfileEntity.Lightentity.CheckBoxColorList[i]);
            }
        }

        /// <summary>
        /// Only delegates to ControlInit.
        /// </summary>
        public void Bind()
        {
            ControlInit();
        }

        public void ControlInit()
        {
            // Logs the stored brightness, speed, LED index and mode before they are applied.
            Debug.WriteLine($"{"读取亮度:"}{MainWindow.MainProfileEntity.Lightentity.LightBright}{"，速度:"}{MainWindow.MainProfileEntity.Lightentity.LightSpeed}{"，背光灯Index:"}{MainWindow.MainProfileEntity.Lightentity.LEDNumber}{"，模式:"}{MainWindow.MainProfileEntity.Lightentity.ColorMode}");

            // Stored modes run from 1 and combo indices from 0, hence the plus one in each case
            // label; for example, stored 3 selects SevenColorLoop at index 2. If comMode's index
            // actually changes, its SelectionChanged handler runs and sets control states through
            // ColorControlPower.
            switch (MainWindow.MainProfileEntity.Lightentity.ColorMode)
            {
                case (byte)ColorMode.ColorAutoLoop + 1:
                    comMode.SelectedIndex = (int)ColorMode.ColorAutoLoop;
                    break;
                case (byte)ColorMode.Always + 1:            //套圈
                    comMode.SelectedIndex = (int)ColorMode.Always;
                    // Each mode that uses a palette colour keeps its own stored index of the
                    // checked entry.
                    diyColorControl1.MyListBorder[MainWindow.MainProfileEntity.Lightentity.ColorBrightIndex].IsChecked = true;
                    break;
                case (byte)ColorMode.SevenColorLoop + 1:
                    comMode.SelectedIndex = (int)ColorMode.SevenColorLoop;
                    diyColorControl1.MyListBorder[MainWindow.MainProfileEntity.Lightentity.ColorHuXiIndex].IsChecked = true;
                    break;
                case (byte)ColorMode.DoubleColor + 1:
                    comMode.SelectedIndex = (int)ColorMode.DoubleColor;
                    diyColorControl1.MyListBorder[MainWindow.MainProfileEntity.Lightentity.ColorLoopIndex].IsChecked = true;
                    MainWindow.MainProfileEntity.Lightentity.LEDNumber = MainWindow.MainProfileEntity.Lightentity.ColorLoopIndex;    //初始化时，根据色彩模式初始化背光灯颜色
                    break;
                default:                                 //关
                    comMode.SelectedIndex = (int)ColorMode.ColorOff;
                    break;
            }
            // Brightness and speed are stored from 1 and shown from 0, so stored 2 selects index
            // 1; a stored 0 yields -1, which leaves the combo box without a selection.
            comLightBreather.SelectedIndex = MainWindow.MainProfileEntity.Lightentity.LightBright - 1;
            comBreatherFrame.SelectedIndex = MainWindow.MainProfileEntity.Lightentity.LightSpeed - 1;
            // Changing this index raises comLightColor_SelectionChanged, which checks the palette
            // entry at the same index.
            comLightColor.SelectedIndex = MainWindow.MainProfileEntity.Lightentity.LEDNumber;
        }

        //调色盘
        private void DragDelta(object sender, DragDeltaEventArgs e)
        {
            // New thumb position is the current one plus the drag offset, then clamped so the
            // whole thumb stays inside canvas1.
            double left = Canvas.GetLeft(thumb1) + e.HorizontalChange;
            double top = Canvas.GetTop(thumb1) + e.VerticalChange;

            if (left < 0)
            {
                left = 0;
            }
            if (top < 0)
            {
                top = 0;
            }

            // With, for example, canvas width 200 and thumb width 20, left is held at 180 at most.
            if ((left + thumb1.Width) >= canvas1.Width)
            {
                left = canvas1.Width - thumb1.Width;
            }

            if ((top + thumb1.Height) >= canvas1.Height)
            {
                top = canvas1.Height - thumb1.Height;
            }

            // The colour is sampled 5 units right of and below the thumb's top-left corner, so a
            // thumb at (0,0) reads pixel (5,5).
            System.Drawing.Color pixelColor = Map.GetPixel((int)left+5, (int)top+5);
            // The sampled colour, alpha included, becomes the selected palette entry's background,
            // and the RGB sliders are moved to match.
            diyColorControl1.SelectedBorder.Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(pixelColor.A, pixelColor.R, pixelColor.G, pixelColor.B));
            RGBValue.TrR.slider1.Value = pixelColor.R;
            RGBValue.TrG.slider1.Value = pixelColor.G;
            RGBValue.TrB.slider1.Value = pixelColor.B;
            Canvas.SetLeft(thumb1, left);
            Canvas.SetTop(thumb1, top);
        }

        //调色盘
        private void canvas1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marks the click handled so it does not travel further.
            e.Handled = true;
            System.Windows.Point pp = Mouse.GetPosition(e.Source as FrameworkElement);
            // Clicks within 10 units of the left or top edge are ignored; others place the thumb's
            // top-left 10 units up and left of the pointer, so a click at (40,30) puts it at
            // (30,20).
            if (pp.X > 10 && pp.Y > 10)
            {
                Canvas.SetLeft(thumb1, pp.X - 10);
                Canvas.SetTop(thumb1, pp.Y - 10);
                // Unlike DragDelta, the pixel read here is the thumb's top-left position itself,
                // with no 5-unit offset.
                System.Drawing.Color pixelColor = Map.GetPixel((int)pp.X - 10,(int) pp.Y - 10);
                diyColorControl1.SelectedBorder.Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(pixelColor.A, pixelColor.R, pixelColor.G, pixelColor.B));
                RGBValue.TrR.slider1.Value = pixelColor.R;
                RGBValue.TrG.slider1.Value = pixelColor.G;
                RGBValue.TrB.slider1.Value = pixelColor.B;
            }

        }

        //颜色选择变更
        public void TrR_MyColor_Event()
        {
            // Builds an opaque colour (alpha 255) from the three slider values, each truncated to
            // a byte, and applies it to the selected palette entry.
            System.Drawing.Color dColor = System.Drawing.Color.FromArgb(255, (byte)RGBValue.TrR.slider1.Value, (byte)RGBValue.TrG.slider1.Value, (byte)RGBValue.TrB.slider1.Value);
            diyColorControl1.SelectedBorder.Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(dColor.A, dColor.R, dColor.G, dColor.B));
        }

        //保存
        private void btnSave_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Speed and brightness go out from 1, the LED index as the raw combo index.
            MainWindow.MainProfileEntity.Lightentity.LightByte[2] = (byte)(comBreatherFrame.SelectedIndex + 1);    //色彩速度(LED Speed)
            MainWindow.MainProfileEntity.Lightentity.LightByte[3] = (byte)(comLightBreather.SelectedIndex + 1);      //色彩亮度(LED Brightness)
            MainWindow.MainProfileEntity.Lightentity.LightByte[26] = (byte)(comLightColor.SelectedIndex);             //背光灯序号(LED Number)

            // With ColorOff, byte 4 is set to 90 and byte 1 keeps its previous value; any other
            // mode writes mode plus one to byte 1 and 0 to byte 4.
            if (comMode.SelectedIndex == (int)ColorMode.ColorOff)
            {
                MainWindow.MainProfileEntity.Lightentity.LightByte[4] = 90;
            }
            else
            {
                //设置循环方式
                MainWindow.MainProfileEntity.Lightentity.LightByte[1] = (byte)(comMode.SelectedIndex + 1);
                MainWindow.MainProfileEntity.Lightentity.LightByte[4] = 00;
            }

            // Each palette entry is copied into CheckBoxColorList and, as three converted channel
            // bytes, into LightByte starting at index 5; entry 2, for example, fills bytes 11, 12
            // and 13.
            for (int i = 0; i < diyColorControl1.MyListBorder.Count; i++)
            {
                MainWindow.MainProfileEntity.Lightentity.CheckBoxColorList[i] = ((SolidColorBrush)diyColorControl1.MyListBorder[i].Background).Color;
                MainWindow.MainProfileEntity.Lightentity.LightByte[(i * 3) + 5] = SendingDataClass.ChangeColorToData(MainWindow.MainProfileEntity.Lightentity.CheckBoxColorList[i].R);  //Red
                MainWindow.MainProfileEntity.Lightentity.LightByte[(i * 3) + 6] = SendingDataClass.ChangeColorToData(MainWindow.MainProfileEntity.Lightentity.CheckBoxColorList[i].G);   //Green
                MainWindow.MainProfileEntity.Lightentity.LightByte[(i * 3) + 7] = SendingDataClass.ChangeColorToData(MainWindow.MainProfileEntity.Lightentity.CheckBoxColorList[i].B);    //Blue
            }

            // The profile fields use the same encodings as the bytes above, so ControlInit can
            // restore the combo boxes from them.
            MainWindow.MainProfileEntity.Lightentity.LightBright = (byte)(comLightBreather.SelectedIndex + 1);      //当前主配置的亮度
            MainWindow.MainProfileEntity.Lightentity.LightSpeed = (byte)(comBreatherFrame.SelectedIndex + 1);      //当前主配置的速度
            MainWindow.MainProfileEntity.Lightentity.LEDNumber = (byte)(comLightColor.SelectedIndex);              //当前主配置的序号
            MainWindow.MainProfileEntity.Lightentity.ColorMode = (byte)(comMode.SelectedIndex + 1);               //当前主配置的模式

            // The LED settings are sent first, then written to storage for the active profile ID.
            SendingDataClass.SetLEDmode();//发送设置
            KBSQLManage.UpdateLightData(MainWindow.IsUsingProfileID, MainWindow.MainProfileEntity.Lightentity);       //更新数据

            Debug.WriteLine($"{"写入亮度:"}{MainWindow.MainProfileEntity.Lightentity.LightBright}{"，速度:"}{MainWindow.MainProfileEntity.Lightentity.LightSpeed}{"，背光灯Index:"}{MainWindow.MainProfileEntity.Lightentity.LEDNumber}{"，模式:"}{MainWindow.MainProfileEntity.Lightentity.ColorMode}");

            // A null e comes from ResetLight; only a real mouse-up copies the LED index into the
            // DPI level.
            if (e != null)
            {
                #region 依据光效设置DPI

                MainWindow.MainProfileEntity.MouseParameterEntity.DPILv = MainWindow.MainProfileEntity.Lightentity.LEDNumber;          //DPI设置成一样的
                #endregion
            }

            // Blocks the calling thread for 60 ms between the LED send and the DPI send.
            Thread.Sleep(60);
            //发送DPI数据
            SendingDataClass.SetDPIData();

            // The mouse parameters are saved under the active profile's name and ID whichever way
            // this handler was reached.
            KBSQLManage.SaveDPIAndRP(MainWindow.MainProfileEntity.MouseParameterEntity, MainWindow.IsUsingProfileName, MainWindow.IsUsingProfileID);
        }

        //保存按下事件
        private void btnSave_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the press handled stops it here; the release handler performs the save.
            e.Handled = true;
        }

        //颜色模式选择
        private void comMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Any mode change leaves multi-select off in the palette control.
            diyColorControl1.IsMulti = false;
            // A pending IsDraw state is cleared once and the palette restored from CopySCBList
            // before the new mode's control states are applied.
            if (IsDraw)
            {
                IsDraw = false;
                CopyListSettingValue();
            }
            // Index values map one to one onto ColorMode members; an index outside 0 to 4 changes
            // no control state.
            switch (comMode.SelectedIndex)
            {
                case (int)ColorMode.ColorAutoLoop:      //全彩
                    ColorControlPower(ColorMode.ColorAutoLoop);
                    break;
                case (int)ColorMode.Always:             //单彩
                    ColorControlPower(ColorMode.Always);
                    break;
                case (int)ColorMode.SevenColorLoop:	    //呼吸
                    ColorControlPower(ColorMode.SevenColorLoop);
                    break;
                case (int)ColorMode.DoubleColor:        //双彩
                    ColorControlPower(ColorMode.DoubleColor);
                    break;
                case (int)ColorMode.ColorOff:            //关闭
                    ColorControlPower(ColorMode.ColorOff);
                    break;
            }
        }

        //背光灯序号选择
        private void comLightColor_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Keeps the checked palette entry in step with the chosen LED index.
            diyColorControl1.MyListBorder[comLightColor.SelectedIndex].IsChecked = true;
        }

        //颜色控制状态改变
        public void ColorControlPower(ColorMode MyMode)
        {
            // Speed is enabled only for ColorAutoLoop and SevenColorLoop, brightness for
            // ColorAutoLoop, Always and DoubleColor, and the LED index for Always and DoubleColor.
            switch (MyMode)
            {
                case ColorMode.ColorAutoLoop:      //全彩
                    comBreatherFrame.IsEnabled = true;     //速度
                    comLightBreather.IsEnabled = true;     //亮度
                    comLightColor.IsEnabled = false;       //背光灯序号
                    // Each branch sets baseColorControl1's visibility and copies it to the
                    // palette, picker canvas, RGB controls and base-colour label so they appear
                    // and hide together; only Always shows them.
                    baseColorControl1.Visibility = Visibility.Hidden;   //基本颜色显示
                    diyColorControl1.Visibility = baseColorControl1.Visibility;
                    canvas1.Visibility = baseColorControl1.Visibility;
                    RGBValue.Visibility = baseColorControl1.Visibility;
                    TxtBaseColor.Visibility = baseColorControl1.Visibility;
                    break;
                case ColorMode.Always:             //单彩
                    comBreatherFrame.IsEnabled = false;     //速度
                    comLightBreather.IsEnabled = true;     //亮度
                    comLightColor.IsEnabled = true;        //背光灯序号
                    baseColorControl1.Visibility = Visibility.Visible;   //基本颜色显示
                    diyColorControl1.Visibility = baseColorControl1.Visibility;
                    canvas1.Visibility = baseColorControl1.Visibility;
                    RGBValue.Visibility = baseColorControl1.Visibility;
                    TxtBaseColor.Visibility = baseColorControl1.Visibility;
                    break;
                case ColorMode.SevenColorLoop:	 //呼吸
                    comBreatherFrame.IsEnabled = true;     //速度
                    comLightBreather.IsEnabled = false;    //亮度
                    comLightColor.IsEnabled = false;       //背光灯序号
                    baseColorControl1.Visibility = Visibility.Hidden;
                    diyColorControl1.Visibility = baseColorControl1.Visibility;
                    canvas1.Visibility = baseColorControl1.Visibility;
                    RGBValue.Visibility = baseColorControl1.Visibility;
                    TxtBaseColor.Visibility = baseColorControl1.Visibility;
                    break;
                case ColorMode.DoubleColor:         //彩圈
                    comBreatherFrame.IsEnabled = false;     //速度
                    comLightBreather.IsEnabled = true;     //亮度
                    comLightColor.IsEnabled = true;        //背光灯序号
                    baseColorControl1.Visibility = Visibility.Hidden;   //基本颜色显示
                    diyColorControl1.Visibility = baseColorControl1.Visibility;
                    canvas1.Visibility = baseColorControl1.Visibility;
                    RGBValue.Visibility = baseColorControl1.Visibility;
                    TxtBaseColor.Visibility = baseColorControl1.Visibility;
                    break;
                case ColorMode.ColorOff:             //关
                    comBreatherFrame.IsEnabled = false;     //速度
                    comLightBreather.IsEnabled = false;     //亮度
                    comLightColor.IsEnabled = false;        //背光灯序号
                    baseColorControl1.Visibility = Visibility.Hidden;   //基本颜色显示
                    diyColorControl1.Visibility = baseColorControl1.Visibility;
                    canvas1.Visibility = baseColorControl1.Visibility;
                    RGBValue.Visibility = baseColorControl1.Visibility;
                    TxtBaseColor.Visibility = baseColorControl1.Visibility;
                    break;
            }
        }

        //基本颜色拾取
        private void baseColorControl1_ColorChanged(object sender, EventArgs e)
        {
            // Swatch clicks only take effect while the selected palette entry is checked.
            if (diyColorControl1.SelectedBorder.IsChecked == true)
            {
                Border MyBorder = sender as Border;
                // The entry receives the swatch's own brush object, not a new brush, and the
                // sliders then follow its colour.
                diyColorControl1.SelectedBorder.Background = MyBorder.Background;

                System.Windows.Media.Color pixelColor = ((SolidColorBrush)(MyBorder.Background)).Color;

                RGBValue.TrR.slider1.Value = pixelColor.R;
                RGBValue.TrG.slider1.Value = pixelColor.G;
                RGBValue.TrB.slider1.Value = pixelColor.B;
            }
        }

        private void btnReset_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void btnReset_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Reset from the button also saves and sends the defaults.
            ResetLight(sender, true);
        }

        public void ResetLight(object sender, bool Apply)
        {
            // Setting mode index 0 can raise comMode_SelectionChanged before the profile is
            // replaced below.
            comMode.SelectedIndex = 0;//全彩
            comLightBreather.SelectedIndex = 0; //亮度
            diyColorControl1.MultiIndex = 127;
            // The profile's light settings are replaced first, because GetSevenColorInProfile and
            // ControlInit read from them.
            MainWindow.MainProfileEntity.Lightentity = new LightCommon();
            MainWindow.MainProfileEntity.Lightentity.CheckBoxColorList = FunctionClass.GetCheckBoxDefaultColor();
            MainWindow.MainProfileEntity.Lightentity.LightByte = FunctionClass.GetDefaultLightByte();
            // Index 5 is used for all three per-mode palette indices and for the LED index.
            MainWindow.MainProfileEntity.Lightentity.ColorBrightIndex = 5;
            MainWindow.MainProfileEntity.Lightentity.ColorHuXiIndex = MainWindow.MainProfileEntity.Lightentity.ColorBrightIndex;
            MainWindow.MainProfileEntity.Lightentity.ColorLoopIndex = MainWindow.MainProfileEntity.Lightentity.ColorBrightIndex;
            // Stored mode 1 is ColorAutoLoop plus one, matching the combo index 0 set above.
            MainWindow.MainProfileEntity.Lightentity.ColorMode = 1;//全彩
            MainWindow.MainProfileEntity.Lightentity.LEDNumber = 5;
            MainWindow.MainProfileEntity.Lightentity.LightBright = 1; //亮度
            MainWindow.MainProfileEntity.Lightentity.LightSpeed = 1;
            MainWindow.MainProfileEntity.Lightentity.LEDOnOff = 0;
            GetSevenColorInProfile();//颜色
            ControlInit();
            // Passing null for the event args makes the save skip copying the LED index into the
            // DPI level.
            if (Apply) btnSave_PreviewMouseLeftButtonUp(sender,null);   //保存
        }

        //全彩的轮换项会复制黑色，所以要做此事
        public void CopyListSettingValue()
        {
            // Runs only once CopySCBList has entries, and then needs at least as many entries as
            // the palette has.
            if (CopySCBList.Count > 0)
            {
                for (int i = 0; i < diyColorControl1.MyListBorder.Count; i++)
                {
                    diyColorControl1.MyListBorder[i].Background = CopySCBList[i];
                }
            }
        }

        private void diyColorControl1_ColorChanged(object sender, EventArgs e)
        {
            // The sender is taken as the palette's CheckBox, and its background colour is pushed
            // into the sliders; alpha is not carried over.
            CheckBox _CheckBox = sender as CheckBox;
            System.Windows.Media.Color pixelColor = ((SolidColorBrush)(_CheckBox.Background)).Color;

            RGBValue.TrR.slider1.Value = pixelColor.R;
            RGBValue.TrG.slider1.Value = pixelColor.G;
            RGBValue.TrB.slider1.Value = pixelColor.B;
        }

        public void SetLanAndImage()
        {
            // Texts are taken by fixed positions from the current language list in MyXml.
            labEeff.Text = MyXml.liCurrentLan[60];
            Color1ModeName.Text = MyXml.liCurrentLan[61];
            Color2ModeName.Text = MyXml.liCurrentLan[62];
            Color3ModeName.Text = MyXml.liCurrentLan[63];
            Color4ModeName.Text = MyXml.liCurrentLan[64];
            labSpeel.Text = MyXml.liCurrentLan[65];
            TextSpeed1.Text = MyXml.liCurrentLan[66];
            TextSpeed2.Text = MyXml.liCurrentLan[67];
            TextSpeed3.Text = MyXml.liCurrentLan[68];
            labloopSpeel.Text = MyXml.liCurrentLan[69];
            TextBright1.Text = MyXml.liCurrentLan[70];
            TextBright2.Text = MyXml.liCurrentLan[71];
            TextBright3.Text = MyXml.liCurrentLan[72];
            labloopColor.Text = MyXml.liCurrentLan[155];
            TxtBaseColor.Text = MyXml.liCurrentLan[73];
            Color5ModeName.Text = MyXml.liCurrentLan[154];
            btnSave.Text = MyXml.liCurrentLan[109];
            btnReset.Text = MyXml.liCurrentLan[113];
            // Only Korean changes fonts, switching labels to MyXml.DefaultFont and option texts to
            // size 11; other languages keep the XAML fonts.
            switch (MyXml.CurrentLan)
            {
                case "Korean":
                    labEeff.FontFamily = new FontFamily(MyXml.DefaultFont);
                    labSpeel.FontFamily = new FontFamily(MyXml.DefaultFont);
                    labloopSpeel.FontFamily = new FontFamily(MyXml.DefaultFont);
                    labloopColor.FontFamily = new FontFamily(MyXml.DefaultFont);
                    TxtBaseColor.FontFamily = new FontFamily(MyXml.DefaultFont);
                    Color1ModeName.FontFamily = new FontFamily(MyXml.DefaultFont);
                    Color2ModeName.FontFamily = new FontFamily(MyXml.DefaultFont);
                    Color3ModeName.FontFamily = new FontFamily(MyXml.DefaultFont);
                    Color4ModeName.FontFamily = new FontFamily(MyXml.DefaultFont);
                    Color5ModeName.FontFamily = new FontFamily(MyXml.DefaultFont);
                    TextSpeed1.FontFamily = new FontFamily(MyXml.DefaultFont);
                    TextSpeed2.FontFamily = new FontFamily(MyXml.DefaultFont);
                    TextSpeed3.FontFamily = new FontFamily(MyXml.DefaultFont);
                    TextBright1.FontFamily = new FontFamily(MyXml.DefaultFont);
                    TextBright2.FontFamily = new FontFamily(MyXml.DefaultFont);
                    TextBright3.FontFamily = new FontFamily(MyXml.DefaultFont);
                    Color1ModeName.FontSize = 11;
                    Color2ModeName.FontSize = 11;
                    Color3ModeName.FontSize = 11;
                    Color4ModeName.FontSize = 11;
                    Color5ModeName.FontSize = 11;
                    TextSpeed1.FontSize = 11;
                    TextSpeed2.FontSize = 11;
                    TextSpeed3.FontSize = 11;
                    TextBright1.FontSize = 11;
                    TextBright2.FontSize = 11;
                    TextBright3.FontSize = 11;
                    break;
            }
        }
    }
}
