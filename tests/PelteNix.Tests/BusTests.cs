/*
 * Runs the ODX communicator end to end over the StdRS232 driver on a pseudo-terminal pair. A
 * K-Line peer with address 4 sits on the other port, answers requests and records in State the
 * data bytes of writes by service id. Bus wires one such setup per test with one-byte addressing,
 * even parity and a wide echo window. The tests cover service execution and decoding, link
 * activation with init session and tester present, a broken line, com params, raw and native
 * messages, cyclic services, traffic observers, COM wrappers, a LIN baudrate job and both KWP2000
 * init modes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using PelteNix;
using PelteNix.COM;
using PelteNix.Drivers;
using PelteNix.ODXData;
using PelteNix.Protocols;
using PelteNix.Protocols.Frames;
using Stubs.Peer;
using Xunit;

namespace PelteNix.Tests
{
    /// <summary>
    /// the communicator over the real StdRS232 driver on a pseudo-terminal, the K-Line peer at the other end
    /// </summary>
    public class BusTests
    {
        /// <summary>
        /// Per-test fixture. Dispose tears the parts down in the reverse order of creation: system,
        /// then peer, then pty.
        /// </summary>
        internal sealed class Bus : IDisposable
        {
            public readonly PtyPair Pair = new PtyPair();
            public readonly KLinePeer Peer;
            public readonly ODXCommSystem Sys;
            public readonly ODXCommunicator Comm;

            public Bus()
            {
                Peer = new KLinePeer(Pair.PortB, 4);
                // Seeds the byte the peer answers for service 0x05, so ReadTemp receives 70.
                Peer.State[5] = new byte[] { 70 };
                Sys = OdxTests.NewSystem(out Comm, "StdRS232:" + Pair.PortA);
                // W-BUS-like framing: one header byte (source<<4|target), 8E1
                Comm.setProtComParamWorkValue("AddressFormat", SimpleKLine_PFrame.AddressFormat.ONE_BYTE);
                Comm.setProtComParamWorkValue("Parity", 'E');
                Comm.setDrvComParamWorkValue("TxEcho_MaxInterByteTime_Min", 500); // the pty has no baud timing; the echo comes through socat, late on a loaded machine
            }

            public void Dispose()
            {
                Sys.Dispose();
                Peer.Dispose();
                Pair.Dispose();
            }
        }

        [Fact]
        public void Service_ExecutesOverTheSerialLine()
        {
            using (Bus bus = new Bus())
            {
                Assert.True(bus.Comm.activateCommunication(3000));
                ODXExecuteResult r = bus.Comm.createCommService("ReadTemp").execute();
                Assert.Null(r.Error);
                Assert.Equal(new byte[] { 0x50, 0x05 }, r.SentMsg);
                Assert.Equal(new byte[] { 0xD0, 0x05, 70 }, r.ReceivedMsg);
                // The response PDU has a header 0x4F (source 4 in the high nibble, tester 15 in
                // the low nibble) and a length 0x04, which counts three message bytes plus the
                // checksum. The checksum is the XOR of all bytes before it. The ODX conversion
                // turns the coded 70 into 20.0.
                Assert.Equal(new byte[] { 0x4F, 0x04, 0xD0, 0x05, 70, 0x4F ^ 0x04 ^ 0xD0 ^ 0x05 ^ 70 }, r.ReceivedPDU);
                Assert.Equal("PR_ReadTemp", r.ReceivedDefinition.ShortName);
                Assert.Equal(20.0, r.ReceivedValues.getPhysicalValue("Temp"));

                ODXCommService write = bus.Comm.createCommService("WriteState");
                // The physical value "ON" is coded as 1, and the peer stores it under service 6.
                write.addSetPhysicalParam("State", "ON");
                Assert.Null(write.execute().Error);
                Assert.Equal(new byte[] { 1 }, bus.Peer.State[6]);

                ODXCommService value = bus.Comm.createCommService("ReadValue");
                value.addSetCodedParam("Id", 7u);
                // The peer answers Id 7 negatively. The response is matched to NR_Read, which
                // still decodes the Id.
                ODXExecuteResult neg = value.execute();
                Assert.Equal("NR_Read", neg.ReceivedDefinition.ShortName);
                Assert.Equal(7u, neg.ReceivedValues.getCodedValue("Id"));
                bus.Comm.deactivateCommunication();
            }
        }

        [Fact]
        public void Link_ActivatesWithInitSessionAndTesterPresent()
        {
            using (Bus bus = new Bus())
            {
                List<string> events = new List<string>();
                bus.Comm.ActiveChanged += (s, e) => events.Add("Active=" + bus.Comm.Active);
                bus.Comm.ReadyChanged += (s, e) => events.Add("Ready=" + bus.Comm.Ready);
                // The init session request sets the peer's State[9] to 1, and its answer is
                // checked against the response under the given mask. Tester present then repeats
                // every 300 ms, so the 1200 ms wait allows several of them; at least two are
                // required.
                bus.Comm.setProtComParamWorkValue("InitDiagSessionRequest", new byte[] { 0x50, 0x09, 0x01 });
                bus.Comm.setProtComParamWorkValue("InitDiagSessionResponse", new byte[] { 0xD0, 0x09 });
                bus.Comm.setProtComParamWorkValue("InitDiagSessionResponseMask", new byte[] { 0xFF, 0xFF });
                bus.Comm.setProtComParamWorkValue("TesterPresentHandling", true);
                bus.Comm.setProtComParamWorkValue("TimeTesterPresent", 300);
                bus.Comm.setProtComParamWorkValue("TesterPresentMessage", new byte[] { 0x50, 0x0A, 0x02 });
                bus.Comm.setProtComParamWorkValue("TesterPresentResponse", new byte[] { 0xD0, 0x0A });
                bus.Comm.setProtComParamWorkValue("TesterPresentResponseMask", new byte[] { 0xFF, 0xFF });

                Assert.True(bus.Comm.activateCommunication(3000));
                Thread.Sleep(1200);
                Assert.True(bus.Comm.Ready);
                Assert.Equal(true, bus.Comm.getProtComParamInfo("InitDiagSessionOK").WorkValue);
                Assert.Equal(true, bus.Comm.getProtComParamInfo("TesterPresentOK").WorkValue);
                Assert.Equal(new byte[] { 1 }, bus.Peer.State[9]);
                Assert.True(bus.Peer.Received.Count(t => t[1] == 0x0A) >= 2);

                bus.Comm.deactivateCommunication();
                Assert.False(bus.Comm.Active);
                // Distinct collapses repeated event texts, so only the order of first occurrences
                // is checked.
                Assert.Equal(new[] { "Active=True", "Ready=True", "Ready=False", "Active=False" }, events.Distinct());
            }
        }

        [Fact]
        public void Link_FailsWhenTheLineIsBroken()
        {
            using (Bus bus = new Bus())
            {
                // Activation still succeeds without the peer. The failure shows up only when
                // sending, as a SENDING error mentioning the echo, with no decoded values.
                bus.Peer.Connected = false; // no echo, no answer
                Assert.True(bus.Comm.activateCommunication(3000));
                ODXExecuteResult r = bus.Comm.createCommService("ReadTemp").execute();
                Assert.Equal(ODXErrorCategory.SENDING, r.Error.ErrorCategory);
                Assert.Contains("Echo", r.Error.Message);
                Assert.Null(r.ReceivedValues);
            }
        }

        [Fact]
        public void ComParams_ComeFromTheOdxAndCanBeSet()
        {
            using (Bus bus = new Bus())
            {
                // Baudrate and the addresses come from the ODX layer, and T1 comes from the
                // protocol default. Parity is the fixture's setting. The physical value 5u is
                // stored as the byte 5.
                Assert.Equal(2400, bus.Comm.getProtComParamInfo("Baudrate").WorkValue);       // COMPARAM-REF of the layer
                Assert.Equal((byte)15, bus.Comm.getProtComParamInfo("SourceAddress").WorkValue);
                Assert.Equal(20, bus.Comm.getProtComParamInfo("T1").WorkValue);               // protocol default
                Assert.Equal('E', bus.Comm.getProtComParamInfo("Parity").WorkValue);
                bus.Comm.setProtComParamPhysicalValue("TargetAddress", 5u);
                Assert.Equal((byte)5, bus.Comm.getProtComParamInfo("TargetAddress").WorkValue);
                bus.Comm.setDrvComParamWorkValue("DriverReceiveDelay", 75);
                Assert.Equal(75, bus.Comm.getDrvComParamInfo("DriverReceiveDelay").WorkValue);
                // Setting an unknown parameter throws unless the third argument is true.
                Assert.ThrowsAny<Exception>(() => bus.Comm.setProtComParamWorkValue("NoSuchParam", 1));
                bus.Comm.setProtComParamWorkValue("NoSuchParam", 1, true);
                // all listed sorted by name, those of the ODX with those the protocol and the driver bring themselves
                var prot = bus.Comm.Protocol.getComParams();
                var drv = bus.Comm.Protocol.Driver.getComParams();
                // The protocol lists 54 parameters and the driver 25, each list sorted by name.
                // Only four protocol parameters come from the database.
                Assert.Equal(new[] { 54, 25 }, new[] { prot.Count, drv.Count });
                Assert.Equal(prot.Select(i => i.ParamName).OrderBy(n => n), prot.Select(i => i.ParamName));
                Assert.Equal(drv.Select(i => i.ParamName).OrderBy(n => n), drv.Select(i => i.ParamName));
                Assert.Equal(new[] { "Baudrate", "ChecksumBase", "SourceAddress", "TargetAddress" }, prot.Where(i => i.IsFromDB).Select(i => i.ParamName));

                // the peer has address 4: with target 5 nobody answers
                Assert.True(bus.Comm.activateCommunication(3000));
                Assert.NotNull(bus.Comm.createCommService("ReadTemp").execute().Error);
            }
        }

        [Fact]
        public void RawMessages_AreSentAndReceived()
        {
            using (Bus bus = new Bus())
            {
                // Automatic clearing of the receive buffer is switched off before activation.
                bus.Comm.setProtComParamWorkValue("ReceiveBuffer_AutomClear", false);
                Assert.True(bus.Comm.activateCommunication(3000));

                ODXExecuteResult msg = bus.Comm.sendMessage(new byte[] { 0x50, 0x05 }, false);
                Assert.Null(msg.Error);
                Assert.Equal(new byte[] { 0xD0, 0x05, 70 }, msg.ReceivedMsg);

                // A native PDU is sent as given: header 0xF4 (tester 15 to peer 4), length 0x04,
                // message 0x50 0x0B 0x03 and an XOR checksum. The peer stores 3 under service
                // 0x0B.
                byte[] pdu = { 0xF4, 0x04, 0x50, 0x0B, 0x03, 0xF4 ^ 0x04 ^ 0x50 ^ 0x0B ^ 0x03 };
                ODXExecuteResult native = bus.Comm.sendNativePDU(pdu, false);
                Assert.Null(native.Error);
                Assert.Equal(new byte[] { 3 }, bus.Peer.State[0x0B]);

                // the simulator side: a telegram the peer sends on its own
                new Thread(() => { Thread.Sleep(100); bus.Peer.Send(0x0F, new byte[] { 0x50, 0x05 }); }).Start();
                ODXExecuteResult received = bus.Comm.receiveMessage();
                Assert.Null(received.Error);
                Assert.Equal(new byte[] { 0x50, 0x05 }, received.ReceivedMsg);
                IntertreterResult request = bus.Comm.interpreteRequestMsg(received.ReceivedMsg);
                Assert.Equal("ReadTemp", request.DiagService.ShortName);
            }
        }

        [Fact]
        public void CyclicServices_RunInTheIdleThread()
        {
            using (Bus bus = new Bus())
            {
                ODXCommService read = bus.Comm.createCommService("ReadTemp");
                // One cyclic entry wraps a service and the other raw bytes. Both are registered
                // and activated before the link is up and start running once it is active.
                CyclicService byService = new CyclicService(read, false, 100, true);
                CyclicService byMessage = new CyclicService(new byte[] { 0x50, 0x0C, 0x01 }, false, false, 100, true);
                bus.Comm.cyclicService_Add(byService);
                bus.Comm.cyclicService_Add(byMessage);
                Assert.Equal(2, bus.Comm.cyclicService_GetList().Count);
                bus.Comm.cyclicService_ActivateAll(true);
                Assert.True(bus.Comm.activateCommunication(3000));
                Thread.Sleep(1000);

                Assert.True(bus.Comm.cyclicService_AreAllOK(), string.Join("; ", bus.Comm.cyclicService_GetList().Select(c => c + " ok=" + c.ExecutionIsOK + " err=" + (c.LastResult == null ? "noresult" : "" + c.LastResult.Error))));
                Assert.False(bus.Comm.cyclicService_HasOneAnError());
                Assert.Equal(20.0, byService.LastResult.ReceivedValues.getPhysicalValue("Temp"));
                Assert.Equal(new byte[] { 1 }, bus.Peer.State[0x0C]);
                int count = bus.Peer.Received.Count(t => t[1] == 0x05);
                // The peer must have seen ReadTemp at least three times within the second, and the
                // raw entry must have set State[0x0C] to 1.
                Assert.True(count >= 3, "executions: " + count);

                // a service handed to another communicator is removed from the cyclic list of the first
                ODXCommunicator other = bus.Sys.createCommunicator("db", "Heater", "StdRS232:/dev/null");
                read.changeCommunicator(other);
                Assert.Single(bus.Comm.cyclicService_GetList());
                bus.Comm.cyclicService_Remove(byMessage);
                Assert.Empty(bus.Comm.cyclicService_GetList());
            }
        }

        [Fact]
        public void Traffic_IsReportedToObservers()
        {
            using (Bus bus = new Bus())
            {
                List<TrafficInfo> traffic = new List<TrafficInfo>();
                // The observer may be called from another thread, so the list is locked both when
                // adding and when checking. The 300 ms sleep gives delivery time.
                bus.Comm.addTrafficObserver((sender, info) => { lock (traffic) traffic.Add(info); });
                Assert.True(bus.Comm.activateCommunication(3000));
                ODXExecuteResult r = bus.Comm.createCommService("ReadTemp").execute();
                Thread.Sleep(300);
                lock (traffic)
                {
                    // Observed traffic carries the exact PDUs of the result, outgoing and
                    // incoming. The result also keeps its own TrafficInfos.
                    Assert.Contains(traffic, t => t.Type == TrafficType.TRAFFIC_OUT && t.Bytes != null && t.Bytes.SequenceEqual(r.SentPDU));
                    Assert.Contains(traffic, t => t.Type == TrafficType.TRAFFIC_IN && t.Bytes != null && t.Bytes.SequenceEqual(r.ReceivedPDU));
                }
                Assert.NotEmpty(r.TrafficInfos);
            }
        }
        [Fact]
        public void ComAutomation_WorksAsPlainCalls()
        {
            using (PtyPair pair = new PtyPair())
            using (KLinePeer peer = new KLinePeer(pair.PortB, 4))
            {
                peer.State[5] = new byte[] { 75 };
                // The COM layer: COMByteArray takes bytes as hex text, and ReceivedMsg_COM
                // converts back with toArray. The peer's 75 reads as the physical string "25".
                ODXCOMAux aux = new ODXCOMAux();
                using (ODXCommSystem sys = aux.createCommSystem(OdxTests.NewLogDir(), 65536, 2, 2))
                {
                    sys.addDatabase("db", OdxTests.OdxFile);
                    ODXCommunicator comm = sys.createCommunicator("db", "Heater", "StdRS232:" + pair.PortA);
                    comm.setProtComParamWorkValue("AddressFormat", SimpleKLine_PFrame.AddressFormat.ONE_BYTE);
                    comm.setDrvComParamWorkValue("TxEcho_MaxInterByteTime_Min", 500);
                    Assert.True(comm.activateCommunication(3000));

                    ODXExecuteResult r = comm.sendMessage_COM(new COMByteArray("50 05"), false);
                    Assert.Equal(new byte[] { 0xD0, 0x05, 75 }, r.ReceivedMsg_COM.toArray());
                    ODXExecuteResult s = comm.createCommService("ReadTemp").execute();
                    Assert.Equal("25", s.ReceivedValues.getPhysicalValueString("Temp", false));

                    CyclicService cyclic = aux.createCyclicService_Message(new COMByteArray("50 0D 01"), false, 100, true, false);
                    // Replacing the bytes to send before activation takes effect: the peer ends
                    // with 2, not 1, under service 0x0D.
                    aux.changeCyclicService_BytesToSend(cyclic, new COMByteArray("50 0D 02"));
                    Assert.Equal(CyclicServiceType.MESSAGE, cyclic.Type);
                    comm.cyclicService_Add(cyclic);
                    cyclic.IsActive = true;
                    Thread.Sleep(500);
                    Assert.Equal(new byte[] { 2 }, peer.State[0x0D]);
                }
            }
        }
        [Fact]
        public void Job_DetectsTheLinBaudrate()
        {
            using (PtyPair pair = new PtyPair())
            using (KLinePeer peer = new KLinePeer(pair.PortB, 4))
            using (ODXCommSystem sys = new ODXCommSystem(OdxTests.NewLogDir(), 65536, 2, 2, 2))
            {
                peer.State[5] = new byte[] { 70 };
                // DiagLin is set as the root protocol. The job tries the listed baudrates and
                // sends the test message; the first rate, 19200, is kept, and the peer's last
                // telegram is B2 05.
                ODXCommunicator comm = ProtocolTests.WithRootProtocol(sys, "DiagLin", "StdRS232:" + pair.PortA);
                comm.setDrvComParamWorkValue("TxEcho_MaxInterByteTime_Min", 500); // the pty has no baud timing; the echo comes through socat, late on a loaded machine
                Assert.True(comm.activateCommunication(3000));

                ODXCommJob job = comm.createCommJob("LIN_DetectBaudrate");
                Assert.True(job.IsExecuteAble);
                job.addSetParam("Baudrates", new[] { 19200, 9600 });
                job.addSetParam_String("TestMessage", "B2 05");
                ODXJobResult missing = job.execute(); // IgnoreUnsupportedBaudrates is not given
                Assert.NotNull(missing.Error);

                job.addSetParam_Bool("IgnoreUnsupportedBaudrates", false);
                ODXJobResult r = job.execute();
                Assert.Null(r.Error);
                Assert.Equal(100.0, job.JobProgressPercent);
                Assert.Equal(19200, comm.getProtComParamInfo("Baudrate").WorkValue);
                Assert.Equal(new byte[] { 0xB2, 0x05 }, peer.Received.Last());

                // With CheckForUselessParams on, an unknown parameter makes the job fail. An
                // unknown job name throws as soon as it is created.
                job.addSetParam("Unknown", 1);
                job.CheckForUselessParams = true;
                Assert.NotNull(job.execute().Error);
                Assert.ThrowsAny<Exception>(() => comm.createCommJob("NoSuchJob"));
            }
        }
        [Theory]
        [InlineData(Kwp2000_Protocol.Kwp2k_InitMode.FASTINIT)]
        [InlineData(Kwp2000_Protocol.Kwp2k_InitMode.NOINIT)]
        public void Kwp2000_TalksToThePeer(Kwp2000_Protocol.Kwp2k_InitMode initMode)
        {
            using (PtyPair pair = new PtyPair())
            using (KLinePeer peer = new KLinePeer(pair.PortB, 4))
            using (ODXCommSystem sys = new ODXCommSystem(OdxTests.NewLogDir(), 65536, 2, 2, 2))
            {
                peer.State[5] = new byte[] { 70 };
                ODXCommunicator comm = ProtocolTests.WithRootProtocol(sys, "Kwp2000", "StdRS232:" + pair.PortA);
                comm.setProtComParamWorkValue("InitMode", initMode);
                // A KWP2000 start request: format 0x81, target 4, source 0x0F, service 0x81. Its
                // checksum 0x15 is the low byte of the sum 0x81+0x04+0x0F+0x81 = 0x115.
                comm.setProtComParamWorkValue("StartCommRequest", new byte[] { 0x81, 0x04, 0x0F, 0x81, 0x15 });
                comm.setProtComParamWorkValue("WaitAfterWakeUp", 50);
                comm.setDrvComParamWorkValue("TxEcho_MaxInterByteTime_Min", 500);
                Assert.True(comm.activateCommunication(3000));
                Thread.Sleep(800);
                Assert.Equal(true, comm.getProtComParamInfo("InitDiagSessionOK").WorkValue);

                ODXExecuteResult r = comm.sendMessage(new byte[] { 0x50, 0x05 }, false);
                Assert.Null(r.Error);
                Assert.Equal(new byte[] { 0x90, 0x05, 70 }, r.ReceivedMsg);
                // Format 0x82 carries two data bytes. The checksum 0xEA is the low byte of
                // 0x82+0x04+0x0F+0x50+0x05. The peer answers 0x50 with 0x90.
                Assert.Equal(new byte[] { 0x82, 0x04, 0x0F, 0x50, 0x05, 0xEA }, r.SentPDU);
                // Only FASTINIT sends the start-communication message 0x81 to the peer. NOINIT
                // skips it.
                Assert.Equal(initMode == Kwp2000_Protocol.Kwp2k_InitMode.FASTINIT, peer.Received.Any(t => t.SequenceEqual(new byte[] { 0x81 })));
            }
        }
    }
}
