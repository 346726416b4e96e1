namespace S61.Cmd
{
    /// <summary>
    /// Handed between the tabs and the dialogs that change driver settings; it carries no data.
    /// </summary>
    public class DriverEntity
    {
    }
}
