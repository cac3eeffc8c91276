/*
 * Checks three routine jobs against the shared simulated heater. The fuel-pipe fill is started and
 * then cancelled, and is confirmed through the heater's seconds counter and the translated
 * feedback. The heater test run is refused without the dongle's security access, while stopping it
 * still reaches the heater. The voltage and glow-plug calibrations report signed offsets, and the
 * heater's voltage follows the correction.
 */
using System.Collections.Generic;
using Business.Entities;
using Business.MultiLanguage;
using Business.MultiLanguage.Properties;
using Protocol.WBUS;
using Xunit;

namespace WBusJobs.Tests
{
    public class RoutineJobsTests
    {
        [Fact]
        public void FillpipeJob_FillsTheFuelLineAndCancels()
        {
            var h = Heater.Instance;
            var job = h.Job<FillpipeJob>(JobID.FillpipeJob);
            var feedback = new List<string>();
            job.Feedback += (s, e) => { lock (feedback) feedback.Add(e.Value); };
            job.FillPipe(20);
            // Both the heater's counter and the translated OK text must appear; the text is looked
            // up through Translate, so the check holds in any UI language.
            Assert.True(Heater.WaitFor(() => h.Heater.FillPipeSeconds == 20 && feedback.Contains(Translate.GetRes(() => Resource_CommonTranslation.IDS_FILLPIPE_OK))));
            job.CancelFillPipe();
            // Cancelling sets the counter back to 0 and gives the STOP feedback.
            Assert.True(Heater.WaitFor(() => h.Heater.FillPipeSeconds == 0 && feedback.Contains(Translate.GetRes(() => Resource_CommonTranslation.IDS_FILLPIPE_STOP))));
        }

        [Fact]
        public void HeaterTestRun_StartNeedsTheDonglesSecurityAccess_StopEndsTheRoutine()
        {
            var h = Heater.Instance;
            var job = h.Job<HeaterTestRun>(JobID.HeaterTestRun);
            var feedback = new List<string>();
            string stopped = null;
            job.Feedback += (s, e) => { lock (feedback) feedback.Add(e.Value); };
            job.RunHeatingTest(5);
            Assert.True(Heater.WaitFor(() => feedback.Contains(Translate.GetRes(() => Resource_CommonTranslation.IDS_SAM_NOTAVAILIBLE))));
            // The refused start never reached the heater's test state.
            Assert.False(h.Heater.TestRunning);
            // The job is taken again from the heater before stopping.
            job = h.Job<HeaterTestRun>(JobID.HeaterTestRun);
            job.TestStopped += (s, e) => stopped = e.Value;
            job.StopHeatingTest();
            // TestStopped is raised before StopHeatingTest returns, so it is checked without
            // waiting; the telegram to the heater is still awaited.
            Assert.NotNull(stopped);
            Assert.True(Heater.WaitFor(() => h.Got(0x43, 0)));
        }

        [Fact]
        public void CalibrationJobs_VoltageAndGlowplugOffsets()
        {
            var h = Heater.Instance;
            double voltageOffset = double.NaN;
            int glowplugOffset = int.MinValue;
            // corrections downward: the offsets are signed
            h.Heater.VoltageMilliVolt = 13400;
            h.Job<VoltageCalibrationJob>(JobID.VoltageCalibration).OffsetReceived += (s, e) => voltageOffset = e.Value;
            h.Job<GlowplugCalibrationJob>(JobID.GlowplugCalibration).OffsetReceived += (s, e) => glowplugOffset = e.Value;
            // Calibrating 13400 mV to 13 V gives an offset of -0.4, and the heater then reads
            // 13000 mV.
            h.Job<VoltageCalibrationJob>(JobID.VoltageCalibration).CalibrateVoltage(13);
            h.Job<GlowplugCalibrationJob>(JobID.GlowplugCalibration).CalibrateGlowplug(0.75);
            Assert.True(Heater.WaitFor(() => !double.IsNaN(voltageOffset) && glowplugOffset != int.MinValue));
            Assert.Equal(-0.4, voltageOffset, 3);
            Assert.Equal(-150, glowplugOffset);
            Assert.Equal(13000, h.Heater.VoltageMilliVolt);
        }
    }
}
