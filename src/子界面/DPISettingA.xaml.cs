using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using S61.Cmd;

namespace S61.子界面
{
    /// <summary>
    /// The six DPI steps and the current step of the mouse. Each slider position 0..61 stands for
    /// the value FunctionClass.MG635UAChangeDpiData gives it, which is what the profile stores.
    /// </summary>
    public partial class DPISettingA : Window
    {
        private Slider[] sliders;
        private RadioButton[] levels;

        public DPISettingA()
        {
            InitializeComponent();
            sliders = new Slider[] { slider1, slider2, slider3, slider4, slider5, slider6 };
            levels = new RadioButton[] { radLv1, radLv2, radLv3, radLv4, radLv5, radLv6 };
        }

        /// <summary>
        /// Shows the profile's DPI steps and its current step (DPILv, 0 for the first).
        /// </summary>
        public void Bind()
        {
            MouseParameter mp = MainWindow.MainProfileEntity.MouseParameterEntity;
            int[] values = { mp.DPIData1, mp.DPIData2, mp.DPIData3, mp.DPIData4, mp.DPIData5, mp.DPIData6 };
            for (int i = 0; i < 6; i++)
            {
                sliders[i].Value = PositionOf(values[i]);
            }
            levels[(mp.DPILv >= 0 && mp.DPILv < 6) ? mp.DPILv : 0].IsChecked = true;
        }

        /// <summary>
        /// The slider position whose value is the stored one; a value not in the table takes the
        /// position of the nearest one, e.g. 0 (nothing stored) gives position 0.
        /// </summary>
        private static int PositionOf(int value)
        {
            int best = 0;
            for (int p = 1; p <= 61; p++)
            {
                if (Math.Abs(FunctionClass.MG635UAChangeDpiData(p) - value) < Math.Abs(FunctionClass.MG635UAChangeDpiData(best) - value))
                {
                    best = p;
                }
            }
            return best;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            smallIconButton1.Text = MyXml.liCurrentLan[107];
            btnSave.Text = MyXml.liCurrentLan[109];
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
        /// Stores the steps and the current step in the profile, sends them to the mouse and saves
        /// them.
        /// </summary>
        private void btnSave_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            MouseParameter mp = MainWindow.MainProfileEntity.MouseParameterEntity;
            mp.DPIData1 = FunctionClass.MG635UAChangeDpiData((int)slider1.Value);
            mp.DPIData2 = FunctionClass.MG635UAChangeDpiData((int)slider2.Value);
            mp.DPIData3 = FunctionClass.MG635UAChangeDpiData((int)slider3.Value);
            mp.DPIData4 = FunctionClass.MG635UAChangeDpiData((int)slider4.Value);
            mp.DPIData5 = FunctionClass.MG635UAChangeDpiData((int)slider5.Value);
            mp.DPIData6 = FunctionClass.MG635UAChangeDpiData((int)slider6.Value);
            // Bind checks one step and a checked radio button cannot be cleared by the user.
            mp.DPILv = Array.FindIndex(levels, r => r.IsChecked == true);
            SendingDataClass.SetDPIData();
            KBSQLManage.SaveDPIAndRP(mp, MainWindow.IsUsingProfileName, MainWindow.IsUsingProfileID);
            OutBuffClass.ShowMsg(MyXml.liCurrentLan[156]);
        }
    }
}
