namespace S61
{
    /// <summary>
    /// What one of the mouse's nine buttons does: the kind of function, its id in
    /// FunctionClass.FunctionNameListMouse (or the macro id), the text shown on the button and
    /// the four bytes sent to the mouse for it.
    /// </summary>
    public class KeyCommon
    {
        public enum CommonType
        {
            默认功能,
            键盘宏,
            鼠标功能,
            热键功能,
            电脑功能,
            多媒体,
            键盘命令
        }

        public CommonType _commonType = CommonType.默认功能;
        public int FunctionID;
        public string KeyText = string.Empty;
        public byte[] UsingByte = new byte[4];
        public bool IsSetting;
    }
}
