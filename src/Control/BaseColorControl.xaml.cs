using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace S61.Control
{
    /// <summary>
    /// A row of basic colour swatches, each a Border with a SolidColorBrush background.
    /// </summary>
    public partial class BaseColorControl : UserControl
    {
        /// <summary>
        /// Raised when a swatch is clicked; the sender is the swatch's Border.
        /// </summary>
        public event EventHandler ColorChanged;

        public BaseColorControl()
        {
            InitializeComponent();
        }

        private void Swatch_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (ColorChanged != null)
            {
                ColorChanged(sender, EventArgs.Empty);
            }
        }
    }
}
