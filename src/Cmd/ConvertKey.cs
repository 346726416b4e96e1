using S61.SettingUI;

namespace S61.Cmd
{
    /// <summary>
    /// The reverse of keyASCII.ToIndex, over the same table.
    /// </summary>
    public static class ConvertKey
    {
        /// <summary>
        /// The virtual-key code of HID usage id usage, e.g. 0x28 gives 0x0D (Enter); 0 when
        /// unmapped.
        /// </summary>
        public static int Dekey(int usage)
        {
            for (int i = 0; i < keyASCII.KeyTable.GetLength(0); i++)
            {
                if (keyASCII.KeyTable[i, 1] == usage)
                {
                    return keyASCII.KeyTable[i, 0];
                }
            }
            return 0;
        }
    }
}
