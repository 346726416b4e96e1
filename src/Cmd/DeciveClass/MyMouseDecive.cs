namespace S61.Cmd.DeciveClass
{
    /// <summary>
    /// The kind of mouse that HIDDevice.OpenDevice found; NoDecive while none is open.
    /// </summary>
    public static class MyMouseDecive
    {
        public static DeciveType _DeciveType;
    }
}
