using System;
using System.Windows;
using System.Windows.Media;

namespace BrivoLor
{
    /// <summary>
    /// Image button that can show itself as running and raises click on a left click.
    /// </summary>
    public class imageButton : SYRONOR.IconButton
    {
        public static readonly DependencyProperty StartButtonProperty = DependencyProperty.Register("StartButton", typeof(bool), typeof(imageButton), new PropertyMetadata(false, (d, e) => ((imageButton)d).UpdateView()));

        /// <summary>
        /// Raised when the left button is pressed and released on the button.
        /// </summary>
        public event EventHandler click;

        /// <summary>
        /// While true the button is shown as running (ImageDown).
        /// </summary>
        public bool StartButton
        {
            get { return (bool)GetValue(StartButtonProperty); }
            set { SetValue(StartButtonProperty, value); }
        }

        protected override ImageSource StateImage()
        {
            return StartButton ? ImageDown : base.StateImage();
        }

        protected override void OnLeftClick()
        {
            if (click != null)
            {
                click(this, EventArgs.Empty);
            }
        }
    }
}
