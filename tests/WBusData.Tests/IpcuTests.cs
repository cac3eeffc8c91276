/*
 * Drives the IPCU job against the shared session's simulated heater. After Execute, the job wakes
 * the device and reads its settings repeatedly, raising ReadSettingsChecked for each read. The
 * test then makes three writes in turn: PWM settings, LIN settings and the defaults. For each, it
 * waits for the write acknowledgement and then for two further reads, so the status it checks
 * reflects that write. StopJob in the finally block ends the read loop even when an assertion
 * fails.
 */
using System.Collections.Generic;
using System.Linq;
using Business.Entities;
using Protocol.IPCU;
using Protocol.WBUS;
using Xunit;

namespace WBusData.Tests
{
    [Collection("Session")]
    public class IpcuTests
    {
        private readonly Session s;

        public IpcuTests(Session session)
        {
            s = session;
        }

        [Fact]
        public void IPCU_WakesUpReadsTheSettingsInALoopAndWritesPwmLinAndDefaults()
        {
            var job = (WTT_IPCUJob)TelegramDataProvider.Instance.AddJob(JobID.DeviceWBusIPCU);
            var reads = new List<IPCUStatus>();
            var writes = new List<bool>();
            int wakeUps = 0;
            job.WakeUpChecked += (o, e) => wakeUps++;
            job.ReadSettingsChecked += (o, e) => { lock (reads) reads.Add(e); };
            job.WriteSettingsChecked += (o, e) => { lock (writes) writes.Add(e.Value); };
            // The helper waits until at least n statuses have arrived and returns the newest. The
            // events come from the job's thread, which is why the list is locked both for the
            // count and for Last().
            System.Func<int, IPCUStatus> read = n => { Assert.True(Session.WaitFor(() => { lock (reads) return reads.Count >= n; })); lock (reads) return reads.Last(); };
            try
            {
                job.Execute();
                // Two reads prove that the loop repeats rather than reading once.
                IPCUStatus status = read(2);
                Assert.Equal(Function.Default, status.OperationMode);
                Assert.Equal(new[] { 50, 200 }, new[] { status.DutyCycle, status.Frequency });
                Assert.True(status.IsLin);

                job.WriteIPCUSettings(40, 300, 9.5f, Function.PWM_Heigh);
                Assert.True(Session.WaitFor(() => { lock (writes) return writes.Count >= 1; }));
                // Waiting for two reads beyond the current count skips any read that may have
                // started before the write took effect.
                status = read(reads.Count + 2);
                Assert.Equal(Function.PWM, status.OperationMode);
                Assert.Equal(new[] { 40, 300 }, new[] { status.DutyCycle, status.Frequency });
                Assert.Equal(9.5f, status.Voltage);

                job.WriteLINSettings(12.5f);
                Assert.True(Session.WaitFor(() => { lock (writes) return writes.Count >= 2; }));
                status = read(reads.Count + 2);
                Assert.Equal(Function.Lin, status.OperationMode);
                Assert.Equal(12.5f, status.FanVoltage);
                Assert.False(status.IsError);

                // The defaults the job writes depend on the IPCU's part number, which is why it is
                // set first; this number leads to the 30 % / 400 / 8 V, 24 V, non-LIN values
                // checked below.
                s.Heater.Ipcu.PartNumber = 5012019;
                job.WriteIPCUDefaults();
                Assert.True(Session.WaitFor(() => { lock (writes) return writes.Count >= 3; }));
                status = read(reads.Count + 2);
                Assert.Equal(Function.PWM, status.OperationMode);
                Assert.Equal(new[] { 30, 400 }, new[] { status.DutyCycle, status.Frequency });
                Assert.Equal(8f, status.Voltage);
                Assert.True(status.IsIpcu24 && !status.IsLin);
                Assert.All(writes, Assert.True);
                // Wake-ups repeat along with the read loop, so after all these reads there are at
                // least eight.
                Assert.True(wakeUps >= 8);
            }
            finally
            {
                // The session is shared by the whole collection, so the loop has to stop here;
                // otherwise it would keep using the bus during later tests.
                job.StopJob();
            }
        }
    }
}
