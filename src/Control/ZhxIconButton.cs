namespace ZHX
{
    /// <summary>
    /// The image button under the name the function tabs use.
    /// </summary>
    public class IconButton : SYRONOR.IconButton
    {
    }
}
