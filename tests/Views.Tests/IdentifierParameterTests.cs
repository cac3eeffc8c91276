using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Business.Entities;
using DevComponents.AdvTree;
using UIControls;
using Xunit;

namespace Views.Tests
{
    /// <summary>
    /// The trace rows' colours, the identifier view's activation and filter, and the parameter view's
    /// editing, on the example's running session.
    /// </summary>
    public partial class ViewsTests
    {
        /// <summary>checks or unchecks a node's box as a mouse click on it does</summary>
        private static bool Check(Node node, bool check)
        {
            return (bool)typeof(Node).GetMethod("SetCellCheck", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(node, new object[] { node.Cells[0], check ? CheckState.Checked : CheckState.Unchecked, eTreeAction.Mouse });
        }

        [Fact]
        public void TraceRowsTakeTheColoursOfSentAnswerAndInfo()
        {
            var rows = run.Views.Trace.Nodes.Cast<Node>().ToList();
            var colours = GlobalDataProvider.Instance.UserSettings.ProtocolWindowSettings.DefaultColor;
            Assert.Equal(colours.DefaultTXTextColor, rows.First(n => n.Cells[1].Text == ProtocolServiceType.Data.ToString()).Style.TextColor);
            Assert.Equal(colours.DefaultRXTextColor, rows.First(n => n.Cells[3].Text.StartsWith("4F")).Style.TextColor);
            Assert.Equal(colours.DefaultInfoTextColor, rows.First(n => n.Cells[1].Text == ProtocolServiceType.Info.ToString()).Style.TextColor);
        }

        [Fact]
        public void ActivatingAnIdentifierReadsItAndOnlyActiveShowsIt()
        {
            AdvTreeViewIdentifier view = run.Views.Identifiers;
            var nodes = view.Nodes.Cast<Node>().SelectMany(g => g.Nodes.Cast<Node>()).OfType<LogEntryParameter_IdentifierViewNode>().ToList();
            Assert.Contains(nodes, n => n.Text.EndsWith(" Kuehlmitteltemperatur"));
            Assert.DoesNotContain(nodes, n => n.Text.EndsWith(" NONE"));
            var node = nodes.First(n => n.LogEntryParameterObject.ShortName == "Kuehlmitteltemperatur");
            DateTime before = DateTime.Now;
            Assert.True(Check(node, true));
            Assert.True(node.LogEntryParameterObject.IsIdentifierActive);
            Assert.True(Running.Pump(() => TelegramDataProvider.Instance.Nodelist.ToList().Any(e => e.ServiceShortName == "Status_Betriebsdaten_lesen" && e.Timestamp > before), 10000));
            view.CommandOnlyActive(true, "");
            Assert.True(node.Visible);
            Assert.All(nodes.Where(n => n != node), n => Assert.False(n.Visible));
            view.CommandOnlyActive(false, "");
            Assert.True(nodes.All(n => n.Visible));
            run.Views.Device.SendIdentifier(IdentifierType.Device, true); // the session's reading of all of them again
        }

        [Fact]
        public void IdentifierOfTheDeviceCheckIsNotChangedWhileThePlayerRuns()
        {
            var node = run.Views.Identifiers.Nodes.Cast<Node>().SelectMany(g => g.Nodes.Cast<Node>()).OfType<LogEntryParameter_IdentifierViewNode>().First(n => !n.Checked);
            IdentifierType type = node.LogEntryParameterObject.IdentifierType;
            node.LogEntryParameterObject.IdentifierType = IdentifierType.CallbackForCheckECU;
            GlobalDataProvider.Instance.IsApplicationInPlayerMode = true;
            try
            {
                Assert.False(Check(node, true));
                Assert.False(node.LogEntryParameterObject.IsIdentifierActive);
            }
            finally
            {
                GlobalDataProvider.Instance.IsApplicationInPlayerMode = false;
                node.LogEntryParameterObject.IdentifierType = type;
            }
        }
    }
}
