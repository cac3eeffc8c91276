using AS.Logging;
using PelteNix.Drivers;
using Xunit;

namespace Drivers.Tests
{
    /// <summary>003: the DrataLin drivers, found by device code, on the box stand-in (two boxes on one bus)</summary>
    public class DrataLinDriverTests
    {
        private static ComDriver driver(string deviceCode)
        {
            ComDriver d = DriverManager.CurrentInstance.getDriver(deviceCode, new AsMessageManager("T"), null);
            d.open();
            return d;
        }

        private static uint passes(ComDriver from, ComDriver to, uint address, params byte[] frame)
        {
            from.transmit(address, frame, 0, frame.Length);
            Assert.Equal(frame, to.receive(1000, out uint received));
            return received;
        }

        [Fact]
        public void FramesGoFromBoxToBoxOnCanKLineAndLin()
        {
            ComDriver can1 = driver("DrataLin_CAN:COM1"), can0 = driver("DrataLin_CAN0:ID-00-00-00-00-00-02");
            Assert.Equal(0x123u, passes(can1, can0, 0x123, 1, 2, 3));
            Assert.Equal(0x321u, passes(can0, can1, 0x321, 4, 5));
            can1.close(); can0.close();

            var kline = (KLine_Driver)driver("DrataLin_KLine:SN-00-00-00-00-00-01");
            ComDriver gil = driver("DrataLin_KLineGIL:COM2");
            passes(kline, gil, 0x10, 0x81, 0x10);
            passes(gil, kline, 0x10, 0xC1);
            gil.close();

            ComDriver kline0 = driver("DrataLin_KLine0:COM2");
            kline.FrameType = KLine_Driver.FrameTypes.LIN;
            passes(kline, kline0, 0x3C, 0x3C, 0x01, 0x02);
            kline.close(); kline0.close();
        }

        [Fact]
        public void ConfigControlTakesTheBoxSerialNumber()
        {
            using (var gui = DriverManager.CurrentInstance.getDriver("DrataLin_CAN:COM1", new AsMessageManager("T"), null).getConfigGUI())
            {
                gui.init();
                gui.DeviceCode = "DrataLin_CAN:SN-00-00-00-00-00-02";
                Assert.Equal("DrataLin_CAN:SN-00-00-00-00-00-02", gui.DeviceCode);
            }
        }
    }
}
