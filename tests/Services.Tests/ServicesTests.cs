/*
 * These xUnit facts drive the services layer end to end: the ODX database services with the
 * simulator tree model and its conformance checker, the local session store that records telegram
 * traffic and writes the protocol log, and the mail service. They share process-wide state that
 * each test sets before use: the GlobalDataProvider and TelegramDataProvider singletons, the
 * working directory, and environment variables that steer the peer programs. Much of the work runs
 * on other threads, so results are polled with WaitUntil before they are asserted. Order matters:
 * the database is opened before a layer is chosen or services are built from it, and the checker
 * gets its database services before the model starts checking.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Business.Entities;
using Business.Entities.Datenbank;
using Business.Jobs;
using Business.Services;
using Business.Services.Link;
using Business.Services.Service;
using Stubs.Peer;
using Xunit;

namespace Services.Tests
{
    /// <summary>
    /// 014's services over the bus layer, the session store, the simulator model and the mail
    /// </summary>
    public class ServicesTests
    {
        /// <summary>
        /// Polls the condition up to 100 times with 50 ms between polls, so it waits about five
        /// seconds at most. On timeout it returns quietly, and the assertion that follows reports
        /// the failure.
        /// </summary>
        private static void WaitUntil(Func<bool> condition)
        {
            // The condition is tested before each sleep, so one that already holds returns at once
            // without sleeping.
            for (int i = 0; i < 100 && !condition(); i++)
                Thread.Sleep(50);
        }

        [Fact]
        public void DatabaseServices_BuildSimulatorServices_AndTheTreeModelChecksThemAgainstTheDatabase()
        {
            // UserSettings lives on a shared singleton, so a fresh instance keeps settings left by
            // an earlier test from leaking in.
            GlobalDataProvider.Instance.UserSettings = new UserSettings();
            // A new directory under the temp path, named with a hyphen-free GUID, becomes the
            // working directory, so files written relative to it land in a fresh folder for each
            // run.
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "asam" + Guid.NewGuid().ToString("N"))).FullName;
            // The nested usings dispose the services before the pair, so the port the database
            // holds open is released before the pair is torn down.
            using (PtyPair pair = new PtyPair())
            using (ASAMDatabaseServices services = new ASAMDatabaseServices(new JobHandler()))
            {
                // The connection string is "StdRS232:" followed by the path of the pair's port A.
                // The heater layer is chosen only after the database is open.
                services.OpenODXDatabase(BusLayerTests.OdxFile, "StdRS232:" + pair.PortA);
                services.ChangeDiagnosticLayer("Heater");
                Assert.Equal("Heater", services.CurrentDiagLayerName);
                // This only checks for a non-null result, so an empty port list also passes.
                Assert.NotNull(services.GetCOMPorts());
                // the USB adapter stand-in on the other line of the pair
                Environment.SetEnvironmentVariable("WUSB_LINE", pair.PortB);
                // The expected single entry depends on WUSB_LINE, which was just pointed at the
                // pair's port B.
                Assert.Equal(new[] { "0 4711" }, services.GetUSBPorts());
                // Environment variables are process-wide, so this one is cleared at once to keep
                // it out of other tests.
                Environment.SetEnvironmentVariable("WUSB_LINE", null);

                // a simulator service from the bytes of a request: the request and the database's answers
                string name;
                Exception error;
                // The request bytes are matched against the open database. A null error marks
                // success, and the service carries the database's positive and negative responses
                // for that request.
                DiagnosticService service = services.ConvertAnyODXMessageToDiagnosticService(new byte[] { 0x50, 0x05 }, out name, out error);
                Assert.Null(error);
                Assert.Equal("ReadTemp", service.Name);
                // The built request keeps exactly the bytes it was made from.
                Assert.Equal(new byte[] { 0x50, 0x05 }, service.ListOfRequests.Single().Message);
                Assert.Equal(new[] { "PR_ReadTemp" }, service.ListOfPositiveResponses.Select(r => r.Name));
                Assert.Equal(new[] { "NR_Read" }, service.ListOfNAKResponses.Select(r => r.Name));

                // the tree model hands the service to the conformance checker, which checks it asynchronously
                BaseServiceOdxDatabaseConformancyChecker checker = BaseServiceOdxDatabaseConformancyChecker.GetBaseServiceOdxDatabaseConformancyChecker();
                checker.DatabaseServices = services;
                int processed = 0;
                // The handler runs on the checker's side and stores the processed count in a
                // captured local, which WaitUntil then reads.
                checker.QueuedItemsProcessed += (s, e) => processed = e.Value;
                DiagnosticServiceTreeViewModel model = new DiagnosticServiceTreeViewModel();
                model.AddDiagnosticService(service);
                // With one service added, queuing the checks returns 1.
                Assert.Equal(1, model.InitiateConformanceChecking());
                // The test waits for both the processed count and the response's impediment text
                // before it reads any conformance result.
                WaitUntil(() => processed > 0 && !string.IsNullOrEmpty(service.ListOfPositiveResponses.Single().OdxConformanceImpediment));
                Assert.True(service.ListOfRequests.Single().OdxConformant);
                Assert.Equal(1, model.Statistics.ConformantRequests);
                // the positive answer built from the request alone lacks the request's id: not conformant, so neither is the service
                Assert.False(service.ListOfPositiveResponses.Single().OdxConformant);
                // ConformantRequests is 1 yet the percentage is 0.0, so the percentage does not
                // follow from the request count alone.
                Assert.Equal(0.0, model.Statistics.ConformantPercentage);

                // a message too short to be checked
                string impediment;
                // The reason for the failed check comes back through the out parameter, and the
                // next line requires it to be non-empty.
                Assert.False(checker.IsConformant(new RequestService { MessagePDU = new byte[] { 0xF4, 0x01, 0xF5 } }, out impediment));
                Assert.NotEmpty(impediment);

                // the simulator project: saved and loaded again
                string project = Path.GetTempFileName();
                new FileIOServices.SimulatorFileIO(model).SaveSimulatorProject(model.ListOfDiagnosticServices, project);
                // The loaded result is cast to List<DiagnosticService>. Any other runtime type
                // would throw InvalidCastException here.
                List<DiagnosticService> loaded = (List<DiagnosticService>)new FileIOServices.SimulatorFileIO(model).LoadSimulatorProject(project);
                Assert.Equal("ReadTemp", loaded.Single().Name);
            }
        }

        [Fact]
        public void LocalDB_RecordsTrafficIntoSessions_WritesTheProtocolLog_AndSnapshotsAReport()
        {
            // The settings are replaced before the log path is set, so the path goes into the
            // settings the LocalDBServices below will see.
            GlobalDataProvider.Instance.UserSettings = new UserSettings();
            string log = Path.GetTempFileName();
            GlobalDataProvider.Instance.UserSettings.GlobalSettings.Protocolllogfile = log;
            LocalDBServices db = new LocalDBServices();

            // Starting a protocol recording opens exactly one active session, which is read back
            // on the next line.
            db.Start(SessionTyp.Protocol);
            Session session = db.ServicesSessions.ListOfActiveSessions.Single();
            LogEntry read = new LogEntry("ReadTemp") { ProtocolType = ProtocolServiceType.Reply, ServiceMsg = new byte[] { 0xD0, 0x05, 70 } };
            // The entry goes through the TelegramDataProvider singleton, and recording happens off
            // this thread, hence the wait below.
            TelegramDataProvider.Instance.Add(read);
            // without a dongle a Powerbox entry is recorded, but not written to the file
            LogEntry box = new LogEntry("PowerboxRead") { ProtocolType = ProtocolServiceType.Powerbox };
            TelegramDataProvider.Instance.Add(box);
            // The wait covers both entries, since both are recorded into the session even though
            // only one is written to the log.
            WaitUntil(() => session.LogEntrys.Contains(read) && session.LogEntrys.Contains(box));
            // An entry reaching the session does not show it has reached the log file, so a fixed
            // pause comes before the file is read.
            Thread.Sleep(300);
            string text = File.ReadAllText(log);
            // The message bytes are written as hex after the name: D0, 05 and decimal 70 appear as
            // "D0 05 46".
            Assert.Contains("ReadTemp D0 05 46", text);
            Assert.DoesNotContain("PowerboxRead", text);
            Assert.Contains(read, db.ServicesLogEntrys.ListOfLogEntrys);
            // Deleting through the log entry service also removes the entry from the session that
            // holds it, as the next assertion checks.
            Assert.True(db.ServicesLogEntrys.DeleteLogEntry(box));
            Assert.DoesNotContain(box, session.LogEntrys);

            // paused: nothing is recorded; started again: the same session goes on
            db.Pause(SessionTyp.Protocol);
            // The entry is added while recording is paused. Later the test checks that it never
            // reached the session.
            LogEntry whilePaused = new LogEntry("ReadTemp");
            TelegramDataProvider.Instance.Add(whilePaused);
            db.Start(SessionTyp.Protocol);
            // Assert.Same requires the very same session instance, not a new one, after the
            // restart.
            Assert.Same(session, db.ServicesSessions.ListOfActiveSessions.Single());
            db.Stop(SessionTyp.Protocol);
            Assert.Empty(db.ServicesSessions.ListOfActiveSessions);
            Assert.Same(session, read.SessionEntrys.Single()); // the sessions at insert time, not the active list
            Assert.DoesNotContain(whilePaused, session.LogEntrys);
            // A stopped session leaves the active list but can still be found by its type.
            Assert.Same(session, db.ServicesSessions.GetListOfSession(SessionTyp.Protocol).Single());
            // UpdateSession returns the session with its new name. The third argument is not
            // checked here.
            Assert.Equal("Heater", db.ServicesSessions.UpdateSession(session, "Heater", "first run").Name);

            // a customer report: the marked parameters and the error memory at this moment
            ParameterDataProvider parameters = new ParameterDataProvider().Instance;
            // Only the CustomerReport property marks this parameter for the report. Its category
            // "Heater" comes from the DisplayParameter set on the next line.
            LogEntryParameter temp = new LogEntryParameter { ShortName = "Temp", ShortNameValue = "20", Properties = ParameterProperties.CustomerReport };
            temp.SetDisplayMode(EDisplayMode.Datenbank, new DisplayParameter { ParameterCategory = "Heater" });
            parameters.ChangeOrAddParameter(temp);
            LogEntryParameter status = new LogEntryParameter { ShortName = "Status", ShortNameValue = "1" };
            status.SetDisplayMode(EDisplayMode.History, new DisplayIdentifier());
            // ErrorStatus = { status } is a collection initializer, so status is added to the
            // existing collection instead of replacing it.
            parameters.AddErrorEntry(new ErrorEntry { ErrorCode = "12h", ErrorText = "Overheating", ErrorStatus = { status } });
            // Starting a customer-report session captures the marked parameters and the error
            // entries as they stand at this moment.
            db.Start(SessionTyp.CustomerReport);
            CostumerReport report = db.ServicesSessions.GetListOfSession(SessionTyp.CustomerReport).Single().CustomerReport;
            Assert.Equal("Heater", report.ListOfParameter.Single().Category);
            CostumerReport.Error reportedError = report.ListOfErrors.Single();
            Assert.Equal("12h", reportedError.Info);
            Assert.Equal("Overheating", reportedError.Value);
            // Each error parameter is rendered as name and value: "Status" and "1" give "Status
            // 1".
            Assert.Equal(new[] { "Status 1" }, reportedError.Parameters.Select(p => p.Name + " " + p.Value));
            Assert.True(report.IsCustomerReport);

            // Deleting returns true, and afterwards no protocol session is left to list.
            Assert.True(db.ServicesSessions.DeleteSession(session));
            Assert.Empty(db.ServicesSessions.GetListOfSession(SessionTyp.Protocol));
        }

        [Fact]
        public void Email_IsHandedToTheMailClient()
        {
            // The stub writes what the mail client received to the file named by MAPI_STUB_OUT.
            string received = Path.GetTempFileName();
            Environment.SetEnvironmentVariable("MAPI_STUB_OUT", received);
            EmailService mail = new EmailService();
            mail.AddAttachment("/tmp/report.pdf");
            mail.AddAttachment("/tmp/trace.log");
            // A return of 0 marks a mail the client accepted.
            Assert.Equal(0, mail.SendMail("Heater report", "see attachments"));
            // The attachments follow the order of the AddAttachment calls, each as a file name
            // followed by its full path.
            Assert.Equal(new[] { "subject: Heater report", "body: see attachments", "flags: 9",
                                 "attachment: report.pdf /tmp/report.pdf", "attachment: trace.log /tmp/trace.log" },
                         File.ReadAllLines(received));
            // the mail client fails (MAPI_E_FAILURE): the error is returned
            Environment.SetEnvironmentVariable("MAPI_STUB_OUT", Path.Combine(received, "none"));
            // The new output path puts "none" beneath an existing regular file, so it cannot be
            // written, and SendMail returns the client's error code 2.
            Assert.Equal(2, mail.SendMail("Heater report", "see attachments"));
        }
    }
}
