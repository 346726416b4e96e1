using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace SYRONOR
{
    /// <summary>
    /// Image button with text drawn over the image. It shows ImageUp normally, ImageHover while
    /// the mouse is over it, ImageDown while the left button is pressed on it and ImageDisable
    /// while IsEnable is false; a state without its own image shows ImageUp. IsEnable only
    /// changes the look, so the button still receives mouse events.
    /// </summary>
    public class IconButton : UserControl
    {
        public static readonly DependencyProperty ImageUpProperty = Register("ImageUp", typeof(ImageSource), null);
        public static readonly DependencyProperty ImageHoverProperty = Register("ImageHover", typeof(ImageSource), null);
        public static readonly DependencyProperty ImageDownProperty = Register("ImageDown", typeof(ImageSource), null);
        public static readonly DependencyProperty ImageDisableProperty = Register("ImageDisable", typeof(ImageSource), null);
        public static readonly DependencyProperty TextProperty = Register("Text", typeof(string), null);
        public static readonly DependencyProperty TextSizeProperty = Register("TextSize", typeof(double), 12.0);
        public static readonly DependencyProperty TextFamilyProperty = Register("TextFamily", typeof(FontFamily), null);
        public static readonly DependencyProperty IsEnableProperty = Register("IsEnable", typeof(bool), true);

        private readonly Image image = new Image();
        private readonly TextBlock text = new TextBlock();
        private bool isHover;
        private bool isDown;

        public IconButton()
        {
            text.HorizontalAlignment = HorizontalAlignment.Center;
            text.VerticalAlignment = VerticalAlignment.Center;
            text.TextAlignment = TextAlignment.Center;
            text.TextWrapping = TextWrapping.Wrap;
            // A transparent background makes the whole button take the mouse, not only the
            // image and the letters.
            Grid grid = new Grid();
            grid.Background = Brushes.Transparent;
            grid.Children.Add(image);
            grid.Children.Add(text);
            Content = grid;

            // Registered for handled events too, so the look follows the mouse even when a
            // handler of the owner marks the press or release as handled.
            AddHandler(MouseLeftButtonDownEvent, new MouseButtonEventHandler(Button_MouseLeftButtonDown), true);
            AddHandler(MouseLeftButtonUpEvent, new MouseButtonEventHandler(Button_MouseLeftButtonUp), true);
            UpdateView();
        }

        public ImageSource ImageUp
        {
            get { return (ImageSource)GetValue(ImageUpProperty); }
            set { SetValue(ImageUpProperty, value); }
        }

        public ImageSource ImageHover
        {
            get { return (ImageSource)GetValue(ImageHoverProperty); }
            set { SetValue(ImageHoverProperty, value); }
        }

        public ImageSource ImageDown
        {
            get { return (ImageSource)GetValue(ImageDownProperty); }
            set { SetValue(ImageDownProperty, value); }
        }

        public ImageSource ImageDisable
        {
            get { return (ImageSource)GetValue(ImageDisableProperty); }
            set { SetValue(ImageDisableProperty, value); }
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public double TextSize
        {
            get { return (double)GetValue(TextSizeProperty); }
            set { SetValue(TextSizeProperty, value); }
        }

        /// <summary>
        /// Font of the text; while null the text takes the button's FontFamily.
        /// </summary>
        public FontFamily TextFamily
        {
            get { return (FontFamily)GetValue(TextFamilyProperty); }
            set { SetValue(TextFamilyProperty, value); }
        }

        /// <summary>
        /// False shows the button as the current choice (ImageDisable).
        /// </summary>
        public bool IsEnable
        {
            get { return (bool)GetValue(IsEnableProperty); }
            set { SetValue(IsEnableProperty, value); }
        }

        /// <summary>
        /// Registers a property that redraws the button when it changes.
        /// </summary>
        private static DependencyProperty Register(string name, System.Type type, object defaultValue)
        {
            return DependencyProperty.Register(name, type, typeof(IconButton), new PropertyMetadata(defaultValue, (d, e) => ((IconButton)d).UpdateView()));
        }

        /// <summary>
        /// The image for the current state, or null to show ImageUp.
        /// </summary>
        protected virtual ImageSource StateImage()
        {
            if (!IsEnable)
            {
                return ImageDisable;
            }
            if (isDown)
            {
                return ImageDown;
            }
            if (isHover)
            {
                return ImageHover;
            }
            return ImageUp;
        }

        /// <summary>
        /// Called when the left button is pressed and released on the button.
        /// </summary>
        protected virtual void OnLeftClick()
        {
        }

        protected void UpdateView()
        {
            image.Source = StateImage() ?? ImageUp;
            text.Text = Text;
            text.FontSize = TextSize;
            if (TextFamily != null)
            {
                text.FontFamily = TextFamily;
            }
            else
            {
                text.ClearValue(TextBlock.FontFamilyProperty);
            }
        }

        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);
            isHover = true;
            UpdateView();
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            isHover = false;
            isDown = false;
            UpdateView();
        }

        private void Button_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            isDown = true;
            UpdateView();
        }

        private void Button_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            bool wasDown = isDown;
            isDown = false;
            UpdateView();
            if (wasDown)
            {
                OnLeftClick();
            }
        }
    }
}
