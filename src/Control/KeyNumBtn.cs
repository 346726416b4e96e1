namespace S61.Control
{
    /// <summary>
    /// Button of one mouse key in the key list.
    /// </summary>
    public class KeyNumBtn : SYRONOR.IconButton
    {
        /// <summary>
        /// One-based key number as text ("1" to "9"), compared with the image buttons' Tag.
        /// </summary>
        public string KeyID { get; set; }
    }
}
