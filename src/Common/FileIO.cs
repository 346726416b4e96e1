using System.Runtime.InteropServices;

namespace Common
{
    /// <summary>
    /// Windows calls for the system mouse settings (wheel lines, pointer speed and precision).
    /// </summary>
    public static class FileIO
    {
        /// <summary>
        /// For actions that read or write an int through pvParam (for example SPI_GETMOUSESPEED).
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SystemParametersInfo", SetLastError = true)]
        public static extern int SystemParametersInfo(int uiAction, int uiParam, ref int pvParam, int fWinIni);

        /// <summary>
        /// For actions that take the value itself in pvParam (for example SPI_SETMOUSESPEED).
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SystemParametersInfo", SetLastError = true)]
        public static extern int SystemParametersInfo(int uiAction, int uiParam, int pvParam, int fWinIni);

        /// <summary>
        /// For actions that take an int array (SPI_GETMOUSE / SPI_SETMOUSE: threshold 1, threshold
        /// 2, acceleration).
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SystemParametersInfo", SetLastError = true)]
        public static extern int SystemParametersInfo(int uiAction, int uiParam, int[] pvParam, int fWinIni);
    }
}
