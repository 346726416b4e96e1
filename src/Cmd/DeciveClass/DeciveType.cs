namespace S61.Cmd.DeciveClass
{
    /// <summary>
    /// The mouse models, told apart by their USB product id.
    /// </summary>
    public enum DeciveType
    {
        NoDecive,
        MG635U,
        MG635U_A
    }
}
