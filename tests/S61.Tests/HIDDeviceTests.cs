/*
 * With no mouse present, HIDDevice fails every call shown and marks the device type NoDecive; the
 * "Static" collection keeps that shared field away from other tests.
 */
using S61.Cmd;
using S61.Cmd.DeciveClass;
using Xunit;

namespace S61.Tests
{
    [Collection("Static")]
    public class HIDDeviceTests
    {
        [Fact]
        public void NoMouse_EveryCallReturnsFalse_AndTypeIsNoDecive()
        {
            // Set to another type first, so the later check shows OpenDevice itself reset it.
            MyMouseDecive._DeciveType = DeciveType.MG635U;
            HIDDevice hid = new HIDDevice();

            // The ids come from this project's App.config, so the HID search itself runs.
            Assert.Equal("0000", System.Configuration.ConfigurationManager.AppSettings["MouseVendorId"]);
            Assert.False(hid.OpenDevice());
            Assert.Equal(DeciveType.NoDecive, MyMouseDecive._DeciveType);
            Assert.Equal(0, hid.ReleaseNumber);
            Assert.False(hid.SendToDevice64(new byte[9], 2));
            Assert.False(hid.SendToDevice64(new byte[33], 0));
            byte[] buffer = new byte[9];
            Assert.False(hid.GetDataInReport(ref buffer));
        }
    }
}
