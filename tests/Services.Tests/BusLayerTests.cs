/*
 * Runs the program's communication layer, ASAMCommunication on a JobHandler, against a simulated
 * K-Line device. Bus joins the two ends of a pseudo-terminal, with the StdRS232 driver on one end
 * and a KLinePeer on the other, and opens Test.odx either from the file or from edited text.
 * ProbeJob exposes the protected job hooks so tests can queue telegrams and request speed and
 * layer changes. Answers arrive on other threads, so the shared lists are locked and the tests
 * wait with bounded polling loops or timeouts. Each Bus is disposed at the end of its using block.
 */
using System;
using System.Collections.Concurrent;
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
            /// <summary>
            /// Read by the test thread while the ReadTemp action adds to it, so every access locks
            /// the list.
            /// </summary>
            public readonly List<LogEntry> Answers = new List<LogEntry>();

            public ProbeJob() : base(JobID.Unknown)
            {
                // Actions maps a service name to the handler for its answers; only ReadTemp
                // answers are kept.
                Actions = new Dictionary<string, Action<LogEntry>> { { "ReadTemp", e => { lock (Answers) Answers.Add(e); } } };
            }

            /// <summary>
            /// Returns whether the job's service list accepted the entry; the tests assert true.
            /// </summary>
            public bool Queue(LogEntry entry) { return AddLogEntryToServiceList(entry); }
            public void Baud(Baudrate baudrate) { OnBaudrateChanged(baudrate, false); }
            public void Layer(int wbusVersion) { OnDiagnosticLayerChanged(wbusVersion); }
        }

        internal sealed class Bus : IDisposable
        {
            /// <summary>
            /// PortA goes into the driver's device code, and the peer listens on PortB.
            /// </summary>
            public readonly PtyPair Pair = new PtyPair();
            public readonly KLinePeer Peer;
            public readonly JobHandler Handler = new JobHandler();
            public readonly ASAMCommunication Asam;
            public readonly List<LogEntry> Received = new List<LogEntry>();

            /// <summary>
            /// Filled by the ODXDatabaseErrors event; the faulty-database test expects exactly one
            /// report.
            /// </summary>
            public readonly List<PelteNix.ODXData.ODXDatabase.DbReadResult> DatabaseErrors = new List<PelteNix.ODXData.ODXDatabase.DbReadResult>();

            /// <summary>the database from the file, or (edit given) from two streams, the ODX text edited</summary>
            public Bus(Func<string, string> edit = null)
            {
                Peer = new KLinePeer(Pair.PortB, 4);
                // The peer holds 70 as the value for Id 5, so a ReadTemp request 50 05 is answered
                // with D0 05 46, which the database shows as 20.
                Peer.State[5] = new byte[] { 70 };
                // the settings the program loads at start
                GlobalDataProvider.Instance.UserSettings = new UserSettings();
                // the comm system logs into the current directory: one of its own for each
                Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "asam" + Guid.NewGuid().ToString("N"))).FullName;
                Asam = new ASAMCommunication(Handler);
                // Both events are subscribed before the database is opened, so reports raised
                // during the open are recorded.
                Asam.DiagnosticServiceReceived += (s, e) => { lock (Received) Received.Add(e.DiagnosticService); };
                Asam.ODXDatabaseErrors += (s, e) => DatabaseErrors.Add(e.Value);
                if (edit == null)
                {
                    // The file open is followed by an explicit choice of "Heater". The streamed
                    // branch chooses no layer, and the layer test then finds "SimpleKLine"
                    // current.
                    Asam.OpenODXDatabase(OdxFile, "StdRS232:" + Pair.PortA);
                    Asam.ChangeDiagnosticLayer("Heater");
                }
                else
                {
                    string odx = edit(File.ReadAllText(OdxFile));
                    Asam.OpenODXDatabase("streamed", "StdRS232:" + Pair.PortA, new MemoryStream(System.Text.Encoding.UTF8.GetBytes(odx)),
                                         File.OpenRead(Path.Combine(Path.GetDirectoryName(OdxFile), "TestSpec.odx-c")));
                }
                // W-BUS framing: one header byte (source<<4|target), 8E1
                Asam.Communicator.setProtComParamWorkValue("AddressFormat", SimpleKLine_PFrame.AddressFormat.ONE_BYTE);
                // These work values are set only after the database is open; Parity 'E' gives the
                // even parity of 8E1.
                Asam.Communicator.setProtComParamWorkValue("Parity", 'E');
            }

            /// <summary>
            /// Polls Received under its lock up to 100 times, 50 ms apart (about 5 s), and returns
            /// the first match. On timeout it returns null, so a caller that reads a member of the
            /// result fails at that point.
            /// </summary>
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
                // Disposed from the top of the stack down: the communication layer, its job
                // handler, then the peer and the pty pair that both use.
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

                // The protocol type must be set before activation, because activation applies that
                // type's settings: the receive delay is 75 for WBus and 300 for KLine.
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
                // AddJob returns the job as its base type, hence the cast.
                ProbeJob job = (ProbeJob)bus.Handler.AddJob(new ProbeJob());
                bus.Asam.ActivateCommunication();
                Assert.Equal(PlayerState.STARTED, bus.Asam.CurrentPlayerState);

                // a service by its ODX name, queued by a job, sent by the send loop; the answer reaches the job
                Assert.True(job.Queue(new LogEntry("ReadTemp") { SendIntervall = ServiceSendIntervall.Diagnostic }));
                // Polls for about 5 s, until the job's ReadTemp action has stored an answer.
                for (int i = 0; i < 100 && job.Answers.Count == 0; i++)
                    Thread.Sleep(50);
                LogEntry answer = job.Answers.Single();
                Assert.Equal(ProtocolServiceType.Reply, answer.ProtocolType);
                // The reply carries the bytes the peer builds from its State for Id 5.
                Assert.Equal(new byte[] { 0xD0, 0x05, 70 }, answer.ServiceMsg);
                Assert.Equal("20", answer.Parameters.Single(p => p.ShortName.EndsWith("Temp")).ShortNameValue);

                // a raw telegram, sent with the addresses of the devices it names
                bus.Asam.SendAndReceiveService(new LogEntry("raw") { ServiceMsg = new byte[] { 0x50, 0x05 }, SourceType = DiagnosticDevice.FLASH_ADAPTER, DeviceType = DiagnosticDevice.CENTRONIC_CC });
                Assert.Equal(new byte[] { 0xD0, 0x05, 70 }, bus.WaitFor(e => e.ShortName == "raw" && e.ProtocolType == ProtocolServiceType.ExpInfo).ServiceMsg);
                // to a device that is not on the line (Telestart, address 3) nobody answers
                bus.Asam.SendAndReceiveService(new LogEntry("nobody") { ServiceMsg = new byte[] { 0x50, 0x05 }, SourceType = DiagnosticDevice.FLASH_ADAPTER, DeviceType = DiagnosticDevice.Telestart });
                Assert.NotNull(bus.WaitFor(e => e.ShortName == "nobody" && e.ProtocolType == ProtocolServiceType.SessionTimeout));
                // After raw sends to other devices, the target address is back at the heater's 4.
                Assert.Equal((byte)4, bus.Asam.Communicator.getProtComParamInfo("TargetAddress").WorkValue);

                // free telegram input: an entry whose job already runs goes out as it is
                Assert.True(job.Queue(new LogEntry("ReadTemp") { ServiceMsg = new byte[] { 0x50, 0x06 }, CyclicRunning = true, SendIntervall = ServiceSendIntervall.Diagnostic }));
                // The entry is sent with its own bytes, 50 06, and the send is reported as a Data
                // entry.
                Assert.NotNull(bus.WaitFor(e => e.ProtocolType == ProtocolServiceType.Data && e.ServiceMsg.SequenceEqual(new byte[] { 0x50, 0x06 })));

                // Deactivating the communication stops the player and also the communicator.
                bus.Asam.DeactivateCommunication();
                Assert.Equal(PlayerState.STOPPED, bus.Asam.CurrentPlayerState);
                Assert.False(bus.Asam.IsCommunicatorActive);
            }
        }

        [Fact]
        public void JobRequests_ChangeBaudrateAndLayer()
        {
            // Layer(4) looks for the layer named WBUS_4, so the edited text renames Heater to that
            // name.
            using (Bus bus = new Bus(odx => odx.Replace("<SHORT-NAME>Heater</SHORT-NAME>", "<SHORT-NAME>WBUS_4</SHORT-NAME>")))
            {
                ProbeJob job = (ProbeJob)bus.Handler.AddJob(new ProbeJob());
                Assert.Equal("SimpleKLine", bus.Asam.CurrentDiagLayerName);
                job.Layer(4);
                Assert.Equal("WBUS_4", bus.Asam.CurrentDiagLayerName);
                // After the layer change, the handler finds ReadTemp among the available services.
                Assert.True(bus.Handler.DiagServiceAvailible("ReadTemp"));

                // not a USB adapter: the K-Line driver takes the new speed
                job.Baud(Baudrate.BR_19200);
                // The cast to KLine_Driver gives access to its Baudrate.
                Assert.Equal(19200, ((KLine_Driver)bus.Asam.Communicator.Protocol.Driver).Baudrate);
            }
        }

        [Theory]
        [InlineData(null, "communication: Nichts empfangen", "")]
        [InlineData(new byte[] { 0xD0, 0x06, 70 }, "protocol: Der Wert eines MATCHING-REQUEST-PARAM stimmt nicht mit dem aus der RequestMessage überein. " +
            "(ParamName=Id, Wert-Ist=06, Wert-Soll=05, ODXParam=Id, ParentElement=ODXResponse(\"PR_ReadTemp\":PR_ReadTemp))", "4F 04 D0 06 46 DB")]
        public void CommunicationErrors_RepeatTheTelegram_ReachTheJob_AndStopTheLinkWithTheAnswerInTheStatusBar(byte[] answer, string error, string status)
        {
            // a silent device, a faulty answer: the job hears of each, sends the telegram again, and when the retries run
            // out the handler stops and the status bar shows the answer
            using (Bus bus = new Bus())
            {
                ProbeJob job = (ProbeJob)bus.Handler.AddJob(new ProbeJob());
                var errors = new List<string>();
                job.CommunicationErrorReceived += (s, e) => { lock (errors) errors.Add("communication: " + e.Value); };
                job.ProtocolErrorReceived += (s, e) => { lock (errors) errors.Add("protocol: " + e.Value); };
                // A BlockingCollection lets the test thread wait for status text raised on another
                // thread.
                var text = new BlockingCollection<string>();
                bus.Asam.StatusBarTextChanged += (s, e) => text.Add(e.Value);
                // The Answerer replaces the peer's own answer with the fixed bytes of the case,
                // whatever the request.
                bus.Peer.Answerer = data => answer;
                bus.Asam.ActivateCommunication();
                Assert.True(job.Queue(new LogEntry("ReadTemp") { SendIntervall = ServiceSendIntervall.Diagnostic }));
                string shown;
                // Waits up to 30 s; the text arrives once the retries have run out.
                Assert.True(text.TryTake(out shown, 30000));
                Assert.Equal(status, shown);
                Assert.Equal(PlayerState.STOPPED, bus.Asam.CurrentPlayerState);
                lock (errors)
                    Assert.Equal(Enumerable.Repeat(error, 3), errors);
                lock (bus.Received)
                    Assert.Equal(3, bus.Received.Count(e => e.ProtocolType == ProtocolServiceType.Data && e.ServiceMsg.SequenceEqual(new byte[] { 0x50, 0x05 })));
            }
        }

        [Fact]
        public void Player_ReplaysEveryRequestOfARecordedTrace()
        {
            // recorded: four telegrams of a job, as the bus layer reports them sent
            LogEntry value = new LogEntry("ReadValue"), write = new LogEntry("WriteState");
            // The parameters are given as text. The sends recorded below show Id 7 built as 50 07
            // and State ON as 50 06 01.
            value.Parameters.Add(new LogEntryParameter { ShortName = "Id", ShortNameValue = "7" });
            write.Parameters.Add(new LogEntryParameter { ShortName = "State", ShortNameValue = "ON" });
            List<LogEntry> trace;
            using (Bus bus = new Bus())
            {
                ProbeJob job = (ProbeJob)bus.Handler.AddJob(new ProbeJob());
                bus.Asam.ActivateCommunication();
                foreach (LogEntry request in new[] { new LogEntry("ReadTemp"), value, write, new LogEntry("ReadTemp") })
                {
                    request.SendIntervall = ServiceSendIntervall.Diagnostic;
                    Assert.True(job.Queue(request));
                }
                // Waits until four entries other than Data have arrived, one result per request,
                // and then keeps only the Data entries, the telegrams actually sent.
                Assert.True(SpinWait.SpinUntil(() => { lock (bus.Received) return bus.Received.Count(e => e.ProtocolType != ProtocolServiceType.Data) == 4; }, 10000));
                lock (bus.Received)
                    trace = bus.Received.Where(e => e.ProtocolType == ProtocolServiceType.Data).ToList();
            }

            // replayed in another session: each telegram when the one before is answered, every one of them
            using (Bus bus = new Bus())
            {
                bus.Handler.AddJob(new ProbeJob());
                PlayerJob player = (PlayerJob)bus.Handler.AddJob(new PlayerJob(JobID.Player));
                var stopped = new ManualResetEventSlim();
                player.PlayerStopped += (s, e) => stopped.Set();
                bus.Asam.ActivateCommunication();
                // The trace is handed over before Start. PlayerStopped is awaited for up to 30 s.
                player.SetListOfLogEntries(trace);
                player.Start();
                Assert.True(stopped.Wait(30000));
                lock (bus.Peer.Received)
                    Assert.Equal(new[] { new byte[] { 0x50, 0x05 }, new byte[] { 0x50, 0x07 }, new byte[] { 0x50, 0x06, 1 }, new byte[] { 0x50, 0x05 } }, bus.Peer.Received);
            }
        }

        [Fact]
        public void Database_InterpretsAndChecksBytes_SwitchesAtRunTime_AndFeedsTheMonitor()
        {
            using (Bus bus = new Bus())
            {
                // InterpretService identifies PR_ReadTemp from the response bytes alone.
                Assert.Equal("PR_ReadTemp", bus.Asam.InterpretService(new byte[] { 0xD0, 0x05, 70 }).RequestResponse.ShortName);
                Assert.True(bus.Asam.IsRequest(new byte[] { 0x50, 0x05 }));
                Assert.False(bus.Asam.IsRequest(new byte[] { 0xD0, 0x05, 70 }));
                string error;
                Assert.True(bus.Asam.IsOdxConformant(new byte[] { 0x50, 0x05 }, out error));
                // 99 01 matches no service, so the check returns false and fills the error text.
                Assert.False(bus.Asam.IsOdxConformant(new byte[] { 0x99, 0x01 }, out error));
                Assert.NotEmpty(error);
                // InterpreteResponseMsg takes the service name and returns log parameters, with
                // Temp shown as "20".
                Assert.Equal("20", bus.Asam.InterpreteResponseMsg("ReadTemp", new byte[] { 0xD0, 0x05, 70 }).Single(p => p.ShortName.EndsWith("Temp")).ShortNameValue);
                // coded 250 lies outside the database's constraint: marked so, with no value
                LogEntryParameter outside = bus.Asam.InterpreteResponseMsg("ReadTemp", new byte[] { 0xD0, 0x05, 250 }).Single(p => p.ShortName.EndsWith("Temp"));
                Assert.Equal(PelteNix.ODXData.ODXConstraints.Validity.NOT_VALID, outside.OdxValidity);
                Assert.Equal(LogEntryParameter.ValueType.ConstraintViolation, outside.ShortNameValueType);
                Assert.Equal(string.Empty, outside.CodedValue);
                Assert.False(bus.Asam.HasODXDatabaseErrors);

                // the monitor gets the traffic while it listens
                List<TrafficInfo> traffic = new List<TrafficInfo>();
                // TelegramDataProvider.Instance is static, so this handler stays attached after
                // the test ends.
                TelegramDataProvider.Instance.TrafficInfoReceived += (s, e) => { lock (traffic) traffic.Add(e.TrafficInfo); };
                bus.Asam.TrafficChanged += (s, e) => { };
                bus.Asam.ActivateCommunication();
                bus.Asam.SendAndReceiveService(new LogEntry("raw") { ServiceMsg = new byte[] { 0x50, 0x05 }, SourceType = DiagnosticDevice.FLASH_ADAPTER, DeviceType = DiagnosticDevice.CENTRONIC_CC });
                lock (traffic) Assert.Contains(traffic, t => t.Type == TrafficType.TRAFFIC_IN);

                // another adapter while the link is up: the link comes up again on it
                using (PtyPair other = new PtyPair())
                using (KLinePeer otherPeer = new KLinePeer(other.PortB, 4))
                {
                    // The device code changes while the link is up, and the communicator is active
                    // again on the new port. The communication is deactivated inside the inner
                    // using, while the new pty and its peer still exist.
                    bus.Asam.ChangeDeviceCode("StdRS232:" + other.PortA);
                    Assert.Equal("StdRS232:" + other.PortA, bus.Asam.CurrentDeviceCode);
                    Assert.True(bus.Asam.IsCommunicatorActive);
                    bus.Asam.DeactivateCommunication();
                }
            }

            // a faulty database: its errors are reported even with no one listening for the database itself
            using (Bus bus = new Bus(odx => odx.Replace("ID-REF=\"RQ_ReadEntries\"", "ID-REF=\"RQ_Missing\"")))
            {
                // The edited request reference RQ_Missing makes ReadEntries unavailable, and the
                // open reports this once.
                Assert.True(bus.Asam.HasODXDatabaseErrors);
                Assert.Contains("Heater.ReadEntries", bus.DatabaseErrors.Single().UnavailableServices);
            }
        }
    }
}
