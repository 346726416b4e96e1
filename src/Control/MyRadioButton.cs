using System.Windows.Controls;

namespace S61.Control
{
    /// <summary>
    /// Radio button of one key, carrying the key's indexes for the function dialog.
    /// </summary>
    public class MyRadioButton : RadioButton
    {
        /// <summary>
        /// Zero-based index into Key_List.
        /// </summary>
        public int KeyboardIndex { get; set; }

        /// <summary>
        /// One-based index into MacroRelationByte.
        /// </summary>
        public int MacroIndex { get; set; }
    }
}
