using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using S61.Cmd;

namespace S61.子界面
{
    /// <summary>
    /// The mouse's report rate. Each choice's Tag is the byte the mouse takes, the polling interval
    /// in ms: 125 Hz 8, 250 Hz 4, 500 Hz 2, 1000 Hz 1.
    /// </summary>
    public partial class RPSetting : Window
    {
        private RadioButton[] rates;

        public RPSetting()
        {
            InitializeComponent();
            rates = new RadioButton[] { rad125, rad250, rad500, rad1000 };
        }

        /// <summary>
        /// Checks the profile's rate; a profile with no known rate shows 1000 Hz.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            smallIconButton1.Text = MyXml.liCurrentLan[110];
            btnSave.Text = MyXml.liCurrentLan[109];
            RadioButton r = Array.Find(rates, var => Convert.ToInt32(var.Tag) == MainWindow.MainProfileEntity.MouseParameterEntity.ReportingRate);
            (r ?? rad1000).IsChecked = true;
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void btnClose_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void btnClose_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Close();
        }

        private void btnSave_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Stores the chosen rate in the profile, sends it to the mouse and saves it.
        /// </summary>
        private void btnSave_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            RadioButton r = Array.Find(rates, var => var.IsChecked == true);
            MainWindow.MainProfileEntity.MouseParameterEntity.ReportingRate = Convert.ToInt32(r.Tag);
            SendingDataClass.SetReportRate();
            KBSQLManage.SaveDPIAndRP(MainWindow.MainProfileEntity.MouseParameterEntity, MainWindow.IsUsingProfileName, MainWindow.IsUsingProfileID);
            OutBuffClass.ShowMsg(MyXml.liCurrentLan[156]);
        }
    }
}
