/*
 * Tests the update-related jobs against the shared session's simulated heater, changing its
 * version and identification fields before each job runs. The flasher job repeatedly reports the
 * device name and W-BUS version. The W-BUS updater reads the identification into the parameter
 * provider. The heater updater reads its identifiers, writes EOL data in block-transfer mode, and
 * refuses heaters below W-BUS 4.1. Each test stops its job, because the session and heater are
 * shared.
 */
using System.Collections.Generic;
using System.Linq;
using Business.Entities;
using Protocol.WBUS;
using Xunit;

namespace WBusData.Tests
{
    [Collection("Session")]
    public class UpdaterTests
    {
        private readonly Session s;

        public UpdaterTests(Session session)
        {
            s = session;
        }

        /// <summary>
        /// Looks a parameter up in the provider's shared Instance and gives null when it is absent,
        /// so a wait can poll until the value appears.
        /// </summary>
        private static string Value(ParaName id)
        {
            LogEntryParameter parameter = new WBusParameterDataProvider().Instance.GetParameter(id);
            return parameter == null ? null : parameter.ShortNameValue;
        }

        [Fact]
        public void Flasher_ReadsVersionAndDeviceNameCyclically()
        {
            // Minor version 0 makes the heater report W-BUS 4.0, which the job shows as 40.
            s.Heater.VersionMinor = 0;
            var job = (Flasher_WBUSJob)s.Handler.AddJob(JobID.Flasher_WBUS);
            var names = new List<string>();
            var versions = new List<int>();
            job.DeviceNameChecked += (o, e) => names.Add(e.Value);
            job.WBUSVersionChecked += (o, e) => versions.Add(e.Value);
            job.Execute();
            // Waiting for two events of each kind proves the reads repeat.
            Assert.True(Session.WaitFor(() => names.Count >= 2 && versions.Count >= 2));
            job.StopJob();
            // The name comes padded, hence the Trim.
            Assert.Equal("THERMO40", names[0].Trim());
            Assert.Equal(40, versions[0]);
        }

        [Fact]
        public void UpdaterWBus_ReadsTheIdentificationOfAVersion41Heater()
        {
            s.Heater.VersionMinor = 1;
            // The expected value at the wait is this number followed by two index digits: 9054321
            // then 1 and 2 gives "905432112".
            s.Heater.EolIdentNumber = 9054321;
            s.Heater.SoftwareIdentNumber = 9011111;
            var job = (Updater_WBUSJob)s.Handler.AddJob(JobID.Updater_WBUS);
            job.Execute();
            // the answers' values without their SID and SubID (the EOL ident number with its two indices)
            Assert.True(Session.WaitFor(() => Value(ParaName.SoftwareIdentnummer) == "9011111" && Value(ParaName.WbusEOLIdentnummer) == "905432112"));
            job.StopJob();
        }

        [Fact]
        public void Updater_ReadsTheIdentifiersThenWritesTheEOLDataWithoutSAM()
        {
            s.Heater.VersionMinor = 1;
            // Byte 6 of the hardware/firmware data is reported as WBT_FirmwareVersion, which is
            // checked as "9" below.
            s.Heater.HardwareFirmware[6] = 9;
            var job = (WTT_UpdaterJob)s.Handler.AddJob(JobID.UpdateHeater);
            Dictionary<ParaName, LogEntryParameter> identifiers = null;
            // An empty dictionary is ignored, so the wait ends only on a report that actually
            // contains identifiers.
            job.IdentifiersReceived += (o, e) => { if (e.Value.Count > 0) identifiers = e.Value; };
            job.Execute();
            Assert.True(Session.WaitFor(() => identifiers != null));
            // Both sides are sorted, so the check is that the identifiers received match the job's
            // required list exactly, whatever their order.
            Assert.Equal(job.RequiredIdentifiers.OrderBy(i => i), identifiers.Keys.OrderBy(i => i));
            Assert.Equal("9", identifiers[ParaName.WBT_FirmwareVersion].ShortNameValue);
            Assert.Equal("124", new WBusParameterDataProvider().Instance.GetParameter(ParaName.WBT_DSPA_AnalogInputName1_HexByte_U_1with0_1V).ShortNameValue);

            // the SAM key needs the dongle (absent): the EOL data go in the block-transfer mode
            byte[] data = { 0xA1, 0xA2, 0xA3 };
            bool? success = null;
            job.UpdateSuccess += (o, e) => success = true;
            job.UpdateHasFailed += (o, e) => success = false;
            // Cleared under its lock so that the check at the end only sees telegrams sent during
            // the update.
            lock (s.Heater.Received)
                s.Heater.Received.Clear();
            job.PerformUpdate(new List<FileContentTransferObject> { new FileContentTransferObject { Address = 0x20, Data = data } });
            // Success is reported before the heater leaves block mode, so the wait needs both
            // before the EEPROM can be compared.
            Assert.True(Session.WaitFor(() => success.HasValue && !s.Heater.InBlockMode));
            Assert.True(success.Value);
            // The three bytes land at EEPROM offset 0x20, the address given in the transfer
            // object.
            Assert.Equal(data, s.Heater.Eeprom.Skip(0x20).Take(3));
            lock (s.Heater.Received)
                Assert.DoesNotContain(s.Heater.Received, r => r[0] == 0x48);
            job.StopJob();
        }

        [Fact]
        public void Updater_RefusesAHeaterBelowWBus41()
        {
            // Minor version 0 means W-BUS 4.0, below the 4.1 the updater requires.
            s.Heater.VersionMinor = 0;
            var job = (WTT_UpdaterJob)s.Handler.AddJob(JobID.UpdateHeater);
            bool wrong = false;
            job.WrongWBUSVersionReceived += (o, e) => wrong = true;
            job.Execute();
            Assert.True(Session.WaitFor(() => wrong));
            job.StopJob();
        }
    }
}
