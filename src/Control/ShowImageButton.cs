namespace S61.Control
{
    /// <summary>
    /// Image button used only as a field type.
    /// </summary>
    public class ShowImageButton : SYRONOR.IconButton
    {
    }
}
