/*
 * Checks the on/off job against the shared simulated heater. One test switches the heater on in
 * each mode and checks the acknowledgements, the telegrams the heater received and the heater's
 * state. It then waits for the keep-alive and switches off. The other test checks that a locked
 * heater refuses an order, and that orders needing the Security Access Mode send nothing without
 * the dongle. Heater.Instance clears the received telegrams, so Got only sees this test's traffic.
 */
using System.Collections.Generic;
using Business.Entities;
using Protocol.WBUS;
using Xunit;

namespace WBusJobs.Tests
{
    public class OnOffJobTests
    {
        [Fact]
        public void SwitchesOnInEachModeKeepsAliveAndOff()
        {
            var h = Heater.Instance;
            // Unlocked so that the orders are accepted; the refusal test below sets Locked itself.
            h.Heater.Locked = false;
            var job = h.Job<OnOffJob>(JobID.OnOffJob);
            var acknowledged = new List<string>();
            job.RXReceived += (s, e) => { lock (acknowledged) acknowledged.Add(e.Value); };
            // Four timed orders, plus two on/off orders, OnCold and OnTemp, make the eight
            // acknowledgements awaited below.
            foreach (OnOffJob.OrdersWithTime order in new[] { OnOffJob.OrdersWithTime.NonDominant, OnOffJob.OrdersWithTime.Cool, OnOffJob.OrdersWithTime.SupHeat, OnOffJob.OrdersWithTime.UPFA })
                job.On(order, false);
            job.On(OnOffJob.OrdersWithOnOff.Boost, true);
            job.On(OnOffJob.OrdersWithOnOff.Save, true);
            job.OnCold();
            job.OnTemp(false, 22);
            Assert.True(Heater.WaitFor(() => { lock (acknowledged) return acknowledged.Count == 8; }));
            // OnTemp(false, 22) sends its order with 59 and the temperature 22.
            Assert.True(h.Got(0x27, 59, 22));
            Assert.True(h.Heater.Boost && h.Heater.Economy);
            // TempAndMode sends the mode together with 30 and 20 in one 0x2A telegram, as the
            // check below shows.
            job.TempAndMode(0x21, 30, 20);
            job.On(OnOffJob.OrdersWithTime.PreHeat, false);
            // The PreHeat order leaves mode 0x21 active with on-time 59.
            Assert.True(Heater.WaitFor(() => h.Heater.Order == 0x21 && h.Heater.OrderOnTime == 59));
            Assert.True(h.Got(0x2A, 0x21, 30, 20));
            // the order is kept alive every 10 s
            Assert.True(Heater.WaitFor(() => h.Got(0x44, 0x21, 1)));
            job.Off();
            // Off clears the heater's order back to 0.
            Assert.True(Heater.WaitFor(() => h.Heater.Order == 0));
        }

        [Fact]
        public void RefusedOrderRaisesNak_SamOrdersNeedTheDongle()
        {
            var h = Heater.Instance;
            var job = h.Job<OnOffJob>(JobID.OnOffJob);
            OnOffEventArgs nak = null;
            job.NAKReceived += (s, e) => nak = e;
            // A locked heater refuses the order, which the job raises as a NAK.
            h.Heater.Locked = true;
            job.On(OnOffJob.OrdersWithTime.PreHeat, true);
            Assert.True(Heater.WaitFor(() => nak != null));
            h.Heater.Locked = false;
            // EMV and this mode go under the Security Access Mode, whose key needs the dongle: nothing is sent
            job.On(OnOffJob.OrdersWithTime.EMV, false);
            job.TempAndMode(0x29, 30, 20);
            // The absence of a telegram cannot be waited for, so the test sleeps for a fixed time
            // and then checks that neither telegram arrived.
            System.Threading.Thread.Sleep(1500);
            Assert.False(h.Got(0x29, 59) || h.Got(0x2A, 0x29, 30, 20));
        }
    }
}
