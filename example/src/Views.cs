/*
 * The live views of 008 on the running session (Example.exe --stand-in --views), opened as the main
 * application would: one window with a tab per view on its own UI thread, the traffic monitor in a
 * window of its own. The views that bind to the bus layer get the ASAMDatabaseServices before the
 * database opens; the parameters the session reads are handed to the parameter views as they come,
 * with the display modes the host gives them; an active identifier gets the value read. The trace
 * view is the host's (IAdvTreeViewTrace).
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Business.Entities;
using Business.Entities.Extension;
using Business.Services;
using Business.Services.Link;
using Business.Services.Service;
using DevComponents.AdvTree;
using Protocol.WBUS;
using UIControls;

namespace Example
{
    public sealed class Views : Form
    {
        private readonly ASAMDatabaseServices services;
        private readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        private readonly HashSet<LogEntryParameter> known = new HashSet<LogEntryParameter>();
        private readonly HashSet<LogEntryParameter> bars = new HashSet<LogEntryParameter>();
        private readonly ParameterDataProvider provider = new ParameterDataProvider();

        public readonly TraceView Trace = new TraceView();
        public readonly AdvTree Protocol = new AdvTree();
        public readonly AdvTreeViewIdentifier Identifiers = new AdvTreeViewIdentifier();
        public readonly AdvTreeViewParameter Parameters = new AdvTreeViewParameter();
        public readonly AdvTreeViewLED Leds = new AdvTreeViewLED { Dock = DockStyle.Top, Height = 66 };
        public readonly AdvTree Overview = new AdvTree { Dock = DockStyle.Fill };
        public readonly LogEntryParameter_OverviewTEXTNode DeviceState = new LogEntryParameter_OverviewTEXTNode("Gerätezustand");
        public readonly CommSelection CommSelection = new CommSelection { Dock = DockStyle.Top };
        public readonly CommunicationSelection CommunicationSelection = new CommunicationSelection { Dock = DockStyle.Top, Height = 90 };
        public readonly DiagnosticLayerComboTree Layers = new DiagnosticLayerComboTree { Dock = DockStyle.Top };
        public readonly SimulatorTreeView Simulator = new SimulatorTreeView { Dock = DockStyle.Fill };
        public readonly DiagnosticServiceTreeViewModel SimulatorModel = new DiagnosticServiceTreeViewModel();
        public MonitorForm Monitor;
        public readonly ManualResetEvent WindowClosed = new ManualResetEvent(false);

        /// <summary>The session's device job; activating an identifier reads it through this.</summary>
        public DeviceWBus40 Device { get; set; }

        private readonly string only;

        /// <summary>The views, or with a name (trace, protocol, identifier, parameter, overview, leds, interface, layer, simulator, monitor) only that one.</summary>
        public Views(ASAMDatabaseServices services, string only = null)
        {
            this.services = services;
            this.only = only;
            Text = "Example: live views";
            ClientSize = new Size(900, 600);
            Trace.Presenter.SetServiceInterface(services);
            Trace.Presenter.ShowCommunication = true;
            if (only == null || only == "layer") // not shown, the chooser's tree would be filled from the session's thread
                Layers.Presenter.SetServiceInterface(services);
            CommunicationSelection.Presenter.SetServiceInterface(services);
            Overview.Nodes.Add(DeviceState);
            Add("trace", Trace);
            Add("protocol", Protocol);
            Add("identifier", Identifiers);
            Add("parameter", Parameters);
            Add("overview", Overview); Add("leds", Leds);
            Add("interface", new Panel(), CommunicationSelection, CommSelection);
            Add("layer", new Panel(), Layers);
            Add("simulator", Simulator);
            Controls.Add(tabs);
            TelegramDataProvider.Instance.LogEntryReceived += (s, e) => Take(e.Value);
            FormClosed += (s, e) => WindowClosed.Set();
            Shown += (s, e) =>
            {
                if (only != null && only != "monitor")
                    return;
                Monitor = new MonitorForm(services) { Location = new Point(Right, Top) };
                Monitor.Show(this);
            };
        }

        private void Add(string title, params Control[] controls)
        {
            if (only != null && only != title)
                return;
            var page = new TabPage(title);
            foreach (Control control in controls)
            {
                control.Dock = control.Dock == DockStyle.None ? DockStyle.Fill : control.Dock;
                page.Controls.Add(control);
            }

            tabs.TabPages.Add(page);
        }

        /// <summary>
        /// Hands each new parameter of an answer to the views: identifiers, parameter categories by
        /// service, LEDs for flags, bars and trend lines for numbers, flags and voltage in the device state.
        /// </summary>
        private void Take(LogEntry entry)
        {
            if (entry.Parameters == null || entry.ProtocolType == ProtocolServiceType.Data)
                return;
            foreach (LogEntryParameter value in entry.Parameters.ToList())
            {
                LogEntryParameter parameter = provider.Instance.ChangeOrAddParameter(value);
                if (parameter.ShortName == "SID" || parameter.ShortName == "SubID")
                    continue;
                bool status = entry.ServiceShortName.StartsWith("Status_Betriebsdaten_lesen");
                double number;
                bool numeric = double.TryParse(parameter.Value, NumberStyles.Any, Thread.CurrentThread.CurrentUICulture, out number);
                if (status && numeric && bars.Add(parameter))
                    this.ExecuteThreadSafe(() =>
                    {
                        LogEntryParameter p = parameter;
                        Overview.Nodes.Add(new LogEntryParameter_OverviewBARNode(p));
                        Overview.Nodes.Add(new LogEntryParameter_TrendGraphNode(ref p));
                        DeviceState.AddParameter(p);
                    }, true);
                lock (known)
                    if (!known.Add(parameter))
                        continue;
                var identifier = new DisplayIdentifier { Exists = true };
                // the identifier's row, which keeps its name; while the identifier is active its value is a reading that follows the parameter
                var row = new LogEntryParameter(parameter.ID, parameter.ShortName, string.Empty) { CodedValue = parameter.CodedValue, Enabled = true, IdentifierType = status ? IdentifierType.Instantly : IdentifierType.Block };
                var reading = new LogEntryParameter(parameter.ID, parameter.ShortName, string.Empty);
                EventHandler<EventArgs> follow = (s, e) =>
                {
                    reading.CodedValue = parameter.CodedValue;
                    reading.UnitOfMeasurementShortName = parameter.UnitOfMeasurementShortName;
                    reading.ShortNameValue = parameter.ShortNameValue;
                };
                parameter.ParameterChanged += follow;
                identifier.ActiveChanged += (s, e) =>
                {
                    if (!e.Value)
                        return;
                    follow(parameter, EventArgs.Empty);
                    identifier.AddIdentifierValue(reading);
                    // operating data are read in mode 50 (Device), identification data and settings in mode 51 (Setting)
                    if (Device != null)
                        Device.SendIdentifier(status ? IdentifierType.Device : IdentifierType.Setting, true, new List<string> { parameter.ShortName });
                };
                parameter.SetDisplayMode(EDisplayMode.Identifier, identifier); // the parameter view deletes the identifier through the parameter
                row.SetDisplayMode(EDisplayMode.Identifier, identifier);
                identifier.DisplayChanged += (s, e) => parameter.Enabled = row.Enabled = identifier.Exists; // an identifier deleted from the views is not shown
                parameter.SetDisplayMode(EDisplayMode.Parameter, new DisplayParameter { Exists = true, ParameterCategory = entry.ServiceShortName });
                parameter.SetDisplayMode(EDisplayMode.General, new DisplayGeneral { VisibleWithoutDongle = status });
                parameter.Enabled = true;
                if (parameter.IsBool || parameter.Value == "Vorhanden" || parameter.Value == "nicht vorhanden")
                    parameter.SetDisplayMode(EDisplayMode.LED, new DisplayLED { Exists = true, PositionIndex = known.Count });
                this.ExecuteThreadSafe(() =>
                {
                    Identifiers.AddParameter(row);
                    Parameters.AddParameter(parameter);
                    Leds.AddParameter(parameter);
                }, true);
            }
        }

        /// <summary>
        /// After the session: the recorded telegrams by ten minutes, and the simulator's services made
        /// from the tester's requests (source address F) as the bus layer decodes them.
        /// </summary>
        public void ShowRecording()
        {
            List<LogEntry> recorded;
            lock (TelegramDataProvider.Instance.Nodelist)
                recorded = TelegramDataProvider.Instance.Nodelist.ToList();
            new LogTransformer(recorded, SimulatorModel, new DiagnosticServiceCreatorForODXMessages(services)).Transform(0x0F);
            this.ExecuteThreadSafe(() =>
            {
                if (recorded.Count > 0)
                    for (DateTime start = recorded.First().Timestamp; start <= recorded.Last().Timestamp; start = start.AddMinutes(10))
                        Protocol.Nodes.Add(new LogEntryNodeSummeryTenMinute(start, start.AddMinutes(10).AddSeconds(-1)));
                Simulator.DiagnosticServices = SimulatorModel.ListOfDiagnosticServices;
                CommSelection.RefreshList();
                // the ribbon chooser switches the session to the adapter it picks: only when it is the view asked for
                if (only == "interface")
                    CommunicationSelection.Presenter.RefreshCommunicationPorts(GlobalDataProvider.Instance.UserSettings.CommunicationSettings.SelectedDeviceCodeRS232,
                        GlobalDataProvider.Instance.UserSettings.CommunicationSettings.SelectedDeviceCodeUSB);
            });
        }
    }

    /// <summary>
    /// The trace window, the host's part of the trace view (IAdvTreeViewTrace): a row per telegram that
    /// the presenter lets through, in the colour it picks.
    /// </summary>
    public sealed class TraceView : AdvTree, IAdvTreeViewTrace
    {
        internal TraceView()
        {
            foreach (string title in new[] { "Zeit", "Typ", "Service", "Telegramm" })
                Columns.Add(new DevComponents.AdvTree.ColumnHeader(title) { Name = title });
            Presenter = new AdvTreeViewTracePresenter(this);
            ShowCommunication = ShowTimestamp = ShowServiceName = true;
        }

        public AdvTreeViewTracePresenter Presenter { get; private set; }

        public void AddNewDataToTreeView(ref LogEntry logEntry, string filterKey)
        {
            LogEntry entry = logEntry;
            var node = new Node(entry.Timestamp.ToString("HH:mm:ss.fff")) { Style = Presenter.GetColorSettingsForNode(entry), Tag = filterKey };
            node.Cells.Add(new Cell(entry.ProtocolType.ToString()));
            node.Cells.Add(new Cell(entry.ServiceShortName));
            node.Cells.Add(new Cell(entry.Service));
            this.ExecuteThreadSafe(() => Nodes.Add(node), true);
        }

        public void AddNewDataCollectionToTreeView(List<LogEntry> logEntryList)
        {
            foreach (LogEntry entry in logEntryList)
            {
                LogEntry e = entry;
                AddNewDataToTreeView(ref e, string.Empty);
            }
        }

        public void CommandDeleteProtocolExecute() { Nodes.Clear(); }
        public void CommandCommunicationExecute() { }
        public bool ShowCommunication { get; set; }
        public bool ShowTimestamp { get; set; }
        public bool ShowTimeAbsolute { get; set; }
        public bool ShowTimeDiff { get; set; }
        public bool ShowServiceName { get; set; }
        public bool CommandViewCommmunicationVisible { get; set; }
        public bool CommandColorFilterVisible { get; set; }
        public bool CommandDeleteProtocolVisible { get; set; }
        public TraceModus ProtocolModus { get { return Presenter.TraceModus; } }
        public bool IsDonglePresent { get { return false; } }
        public bool ShowColorFilterButton { get; set; }
        public bool ShowTelegramFilter { get; set; }
    }
}
