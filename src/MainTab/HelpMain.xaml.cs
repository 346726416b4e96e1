/*
 * Shows the help page: a button that opens a download page in the browser, a button that opens a
 * help PDF, and a firmware version line. The PDF is looked for first in the user's help folder,
 * then in the default one; both folders are read from the main window's MyXml. SetLanAndImage
 * fills the labels from the current language table and changes fonts for Korean.
 */
using S61.Cmd;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace S61.MainTab
{
    /// <summary>
    /// HelpMain.xaml 的交互逻辑
    /// </summary>
    public partial class HelpMain : UserControl
    {
        /// <summary>
        /// GetHelpFile appends this as-is to each folder path, so the leading backslash separates
        /// folder and file name.
        /// </summary>
        private string HelpPdf = @"\Help.pdf";

        public HelpMain()
        {
            InitializeComponent();
        }

        private void imageButton1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Process.Start passes the web address to the shell, which opens it in the default
            // browser.
            System.Diagnostics.Process.Start("http://www.mouse-vendor.example/shop/main/html.php?htmid=proc/download.htm");
        }

        public void ShowFWVersion(Int32 version)
        {
            // Dispatcher.Invoke lets a caller on another thread update the text. For version 12
            // the line reads the translated label followed by ":  V12".
            this.Dispatcher.Invoke(new Action(delegate
            {
                FwVer.Text = MyXml.liCurrentLan[123] + ":  V" + version.ToString();

            }));
        }

        private void imageButton2_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Opens the help file with the program Windows associates with PDF files.
            string file = GetHelpFile(HelpPdf);
            // GetHelpFile returns an empty string when neither copy exists, and nothing is started
            // in that case.
            if (file != string.Empty)
            {
                Process.Start(file);
            }
        }
        public string GetHelpFile(string HelpFileName)
        {
            string FileName=string.Empty;
            string UserHelpFile = ((MainWindow)(Application.Current.MainWindow)).Myxml.UserHelpFileFolderDir + HelpFileName;
            string DefaultHelpFile = ((MainWindow)(Application.Current.MainWindow)).Myxml.HelpFileFolderDir + HelpFileName;

            // When both folders hold the file, the user folder wins.
            if (File.Exists(UserHelpFile))
            {
                FileName = UserHelpFile;
            }
            else if (File.Exists(DefaultHelpFile))
            {
                FileName = DefaultHelpFile;
            }
            return FileName;
        }
        // 切换界面语言
        public void SetLanAndImage()
        {
            Txt1.Text = MyXml.liCurrentLan[118];
            // This label uses a fixed literal rather than the language table, so it reads the same
            // in every language.
            Txt2.Text = "帮助与支持";
            Txt3.Text = MyXml.liCurrentLan[119];

            imageButton1.Text = MyXml.liCurrentLan[120];
            Txt4.Text = MyXml.liCurrentLan[121];
            // A fixed "V1.0" is appended to the translated label.
            Txt5.Text = MyXml.liCurrentLan[122]+"V1.0";

            Txt6.Text = MyXml.liCurrentLan[124];

            imageButton2.Text = MyXml.liCurrentLan[125];
            Txt7.Text = MyXml.liCurrentLan[126];

            switch (MyXml.CurrentLan)
            {
                case "English":
                    break;

                case "Korean":
                    imageButton1.TextFamily = new FontFamily(MyXml.DefaultFont);
                    imageButton2.TextFamily = new FontFamily(MyXml.DefaultFont);

                    Txt1.FontFamily = new FontFamily(MyXml.DefaultFont);
                    Txt2.FontFamily = new FontFamily(MyXml.DefaultFont);
                    Txt3.FontFamily = new FontFamily(MyXml.DefaultFont);
                    Txt4.FontFamily = new FontFamily(MyXml.DefaultFont);
                    Txt5.FontFamily = new FontFamily(MyXml.DefaultFont);

                    Txt6.FontFamily = new FontFamily(MyXml.DefaultFont);

                    Txt7.FontFamily = new FontFamily(MyXml.DefaultFont);
                    break;
            }
        }
    }
}
