using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows;
using S61.Cmd;
using S61.MainTab;
using Keys = System.Windows.Forms.Keys;

namespace S61
{
    /// <summary>
    /// The main window: holds the active profile and the mouse, and hosts the key and config,
    /// macro and help tabs.
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// The settings of the profile in use.
        /// </summary>
        public static MouseProfileEntity MainProfileEntity = new MouseProfileEntity();
        public static HIDDevice MyHID = new HIDDevice();

        /// <summary>
        /// The program keeps one default profile.
        /// </summary>
        public static string IsUsingProfileName = "Default";
        public static int IsUsingProfileID = 1;

        /// <summary>
        /// One row, columns CODE_00 to CODE_FF: the name of each virtual-key code.
        /// </summary>
        public static DataTable MyKeyData = new DataTable();
        public MyXml Myxml = new MyXml();

        public MainWindow()
        {
            MyXml.LoadLanguage(LanguageOfCulture(CultureInfo.CurrentUICulture));
            // The tables read their names from the language just loaded; each Get runs once.
            FunctionClass.GetOriginalKeyCodeList();
            FunctionClass.GetFunctionNameListMouse();
            FunctionClass.GetFunctionNameList();
            MyKeyData = BuildKeyData();

            InitializeComponent();

            LoadProfile();
            OpenMouse();
            SetLanguage();
            for (int i = 0; i < MainProfileEntity.Key_List.Count; i++)
            {
                cmdMain.keyMain.ShowKeyFunctionName(i);
            }
            macroMain.DeleteAndSendDefault_Event += cmdMain.keyMain.DeleteMacroSendDefaultToMouse;
            macroMain.ChangeMacroName_Event += cmdMain.keyMain.ChangeUsingMacroName;
            cmdMain.MyMain_KeySetting_event(new DriverEntity());
        }

        /// <summary>
        /// Chinese for a zh culture, Korean for ko, English for any other.
        /// </summary>
        private static string LanguageOfCulture(CultureInfo culture)
        {
            switch (culture.TwoLetterISOLanguageName)
            {
                case "zh":
                    return "Chinese";
                case "ko":
                    return "Korean";
                default:
                    return "English";
            }
        }

        /// <summary>
        /// Names each code by its Keys member; a code Keys does not define gets its hex value,
        /// since Keys is a flags enum and would name it as a combination of other keys.
        /// </summary>
        private static DataTable BuildKeyData()
        {
            DataTable table = new DataTable();
            for (int i = 0; i < 256; i++)
            {
                table.Columns.Add("CODE_" + i.ToString("X2"), typeof(string));
            }
            DataRow row = table.NewRow();
            for (int i = 0; i < 256; i++)
            {
                Keys key = (Keys)i;
                row[i] = Enum.IsDefined(typeof(Keys), key) ? key.ToString() : "0x" + i.ToString("X2");
            }
            table.Rows.Add(row);
            return table;
        }

        /// <summary>
        /// Reads the profile and its macros from the database. What was never saved gets the
        /// defaults: each key its 默认功能 (set by KeyMain.ShowKeyFunctionName, with the bytes of
        /// that function), the wheel Windows' current setting and the light of LightMode.ResetLight.
        /// </summary>
        private void LoadProfile()
        {
            MainProfileEntity = new MouseProfileEntity();
            MacroMain.MacroNamesList.Clear();
            foreach (Macro macro in KBSQLManage.FindMacroList(IsUsingProfileID))
            {
                MacroMain.MacroNamesList.Add(macro);
            }

            byte[] relation = KBSQLManage.FindMacroRelation(IsUsingProfileID);
            if (relation != null)
            {
                MainProfileEntity.MacroRelationByte = relation;
            }

            List<KeyCommon> keys = KBSQLManage.FindKeyList(IsUsingProfileID);
            if (keys != null)
            {
                MainProfileEntity.Key_List = keys;
            }
            else
            {
                for (int i = 0; i < MainProfileEntity.Key_List.Count; i++)
                {
                    cmdMain.keyMain.ShowKeyFunctionName(i);
                    MainProfileEntity.Key_List[i].UsingByte = (byte[])FunctionClass.FunctionNameListMouse[MainProfileEntity.Key_List[i].FunctionID].code.Clone();
                }
            }

            MouseParameter parameter = KBSQLManage.FindMouseParameter(IsUsingProfileID);
            if (parameter != null)
            {
                MainProfileEntity.MouseParameterEntity = parameter;
            }
            else
            {
                // -1 is Windows' page scrolling, kept as RollerPage 1 with 3 lines.
                int lines = 3;
                Common.FileIO.SystemParametersInfo(RollerSetting.SPI_GETWHEELSCROLLLINES, 0, ref lines, 0);
                MainProfileEntity.MouseParameterEntity.RollerPage = (lines == -1) ? 1 : 0;
                MainProfileEntity.MouseParameterEntity.Roller = (lines == -1) ? 3 : lines;
            }

            LightCommon light = KBSQLManage.FindLightData(IsUsingProfileID);
            if (light != null)
            {
                MainProfileEntity.Lightentity = light;
                cmdMain.ConfigMain.lightMode.GetSevenColorInProfile();
                cmdMain.ConfigMain.lightMode.Bind();
            }
            else
            {
                cmdMain.ConfigMain.lightMode.ResetLight(null, false);
            }
        }

        /// <summary>
        /// Opens the mouse; when it is there, shows its firmware version and whether it has
        /// button 9 (byte 2 of the reply to the button-9 request).
        /// </summary>
        private void OpenMouse()
        {
            if (!MyHID.OpenDevice())
            {
                return;
            }
            helpMain.ShowFWVersion(MyHID.ReleaseNumber);
            SendingDataClass.GetG9ButtonState();
            byte[] report = new byte[33];
            if (MyHID.GetDataInReport(ref report))
            {
                cmdMain.keyMain.G9ShowView(report[2]);
            }
        }

        /// <summary>
        /// Puts the current language's texts on every tab.
        /// </summary>
        private void SetLanguage()
        {
            MacroTab.Header = MyXml.liCurrentLan[15];
            cmdMain.keyMain.SetLanAndImage();
            cmdMain.ConfigMain.lightMode.SetLanAndImage();
            cmdMain.ConfigMain.advancedMain.SetLanAndImage();
            macroMain.SetLanAndImage();
            helpMain.SetLanAndImage();
        }
    }
}
