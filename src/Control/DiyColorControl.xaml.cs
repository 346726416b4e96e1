using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace S61.Control
{
    /// <summary>
    /// The seven editable light colours, each a CheckBox showing its Background colour.
    /// </summary>
    public partial class DiyColorControl : UserControl
    {
        public List<CheckBox> MyListBorder = new List<CheckBox>();

        /// <summary>
        /// The entry the palette and sliders colour: the last one checked, the first entry before
        /// any is checked.
        /// </summary>
        public CheckBox SelectedBorder;

        /// <summary>
        /// While false, checking an entry unchecks the others.
        /// </summary>
        public bool IsMulti;

        public int MultiIndex;

        /// <summary>
        /// Raised when an entry is checked; the sender is its CheckBox.
        /// </summary>
        public event EventHandler ColorChanged;

        public DiyColorControl()
        {
            InitializeComponent();

            foreach (Color color in FunctionClass.GetCheckBoxDefaultColor())
            {
                CheckBox entry = new CheckBox();
                entry.Style = (Style)Resources["EntryStyle"];
                entry.Background = new SolidColorBrush(color);
                entry.Checked += Entry_Checked;
                MyListBorder.Add(entry);
                entries.Children.Add(entry);
            }
            SelectedBorder = MyListBorder[0];
        }

        private void Entry_Checked(object sender, RoutedEventArgs e)
        {
            // Selected first, so handlers of ColorChanged already colour the new entry.
            SelectedBorder = (CheckBox)sender;
            if (!IsMulti)
            {
                foreach (CheckBox entry in MyListBorder)
                {
                    if (entry != SelectedBorder)
                    {
                        entry.IsChecked = false;
                    }
                }
            }
            if (ColorChanged != null)
            {
                ColorChanged(sender, EventArgs.Empty);
            }
        }
    }
}
