using System.Collections.ObjectModel;
using System.Windows.Media;

namespace S61.Cmd
{
    /// <summary>
    /// Light settings of a profile. LightByte is the 33-byte data report sent by
    /// SendingDataClass.SetLEDmode; the other members are what LightMode shows.
    /// </summary>
    public class LightCommon
    {
        public byte[] LightByte = new byte[33];
        public ObservableCollection<Color> CheckBoxColorList = new ObservableCollection<Color>();
        public int ColorBrightIndex;
        public int ColorHuXiIndex;
        public int ColorLoopIndex;
        public int ColorMode;
        public int LEDNumber;
        public int LightBright;
        public int LightSpeed;
        public int LEDOnOff;
    }
}
