using System.Windows;

namespace S61.子界面
{
    /// <summary>
    /// Only the type of AdvancedMain.dpiForm; DPISettingA is the DPI dialog.
    /// </summary>
    public partial class DPISetting : Window
    {
        public DPISetting()
        {
            InitializeComponent();
        }
    }
}
