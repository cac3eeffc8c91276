/*
 * Checks the error job against the shared simulated heater. The test seeds one stored error with
 * known coolant temperature and voltage. It reads the tester identifier and then the errors, and
 * checks the extended information, including the environment data. It then removes the error and
 * unlocks a locked heater. Each step is confirmed through the job's event and through the heater's
 * state or the parameter provider.
 */
using System.Collections.Generic;
using System.Linq;
using Business.Entities;
using Protocol.WBUS;
using Xunit;

namespace WBusJobs.Tests
{
    public class ErrorJobsTests
    {
        [Fact]
        public void ReadsClearsAndUnlocks()
        {
            var h = Heater.Instance;
            // A single stored error, 0x32, which shows up as "32h".
            h.Heater.Errors = new List<byte> { 0x32 };
            h.Heater.CoolantTemperature = 35;
            // 13000 mV is reported as "13" in the environment data.
            h.Heater.VoltageMilliVolt = 13000;
            var job = h.Job<ErrorJobs>(JobID.ErrorJobs);
            ErrorEntry extended = null;
            var removed = new List<string>();
            var unlocked = new List<string>();
            job.ExtendedErrorInformationLoaded += (s, e) => extended = e.Value;
            job.ErrorRemoved += (s, e) => removed.Add(e.Value);
            job.HeaterUnlocked += (s, e) => unlocked.Add(e.Value);
            var provider = new WBusParameterDataProvider().Instance;
            // The tester identifier is read before the errors are.
            job.IdentifierJob.GetIdentifier(IdentifierType.Tester, false);
            job.ReadErrors(false);
            Assert.True(Heater.WaitFor(() => extended != null));
            Assert.Equal("32h", extended.ErrorCode);
            // the answer's environment data (state, coolant temperature, voltage), not its SID and SubID
            Assert.Equal(new[] { "Betriebszustand = 4", "Kuehlmitteltemperatur = 35", "Betriebsspannung = 13" }, extended.Parameters.Select(p => p.ShortName + " = " + p.ShortNameValue));
            job.RemoveError();
            // Removal is reported with the text "TRUE".
            Assert.True(Heater.WaitFor(() => removed.Contains("TRUE")));
            // The provider's error list is emptied too, not only the heater's.
            Assert.Empty(provider.GetErrors());
            // The heater is locked first so that the interlock command has something to release.
            h.Heater.Locked = true;
            job.HeaterInterlock();
            Assert.True(Heater.WaitFor(() => unlocked.Contains("TRUE")));
            Assert.False(h.Heater.Locked);
        }
    }
}
