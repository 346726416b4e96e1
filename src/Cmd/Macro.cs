/*
 * Holds a macro's header, and in MacroDatas its list of steps. Only MacroName and Number raise
 * PropertyChanged, so bindings on the other properties do not refresh when those are set.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace S61.Cmd
{
    /// <summary>
    /// One macro of the macro list. IsNewMacro stays true until the macro is first saved.
    /// </summary>
    public class Macro : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private string _macroName;
        private int _number;

        public string MacroName
        {
            get { return _macroName; }
            set { _macroName = value; OnPropertyChanged("MacroName"); }
        }

        public int Number
        {
            get { return _number; }
            set { _number = value; OnPropertyChanged("Number"); }
        }

        public int MacroID { get; set; }
        public int MacroType { get; set; }
        public bool IsNewMacro { get; set; }
        public int RepeateTime { get; set; }
        public bool DelayType { get; set; }
        /// <summary>
        /// It starts as an empty MacroDatas, so a new Macro has a steps list until something
        /// assigns null.
        /// </summary>
        public MacroDatas MacroItemData { get; set; } = new MacroDatas();

        private void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>
    /// The steps of a macro.
    /// </summary>
    public class MacroDatas
    {
        public ObservableCollection<LayerItem> MacroLayers { get; set; }

        public MacroDatas()
        {
            MacroLayers = new ObservableCollection<LayerItem>();
        }

        /// <summary>
        /// This keeps the passed collection itself, not a copy. Later changes to that collection
        /// show up in this macro's steps.
        /// </summary>
        public MacroDatas(ObservableCollection<LayerItem> layers)
        {
            MacroLayers = layers;
        }
    }
}
