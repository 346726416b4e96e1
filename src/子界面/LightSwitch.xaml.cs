/*
 * A WPF control whose code-behind only loads its XAML layout and has no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using S61.Cmd;
using S61.Control;
using Button = System.Windows.Controls.Button;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;
using Image = System.Windows.Controls.Image;

namespace S61.子界面
{
    /// <summary>
    /// LightSwitch.xaml 的交互逻辑
    /// </summary>
    public partial class LightSwitch : UserControl
    {
        public LightSwitch()
        {
            InitializeComponent();
         
        }
          
    }
}
