/*
 * Drives two K-Line protocols end to end. Each test opens a pseudo-terminal pair and puts a
 * scripted Ecu stub on end B. It builds a communicator for one layer of the test database over the
 * USB adapter and points the adapter at end A through WUSB_LINE. The stub's lambda maps each
 * received request to a canned reply, or to null for no reply. Each test activates the
 * communicator, checks the framed bytes sent and the message received, and deactivates in finally
 * so the line is released even when an assertion fails.
 */
using System;
using System.Linq;
using System.Threading;
using PelteNix;
using PelteNix.Protocols;
using Stubs.Peer;
using Xunit;

namespace Drivers.Tests
{
    /// <summary>012 WebStd1 and 020 ObnoRio, chosen for their layers, over the USB adapter in Neutral mode against a control unit</summary>
    public class KLineProtocolTests
    {
        [Fact]
        public void WebStd1_PadsToTenBytesAndChecksAdditiveChecksum()
        {
            // The stub answers only a request whose first byte is 0x11, the header byte of the
            // padded frame below. sum fills in the reply's last byte.
            using (var pty = new PtyPair())
            using (new Ecu(pty.PortB, r => r[0] == 0x11 ? sum(new byte[] { 0xF1, 0x0B, 0x81, 0x02, 3, 4, 5, 6, 7, 8, 9, 10, 0 }) : null))
            using (Odx.NewSystem("Web", "WUSB:0", out ODXCommunicator comm))
            {
                // This is set after the communicator exists and before activateCommunication, so
                // the adapter line need not be known when the communicator is created.
                Environment.SetEnvironmentVariable("WUSB_LINE", pty.PortA);
                Assert.IsType<WebStd1_Protocol>(comm.Protocol);
                Assert.True(comm.activateCommunication(3000));
                try
                {
                    ODXTransceiveResult r = comm.sendMessage2(new byte[] { 0x01, 0x02 }, false);
                    Assert.Null(r.Error);
                    // The two PDU bytes are padded with zeros to ten, framed by 0x11 0x0B and
                    // closed by an additive checksum seeded with 0xAA: 0xAA + 0x11 + 0x0B + 0x01 +
                    // 0x02 = 0xC9.
                    Assert.Equal(new byte[] { 0x11, 0x0B, 0x01, 0x02, 0, 0, 0, 0, 0, 0, 0, 0, 0xC9 }, r.SentPDU);
                    // Header and checksum are stripped from the reply, leaving its ten data bytes.
                    Assert.Equal(new byte[] { 0x81, 0x02, 3, 4, 5, 6, 7, 8, 9, 10 }, r.ReceivedMsg);
                }
                finally { comm.deactivateCommunication(); }
            }
        }

        /// <summary>
        /// Writes into the last element of t an additive checksum over the other elements, seeded
        /// with 0xAA and cut to a byte, and returns the same array. For the reply above the total
        /// is 605, so the last byte becomes 0x5D.
        /// </summary>
        private static byte[] sum(byte[] t)
        {
            int s = 0xAA;
            for (int i = 0; i < t.Length - 1; i++) s += t[i];
            t[t.Length - 1] = (byte)s;
            return t;
        }

        [Fact]
        public void ObnoRio_StartsTheSessionKeepsItAliveAndSendsRaw()
        {
            // The stub answers the init pattern with 0x0F and any 0x0D request with a fixed
            // five-byte reply. Any other request gets its first byte ORed with 0x40, followed by
            // 0x2A.
            using (var pty = new PtyPair())
            using (var ecu = new Ecu(pty.PortB, r =>
                r.SequenceEqual(new byte[] { 0x00, 0xFF, 0x00, 0xFF, 0xF0 }) ? new byte[] { 0x0F } :
                r[0] == 0x0D ? new byte[] { 0xD0, 0x01, 0x02, 0x03, 0x04 } :
                new byte[] { (byte)(r[0] | 0x40), 0x2A }))
            using (Odx.NewSystem("Obno", "WUSB:0", out ODXCommunicator comm))
            {
                Environment.SetEnvironmentVariable("WUSB_LINE", pty.PortA);
                Assert.IsType<ObnoRio_Protocol>(comm.Protocol);
                Assert.True(comm.activateCommunication(3000));
                try
                {
                    // Gives the protocol's background keep-alive time to send at least two 0x0D
                    // requests, which are counted below.
                    Thread.Sleep(800);
                    Assert.Equal(true, comm.getProtComParamInfo("InitDiagSessionOK").WorkValue);
                    Assert.Equal(true, comm.getProtComParamInfo("TesterPresentOK").WorkValue);
                    // Requests is filled on the stub's own thread, so it is read under its lock.
                    lock (ecu.Requests) Assert.True(ecu.Requests.Count(q => q[0] == 0x0D) >= 2);
                    ODXTransceiveResult r = comm.sendMessage2(new byte[] { 0x21, 0x05 }, false);
                    Assert.Null(r.Error);
                    // ObnoRio adds no framing: the PDU goes out as given, and 0x21 | 0x40 = 0x61
                    // comes back.
                    Assert.Equal(new byte[] { 0x21, 0x05 }, r.SentPDU);
                    Assert.Equal(new byte[] { 0x61, 0x2A }, r.ReceivedMsg);
                }
                finally { comm.deactivateCommunication(); }
            }
        }
    }
}
