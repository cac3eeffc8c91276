/*
 * Runs the CO2 calibration job through a full cycle against the shared simulated heater. It writes
 * and reads the calibration factor, then starts a warm calibration and polls its status until the
 * device is ready. It then writes a warm factor and finishes, and afterwards starts and aborts
 * another calibration. Each step is confirmed through the job's events and the heater's stored CO2
 * factor. Event counters are used so that each wait can tell the first report apart from the
 * second.
 */
using Business.Entities;
using Protocol.WBUS;
using Xunit;

namespace WBusJobs.Tests
{
    public class CO2CalibrationJobTests
    {
        [Fact]
        public void ReadsWritesAndRunsTheWarmCalibration()
        {
            var h = Heater.Instance;
            var job = h.Job<CO2CalibrationJob>(JobID.CO2Calibration);
            int factors = 0, ready = 0, started = 0, aborted = 0;
            bool? deviceReady = null;
            string notReady = null;
            job.CO2FactorReceived += (s, e) => factors++;
            job.ReadyForCalibration += (s, e) => ready++;
            job.CO2WarmCalibrationStarted += (s, e) => started++;
            job.CO2WarmCalibrationDeviceState += (s, e) => deviceReady = e.Value;
            job.CO2WarmCalibrationAborted += (s, e) => aborted++;
            job.NotReadyForCalibration += (s, e) => notReady = e.Value;
            // The write is queued before the read, so the read returns the new factor and ready
            // becomes 1.
            job.WriteCO2CalibrationFactor(90);
            job.ReadCO2Calibration();
            Assert.True(Heater.WaitFor(() => factors == 1 && ready == 1));
            Assert.Equal(90, h.Heater.CO2[0]);
            job.StartCO2WarmCalibration();
            job.ReadCO2CalibrationStatus();
            // The first status after starting reports the device as not yet ready.
            Assert.True(Heater.WaitFor(() => started == 1 && deviceReady == false));
            job.ReadCO2CalibrationStatus();
            // A second poll is needed to see the device ready.
            Assert.True(Heater.WaitFor(() => deviceReady == true));
            job.WriteCO2WarmCalibrationFactor(95);
            job.FinishCO2WarmCalibration(true);
            // Finishing with true stores the warm factor, raises ready a second time and returns
            // the heater's warm state to -1.
            Assert.True(Heater.WaitFor(() => ready == 2 && h.Heater.CO2WarmState == -1));
            Assert.Equal(95, h.Heater.CO2[0]);
            job.StartCO2WarmCalibration();
            job.AbortCO2Calibration();
            // The abort only surfaces through the following status read.
            job.ReadCO2CalibrationStatus();
            Assert.True(Heater.WaitFor(() => aborted == 1));
            // a warm factor while the heater is not ready is refused
            job.WriteCO2WarmCalibrationFactor(99);
            Assert.True(Heater.WaitFor(() => notReady != null));
            // The refused warm factor leaves the earlier 95 in place.
            Assert.Equal(95, h.Heater.CO2[0]);
        }
    }
}
