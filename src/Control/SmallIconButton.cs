namespace S61.Control
{
    /// <summary>
    /// Small image button heading the settings dialogs.
    /// </summary>
    public class SmallIconButton : SYRONOR.IconButton
    {
    }
}
