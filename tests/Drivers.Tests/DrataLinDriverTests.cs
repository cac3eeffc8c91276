/*
 * Sends frames through the DrataLin drivers, each looked up by device code and opened, and checks
 * they reach the driver at the other end unchanged. One test passes CAN, K-Line and LIN frames
 * between pairs of drivers. Another wakes a heater over W-Bus through an ODX communicator while a
 * background task plays the heater. The last checks that the configuration control keeps a
 * serial-number device code. The driver helper opens each driver it returns, so each test closes
 * what it opens.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AS.Logging;
using PelteNix;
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

        /// <summary>
        /// Sends the frame to the address from one driver and returns the address the other
        /// reports, failing unless the same bytes arrive within 1000 ms.
        /// </summary>
        private static uint passes(ComDriver from, ComDriver to, uint address, params byte[] frame)
        {
            from.transmit(address, frame, 0, frame.Length);
            Assert.Equal(frame, to.receive(1000, out uint received));
            return received;
        }

        [Fact]
        public void FramesGoFromBoxToBoxOnCanKLineAndLin()
        {
            // The two CAN ends are chosen by different device code forms, a COM port and an ID;
            // each direction must keep its address.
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
            // FrameType is switched on the already open driver; the LIN frame must then reach the
            // KLine0 end.
            kline.FrameType = KLine_Driver.FrameTypes.LIN;
            passes(kline, kline0, 0x3C, 0x3C, 0x01, 0x02);
            kline.close(); kline0.close();
        }

        [Fact]
        public void WBusWakesTheHeaterUpThroughTheBox()
        {
            using (Odx.NewSystem("Heater", "DrataLin_KLine:COM1", out ODXCommunicator comm))
            {
                ComDriver heater = driver("DrataLin_KLine0:COM2");
                var traffic = new List<TrafficInfo>();
                comm.Protocol.Driver.OnTraffic_synchron += (s, t) => { lock (traffic) traffic.Add(t); };
                // Plays the heater on its own task so it can answer while sendMessage2 blocks the
                // test thread.
                Task answered = Task.Run(() =>
                {
                    Assert.Equal(new byte[] { 0x00 }, heater.receive(5000, out uint address)); // the box's wake-up
                    // The 0x50 0x30 payload arrives wrapped in header bytes F4 03 and a trailing
                    // byte; the reply uses the same framing with header 4F 05.
                    Assert.Equal(new byte[] { 0xF4, 0x03, 0x50, 0x30, 0x97 }, heater.receive(5000, out address));
                    heater.transmit(0, new byte[] { 0x4F, 0x05, 0xD0, 0x30, 0x12, 0x34, 0x8C }, 0, 7);
                });
                Assert.True(comm.activateCommunication(3000));
                try
                {
                    ODXTransceiveResult r = comm.sendMessage2(new byte[] { 0x50, 0x30 }, false);
                    Assert.Null(r.Error);
                    // ReceivedMsg drops the reply's two header bytes and its trailing byte,
                    // leaving D0 30 12 34.
                    Assert.Equal(new byte[] { 0xD0, 0x30, 0x12, 0x34 }, r.ReceivedMsg);
                    answered.Wait();
                    // Single throws unless exactly one WakeUp record was reported, matching the
                    // one 0x00 byte the heater saw first.
                    lock (traffic) Assert.Equal("WakeUp", traffic.Single(t => t.Type == TrafficType.WakeUp).Message);
                }
                finally { comm.deactivateCommunication(); heater.close(); }
            }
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
