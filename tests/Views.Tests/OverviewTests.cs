using System.Linq;
using DevComponents.AdvTree;
using UIControls;
using Xunit;

namespace Views.Tests
{
    /// <summary>The overview as the example joins it: bar gauges, trend lines and the device state from the operating data, LEDs from the coding.</summary>
    public partial class ViewsTests
    {
        [Fact]
        public void OverviewShowsBarsTrendLinesDeviceStateAndLeds()
        {
            AdvTree overview = run.Views.Overview;
            // Bar nodes appear only once operating data arrive, so the test waits up to 60 s for
            // them.
            Assert.True(Running.Pump(() => overview.Nodes.OfType<LogEntryParameter_OverviewBARNode>().Count() == 3, 60000));
            var voltage = overview.Nodes.OfType<LogEntryParameter_OverviewBARNode>().Single(n => n.LogEntryParameterObject.ShortName == "Betriebsspannung");
            var bar = (ParameterBar)voltage.HostedControl;
            var trend = overview.Nodes.OfType<LogEntryParameter_TrendGraphNode>().Single(n => n.LogEntryParameterObject == voltage.LogEntryParameterObject);
            // 12.6 on the bar matches 12600 mV, the value the test sets again after changing it.
            Assert.Equal(12.6, bar.Value);
            Assert.Contains("12.6", run.Views.DeviceState.Cells["cellDevstate"].Text);
            run.Heater.VoltageMilliVolt = 13100;
            // 13100 mV must appear as 13.1 on the bar and as "13.1 [V]" in the trend row once the
            // next poll has been read.
            Assert.True(Running.Pump(() => bar.Value == 13.1 && trend.Cells["Value"].Text == "13.1 [V]", 30000));
            Assert.Contains("13.1", run.Views.DeviceState.Cells["cellDevstate"].Text);
            run.Heater.VoltageMilliVolt = 12600;

            // One LED control is hosted in each cell of the LED tree's first node.
            var leds = run.Views.Leds.Nodes[0].Cells.Cast<Cell>().Select(c => (LogEntryParameter_OverviewLEDCheckBox)c.HostedControl).ToList();
            Assert.Equal(6, leds.Count);
            Assert.False(leds.Single(l => l.LogEntryParameterObject.ShortName == "SGCODE_Fahrzeuggeblaeserelais").Checked);
            var burner = leds.Single(l => l.LogEntryParameterObject.ShortName == "SGCODE_Brennermotor");
            Assert.True(burner.Checked);
            Assert.Equal("SGCODE_Brennermotor", burner.Text);
        }
    }
}
