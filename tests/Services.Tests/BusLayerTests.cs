using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Business.Entities;
using Business.Jobs;
using DataAccess.ASAMCommunication.Service;
using PelteNix.Drivers;
using PelteNix.Protocols.Frames;
using Stubs.Peer;
using Xunit;

namespace Services.Tests
{
    /// <summary>
    /// 009's bus layer on a job handler, over the real StdRS232 driver on a pseudo-terminal, the K-Line peer
    /// (address 4) at the other end
    /// </summary>
    public class BusLayerTests
    {
        internal static readonly string OdxFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PelteNixData", "Test.odx");

        /// <summary>a job of the program's kind: queues telegrams, asks for speed and layer changes, gets its answers</summary>
        internal sealed class ProbeJob : AbstractJob
        {
            public readonly List<LogEntry> Answers = new List<LogEntry>();

            public ProbeJob() : base(JobID.Unknown)
            {
                Actions = new Dictionary<string, Action<LogEntry>> { { "ReadTemp", e => { lock (Answers) Answers.Add(e); } } };
            }

            public bool Queue(LogEntry entry) { return AddLogEntryToServiceList(entry); }
            public void Baud(Baudrate baudrate) { OnBaudrateChanged(baudrate, false); }
            public void Layer(int wbusVersion) { OnDiagnosticLayerChanged(wbusVersion); }
        }

        internal sealed class Bus : IDisposable
        {
            public readonly PtyPair Pair = new PtyPair();
            public readonly KLinePeer Peer;
            public readonly JobHandler Handler = new JobHandler();
            public readonly ASAMCommunication Asam;
            public readonly List<LogEntry> Received = new List<LogEntry>();

            /// <summary>the database from the file, or (layer given) from two streams with the heater's layer renamed</summary>
            public Bus(string layer = null)
            {
                Peer = new KLinePeer(Pair.PortB, 4);
                Peer.State[5] = new byte[] { 70 };
                // the comm system logs into the current directory: one of its own for each
                Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "asam" + Guid.NewGuid().ToString("N"))).FullName;
                Asam = new ASAMCommunication(Handler);
                Asam.DiagnosticServiceReceived += (s, e) => { lock (Received) Received.Add(e.DiagnosticService); };
                if (layer == null)
                {
                    Asam.OpenODXDatabase(OdxFile, "StdRS232:" + Pair.PortA);
                    Asam.ChangeDiagnosticLayer("Heater");
                }
                else
                {
                    string odx = File.ReadAllText(OdxFile).Replace("<SHORT-NAME>Heater</SHORT-NAME>", "<SHORT-NAME>" + layer + "</SHORT-NAME>");
                    Asam.OpenODXDatabase("streamed", "StdRS232:" + Pair.PortA, new MemoryStream(System.Text.Encoding.UTF8.GetBytes(odx)),
                                         File.OpenRead(Path.Combine(Path.GetDirectoryName(OdxFile), "TestSpec.odx-c")));
                }
                // W-BUS framing: one header byte (source<<4|target), 8E1
                Asam.Communicator.setProtComParamWorkValue("AddressFormat", SimpleKLine_PFrame.AddressFormat.ONE_BYTE);
                Asam.Communicator.setProtComParamWorkValue("Parity", 'E');
            }

            public LogEntry WaitFor(Func<LogEntry, bool> match)
            {
                for (int i = 0; i < 100; i++)
                {
                    lock (Received)
                    {
                        LogEntry e = Received.FirstOrDefault(match);
                        if (e != null)
                            return e;
                    }
                    Thread.Sleep(50);
                }
                return null;
            }

            public void Dispose()
            {
                Asam.Dispose();
                Handler.Dispose();
                Peer.Dispose();
                Pair.Dispose();
            }
        }

        [Fact]
        public void Link_OpensAndClosesWithTheWBusAndKLineSettings()
        {
            using (Bus bus = new Bus())
            {
                Assert.True(bus.Asam.IsCommunicationReadyToStart);
                Assert.Equal("Heater", bus.Asam.CurrentDiagLayerName);
                Assert.Equal("StdRS232:" + bus.Pair.PortA, bus.Asam.CurrentDeviceCode);
                // the heater's addresses and timings from the device table
                Assert.Equal((byte)4, bus.Asam.Communicator.getProtComParamInfo("TargetAddress").WorkValue);
                Assert.Equal((byte)0xF, bus.Asam.Communicator.getProtComParamInfo("SourceAddress").WorkValue);

                bus.Asam.eProtocolType = ProtocolType.WBus;
                bus.Asam.ActivateCommunicator();
                Assert.True(bus.Asam.IsCommunicatorActive);
                Assert.Equal(30, bus.Asam.Communicator.getProtComParamInfo("T1").WorkValue);
                Assert.Equal(75, bus.Asam.Communicator.getDrvComParamInfo("DriverReceiveDelay").WorkValue);
                Assert.Equal(3, bus.Asam.Communicator.getProtComParamInfo("ErrorRepetitions").WorkValue);
                bus.Asam.DeactivateCommunicator();
                Assert.False(bus.Asam.IsCommunicatorActive);

                bus.Asam.eProtocolType = ProtocolType.KLine;
                bus.Asam.ActivateCommunicator();
                Assert.True(bus.Asam.IsCommunicatorActive);
                Assert.Equal(300, bus.Asam.Communicator.getDrvComParamInfo("DriverReceiveDelay").WorkValue);
                bus.Asam.DeactivateCommunicator();
                Assert.False(bus.Asam.IsCommunicatorActive);
            }
        }

        [Fact]
        public void Communication_SendsQueuedServicesAndRawTelegrams_AndHandsTheAnswersBack()
        {
            using (Bus bus = new Bus())
            {
                ProbeJob job = (ProbeJob)bus.Handler.AddJob(new ProbeJob());
                bus.Asam.ActivateCommunication();
                Assert.Equal(PlayerState.STARTED, bus.Asam.CurrentPlayerState);

                // a service by its ODX name, queued by a job, sent by the send loop; the answer reaches the job
                Assert.True(job.Queue(new LogEntry("ReadTemp") { SendIntervall = ServiceSendIntervall.Diagnostic }));
                for (int i = 0; i < 100 && job.Answers.Count == 0; i++)
                    Thread.Sleep(50);
                LogEntry answer = job.Answers.Single();
                Assert.Equal(ProtocolServiceType.Reply, answer.ProtocolType);
                Assert.Equal(new byte[] { 0xD0, 0x05, 70 }, answer.ServiceMsg);
                Assert.Equal("20", answer.Parameters.Single(p => p.ShortName.EndsWith("Temp")).ShortNameValue);

                // a raw telegram, sent with the addresses of the devices it names
                bus.Asam.SendAndReceiveService(new LogEntry("raw") { ServiceMsg = new byte[] { 0x50, 0x05 }, SourceType = DiagnosticDevice.FLASH_ADAPTER, DeviceType = DiagnosticDevice.HEATER });
                Assert.Equal(new byte[] { 0xD0, 0x05, 70 }, bus.WaitFor(e => e.ShortName == "raw" && e.ProtocolType == ProtocolServiceType.ExpInfo).ServiceMsg);
                // to a device that is not on the line (Telestart, address 3) nobody answers
                bus.Asam.SendAndReceiveService(new LogEntry("nobody") { ServiceMsg = new byte[] { 0x50, 0x05 }, SourceType = DiagnosticDevice.FLASH_ADAPTER, DeviceType = DiagnosticDevice.Telestart });
                Assert.NotNull(bus.WaitFor(e => e.ShortName == "nobody" && e.ProtocolType == ProtocolServiceType.SessionTimeout));
                Assert.Equal((byte)4, bus.Asam.Communicator.getProtComParamInfo("TargetAddress").WorkValue);

                // free telegram input: an entry whose job already runs goes out as it is
                Assert.True(job.Queue(new LogEntry("ReadTemp") { ServiceMsg = new byte[] { 0x50, 0x06 }, CyclicRunning = true, SendIntervall = ServiceSendIntervall.Diagnostic }));
                Assert.NotNull(bus.WaitFor(e => e.ProtocolType == ProtocolServiceType.Data && e.ServiceMsg.SequenceEqual(new byte[] { 0x50, 0x06 })));

                bus.Asam.DeactivateCommunication();
                Assert.Equal(PlayerState.STOPPED, bus.Asam.CurrentPlayerState);
                Assert.False(bus.Asam.IsCommunicatorActive);
            }
        }
    }
}
