/*
 * Checks several settings jobs against the shared simulated heater: voltage thresholds, the
 * Security Access Mode, single EEPROM cells, the Telestart system level and free telegrams. Each
 * test seeds the heater's memory or flags, runs the job, waits for its event, and compares the
 * heater's memory or received telegrams. Flags and versions changed for one test are set back,
 * because the Heater instance lives for the whole process.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Business.Entities;
using Business.MultiLanguage;
using Business.MultiLanguage.Properties;
using Protocol.WBUS;
using Xunit;

namespace WBusJobs.Tests
{
    public class SettingsJobsTests
    {
        [Fact]
        public void VoltageThresholds_ReadAndWritten_OrNotSupported()
        {
            var h = Heater.Instance;
            var job = h.Job<VoltageThresholdJob>(JobID.VoltageThreshold);
            // The device job's SendVoltageCalibration is what makes the threshold job report
            // whether thresholds are supported.
            var device = h.Job<DeviceWBus40>(JobID.DeviceWBus40);
            int supported = 0, notSupported = 0;
            job.VoltageThresholdSupported += (s, e) => supported++;
            job.VoltageThresholdNotSupported += (s, e) => notSupported++;
            h.Heater.HasVoltageThresholds = true;
            device.SendVoltageCalibration();
            Assert.True(Heater.WaitFor(() => supported == 1));
            // 16.5 V with a 30 window; the heater stores the threshold in mV as 16500.
            job.CalibrateVoltageThresholdUp(16.5, 30);
            Assert.True(Heater.WaitFor(() => supported == 2));
            Assert.Equal(16500, h.Heater.OverVoltage[0]);
            Assert.Equal(30, h.Heater.VoltageTimeWindow);
            h.Heater.HasVoltageThresholds = false;
            device.SendVoltageCalibration();
            Assert.True(Heater.WaitFor(() => notSupported == 1));
            // Restored because later tests share the same heater.
            h.Heater.HasVoltageThresholds = true;
        }

        [Fact]
        public void SecurityAccessMode_LockIsSent_UnlockRefusedWithoutTheDongle()
        {
            var h = Heater.Instance;
            var sam = h.Job<SecurityAccessModeJob>(JobID.SecurityAccessModeJob);
            int deactivated = 0, notActivated = 0;
            sam.SAMDeactivated += (s, e) => deactivated++;
            sam.SAMNotActivated += (s, e) => notActivated++;
            // Without the dongle the unlock is refused with one SAMNotActivated and sends nothing;
            // the only 0x47 telegram is the lock, 47-02.
            sam.Activate("4711");
            sam.Deactivate();
            Assert.True(Heater.WaitFor(() => deactivated == 1));
            Assert.Equal(1, notActivated);
            lock (h.Heater.Received)
                Assert.Equal(new[] { "47-02" }, h.Heater.Received.Where(r => r[0] == 0x47).Select(r => BitConverter.ToString(r)).ToArray());
        }

        [Fact]
        public void EEPROMCell_ReadAndWrittenKeepingTheChecksumCell()
        {
            var h = Heater.Instance;
            // The checksum data is sent first, so the job knows which cell holds the checksum.
            h.Job<DeviceWBus40>(JobID.DeviceWBus40).SendEOLChecksumData();
            var job = h.Job<EEPROMReadWriteJob>(JobID.EEPROMReadWrite);
            var values = new List<int>();
            job.ValueReceived += (s, e) => { lock (values) values.Add(e.Value); };
            // The checksum is the last EEPROM cell.
            int checksumCell = h.Heater.Eeprom.Length - 1;
            h.Heater.Eeprom[0x10] = 0x10;
            h.Heater.Eeprom[checksumCell] = 0x80;
            job.CellRead(0x10);
            Assert.True(Heater.WaitFor(() => values.Contains(0x10)));
            job.CellWrite(0x10, 0x25);
            Assert.True(Heater.WaitFor(() => values.Contains(0x25)));
            Assert.Equal(0x25, h.Heater.Eeprom[0x10]);
            // Writing raises cell 0x10 by 0x15 (from 0x10 to 0x25), and the checksum cell rises by
            // the same amount: 0x80 + 0x15 = 0x95.
            Assert.Equal(0x95, h.Heater.Eeprom[checksumCell]);
        }

        [Fact]
        public void Telestart_ReadsAndWritesTheSystemLevel()
        {
            var h = Heater.Instance;
            h.Heater.Eeprom[0x92] = 3;
            var job = h.Job<WTT_TelestartJob>(JobID.WTT_Telestart);
            // Asking for the same ID again returns the same job, so the handlers below and the
            // later Execute share one instance.
            Assert.Same(job, h.Job<WTT_TelestartJob>(JobID.WTT_Telestart));
            int read = -1, written = -1;
            job.SystemLevelRead += (s, e) => read = e.Value;
            job.SystemLevelWrite += (s, e) => written = e.Value;
            // on a W-BUS 3.1 heater (its device job is DeviceWBus31)
            h.Heater.VersionMajor = 3;
            h.Heater.VersionMinor = 1;
            try
            {
                job.Execute();
                // Cell 0x92 holds 3 and is read as level 2.
                Assert.True(Heater.WaitFor(() => read == 2));
            }
            finally
            {
                h.Heater.VersionMajor = 4;
                h.Heater.VersionMinor = 0;
            }
            Assert.IsType<DeviceWBus31>(job.SubWBusJob);
            job.WriteSystemLevel(4);
            Assert.True(Heater.WaitFor(() => written == 4));
            // The same shift applies when writing: level 4 is stored as 5.
            Assert.Equal(5, h.Heater.Eeprom[0x92]);
        }

        [Fact]
        public void FreeTelegram_GoesOutAsTypedAndItsAnswerIsShown_WithSamNeedsTheDongle()
        {
            var h = Heater.Instance;
            var job = h.Job<TelegrammFreeInputJobs>(JobID.TelegrammFreeInput);
            LogEntry answer = null;
            var feedback = new List<string>();
            // the answer reaches the job that sent the telegram
            job.DataReceived += (s, e) => answer = e.Value;
            job.Feedback += (s, e) => { lock (feedback) feedback.Add(e.Value); };
            // Sends 0x51 0x0A from the flash adapter to the CENTRONIC_CC address; the answer
            // checked below repeats 0x0A with 0x51 turned into 0xD1 (bit 0x80 set), followed by 4,
            // 0.
            job.SendFreeTelegram(DiagnosticDevice.FLASH_ADAPTER, DiagnosticDevice.CENTRONIC_CC, new SequenceParameter { Data = new byte[] { 0x51, 0x0A } }, true);
            job.SetLogEntryInterpretation(ServiceInterpretation.Request);
            Assert.True(Heater.WaitFor(() => answer != null));
            Assert.Equal(new byte[] { 0xD1, 0x0A, 4, 0 }, answer.ServiceMsg);
            job.SamJob = h.Job<ISecurityAccessModeJob>(JobID.SecurityAccessMode);
            job.UseSam = true;
            // With UseSam set, activation needs the dongle; without it the job gives the
            // SAM-not-available feedback.
            job.SamJob.Activate(job.Name);
            Assert.True(Heater.WaitFor(() => feedback.Contains(Translate.GetRes(() => Resource_CommonTranslation.IDS_SAM_NOTAVAILIBLE))));
        }
    }
}
