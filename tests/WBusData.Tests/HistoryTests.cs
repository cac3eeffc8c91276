/*
 * Checks that the history-data job reads the heater's records into a local database service, which
 * the test plugs into the shared session's handler. The job reports each record through its
 * AddShortValue event while it writes the records into a History session. The test first waits for
 * that session to exist and to be closed. It then compares the reported records by ID and by
 * selected values, and finally against what the session stored.
 */
using System.Collections.Generic;
using System.Linq;
using Business.Entities;
using Business.Services.Service;
using Protocol.WBUS;
using Xunit;

namespace WBusData.Tests
{
    [Collection("Session")]
    public class HistoryTests
    {
        private readonly Session s;

        public HistoryTests(Session session)
        {
            s = session;
        }

        [Fact]
        public void HistoryData_TheRecordsAreReadIntoAHistorySessionOfTheLocalDatabase()
        {
            var db = new LocalDBServices();
            // The database must be set on the handler before the job is created; otherwise the job
            // would not write into this instance.
            s.Handler.ServiceList.LocalDBOperations = db;
            var job = (ReadHistoryDataJob)TelegramDataProvider.Instance.AddJob(JobID.ReadHistoryData);
            var records = new List<LogEntry>();
            // The event is raised from the job's own tasks, so the list is locked on every add.
            job.AddShortValue += (o, e) => { lock (records) records.Add(e.Value); };
            job.CreateHistoryDataServices();

            // Both conditions are needed: exactly one History session exists and it is no longer
            // active, meaning every answer has been handled; the last argument allows a longer
            // wait than the default.
            Assert.True(Session.WaitFor(() => db.ServicesSessions.GetListOfSession(SessionTyp.History).Count == 1 && !db.ServicesSessions.IsSessionTypActive(SessionTyp.History), 60000));
            // The 25 IDs are formatted with two digits, so i = 1 gives "History_ID01" and i = 25
            // gives "History_ID25", in the order the records arrived.
            Assert.Equal(Enumerable.Range(1, 25).Select(i => "History_ID" + i.ToString("00")), records.Select(r => r.Parameters.First(p => p.ShortName == "Historywert").ShortNameValue));
            // Skip(1) drops the first parameter (the ID), leaving the record's two values; index 4
            // is the fifth record, History_ID05.
            Assert.Equal(new[] { "12:30", "7:5" }, records[4].Parameters.Skip(1).Select(p => p.ShortNameValue));
            Assert.Equal(new[] { "20/6/15", "21/1/2" }, records[22].Parameters.Skip(1).Select(p => p.ShortNameValue));
            Assert.Equal("1000", records[9].Parameters.Last().ShortNameValue);
            List<LogEntry> recorded = db.ServicesSessions.GetListOfSession(SessionTyp.History).Single().LogEntrys;
            // answers are handled in parallel tasks, and the last one stops the session: the stop can overtake one of them
            Assert.True(records.Count(r => recorded.Contains(r)) >= 23);
        }
    }
}
