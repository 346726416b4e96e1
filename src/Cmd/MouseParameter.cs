namespace S61.Cmd
{
    /// <summary>
    /// Report rate, DPI steps and level, and the Windows wheel and pointer settings of a profile.
    /// </summary>
    public class MouseParameter
    {
        public int ReportingRate;
        public int DPIData1;
        public int DPIData2;
        public int DPIData3;
        public int DPIData4;
        public int DPIData5;
        public int DPIData6;
        public int DPILv;
        public int Roller;
        public int RollerPage;
        public int MouseMoveSpeed;
        public int MouseSpeedaccuracy;
    }
}
