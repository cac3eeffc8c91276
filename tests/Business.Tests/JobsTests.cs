/*
 * Exercises the job handler end to end on one shared fixture: a test job collects the answers
 * routed to it and counts service-change callbacks. The handler's outgoing telegrams are captured
 * into a blocking queue, and answers are injected through the delegate the handler fills in. The
 * single test runs in sequence: send-loop ordering, answer routing with init and error handling,
 * then trace replay by a player job and seeking. Each step relies on state left by the previous
 * one (queued services, subscribed events, the auto-answering handler), so the blocks must keep
 * their order. The finally block stops communication and disposes the handler.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Business.Entities;
using Business.Jobs;
using Xunit;

namespace Business.Tests
{
    /// <summary>
    /// A job as the protocol parts write them: it queues telegrams and names an action per answer.
    /// </summary>
    class IdentifierJob : AbstractJob
    {
        /// <summary>
        /// Filled by the "Kennung" action with each answer routed to this job, so the test can
        /// block until one arrives.
        /// </summary>
        public readonly BlockingCollection<LogEntry> Answers = new BlockingCollection<LogEntry>();

        /// <summary>
        /// Starts at zero and gains one count per OnServiceChanged call; the test later waits on it
        /// twice, so two callbacks must have happened by then.
        /// </summary>
        public readonly SemaphoreSlim Handled = new SemaphoreSlim(0);

        public IdentifierJob() : base(JobID.Identifier)
        {
            // The map links the service short name "Kennung" to Answers.Add; answers to other
            // names find no entry here.
            Actions = new Dictionary<string, Action<LogEntry>> { { "Kennung", Answers.Add } };
        }

        public override void OnServiceChanged()
        {
            Handled.Release();
        }
    }

    public class JobsTests
    {
        readonly JobHandler handler;
        readonly IdentifierJob job = new IdentifierJob();
        /// <summary>
        /// Every telegram the handler raises through DiagnosticServiceReadyToSent lands here, and
        /// Next takes them in order.
        /// </summary>
        readonly BlockingCollection<LogEntry> sent = new BlockingCollection<LogEntry>();
        /// <summary>
        /// Left null here and assigned by AddDiagnosticServiceReceivedHandler through the ref
        /// parameter; invoking it simulates an answer arriving.
        /// </summary>
        EventHandler<DiagnosticServiceEventArgs> received;

        public JobsTests()
        {
            // Global settings get fresh defaults before the handler is built, so each test
            // instance starts from the same settings.
            GlobalDataProvider.Instance.UserSettings = new UserSettings();
            handler = new JobHandler();
            handler.AddJob(job);
            // Registers the three service names used below with null values; the test only ever
            // refers to these names.
            foreach (var name in new[] { "Kennung", "Status", "Version" })
                handler.AvailableServices[name] = null;
            handler.DiagnosticServiceReadyToSent += (s, e) => sent.Add(e.DiagnosticService);
            // The communication (009) hands received answers to the handler this way.
            handler.AddDiagnosticServiceReceivedHandler(ref received);
        }

        /// <summary>
        /// Fails the test if no telegram arrives within 5000 ms, so a stalled send loop shows as an
        /// assertion failure rather than a hang.
        /// </summary>
        LogEntry Next()
        {
            LogEntry entry;
            Assert.True(sent.TryTake(out entry, 5000));
            return entry;
        }

        /// <summary>
        /// The reply matches the request by short name, job ID and job GUID and points back to it
        /// through ReferenceLogEntry; the type defaults to a normal response.
        /// </summary>
        static LogEntry Answer(LogEntry request, ProtocolServiceType type = ProtocolServiceType.RESPONSE)
        {
            return new LogEntry(request.ServiceShortName) { JobID = request.JobID, JobGUID = request.JobGUID, ProtocolType = type, ReferenceLogEntry = request, Message = "Timeout" };
        }

        [Fact]
        public void SendLoopRoutesAnswersDetectsInitAndReplaysATrace()
        {
            try
            {
                // Queued entries go out one per tick: Job before Diagnostic before Cyclic, the
                // cyclic one again and again.
                var cyclic = new LogEntry("Status") { SendIntervall = ServiceSendIntervall.Cyclic };
                var single = new LogEntry("Version") { SendIntervall = ServiceSendIntervall.Single, JobID = JobID.Identifier };
                var jobEntry = new LogEntry("Kennung") { SendIntervall = ServiceSendIntervall.Medium, JobID = JobID.Identifier };
                handler.ServiceList.AddService(cyclic);
                handler.ServiceList.AddService(single);
                handler.ServiceList.AddService(jobEntry);
                handler.SetCommunicationState(PlayerState.STARTED);
                // Queued as cyclic, single, jobEntry but sent as jobEntry, single, cyclic, cyclic:
                // the single entry goes out once, the cyclic one repeats.
                Assert.Equal(new[] { jobEntry, single, cyclic, cyclic }, new[] { Next(), Next(), Next(), Next() });
                handler.SetCommunicationState(PlayerState.STOPPED);
                // After STOPPED the list is empty, so the requeue check below counts up from zero.
                Assert.Equal(0, handler.ServiceList.Count);

                // Answers reach the owning job's action; the answer to LastServiceForInit ends
                // the initialisation; a protocol error is reported and the request repeated.
                var init = new ManualResetEventSlim();
                job.InitComplete += (s, e) => init.Set();
                // Must be set before the answer is injected, since the answer to this short name
                // is what raises InitComplete.
                handler.LastServiceForInit = "Kennung";
                received(this, new DiagnosticServiceEventArgs(Answer(jobEntry)));
                Assert.True(init.Wait(5000));
                LogEntry answer;
                Assert.True(job.Answers.TryTake(out answer, 5000));
                Assert.Equal("Kennung", answer.ServiceShortName);
                var error = new ManualResetEventSlim();
                job.CommunicationErrorReceived += (s, e) => error.Set();
                received(this, new DiagnosticServiceEventArgs(Answer(single, ProtocolServiceType.PROTOCOL_ERROR)));
                Assert.True(error.Wait(5000));
                // Polled for up to 5000 ms: the repeated request becomes the list's only entry and
                // is the same instance as single.
                Assert.True(SpinWait.SpinUntil(() => handler.ServiceList.Count == 1, 5000));
                Assert.Same(single, handler.ServiceList.GetServiceByServiceShortName("Version"));
                // Two OnServiceChanged calls are expected by now; && short-circuits, so a first
                // timeout fails without a second wait.
                Assert.True(job.Handled.Wait(5000) && job.Handled.Wait(5000));
                // Clears queued services and drains stale sent telegrams so the replay asserts see
                // only trace entries.
                handler.ServiceList.RemoveAllSevices();
                while (sent.TryTake(out answer)) { }

                // A recorded trace is replayed entry by entry, each sent when the previous one
                // was answered, until it ends.
                var start = DateTime.Today.AddHours(9);
                // Three entries one second apart from 9:00, all owned by the identifier job; the
                // timestamps are used for seeking by time at the end.
                var trace = new[] { "Kennung", "Status", "Version" }.Select((n, i) => new LogEntry(n) { JobID = JobID.Identifier, Timestamp = start.AddSeconds(i) }).ToList();
                var player = (PlayerJob)handler.AddJob(new PlayerJob(JobID.Player));
                // When the data provider asks for a job by ID, the handler's AddJob result is
                // written back into the event argument.
                TelegramDataProvider.Instance.JobAdded += (s, e) => e.Value = handler.AddJob((JobID)e.Value);
                var stopped = new ManualResetEventSlim();
                player.PlayerStopped += (s, e) => stopped.Set();
                player.SetListOfLogEntries(trace);
                // From here on every sent telegram is answered at once, which lets the player move
                // on to its next entry.
                handler.DiagnosticServiceReadyToSent += (s, e) => received(this, new DiagnosticServiceEventArgs(Answer(e.DiagnosticService)));
                player.RepeatRecord = true;
                player.Start();
                Assert.Equal(trace, new[] { Next(), Next(), Next() });
                // With RepeatRecord the trace starts again from the beginning.
                Assert.Same(trace[0], Next());
                // Reset so the wait below can only be satisfied by a stop raised after this point.
                stopped.Reset();
                player.RepeatRecord = false;
                // Turning RepeatRecord off mid-run lets the current pass finish with the last two
                // entries, after which PlayerStopped fires and the state is STOP.
                Assert.Equal(trace.Skip(1), new[] { Next(), Next() });
                Assert.True(stopped.Wait(5000));
                Assert.Equal(PlayerJob.PlayerJobState.STOP, player.CurrentPlayerState);

                // Seeking pauses and queues the rest of the trace under the job that owns it.
                player.SetNewLogEntryByIndex(1);
                Assert.Equal(PlayerJob.PlayerJobState.PAUSE, player.CurrentPlayerState);
                // Index 1 leaves Status and Version queued, and Version carries the identifier
                // job's GUID.
                Assert.Equal(2, handler.ServiceList.Count);
                Assert.Equal(job.JobGUID, handler.ServiceList.GetServiceByServiceShortName("Version").JobGUID);
                // Seeking to 9:00:02 leaves only the entry with that timestamp, Version, queued.
                player.SetNewTimestamp(start.AddSeconds(2));
                Assert.Equal(1, handler.ServiceList.Count);
            }
            finally
            {
                // Runs even when an assertion fails, so the send loop stops and the handler is
                // released.
                handler.SetCommunicationState(PlayerState.Stop);
                handler.Dispose();
            }
        }
    }
}
