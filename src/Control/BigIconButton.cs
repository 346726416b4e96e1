namespace S61.Control
{
    /// <summary>
    /// Large image button of the advanced settings.
    /// </summary>
    public class BigIconButton : SYRONOR.IconButton
    {
    }
}
