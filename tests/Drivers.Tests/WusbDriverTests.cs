/*
 * Runs the USB adapter driver against a KLinePeer on a pseudo-terminal pair, with WUSB_LINE
 * pointing the adapter at end A. One test first reaches the adapter through a communicator whose
 * W-BUS layer puts it into W-Bus mode, where the driver frames requests. It then opens the adapter
 * directly in Neutral mode, where raw frames go out and come back whole. The other test checks the
 * configuration control's device code.
 */
using System;
using System.Linq;
using AS.Logging;
using PelteNix;
using PelteNix.Drivers;
using PelteNix.Drivers.ConfigGUI;
using Stubs.Peer;
using Xunit;

namespace Drivers.Tests
{
    /// <summary>021: the USB adapter driver (vendor library stand-in) against the K-Line peer</summary>
    public class WusbDriverTests
    {
        [Fact]
        public void ListsOpensAndTalksInWBusAndNeutralMode()
        {
            using (var pty = new PtyPair())
            using (var peer = new KLinePeer(pty.PortB, 4))
            {
                Environment.SetEnvironmentVariable("WUSB_LINE", pty.PortA);
                peer.State[0x30] = new byte[] { 0x12 };
                // Single asserts that exactly one adapter is listed for the line.
                var adapter = WUSB_Driver.GetConnectedDeviceInfos().Single();
                Assert.Equal(0ul, adapter.usbPortNo);
                // Both are whole frames; the answer ends with 0x4F ^ 0x04 ^ 0xD0 ^ 0x30 ^ 0x12 =
                // 0xB9.
                byte[] request = { 0xF4, 0x03, 0x50, 0x30, 0x97 };
                byte[] answer = { 0x4F, 0x04, 0xD0, 0x30, 0x12, 0xB9 };
                uint address;

                // W-Bus mode: the W-BUS protocol of the layer switches the adapter into it
                using (Odx.NewSystem("Heater", "WUSB:0", out ODXCommunicator comm))
                {
                    Assert.True(comm.activateCommunication(3000));
                    var wbus = (WUSB_Driver)comm.Protocol.Driver;
                    Assert.True(wbus.WBusMode);
                    // In W-Bus mode only the PDU goes in, and only the answer's PDU comes back.
                    Assert.Equal(new byte[] { 0xD0, 0x30, 0x12 }, comm.sendMessage2(new byte[] { 0x50, 0x30 }, false).ReceivedMsg);
                    // The same request gives the same answer with block mode on, and again after
                    // it is switched off.
                    wbus.wBus_activateBlockMode(4, 0, 19200);
                    Assert.Equal(new byte[] { 0xD0, 0x30, 0x12 }, comm.sendMessage2(new byte[] { 0x50, 0x30 }, false).ReceivedMsg);
                    wbus.wBus_deactivateBlockMode();
                    // Deactivated before the Neutral-mode driver opens the same line.
                    comm.deactivateCommunication();
                }

                // Neutral mode, opened by serial number: raw bytes, the adapter takes the echo off
                var neutral = (WUSB_Driver)DriverManager.CurrentInstance.getDriver("WUSB:" + adapter.deviceSerialNo, new AsMessageManager("T"), null);
                neutral.open();
                try
                {
                    neutral.transmit(0, request, 0, request.Length);
                    // The whole answer frame comes back, header and checksum included.
                    Assert.Equal(answer, neutral.receive(2000, out address));
                }
                finally { neutral.close(); }
            }
        }

        [Fact]
        public void ConfigControlListsTheAdapter()
        {
            using (var pty = new PtyPair())
            {
                Environment.SetEnvironmentVariable("WUSB_LINE", pty.PortA);
                // A driver created directly, with device code "0", hands out its configuration
                // control.
                using (var gui = new WUSB_Driver(new AsMessageManager("T"), "0").getConfigGUI())
                {
                    gui.init();
                    gui.DeviceCode = "WUSB:4711";
                    // The device code that was set is read back unchanged.
                    Assert.Equal("WUSB:4711", gui.DeviceCode);
                }
            }
        }
    }
}
