using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using S61.Cmd;

namespace S61.子界面
{
    /// <summary>
    /// Renames a macro. OK returns the name in NewMacroName with DialogResult true; an empty name
    /// or one another macro of the list holds is refused and the dialog stays open.
    /// </summary>
    public partial class MacroNameEdit : Window
    {
        public string NewMacroName;

        /// <summary>
        /// The macro list; its Items are Macro and its SelectedItem is the macro being renamed.
        /// </summary>
        private ListBox macroList;

        public MacroNameEdit(string name, ListBox list)
        {
            InitializeComponent();
            NewMacroName = name;
            macroList = list;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            btnOK.Text = MyXml.liCurrentLan[48];
            btnCancel.Text = MyXml.liCurrentLan[49];
            txtName.Text = NewMacroName;
            txtName.SelectAll();
            txtName.Focus();
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void btn_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Keeps Window_MouseLeftButtonDown from starting DragMove on the button.
            e.Handled = true;
        }

        private void btnOK_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            string name = txtName.Text.Trim();
            if (name.Length == 0)
            {
                ShowRefusal("The macro name cannot be empty.", "宏名称不能为空。", "매크로 이름을 입력하세요.");
                return;
            }
            foreach (Macro m in macroList.Items)
            {
                if (m != macroList.SelectedItem && m.MacroName == name)
                {
                    ShowRefusal("This macro name already exists.", "宏名称已存在。", "이미 존재하는 매크로 이름입니다.");
                    return;
                }
            }
            NewMacroName = name;
            DialogResult = true;
            Close();
        }

        private void btnCancel_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Shows the refusal in the current language.
        /// </summary>
        private static void ShowRefusal(string english, string chinese, string korean)
        {
            switch (MyXml.CurrentLan)
            {
                case "Chinese":
                    OutBuffClass.ShowMsg(chinese);
                    break;
                case "Korean":
                    OutBuffClass.ShowMsg(korean);
                    break;
                default:
                    OutBuffClass.ShowMsg(english);
                    break;
            }
        }
    }
}
