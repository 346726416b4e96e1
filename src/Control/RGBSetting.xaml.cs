using System.Windows.Controls;

namespace S61.Control
{
    /// <summary>
    /// Red, green and blue sliders of the colour being edited.
    /// </summary>
    public partial class RGBSetting : UserControl
    {
        public RGBSetting()
        {
            InitializeComponent();
        }
    }
}
