/*
 * Tests the W-BUS protocol layer against the simulated heater that WBusHost supplies through its
 * Heater, Communication and Handler members. Session opens the W-BUS session lazily and only once.
 * It first runs the session against a heater reporting version 3.3, keeps the refusal flag and
 * stops that job. It then runs it again against version 4.0 and keeps the resulting job. xUnit
 * gives WBusTests one shared Session, and each test calls Open() to reach that job. The tests then
 * check job creation, request telegrams built through the ODX database, session start-up,
 * identification, operating-data identifiers and IPCU telegrams.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Business.Entities;
using Business.MultiLanguage;
using Protocol.IPCU;
using Protocol.WBUS;
using Protocol.WBUS.Properties;
using Tests;
using Xunit;

namespace WBus.Tests
{
    /// <summary>The host's set-up, with the W-BUS session opened once: first against W-BUS 3.3 (refused), then against 4.0.</summary>
    public sealed class Session : WBusHost
    {
        /// <summary>
        /// The 4.0 session job that every Open() call returns; it stays null until the first call
        /// has run both sessions.
        /// </summary>
        private WTT_WBUSJob session;
        private bool opened;

        /// <summary>the session first ran against a heater of W-BUS 3.3 and was refused</summary>
        public bool OldVersionRefused { get; private set; }

        /// <summary>
        /// The first call runs the two sessions in order, and every later call returns the same job
        /// without talking to the heater again.
        /// </summary>
        public WTT_WBUSJob Open()
        {
            // Concurrent callers wait here until the first caller has finished both runs, so none
            // of them sees a half-opened session.
            lock (this)
            {
                if (!opened)
                {
                    opened = true;
                    Communication.ActivateCommunication();
                    // The heater reports 3.3 for the first run, which the session is expected to
                    // refuse.
                    Heater.VersionMinor = 3;
                    Heater.VersionMajor = 3;
                    // The flag that RunSession hands back through its out parameter becomes
                    // OldVersionRefused, which the session test asserts is true.
                    WTT_WBUSJob refused = RunSession(out bool wrong);
                    OldVersionRefused = wrong;
                    // The refused job is stopped before the heater switches to 4.0 and the second
                    // run starts.
                    refused.StopJob();
                    Heater.VersionMajor = 4;
                    Heater.VersionMinor = 0;
                    session = RunSession(out wrong);
                }
                return session;
            }
        }
    }

    /// <summary>
    /// xUnit creates one Session for this class and passes it to the constructor, so all tests
    /// share the opened session and the handler's jobs.
    /// </summary>
    public class WBusTests : IClassFixture<Session>
    {
        private readonly Session s;

        public WBusTests(Session session)
        {
            s = session;
        }

        [Fact]
        public void JobHandler_CreatesJobsById_ReusesLiveJob_AliasReachesSameJob()
        {
            // AddJob builds a job from its ID. A second request for the same ID returns the same
            // live instance, and the IDENTIFIERJOB alias reaches that instance too.
            var identifier = s.Handler.AddJob(JobID.Identifier);
            Assert.IsType<IdentifierJob>(identifier);
            Assert.Same(identifier, s.Handler.AddJob(JobID.Identifier));
            Assert.Same(identifier, s.Handler.AddJob(JobID.IDENTIFIERJOB));
            // Other IDs give jobs of their own types, and COMPONENTJOB maps to ComponentTestJob.
            Assert.IsType<SecurityAccessModeJob>(s.Handler.AddJob(JobID.SecurityAccessMode));
            Assert.IsType<ComponentTestJob>(s.Handler.AddJob(JobID.COMPONENTJOB));
        }

        [Fact]
        public void ServiceList_BuildsRequestTelegramsThroughTheOdxDatabase()
        {
            // The service entry becomes a telegram through the ODX database: SID 0x51 followed by
            // one data byte.
            LogEntry version = s.Handler.WBUSServiceCollection.mode51.WBusVersion();
            Assert.Equal(new byte[] { 0x51, 0x0A }, s.Communication.ConvertLogEntryToODXService(version).getRequestMsg());
            // EEPROM address 0x0012 is sent high byte first after SID 0x32, so the telegram is
            // 0x32 0x00 0x12.
            LogEntry eeprom = s.Handler.WBUSServiceCollection.mode32.EEPROMRead(0x0012);
            Assert.Equal(new byte[] { 0x32, 0x00, 0x12 }, s.Communication.ConvertLogEntryToODXService(eeprom).getRequestMsg());
        }

        [Fact]
        public void Session_ReadsVersionChoosesLayerAndCompletesInit_OldVersionIsRefused()
        {
            // Open() returns the shared session; if another test already opened it, no new run
            // takes place.
            WTT_WBUSJob session = s.Open();
            Assert.True(s.OldVersionRefused);
            Assert.True(session.InitializationSucceeded);
            // Version 4.0 is held as the number 40 (4 × 10 + 0), while the data provider shows it
            // as the text "4.0".
            Assert.Equal(40, session.WBusVersion);
            Assert.IsType<DeviceWBus40>(session.SubWBusJob);
            Assert.Equal("WBUS_40", s.Communication.CurrentDiagLayerName);
            Assert.Equal("4.0", new WBusParameterDataProvider().Instance.GetParameter(ParaName.ParameterCC_WBusVersion).ShortNameValue);
        }

        [Fact]
        public void Identification_ReadsTheHeatersIdentityIntoTheDataProvider()
        {
            WTT_WBUSJob session = s.Open();
            // The cast holds because the 4.0 session chose DeviceWBus40 as its sub-job.
            var device = (DeviceWBus40)session.SubWBusJob;
            string name = null;
            // The device name comes back through an event; the other identification values arrive
            // only in the shared data provider.
            device.DeviceNameChecked += (o, e) => name = e.Value;
            device.SendDeviceName();
            device.SendCostumerIdentnumber();
            device.SendDeviceIdentNumber();
            device.SendDevicenumber(false);
            device.SendDeviceDate(false);
            var provider = new WBusParameterDataProvider().Instance;
            // The answers arrive asynchronously, so the test waits until the name and all three
            // provider parameters are present before asserting on any of them.
            Assert.True(Session.WaitFor(() => name != null && provider.GetParameter(ParaName.WbusHeizgeraetHerstelldatum) != null && provider.GetParameter(ParaName.WbusSteuergeraeteIdentnummer) != null && provider.GetParameter(ParaName.WbusPruefstandkennung) != null));
            Assert.Equal("THERMO40", name.Trim());
            // the answer's values, without its SID and SubID
            Assert.Equal("15/6/20", provider.GetParameter(ParaName.WbusHeizgeraetHerstelldatum).ShortNameValue);
            Assert.Equal("9012345", provider.GetParameter(ParaName.WbusSteuergeraeteIdentnummer).ShortNameValue);
            // the serial number, a byte field, as its hex digits
            Assert.Equal("1234567890", provider.GetParameter(ParaName.WbusSeriennummer)?.ShortNameValue);
            // The component-test list in the shared provider must contain the burner motor,
            // compared by its translated name.
            Assert.Contains(provider.GetComponentTests(), c => c.ShortName == Translate.GetRes(() => Resource_ODX_Database.VALUE_Komponente_Brennermotor));
        }

        [Fact]
        public void Identifiers_OperatingDataAreReadAndReported()
        {
            WTT_WBUSJob session = s.Open();
            var device = (DeviceWBus40)session.SubWBusJob;
            var updates = new List<LogEntry>();
            device.IdentifierUpdated += (o, e) => { lock (updates) updates.Add(e.Value); };
            // The device job keeps reading operating data, so changing the simulated coolant
            // temperature shows up in a later update.
            s.Heater.CoolantTemperature = 65;
            LogEntry read = null;
            // Updates are raised on another thread, so the list is locked on both sides. The test
            // searches for the first update that already carries 65, because earlier updates may
            // still hold the old value.
            Assert.True(Session.WaitFor(() => { lock (updates) return (read = updates.Find(u => u.Parameters.Any(p => p.ShortName == "Kuehlmitteltemperatur" && p.ShortNameValue == "65"))) != null; }));
            // the offered identifiers and the values read are the answers' data parameters, without SID and SubID
            Assert.Equal(new[] { "Kuehlmitteltemperatur", "Betriebsspannung", "Heizleistung" }, read.Parameters.Select(p => p.ShortName));
            Assert.Equal(new[] { "Betriebsdaten_Temperatur", "Betriebsdaten_Spannung", "Betriebsdaten_Heizleistung" }, new WBusParameterDataProvider().Instance.GetActiveIdentifier(IdentifierType.Field));
        }

        [Fact]
        public void IpcuTelegrams_AreBuiltWithTheKeysTheHandlerSets()
        {
            // IPCU services and their values are named by translated resources, so the assertions
            // compare against Translate.GetRes rather than literal text.
            ServiceListIPCU ipcu = s.Handler.IPCUServiceCollection;
            Assert.Equal(Translate.GetRes(() => Resource_ODX_Database.SERVICE_WakeUp), ipcu.WakeUp().ShortName);
            // The values come back in parameter order: 30, 400, the high-side PWM text and then 8.
            // The function passed last therefore sits third, and 8f is shown as "8".
            LogEntry pwm = ipcu.WriteIPCUSettings(30, 400, 8f, Function.PWM_Heigh);
            Assert.Equal(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Einstellungen_PWM_schreiben), pwm.ShortName);
            Assert.Equal(new[] { "30", "400", Translate.GetRes(() => Resource_ODX_Database.VALUE_PWM_HighSide), "8" }, pwm.Parameters.Select(p => p.ShortNameValue));
            // A LIN settings telegram carries exactly one parameter, the blower voltage.
            LogEntry lin = ipcu.WriteLINSettings(12.5f);
            Assert.Equal(Translate.GetRes(() => Resource_ODX_Database.PAR_GeblaeseSpannung), lin.Parameters.Single().ShortName);
        }
    }
}
