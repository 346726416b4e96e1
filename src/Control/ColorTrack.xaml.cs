using System;
using System.Windows;
using System.Windows.Controls;

namespace S61.Control
{
    /// <summary>
    /// One colour channel: a slider from 0 to 255 with its value beside it.
    /// </summary>
    public partial class ColorTrack : UserControl
    {
        /// <summary>
        /// Raised whenever the slider value changes, whether moved by hand or set from code.
        /// </summary>
        public event Action MyColor_Event;

        public ColorTrack()
        {
            InitializeComponent();
        }

        private void slider1_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (MyColor_Event != null)
            {
                MyColor_Event();
            }
        }
    }
}
