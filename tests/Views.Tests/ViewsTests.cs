using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Business.Entities;
using Business.Services.Service;
using DataAccess.ASAMCommunication.Service;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.SuperGrid;
using Example;
using Protocol.WBUS;
using Stubs.Peer;
using Tests;
using UIControls;
using Xunit;

namespace Views.Tests
{
    /// <summary>
    /// The example's views on a running W-BUS session against the heater stand-in, on the test
    /// thread: bus layer through ASAMDatabaseServices, session, identification, then the recording.
    /// </summary>
    public sealed class Running : IDisposable
    {
        public readonly PtyPair Pty = new PtyPair();
        public readonly WBusHeater Heater;
        public readonly ASAMDatabaseServices Services;
        public readonly Example.Views Views;

        public Running()
        {
            WBusHost.SetUp();
            // The heater answers on port B, at the address of the CENTRONIC_CC timing entry.
            Heater = new WBusHeater(Pty.PortB, new TimingDataList().Find(t => t.Name == DiagnosticDevice.CENTRONIC_CC).Address);
            // answers about as late as on the 2400 baud bus, so the views keep up with the endless polling even on one CPU
            Heater.AnswerDelay = 50;
            // The protocol type is set on the connection before the database is opened on it.
            Services = new ASAMDatabaseServices(new WBusJobHandler());
            var communication = (ASAMCommunication)Services.AsamConnection;
            communication.eProtocolType = ProtocolType.WBus;
            Views = new Example.Views(Services);
            Views.Show();
            // Port A is the program's side of the terminal pair.
            communication.OpenODXDatabase(GlobalDataProvider.Instance.UserSettings.CommunicationSettings.DatabasePath, "StdRS232:" + Pty.PortA);
            communication.SetTransmissionTimingData(DiagnosticDevice.CENTRONIC_CC);
            communication.ActivateCommunication();
            var session = (WTT_WBUSJob)TelegramDataProvider.Instance.AddJob(JobID.WTT_WBUS);
            bool open = false;
            // Subscribed before Execute, so an early InitComplete isn't missed.
            session.InitComplete += (s, e) => open = true;
            session.Execute();
            // The result of this wait is not checked here.
            Pump(() => open, 60000);
            Views.Device = (DeviceWBus40)session.SubWBusJob;
            Views.Device.SendDeviceName();
            Views.Device.SendDeviceState();
            // Waits until the state service has been recorded with parameters, so the recording
            // shown next already contains it.
            Pump(() => Recorded("Funktionszustand_lesen"), 30000);
            Views.ShowRecording();
            // A fixed 300 ms of message handling lets the recording's views fill.
            Pump(() => false, 300);
        }

        public static bool Recorded(string service)
        {
            // The session thread adds to this list, so readers lock it.
            lock (TelegramDataProvider.Instance.Nodelist)
                return TelegramDataProvider.Instance.Nodelist.Any(e => e.ServiceShortName == service && e.Parameters.Count > 0);
        }

        /// <summary>runs the window's messages until the condition holds or the time is up</summary>
        public static bool Pump(Func<bool> until, int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            // The condition is tested before each round, so one that already holds returns at
            // once. Pump(() => false, ms) serves as a timed wait that still handles messages: with
            // 300 ms it runs about 15 rounds of DoEvents and a 20 ms sleep.
            while (!until() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }

            // Evaluated once more, so the caller gets the condition's value at the deadline.
            return until();
        }

        public void Dispose()
        {
            Services.DeactivateCommunication();
            Services.Dispose();
            Views.Close();
            Heater.Dispose();
            Pty.Dispose();
        }
    }

    public partial class ViewsTests : IClassFixture<Running>
    {
        private readonly Running run;

        /// <summary>
        /// xUnit hands every test in the class the same Running instance.
        /// </summary>
        public ViewsTests(Running run) { this.run = run; }

        [Fact]
        public void MonitorShowsTrafficRowsAndPauses()
        {
            var monitor = new MonitorForm(run.Services);
            monitor.Show();
            var grid = (SuperGridControl)monitor.Controls.Find("superGridControl_Traffic", true).Single();
            // Waits for more than two traffic rows, then expects the newest row's cell 3 to hold a
            // value.
            Assert.True(Running.Pump(() => grid.PrimaryGrid.VirtualRowCount > 2, 10000));
            GridRow row = grid.PrimaryGrid.VirtualRows[grid.PrimaryGrid.VirtualRowCount - 1];
            Assert.NotNull(row.Cells[3].Value);
            var pause = monitor.Controls.Find("ribbonBar1", true).Single();
            ((DevComponents.DotNetBar.RibbonBar)pause).Items.Cast<DevComponents.DotNetBar.ButtonItem>().First(i => i.Name == "buttonItemPlay").RaiseClick();
            Running.Pump(() => false, 300);
            int paused = grid.PrimaryGrid.VirtualRowCount;
            Running.Pump(() => false, 1500);
            Assert.Equal(paused, grid.PrimaryGrid.VirtualRowCount);
            monitor.Close();
        }

        [Fact]
        public void TraceShowsTelegramsFiltersAndKeepsShowFlags()
        {
            TraceView trace = run.Views.Trace;
            Assert.Contains(trace.Nodes.Cast<Node>(), n => n.Cells[2].Text == "Funktionszustand_lesen");
            AdvTreeViewTracePresenter presenter = trace.Presenter;
            var gated = new LogEntry { ProtocolType = ProtocolServiceType.ECUCommunication, ServiceShortName = "x" };
            string key;
            // An ECUCommunication entry with the service name "x" must not pass CheckLogEntry.
            Assert.False(presenter.CheckLogEntry(ref gated, out key));
            LogEntry request;
            lock (TelegramDataProvider.Instance.Nodelist)
                request = TelegramDataProvider.Instance.Nodelist.First(e => e.ServiceShortName == "Funktionszustand_lesen" && e.ServicePDU != null);
            // The key matches the recorded request, whose first byte is given as xx, and
            // CheckLogEntry hands back the key that matched.
            presenter.TelegramFilter = new TelegramFilter { { "xx 03 51 07", new ColorSettings() } };
            Assert.True(presenter.CheckLogEntry(ref request, out key));
            Assert.Equal("xx 03 51 07", key);
            // The flag is written through to the user settings, so it is set back to true
            // afterwards.
            presenter.ShowTimestamp = false;
            Assert.False(GlobalDataProvider.Instance.UserSettings.ProtocolWindowSettings.ShowTimestamp);
            presenter.ShowTimestamp = true;
            // frozen with the session's telegrams in the list, then live again
            presenter.ShowTraceStatic = true;
            Assert.False(presenter.ShowTraceContinueView);
            presenter.ShowTraceContinueView = true;
        }

        [Fact]
        public void TraceWindowClosedWhileTheSessionPolls()
        {
            // The true argument allows the non-public constructor.
            var trace = (TraceView)Activator.CreateInstance(typeof(TraceView), true); // as the views make it
            trace.Presenter.SetServiceInterface(run.Services);
            trace.Presenter.ShowCommunication = true;
            var window = new Form();
            window.Controls.Add(trace);
            window.Show();
            Assert.True(Running.Pump(() => trace.Nodes.Count > 0, 10000));
            window.Close();
            // Closing the hosting form must dispose the trace view.
            Assert.True(trace.IsDisposed);
            int recorded = Recorded();
            // the polling thread hands the closed window the telegrams that follow, and the program goes on
            Assert.True(Running.Pump(() => Recorded() > recorded + 4, 20000));
        }

        private static int Recorded()
        {
            lock (TelegramDataProvider.Instance.Nodelist)
                return TelegramDataProvider.Instance.Nodelist.Count;
        }

        [Fact]
        public void ProtocolTreeLoadsMinutesAndTelegramsOnExpand()
        {
            // The first node is a ten-minute summary. Its minutes load on expand, and a minute's
            // telegrams load on its own expand.
            var tenMinutes = (LogEntryNodeSummeryTenMinute)run.Views.Protocol.Nodes[0];
            Assert.True(tenMinutes.Count > 0);
            tenMinutes.Expand();
            // Picks the first minute that has telegrams by its count or in the recorded list.
            var minute = tenMinutes.Nodes.Cast<LogEntryNodeSummeryMinute>().First(m => m.Count > 0 || TelegramDataProvider.Instance.GetLogEntriesByMinute(m.DateTime).Count > 0);
            minute.Expand();
            Assert.Contains(minute.Nodes.Cast<Node>(), n => n is LogEntryNode);
            tenMinutes.Collapse();
            // Collapsing unloads the children again.
            Assert.Equal(0, tenMinutes.Nodes.Count);
        }

        [Fact]
        public void IdentifiersInTwoGroupsAndParametersByService()
        {
            Node[] groups = run.Views.Identifiers.Nodes.Cast<Node>().ToArray();
            // The names are sorted, so the order of the groups in the tree doesn't matter.
            Assert.Equal(new[] { "Identifikationsdaten und Einstellungen", "Status und Betriebsdaten" }, groups.Select(g => g.Name).OrderBy(n => n));
            Assert.All(groups, g => Assert.NotEqual(0, g.Nodes.Count));
            AdvTreeViewParameter parameters = run.Views.Parameters;
            Assert.Contains(parameters.Nodes.Cast<Node>(), c => c.Text.StartsWith("Heizgeraet_Kennung_lesen"));
            // Without a dongle, column 3 is hidden.
            parameters.SetDongleState(false);
            Assert.False(parameters.Columns[3].Visible);
        }


        [Fact]
        public void LayerChooserHoldsTheDatabaseLayersAndChangesTheLayer()
        {
            var combo = run.Views.Layers.Controls.OfType<DevComponents.DotNetBar.Controls.ComboTree>().Single();
            Assert.True(run.Views.Layers.Enabled);
            string current = run.Services.CurrentDiagLayerName;
            Assert.NotEmpty(combo.Nodes.Find(current, true));
            try
            {
                // Selecting a node in the chooser switches the services' current layer at once.
                // The finally block switches back even if the check fails.
                combo.SelectedNode = combo.Nodes.Find("WBUS_41", true).Single();
                Assert.Equal("WBUS_41", run.Services.CurrentDiagLayerName);
            }
            finally
            {
                combo.SelectedNode = combo.Nodes.Find(current, true).Single();
            }
            Assert.Equal(current, run.Services.CurrentDiagLayerName);
            // the session runs on: no telegram met the link while it changed
            Assert.True(AnsweredSince(DateTime.Now));
            Assert.Equal(PlayerState.STARTED, run.Services.CurrentPlayerState);
        }
    }
}
