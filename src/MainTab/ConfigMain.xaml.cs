using System.Windows.Controls;

namespace S61.MainTab
{
    /// <summary>
    /// The config tab of CmdMain: the light settings (lightMode) beside the DPI, report rate and
    /// Windows mouse settings (advancedMain).
    /// </summary>
    public partial class ConfigMain : UserControl
    {
        public ConfigMain()
        {
            InitializeComponent();
        }
    }
}
