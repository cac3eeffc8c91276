/*
 * Covers the W-BUS protocol over the serial driver, and its frame format. The first two tests run
 * a communicator on the test database's Heater layer against a peer on the far end of a
 * pseudo-terminal pair. The KLinePeer answers from its State table and records the telegrams it
 * receives, while the Ecu stub records raw requests. The last test unpacks frames directly to show
 * which faults give ERROR and which give IGNORE. Every frame shown ends with the XOR of its other
 * bytes.
 */
using System.Linq;
using System.Threading;
using PelteNix;
using PelteNix.Protocols;
using PelteNix.Protocols.Frames;
using Stubs.Peer;
using Xunit;

namespace Drivers.Tests
{
    /// <summary>019: the W-BUS protocol, chosen for a layer whose root protocol is W-BUS, over the serial driver against the heater peer</summary>
    public class WBusProtocolTests
    {
        [Fact]
        public void FramesSendsReceivesRetriesAndKeepsTheHeaterAwake()
        {
            // The peer's second argument is the address it answers at, so the request to address 5
            // below gets no answer.
            using (var pty = new PtyPair())
            using (var peer = new KLinePeer(pty.PortB, 4))
            using (Odx.NewSystem("Heater", "StdRS232:" + pty.PortA, out ODXCommunicator comm))
            {
                // A read of 0x30 makes the peer reply with these two bytes.
                peer.State[0x30] = new byte[] { 0x12, 0x34 };
                Assert.IsType<WBUS_Protocol>(comm.Protocol);
                comm.setProtComParamWorkValue("Initialization", false);    // no wake-up pattern: the peer would take it for a telegram
                // This is a whole frame: 0xF4 ^ 0x02 ^ 0x44 = 0xB2, so the peer sees the telegram
                // 0x44.
                comm.setProtComParamWorkValue("TesterPresentMsg", new byte[] { 0xF4, 0x02, 0x44, 0xB2 });
                comm.setProtComParamWorkValue("TesterPresentHandling", true);
                comm.setProtComParamWorkValue("TimeTesterPresent", 200);
                Assert.True(comm.activateCommunication(3000));
                try
                {
                    ODXTransceiveResult r = comm.sendMessage2(new byte[] { 0x50, 0x30 }, false);
                    Assert.Null(r.Error);
                    // 0xF4 is the address byte and 0x03 counts the two PDU bytes plus the
                    // checksum. The checksum is 0xF4 ^ 0x03 ^ 0x50 ^ 0x30 = 0x97.
                    Assert.Equal(new byte[] { 0xF4, 0x03, 0x50, 0x30, 0x97 }, r.SentPDU);
                    // The answer sets the high bit of the request's first byte, turning 0x50 into
                    // 0xD0, and carries the two bytes from State.
                    Assert.Equal(new byte[] { 0xD0, 0x30, 0x12, 0x34 }, r.ReceivedMsg);
                    // Three tester-present periods of 200 ms, enough for at least one keep-alive
                    // to reach the peer.
                    Thread.Sleep(600);
                    // Received is filled on the peer's thread, so it is read under its lock.
                    lock (peer.Received) Assert.Contains(peer.Received, t => t.SequenceEqual(new byte[] { 0x44 }));

                    // nobody answers at address 5: the request is repeated, then fails
                    comm.setProtComParamWorkValue("ErrorRepetitions", 1);
                    comm.setProtComParamWorkValue("TargetAddress", (byte)5);
                    Assert.NotNull(comm.sendMessage2(new byte[] { 0x50, 0x30 }, false).Error);
                }
                finally { comm.deactivateCommunication(); }
            }
        }

        [Fact]
        public void WakesTheHeaterUpBeforeTheFirstRequest()
        {
            // The stub answers only requests starting with 0xF4 and stays silent on anything else.
            using (var pty = new PtyPair())
            using (var ecu = new Ecu(pty.PortB, r => r[0] == 0xF4 ? new byte[] { 0x4F, 0x03, 0xD0, 0x30, 0xAC } : null))
            using (Odx.NewSystem("Heater", "StdRS232:" + pty.PortA, out ODXCommunicator comm))
            {
                // Initialization keeps its database value here, unlike in the first test.
                Assert.True(comm.activateCommunication(3000));
                try
                {
                    Assert.Null(comm.sendMessage2(new byte[] { 0x50, 0x30 }, false).Error);
                    lock (ecu.Requests)
                    {
                        // The single wake-up byte comes first and gets no answer; the framed
                        // request follows it.
                        Assert.Equal(new byte[] { 0xF0 }, ecu.Requests[0]);
                        Assert.Equal(new byte[] { 0xF4, 0x03, 0x50, 0x30, 0x97 }, ecu.Requests[1]);
                    }
                }
                finally { comm.deactivateCommunication(); }
            }
        }

        [Fact]
        public void WBusFrame_RejectsWrongChecksumLengthAndAddress()
        {
            // Configured to match the heater replies used above.
            var f = new SimpleKLine_PFrame();
            f.addressFormat.V = SimpleKLine_PFrame.AddressFormat.WITHADDR_NO1ADD_NO2ADD;
            f.headerLengthType.V = SimpleKLine_PFrame.HeaderLengthType.NODATALENGTH_DL3BIT;
            f.checksumType.V = SimpleKLine_PFrame.ChecksumType.SUM_START1;
            f.checksumBase.V = 0;
            f.sourceAddress.V = 0x0F;
            f.targetAddress.V = 0x04;
            // 0x4F ^ 0x03 ^ 0xD0 ^ 0x30 = 0xAC, so the frame passes. The PDU is the bytes between
            // the length byte and the checksum.
            Assert.Equal(TelegramCheckResult.OK, f.unpack(new byte[] { 0x4F, 0x03, 0xD0, 0x30, 0xAC }, 0, 5, out byte[] pdu, false, out string msg));
            Assert.Equal(new byte[] { 0xD0, 0x30 }, pdu);
            // Only the checksum is off, by one.
            Assert.Equal(TelegramCheckResult.ERROR, f.unpack(new byte[] { 0x4F, 0x03, 0xD0, 0x30, 0xAD }, 0, 5, out pdu, false, out msg));
            // 0xAB is the right XOR for a length byte of 0x04, but 0x04 calls for a six-byte
            // telegram, not five.
            Assert.Equal(TelegramCheckResult.ERROR, f.unpack(new byte[] { 0x4F, 0x04, 0xD0, 0x30, 0xAB }, 0, 5, out pdu, false, out msg));
            // 0xAD is the right checksum for 0x4E, so the address byte alone turns this frame into
            // IGNORE rather than ERROR.
            Assert.Equal(TelegramCheckResult.IGNORE, f.unpack(new byte[] { 0x4E, 0x03, 0xD0, 0x30, 0xAD }, 0, 5, out pdu, false, out msg));
        }
    }
}
