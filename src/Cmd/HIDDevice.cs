using System;
using System.Configuration;
using System.Globalization;
using HidSharp;
using S61.Cmd.DeciveClass;

namespace S61.Cmd
{
    /// <summary>
    /// The mouse over USB HID. The vendor id and the two product ids come from the appSettings
    /// of App.config (MouseVendorId, MouseProductId_MG635U, MouseProductId_MG635U_A, in hex).
    /// Every call returns false instead of throwing when no mouse is open or the I/O fails.
    /// </summary>
    public class HIDDevice
    {
        /// <summary>
        /// Command reports (report id 0 and 8 bytes) go as feature reports.
        /// </summary>
        private const int FeatureReportLength = 9;
        /// <summary>
        /// Data reports (report id 0 and 32 bytes) go as output reports.
        /// </summary>
        private const int OutputReportLength = 33;
        /// <summary>
        /// How long GetDataInReport waits for an input report, in ms.
        /// </summary>
        private const int ReadTimeout = 500;

        private readonly object _lock = new object();
        private HidStream _stream;

        /// <summary>
        /// The release number (bcdDevice) of the open mouse, the firmware version; 0 when none.
        /// </summary>
        public int ReleaseNumber;

        /// <summary>
        /// Closes any open mouse, then opens the first mouse with the configured vendor id and
        /// one of the two product ids, on its interface that takes the 9-byte feature report and
        /// the 33-byte output report. Sets MyMouseDecive._DeciveType from the product id, or to
        /// NoDecive when none opens.
        /// </summary>
        public bool OpenDevice()
        {
            lock (_lock)
            {
                CloseStream();
                MyMouseDecive._DeciveType = DeciveType.NoDecive;
                ReleaseNumber = 0;
                try
                {
                    int vendorId = ReadHexSetting("MouseVendorId");
                    int productIdU = ReadHexSetting("MouseProductId_MG635U");
                    int productIdUA = ReadHexSetting("MouseProductId_MG635U_A");
                    if (vendorId < 0)
                    {
                        return false;
                    }
                    foreach (HidDevice device in DeviceList.Local.GetHidDevices(vendorId))
                    {
                        DeciveType type;
                        if (productIdU >= 0 && device.ProductID == productIdU)
                        {
                            type = DeciveType.MG635U;
                        }
                        else if (productIdUA >= 0 && device.ProductID == productIdUA)
                        {
                            type = DeciveType.MG635U_A;
                        }
                        else
                        {
                            continue;
                        }
                        if (device.GetMaxFeatureReportLength() < FeatureReportLength
                            || device.GetMaxOutputReportLength() < OutputReportLength)
                        {
                            continue;
                        }
                        HidStream stream;
                        if (device.TryOpen(out stream))
                        {
                            stream.ReadTimeout = ReadTimeout;
                            _stream = stream;
                            ReleaseNumber = device.ReleaseNumberBcd;
                            MyMouseDecive._DeciveType = type;
                            return true;
                        }
                    }
                }
                catch (Exception)
                {
                    CloseStream();
                    MyMouseDecive._DeciveType = DeciveType.NoDecive;
                    ReleaseNumber = 0;
                }
                return false;
            }
        }

        /// <summary>
        /// Sends report unchanged: kind 2 as a feature report (9-byte command), kind 0 as an output
        /// report (33-byte data). False when no mouse is open, the kind is unknown or it fails.
        /// </summary>
        public bool SendToDevice64(byte[] report, int kind)
        {
            lock (_lock)
            {
                if (_stream == null || report == null)
                {
                    return false;
                }
                try
                {
                    if (kind == 2)
                    {
                        _stream.SetFeature(report);
                        return true;
                    }
                    if (kind == 0)
                    {
                        _stream.Write(report);
                        return true;
                    }
                }
                catch (Exception)
                {
                }
                return false;
            }
        }

        /// <summary>
        /// Reads one input report into buffer (as many bytes as both hold), waiting at most
        /// ReadTimeout ms. False when no mouse is open, nothing arrives in time or it fails.
        /// </summary>
        public bool GetDataInReport(ref byte[] buffer)
        {
            lock (_lock)
            {
                if (_stream == null || buffer == null)
                {
                    return false;
                }
                try
                {
                    byte[] report = _stream.Read();
                    Array.Copy(report, buffer, Math.Min(report.Length, buffer.Length));
                    return true;
                }
                catch (Exception)
                {
                }
                return false;
            }
        }

        private void CloseStream()
        {
            if (_stream != null)
            {
                try
                {
                    _stream.Dispose();
                }
                catch (Exception)
                {
                }
                _stream = null;
            }
        }

        /// <summary>
        /// The hex value of an appSettings key, or -1 when it is missing or not hex.
        /// </summary>
        private static int ReadHexSetting(string key)
        {
            string text = ConfigurationManager.AppSettings[key];
            int value;
            if (text != null && int.TryParse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value))
            {
                return value;
            }
            return -1;
        }
    }
}
