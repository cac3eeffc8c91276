using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.SuperGrid;
using PelteNix.Drivers;
using UIControls;
using Xunit;

namespace Views.Tests
{
    /// <summary>The traffic monitor's double-click: the service of the row, without its frame, decoded into the detail form.</summary>
    public partial class ViewsTests
    {
        [Fact]
        public void MonitorDoubleClickDecodesTheServiceOfTheRow()
        {
            var monitor = new MonitorForm(run.Services);
            monitor.Show();
            var grid = (SuperGridControl)monitor.Controls.Find("superGridControl_Traffic", true).Single();
            var buffer = (Dictionary<int, TrafficInfo>)null;
            // the heater's operating data: 4F, length, D0 31, temperature, voltage, power and the checksum
            System.Func<TrafficInfo, bool> answer = t => t.Bytes != null && t.Bytes.Length > 5 && t.Bytes[0] == 0x4F && t.Bytes[2] == 0xD0 && t.Bytes[3] == 0x31;
            Assert.True(Running.Pump(() => (buffer = grid.PrimaryGrid.Tag as Dictionary<int, TrafficInfo>) != null && buffer.Values.Any(answer), 30000));
            int row = buffer.First(t => answer(t.Value)).Key;
            var view = grid.Controls.OfType<DataGridView>().Single();
            view.FirstDisplayedScrollingRowIndex = row;
            Running.Pump(() => false, 200);
            var cell = view.GetCellDisplayRectangle(4, row, false);
            typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 2, cell.X + 5, cell.Y + 5, 0) });
            var detail = Application.OpenForms.OfType<ODXServiceDetailForm>().Single();
            var tree = detail.Controls.OfType<AdvTree>().Single();
            // the value as the user reads it, in the application's language
            Assert.Contains(tree.Nodes.Cast<Node>(), n => n.Text == "Betriebsspannung" && n.Cells[3].Text == "12,6");
            monitor.Close();
            Assert.Empty(Application.OpenForms.OfType<ODXServiceDetailForm>());
        }
    }
}
