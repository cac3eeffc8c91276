/*
 * Tests the UniTimer device job against a simulated UniTimer box attached to a pseudo-terminal
 * pair. The session's communication is switched to the pair's other end. Opening a W-BUS session
 * to the box reports a wrong version, after which the test creates the UniTimer job. That job
 * reads the grouped data, one timer, the clock and the errors, and writes a timer, a sensor
 * setting and the time. Each write is checked in the box's memory. The finally block switches
 * communication back to the shared session's own line, so later tests in the collection reach the
 * heater again.
 */
using System.Collections.Generic;
using System.Linq;
using Business.Entities;
using Protocol.WBUS;
using Stubs.Peer;
using Xunit;

namespace WBusData.Tests
{
    [Collection("Session")]
    public class UniTimerTests
    {
        private readonly Session s;

        public UniTimerTests(Session session)
        {
            s = session;
        }

        [Fact]
        public void UniTimer_ReadsDataByGroup_WritesATimer_SetsTheClock_ReadsAndClearsErrors()
        {
            // the diagnosis cable on the UniTimer box: the same bus layer on another line
            using (var pty = new PtyPair())
            using (var box = new UniTimer(pty.PortB, new TimingDataList().Find(t => t.Name == DiagnosticDevice.CENTRONIC_CC).Address))
            {
                // The box listens on PortB, so the bus is pointed at PortA of the same pair.
                s.Communication.ChangeDeviceCode("StdRS232:" + pty.PortA);
                try
                {
                    // the W-BUS session on the box ends refused (version 3.9); the UniTimer job takes the box
                    Session.RunSession(out bool wrongVersion);
                    Assert.True(wrongVersion);
                    // The job ID for the 3.9 device is used because the box identified itself with
                    // that version.
                    var job = (DeviceUniTimer)TelegramDataProvider.Instance.AddJob(JobID.DeviceWBus39);
                    var read = new List<Dictionary<string, string>>();
                    job.DeviceIdentifierReceived += (o, e) => { lock (read) read.Add(e.Value.Parameters.ToDictionary(p => p.ShortName, p => p.ShortNameValue)); };
                    job.Execute();
                    // The four groups arrive one event each, in the order checked next; each event
                    // is turned into a ShortName-to-value dictionary.
                    Assert.True(Session.WaitFor(() => read.Count == 4));
                    Assert.Equal(new[] { "TIMER_BasicSettings", "TIMER_TempSelection", "TIMER_ErrorsSaved", "TIMER_Monday1" }, read.Select(r => r["Tabelle[0].ID"]));
                    read.Clear();
                    // Method name as it stands; it reads only the timer group, so exactly one
                    // event follows.
                    job.Excecute(eReadParameter.Timer);
                    Assert.True(Session.WaitFor(() => read.Count == 1));
                    Assert.Equal("30", read[0]["Tabelle[0].Wert.Startzeit.Minute"]);
                    Assert.Equal("45", read[0]["Tabelle[1].Wert.Endzeit.Minute"]);

                    // A timer entry built by hand: its ID names the table row to write, and the
                    // start and end are given as hh:mm text.
                    var timer = new LogEntry("timer");
                    timer.Parameters.Add(new LogEntryParameter { ShortName = "Tabelle[0].ID", ShortNameValue = "TIMER_Monday1", ParameterType = ParameterType.CodedValue });
                    timer.Parameters.Add(new LogEntryParameter { ShortName = "Tabelle[0].Wert.SwitchKey", ShortNameValue = "32" });
                    timer.Parameters.Add(new LogEntryParameter { ShortName = "Tabelle[0].Wert.Aktiv", ShortNameValue = "0" });
                    timer.Parameters.Add(new LogEntryParameter(ParaName.IKA_IGN_P_TIMER_START, "05:15"));
                    timer.Parameters.Add(new LogEntryParameter(ParaName.IKA_IGN_P_TIMER_END, "06:45"));
                    string writeError = null;
                    // Both handlers store the event's text, so one wait covers either outcome;
                    // success is expected to carry an empty string.
                    job.WriteErrorReceived += (o, e) => writeError = e.Value;
                    job.WriteSucceedReceived += (o, e) => writeError = e.Value;
                    job.ExecuteWrite(timer, false);
                    Assert.True(Session.WaitFor(() => writeError != null));
                    Assert.Equal("", writeError);
                    // Row 0x20 of the box holds a leading 0 followed by the start and end as
                    // hour/minute pairs: 05:15 becomes 5, 15 and 06:45 becomes 6, 45.
                    Assert.True(box.Data[0x20].SequenceEqual(new byte[] { 0, 5, 15, 6, 45 }));
                    // Reset so that the next wait only sees the result of the sensor write.
                    writeError = null;
                    job.DisableExternalWbusSensor();
                    Assert.True(Session.WaitFor(() => writeError != null));
                    // Disabling the external sensor leaves the single value 3 in row 0x11.
                    Assert.Equal(3, box.Data[0x11].Single());
                    Assert.Equal("", writeError);

                    string time = null;
                    job.ReadTimeReceived += (o, e) => time = e.Value.Parameters.Single().ShortNameValue;
                    job.ReadTime();
                    Assert.True(Session.WaitFor(() => time != null));
                    Assert.Equal("12:34:56", time);
                    job.WriteTime(7, 5);
                    // The box's own clock fields change, so this confirms the time really arrived.
                    Assert.True(Session.WaitFor(() => box.Hour == 7 && box.Minute == 5));

                    var errors = new List<ErrorEntry>();
                    job.ErrorsReaded += (o, e) => errors.Add(e.Value);
                    job.ReadErrors();
                    Assert.True(Session.WaitFor(() => errors.Count == 2));
                    // Error codes are shown in hex with an "h" suffix, in the order the box stores
                    // them.
                    Assert.Equal(new[] { "21h", "05h" }, errors.Select(e => e.ErrorCode));
                    // the box shows the stored and the current state of an error, not the causing one (its settings)
                    Assert.Equal(3, errors[0].ErrorStatus.Count);
                    job.RemoveErrors();
                    // Clearing is confirmed on the box itself by waiting until its error list is
                    // empty.
                    Assert.True(Session.WaitFor(() => box.Errors.Count == 0));
                }
                finally
                {
                    s.Communication.ChangeDeviceCode("StdRS232:" + s.Pty.PortA);
                }
            }
        }
    }
}
