/*
 * A dialog that can be dragged by its body. Save sets DialogResult to true before closing, while
 * the close button closes without setting it, so the caller can tell the two apart.
 */
using System.Windows;
using System.Windows.Input;

namespace S61.子界面
{
    public partial class SilenceHeightSetting : Window
    {
        public SilenceHeightSetting()
        {
            this.InitializeComponent();
        }

      
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            base.DragMove();
        }


        private void btnClose_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Handling the press keeps it from reaching the window's DragMove handler, so the
            // release closes instead of dragging.
            e.Handled = true;
        }

        private void btnClose_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            base.Close();
        }


        private void btnSave_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void btnSave_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            base.DialogResult = true;
            this.Close();
        }

    }
}
