/*
 * Tree nodes that summarise recorded log entries by time and load their details only when
 * expanded. An interval node snaps its range to whole minutes, asks TelegramDataProvider for the
 * entry count and, on expand, creates one minute node for each minute in the range. A minute node,
 * on expand, loads that minute's entries as LogEntryNode children. Children are cleared on
 * collapse, so every expand queries the provider again. Counts are written to Cells[4] and
 * marshalled onto the tree's thread once the node is attached.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.AdvTree;
using Business.Entities;

namespace UIControls
{
    /// <summary>
    /// Adds five empty cells and then a sixth that holds the label "Stunde".
    /// </summary>
    public class LogEntryNodeSummaryHour
        : Node
    {
        public LogEntryNodeSummaryHour(LogEntrySummary summary)
        {
            this.DragDropEnabled = false;
            this.Cells.Add(new Cell());
            this.Cells.Add(new Cell());
            this.Cells.Add(new Cell());
            this.Cells.Add(new Cell());
            this.Cells.Add(new Cell());
            this.Cells.Add(new Cell("Stunde"));
        }
    }

    public class LogEntryNodeSummeryTenMinute
        : Node
    {
        int _count = 0;
        #region Properties
        public DateTime StartTime
        {
            get;
            private set;
        }
        public DateTime EndTime
        {
            get;
            private set;
        }
        public int Count
        {
            get
            {
                return _count;
            }
            set
            {
                // Once the node is in a tree, the cell is set through UpdateUI so that a set from
                // a background thread runs on the tree's thread; before that there is no control
                // to invoke on, so the cell is set directly.
                _count = value;
                if (this.TreeControl != null)
                {
                    MethodInvoker stickyModeEvents = () =>
                    {
                        this.Cells[4].Text = string.Format("Anzahl Service: {0}", _count);
                    };
                    this.UpdateUI(stickyModeEvents);

                }
                else
                    this.Cells[4].Text = string.Format("Anzahl Service: {0}", _count);
            }
        }
        #endregion
        #region Constructors
        public LogEntryNodeSummeryTenMinute(DateTime start, DateTime end)
            : base()
        {
            this.Name = "Summary";
            // A start of 10:03:27 becomes 10:03:00 and an end of 10:12:05 becomes 10:12:59; only
            // whole seconds are adjusted, so milliseconds stay.
            TimeSpan ts = new TimeSpan(0, 0, 0, start.Second);
            TimeSpan se = new TimeSpan(0, 0, 0, (59 - end.Second));
            StartTime = start.Subtract(ts);
            EndTime = end.Add(se);
            this.Style = new DevComponents.DotNetBar.ElementStyle(Color.Black, Color.DarkGray);
            this.ExpandVisibility = eNodeExpandVisibility.Visible;
            this.DragDropEnabled = false;
            this.Text = string.Format("{0:t} - {1:t} ", StartTime, EndTime);
            this.Cells.Add(new Cell());
            this.Cells.Add(new Cell());
            this.Cells.Add(new Cell());
            this.Cells.Add(new Cell());
            this.Cells.Add(new Cell());
            // Refresh must come after the five Cells.Add calls because the Count setter writes
            // Cells[4]; here TreeControl is still null, so the direct branch runs.
            this.Refresh();
        }
        #endregion
        #region Overrides
        protected override void OnExpandChanging(bool expanded, eTreeAction action)
        {
            if (expanded)
            {
                // Expansion relies on the node being attached, since TreeControl is used without a
                // null check.
                this.TreeControl.BeginUpdate();
                // For 10:03:00 to 10:12:59 this adds ten nodes, 10:03 through 10:12; 10:13:00 is
                // past EndTime and stops the loop.
                for (DateTime time = StartTime; time <= EndTime; time = time.AddMinutes(1))
                {
                    this.Nodes.Add(new LogEntryNodeSummeryMinute(time));
                }
                this.TreeControl.EndUpdate();
            }
            else
                this.Nodes.Clear();

            base.OnExpandChanging(expanded, action);
        }
        #endregion

        #region METHODS
        public void Refresh()
        {
            // Counts entries from StartTime to EndTime inclusive of the snapped bounds; it may be
            // called from any thread because the Count setter marshals.
            this.Count = TelegramDataProvider.Instance.GetLogEntryCountByTime(StartTime, EndTime);
        }
        private void UpdateUI(MethodInvoker uiDelegate)
        {
            if (this.TreeControl.InvokeRequired)
                this.TreeControl.Invoke(uiDelegate);
            else
                uiDelegate.Invoke();

        }
        #endregion
    }

    /// <summary>
    /// Top-level "Zusammenfassung" node with five empty cells; it builds no children itself.
    /// </summary>
    public class LogEntryNodeSummary
        : Node
    {
        public LogEntryNodeSummary()
            : base()
        {
            this.Name = "Summary";
            this.Style = new DevComponents.DotNetBar.ElementStyle(Color.Black);
            this.ExpandVisibility = eNodeExpandVisibility.Visible;
            this.DragDropEnabled = false;
            this.Text = "Zusammenfassung"; 
            this.Cells.Add(new Cell());
            this.Cells.Add(new Cell());
            this.Cells.Add(new Cell());
            this.Cells.Add(new Cell());
            this.Cells.Add(new Cell());
        }

        protected override void OnExpandChanging(bool expanded, eTreeAction action)
        {
            base.OnExpandChanging(expanded, action);
        }
    }

    public class LogEntryNodeSummeryMinute
        : Node
    {
        int _count = 0;
        #region Properties
        public DateTime DateTime
        {
            get;
            private set;
        }
        public int Count
        {
            get
            {
                return _count;
            }

            set
            {
                _count = value;
                if (this.TreeControl != null)
                {
                    MethodInvoker stickyModeEvents = () =>
                    {
                        this.Cells[4].Text = string.Format("Anzahl Service: {0}", _count);
                    };

                    this.UpdateUI(stickyModeEvents);

                }
                else
                    this.Cells[4].Text = string.Format("Anzahl Service: {0}", _count);
            }
        }
        #endregion
        #region Constructors
        public LogEntryNodeSummeryMinute(DateTime minute)
        {
            this.Name = "Summary";
            // Drops the seconds so the node covers a whole minute, e.g. 10:05:41 becomes 10:05:00.
            TimeSpan ts = new TimeSpan(0, 0, 0, minute.Second);
            DateTime = minute.Subtract(ts);
            this.Style = new DevComponents.DotNetBar.ElementStyle(Color.Black);
            this.ExpandVisibility = eNodeExpandVisibility.Visible;
            this.DragDropEnabled = false;
            this.Text = string.Format("{0:t}", DateTime);
            this.Cells.Add(new Cell());
            this.Cells.Add(new Cell());
            this.Cells.Add(new Cell());
            this.Cells.Add(new Cell());
            this.Cells.Add(new Cell());
        }
        #endregion
        #region Methods
        protected override void OnExpandChanging(bool expanded, eTreeAction action)
        {
            if (expanded)
            {
                this.TreeControl.BeginUpdate();
                // One LogEntryNode is added for each entry returned for the minute; BeginUpdate
                // and EndUpdate stop the tree from redrawing after every addition.
                TelegramDataProvider.Instance.GetLogEntriesByMinute(DateTime).ForEach(log =>
                {
                    this.Nodes.Add(new LogEntryNode(ref log));
                });
                this.TreeControl.EndUpdate();
            }
            else
                this.Nodes.Clear();

            base.OnExpandChanging(expanded, action);
        }

        private void UpdateUI(MethodInvoker uiDelegate)
        {
            // Unlike the interval node's version, this returns silently when the node is not
            // attached.
            if(this.TreeControl == null)
                return;

            if (this.TreeControl.InvokeRequired)
                this.TreeControl.Invoke(uiDelegate);
            else
                uiDelegate.Invoke();
        }

        public void Refresh()
        {
              // Counts the span from DateTime to 59 seconds later, e.g. 10:05:00 to 10:05:59.
              Count = TelegramDataProvider.Instance.GetLogEntryCountByTime(DateTime, DateTime.AddSeconds(59));
        }
        #endregion
    }

}
