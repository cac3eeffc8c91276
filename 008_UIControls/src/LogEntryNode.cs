/*
 * Shows one log entry as a row in an AdvTree. The node's own text shows the timestamp, and five
 * named cells show absolute time, difference time, protocol type, service name and service, with
 * the message as the service cell's tooltip. After construction, the entry's VisibleChanged and
 * ServiceChanged events keep the row in step, and Dispose(bool) removes both handlers. Column
 * headers and child parameter rows are built only when a Response, Positive or Negative entry with
 * parameters is expanded, and they are removed again on collapse. Later UI changes go through
 * UpdateUI so they run on the tree control's thread.
 */
namespace UIControls
{
    #region NameSpaces

    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using DevComponents.AdvTree;
    using DevComponents.DotNetBar;

    using static PelteNix.ODXData.ODXConstraints;

    using Business.Entities;

    using ColumnHeader = DevComponents.AdvTree.ColumnHeader;

    #endregion

    public class LogEntryNode : Node, IDisposable
    {
        /// <summary>
        /// Lets Dispose(bool) detach the handlers only once however often it runs; base.Dispose
        /// still runs on every call.
        /// </summary>
        private bool disposed;
        private LogEntry _logEntryObject;

        /// <summary>
        /// Fills the cells directly rather than through UpdateUI, which would skip the work while
        /// TreeControl is null; the entry is only read, never reassigned through the ref.
        /// </summary>
        public LogEntryNode(ref LogEntry logEntry)
        {
            this.LogEntryObject = logEntry;
            Visible = LogEntryObject.Visible;

            LogEntryObject.VisibleChanged += logEntry_VisibleChanged;

            Text = logEntry.Timestamp.ToShortDateString();
            Text += " " + logEntry.Timestamp.ToLongTimeString();

            Style = new ElementStyle(Color.Black);
            DragDropEnabled = false;

            // Times are shown in seconds with three decimals, so an AbsTime of 1.23456 s becomes
            // "1.235"; N3 also adds the current culture's group separators, giving "1,234.500" for
            // 1234.5 s under an English culture.
            Cell absoluteTimeCell = new Cell() { Name = "AbsTime", Text = string.Format("{0:N3}", logEntry.AbsTime.TotalSeconds) };
            Cell diffTimeCell = new Cell() { Name = "DiffTime", Text = string.Format("{0:N3}", logEntry.DiffTime.TotalSeconds) };
            Cell serviceCell = new Cell() { Name = "Type", Text = logEntry.ProtocolType.ToString() };
            Cell serviceString = new Cell() { Name = "ServiceName", Text = logEntry.ServiceName };
            Cell service = new Cell() { Name = "Service", Text = logEntry.Service, ShowToolTips = true };

            Cells.Add(absoluteTimeCell);
            Cells.Add(diffTimeCell);
            Cells.Add(serviceCell);
            Cells.Add(serviceString);
            Cells.Add(service);

            // Looked up by name, so the tooltip lands on the Service cell whatever its position in
            // Cells.
            Cells["Service"].Tooltip = logEntry.Message;

            // Only response-type entries that carry parameters show an expander; OnExpandChanging
            // relies on Hidden to ignore expansion for all others.
            if ((logEntry.ProtocolType == ProtocolServiceType.Response)
                || (logEntry.ProtocolType == ProtocolServiceType.Positive)
                || (logEntry.ProtocolType == ProtocolServiceType.Negative))
            {
                if (logEntry.Parameters.Count > 0)
                {
                    ExpandVisibility = eNodeExpandVisibility.Visible;
                }
                else
                {
                    ExpandVisibility = eNodeExpandVisibility.Hidden;
                }
            }
            else
            {
                ExpandVisibility = eNodeExpandVisibility.Hidden;
            }      
      
            // Subscribed after the cells exist, because the handler writes to the cell named
            // Service.
            logEntry.ServiceChanged += logEntry_ServiceChanged;
        }

        public LogEntry LogEntryObject
        {
            get { return _logEntryObject; }
            set { _logEntryObject = value; }
        }

        /// <summary>
        /// Rewrites the text and all five cells from the entry's current values; cells are
        /// addressed by the names given in the constructor, so renaming one there breaks these
        /// lookups.
        /// </summary>
        public void Refresh()
        {
            MethodInvoker methodInvoker =
                delegate
                    {
                        Text = LogEntryObject.Timestamp.ToShortDateString();
                        Text += " " + LogEntryObject.Timestamp.ToLongTimeString();

                        Cells["AbsTime"].Text = string.Format("{0:N3}", LogEntryObject.AbsTime.TotalSeconds);
                        Cells["DiffTime"].Text = string.Format("{0:N3}", LogEntryObject.DiffTime.TotalSeconds);
                        Cells["Type"].Text = LogEntryObject.ProtocolType.ToString();
                        Cells["Service"].Text = LogEntryObject.Service;
                        Cells["ServiceName"].Text = LogEntryObject.ServiceName;
                    };

            UpdateUI(methodInvoker);
        }

        /// <summary>
        /// Prepares four 150-pixel headers for the child rows: parameter name, coded value, value
        /// and unit. It runs on every expand, and the collapse branch of OnExpandChanging clears
        /// the previous set.
        /// </summary>
        private void AddColumns()
        {
            ColumnHeader headerParaName = new ColumnHeader() { Name = "chName", Text = "Parametername" };
            headerParaName.Width.Absolute = 150;

            ColumnHeader headerCodedValue = new ColumnHeader() { Name = "chCodedValue", Text = "Kodierter Wert" };
            headerCodedValue.Width.Absolute = 150;

            ColumnHeader headerValue = new ColumnHeader() { Name = "chValue", Text = "Wert" };
            headerValue.Width.Absolute = 150;

            ColumnHeader headerUnitOfMeasurement = new ColumnHeader() { Name = "chUnit", Text = "Einheit" };
            headerUnitOfMeasurement.Width.Absolute = 150;

            MethodInvoker methodInvoker = 
                delegate
                    {
                        NodesColumns.Add(headerParaName);
                        NodesColumns.Add(headerCodedValue);
                        NodesColumns.Add(headerValue);
                        NodesColumns.Add(headerUnitOfMeasurement);
                    };

            UpdateUI(methodInvoker);
        }

        private void AddParameterNodes()
        {
            MethodInvoker methodInvoker =
                delegate
                    {
                        // Clearing first keeps repeated expansions from duplicating rows; one
                        // LogEntryParameter_TraceViewNode is added per parameter, in list order.
                        Nodes.Clear();

                        LogEntryObject.Parameters.ForEach(para => Nodes.Add(new LogEntryParameter_TraceViewNode(ref para)));
                    };

            UpdateUI(methodInvoker);
        }

        protected override void OnExpandChanging(bool expanded, eTreeAction action)
        {
            // Entries without an expander ignore expansion requests, so no columns or children are
            // ever created for them.
            if (ExpandVisibility == eNodeExpandVisibility.Hidden) return;

            if (expanded)
            {
                AddColumns();
                AddParameterNodes();
            }
            else
            {
                // Collapsing discards columns and children; they are rebuilt from the entry on the
                // next expand, so parameter changes made in between appear then.
                NodesColumns.Clear();
                Nodes.Clear();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    // Detaching keeps the entry from holding this node alive and from calling into
                    // a disposed node.
                    LogEntryObject.ServiceChanged -= logEntry_ServiceChanged;
                    LogEntryObject.VisibleChanged -= logEntry_VisibleChanged;
                }

                disposed = true;
            }
            
            base.Dispose(disposing);
        }

        /// <summary>
        /// Hides Node's Dispose, so only calls made through a LogEntryNode reference reach this
        /// method; a call through a Node-typed reference binds to the base method.
        /// </summary>
        public new void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void logEntry_VisibleChanged(object sender, EventArgs e)
        {
            // Runs on whatever thread raises the event, not through UpdateUI.
            Visible = LogEntryObject.Visible;
        }

        private void logEntry_ServiceChanged(object sender, EventArgs e)
        {
            MethodInvoker methodInvoker =
                delegate
                    {
                        Cells["Service"].Text = LogEntryObject.Service;
                    };

            UpdateUI(methodInvoker);
        }

        /// <summary>
        /// Runs a UI change on the thread that owns the tree, using the blocking Invoke when called
        /// from another thread or calling it inline otherwise. While the node is not attached to a
        /// tree, the change is dropped, not queued.
        /// </summary>
        private void UpdateUI(MethodInvoker uiDelegate)
        {
            if (TreeControl != null)
            {
                if (TreeControl.InvokeRequired)
                {
                    TreeControl.Invoke(uiDelegate);
                }
                else
                {
                    uiDelegate();
                }
            }
        }
    }
}
