/*
 * Shows diagnostic traffic in a virtual-mode grid whose rows are filled on demand from a
 * dictionary kept in the primary grid's Tag. The presenter pushes each entry through
 * AddTrafficInfo, which appends it under the next index and raises the virtual row count. The
 * LoadVirtualRow handler and the double-click handler then read that same dictionary by row index.
 * Every UI change runs through UpdateUI, which moves it onto the UI thread and drops it once
 * FormClosed has set the closed flag.
 */
namespace UIControls
{
    using PelteNix.Drivers;

    using Business.Services;

    using UIControls.Properties;

    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.SuperGrid;
    using DevComponents.DotNetBar.SuperGrid.Style;

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class MonitorForm : Office2007Form, IMonitorForm 
    {
        /// <summary>
        /// Set by FormClosed; once true, UpdateUI ignores every later call, so traffic that arrives
        /// after closing never touches disposed controls.
        /// </summary>
        private bool IsWindowClosed;

        private IContainer components;

        #region "UIEntities"

        private SuperGridControl superGridControl_Traffic;

        private RibbonBar ribbonBar1;

        private ButtonItem buttonItemPause;

        private ButtonItem buttonItemPlay;

        private GridColumn gridColumn1;

        private GridColumn gridColumn2;

        private GridColumn gridColumn3;

        private GridColumn gridColumn4;

        private GridColumn gridColumn5;

        private GridColumn gridColumn6; 
        #endregion

        protected MonitorFormPresenter Presenter { get; set; }

       /// <summary>
       /// When true, double-click strips the frame bytes before decoding; when false, the whole
       /// byte array is passed on. Nothing in this class assigns it.
       /// </summary>
       private bool IsFrameActive = true;

       #region "Constructor"

        public MonitorForm(IASAMDatabaseServices asamDatabaseServices)
        {
            if (asamDatabaseServices == null)
            {
                throw new ArgumentNullException("asamDatabaseServices");
            }

            this.InitializeComponent();

            // The presenter receives this form as its view only after all controls exist.
            this.Presenter = new MonitorFormPresenter(this, asamDatabaseServices);
        }

        #endregion

        #region "Interface implementation"

        /// <summary>
        /// May be called from any thread. Each entry is keyed by the buffer's count at the time it
        /// arrives, so keys run 0..n-1 and match row indices. For example, with three entries the
        /// next one gets key 3, the row count becomes 4, and row 3 is scrolled into view.
        /// </summary>
        public void AddTrafficInfo(TrafficInfo trafficInfo)
        {
            MethodInvoker uiDelegate = delegate
            {
                Dictionary<int, TrafficInfo> buffer = superGridControl_Traffic.PrimaryGrid.Tag as Dictionary<int, TrafficInfo>;

                if (buffer == null)
                {
                    buffer = new Dictionary<int, TrafficInfo>();
                    superGridControl_Traffic.PrimaryGrid.Tag = buffer;
                }

                if (buffer != null)
                {
                    try
                    {
                        // While this is the only writer, a key equal to Count never already
                        // exists; any exception is dropped anyway.
                        buffer.Add(buffer.Count, trafficInfo);
                    }
                    catch (Exception)
                    {
                        // Swallow it.
                    }
                }

                superGridControl_Traffic.PrimaryGrid.VirtualRowCount = buffer.Count;
                superGridControl_Traffic.PrimaryGrid.VirtualRows[buffer.Count - 1].EnsureVisible();
            };

            this.UpdateUI(uiDelegate);
        }

        #endregion

        #region "Event handling"

        private void buttonItemPause_Click(object sender, EventArgs e)
        {
            // Toggles monitoring, then checks the Play item exactly when monitoring is now off.
            this.Presenter.SetMonitoringState(!this.Presenter.GetMonitoringState());
            this.buttonItemPlay.Checked = !this.Presenter.GetMonitoringState();
        }

        private void buttonItemPlay_Click(object sender, EventArgs e)
        {
            this.Presenter.SetMonitoringState(true);
            this.buttonItemPause.Checked = false;
            this.buttonItemPlay.Checked = true;
        }

        /// <summary>
        /// The grid raises this for each row it needs to draw. Rows whose index has no buffer entry
        /// keep empty cells.
        /// </summary>
        private void superGridControl2_LoadVirtualRow(object sender, GridVirtualRowEventArgs e)
        {
            MethodInvoker uiDelegate = delegate
            {
                GridRow row = e.GridRow;
                GridPanel panel = e.GridPanel;
                int index = row.Index;

                var buffer = panel.Tag as Dictionary<int, TrafficInfo>;

                TrafficInfo trafficInfo;

                if (buffer != null && buffer.TryGetValue(index, out trafficInfo))
                {
                    row.Cells[0].Value = trafficInfo.Time;
                    row.Cells[1].Value = trafficInfo.TimeSinceStart.TotalSeconds;
                    row.Cells[2].Value = trafficInfo.TimeSinceLastMsg.TotalSeconds;
                    row.Cells[3].Value = trafficInfo.Type;

                    if (trafficInfo.Bytes != null)
                    {
                        // Bytes are shown as hyphen-separated hex pairs, for example {0x22, 0xF1}
                        // becomes "22-F1".
                        row.Cells[4].Value = BitConverter.ToString(trafficInfo.Bytes);
                    }

                    // The Message column joins the message text, the filter info and, if present,
                    // the error text with " | ".
                    if (trafficInfo.Error != null)
                    {
                        row.Cells[5].Value = trafficInfo.Message + " | " + trafficInfo.FilterInfo + " | " + trafficInfo.Error.Message;
                    }
                    else
                    {
                        row.Cells[5].Value = trafficInfo.Message + " | " + trafficInfo.FilterInfo;
                    }
                }
            };

            this.UpdateUI(uiDelegate);
        }

        private void MonitorForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.IsWindowClosed = true;
            this.Presenter.Closed();
        }

        private void superGridControl_Traffic_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            var element = this.superGridControl_Traffic.GetElementAt(e.X, e.Y);

            if (element is GridCell)
            {
                GridRow row = ((GridCell)element).GridRow;

                IDictionary<int, TrafficInfo> buffer =
                    ((SuperGridControl)sender).PrimaryGrid.Tag as Dictionary<int, TrafficInfo>;

                // At least three bytes are required so the two leading bytes and the one trailing
                // byte can be removed.
                if (buffer != null && buffer.ContainsKey(row.Index) && buffer[row.Index].Bytes != null && buffer[row.Index].Bytes.Length >= 3)
                {
                    if (this.IsFrameActive)
                    {
                        // Keeps the bytes from index 2 up to the one before the last. For 7 bytes
                        // that is indices 2..5, giving 4 bytes; 3 bytes give an empty array.
                        byte[] serviceBytes = new byte[buffer[row.Index].Bytes.Length - 3];
                        int counter = 0;

                        for (int i = 2; i < buffer[row.Index].Bytes.Length - 1; i++)
                        {
                            serviceBytes[counter] = buffer[row.Index].Bytes[i];
                            counter++;
                        }

                        this.Presenter.InterpretService(serviceBytes);
                    }
                    else
                    {
                        this.Presenter.InterpretService(buffer[row.Index].Bytes);
                    }
                }
            }
        }

        #endregion

        #region "Helpers"

        /// <summary>
        /// Invoke is synchronous, so a caller on another thread waits until the delegate has run.
        /// Any exception from the delegate or from marshalling is dropped.
        /// </summary>
        private void UpdateUI(MethodInvoker uiDelegate)
        {
            if (this.IsWindowClosed)
            {
                return;
            }

            try
            {
                if (InvokeRequired)
                {
                    Invoke(uiDelegate);
                }
                else
                {
                    uiDelegate();
                }
            }
            catch (Exception)
            {
                // Swallow it.
            }
        }

        #endregion

        #region "Default Designercode"

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is read-only and in virtual mode with single-row selection. The hidden item's
        /// Click runs the Play handler, and the visible item's Click runs the toggle handler.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(MonitorForm));
            
            this.gridColumn1 = new GridColumn();
            this.gridColumn2 = new GridColumn();
            this.gridColumn3 = new GridColumn();
            this.gridColumn4 = new GridColumn();
            this.gridColumn5 = new GridColumn();
            this.gridColumn6 = new GridColumn();
            this.superGridControl_Traffic = new SuperGridControl();

            this.ribbonBar1 = new RibbonBar();
            this.buttonItemPause = new ButtonItem();
            this.buttonItemPlay = new ButtonItem();

            this.SuspendLayout();

            // 
            // gridColumn1
            // 
            this.gridColumn1.HeaderText = "Zeit";
            this.gridColumn1.Name = "";
            // 
            // gridColumn2
            // 
            this.gridColumn2.HeaderText = "Absolute Zeit";
            this.gridColumn2.Name = "";
            // 
            // gridColumn3
            // 
            this.gridColumn3.HeaderText = "Diff";
            this.gridColumn3.Name = "";
            // 
            // gridColumn4
            // 
            this.gridColumn4.HeaderText = "Typ";
            this.gridColumn4.Name = "";
            // 
            // gridColumn5
            // 
            this.gridColumn5.HeaderText = "Service";
            this.gridColumn5.Name = "";
            // 
            // gridColumn6
            // 
            this.gridColumn6.HeaderText = "Message";
            this.gridColumn6.Name = "";
            // 
            // superGridControl_Traffic
            // 
            this.superGridControl_Traffic.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.superGridControl_Traffic.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this.superGridControl_Traffic.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.superGridControl_Traffic.Location = new System.Drawing.Point(0, 67);
            this.superGridControl_Traffic.Name = "superGridControl_Traffic";
            // 
            // superGridControl_Traffic.PrimaryGrid
            // 
            this.superGridControl_Traffic.PrimaryGrid.ActiveRowIndicatorStyle = ActiveRowIndicatorStyle.None;
            this.superGridControl_Traffic.PrimaryGrid.CellDragBehavior = CellDragBehavior.None;
            this.superGridControl_Traffic.PrimaryGrid.ColumnDragBehavior = ColumnDragBehavior.None;
            this.superGridControl_Traffic.PrimaryGrid.ColumnHeaderClickBehavior = ColumnHeaderClickBehavior.None;

            this.superGridControl_Traffic.PrimaryGrid.Columns.Add(this.gridColumn1);
            this.superGridControl_Traffic.PrimaryGrid.Columns.Add(this.gridColumn2);
            this.superGridControl_Traffic.PrimaryGrid.Columns.Add(this.gridColumn3);
            this.superGridControl_Traffic.PrimaryGrid.Columns.Add(this.gridColumn4);
            this.superGridControl_Traffic.PrimaryGrid.Columns.Add(this.gridColumn5);
            this.superGridControl_Traffic.PrimaryGrid.Columns.Add(this.gridColumn6);

            this.superGridControl_Traffic.PrimaryGrid.InitialActiveRow = RelativeRow.InsertRow;
            this.superGridControl_Traffic.PrimaryGrid.InitialSelection = RelativeSelection.Row;
            this.superGridControl_Traffic.PrimaryGrid.MouseEditMode = MouseEditMode.None;
            this.superGridControl_Traffic.PrimaryGrid.MultiSelect = false;
            this.superGridControl_Traffic.PrimaryGrid.NoRowsText = "---";
            this.superGridControl_Traffic.PrimaryGrid.NullString = "---";
            this.superGridControl_Traffic.PrimaryGrid.NullValue = NullValue.DBNull;

            this.superGridControl_Traffic.PrimaryGrid.ReadOnly = true;
            this.superGridControl_Traffic.PrimaryGrid.RowDragBehavior = RowDragBehavior.None;
            this.superGridControl_Traffic.PrimaryGrid.RowWhitespaceClickBehavior = RowWhitespaceClickBehavior.None;
            this.superGridControl_Traffic.PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;
            this.superGridControl_Traffic.PrimaryGrid.ShowInsertRow = true;
            this.superGridControl_Traffic.PrimaryGrid.ShowRowGridIndex = true;
            this.superGridControl_Traffic.PrimaryGrid.Title.RowHeaderVisibility = RowHeaderVisibility.Never;
            this.superGridControl_Traffic.PrimaryGrid.UseAlternateRowStyle = true;
            this.superGridControl_Traffic.PrimaryGrid.VirtualMode = true;
            this.superGridControl_Traffic.PrimaryGrid.WhitespaceClickBehavior = WhitespaceClickBehavior.None;
            this.superGridControl_Traffic.Size = new System.Drawing.Size(696, 318);
            this.superGridControl_Traffic.TabIndex = 2;
            this.superGridControl_Traffic.Text = "superGridControl_Traffic";
            this.superGridControl_Traffic.LoadVirtualRow += superGridControl2_LoadVirtualRow;
            this.superGridControl_Traffic.MouseDoubleClick += superGridControl_Traffic_MouseDoubleClick;

            // 
            // ribbonBar1
            // 
            this.ribbonBar1.AutoOverflowEnabled = true;

            // 
            // 
            // 
            this.ribbonBar1.BackgroundMouseOverStyle.CornerType = eCornerType.Square;
            this.ribbonBar1.BackgroundStyle.CornerType = eCornerType.Square;

            this.ribbonBar1.ContainerControlProcessDialogKey = true;
            this.ribbonBar1.Dock = DockStyle.Top;
            this.ribbonBar1.DragDropSupport = true;
            this.ribbonBar1.Items.AddRange(new BaseItem[] { this.buttonItemPause, this.buttonItemPlay });
            this.ribbonBar1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar1.Location = new System.Drawing.Point(0, 0);
            this.ribbonBar1.Name = "ribbonBar1";
            this.ribbonBar1.Size = new System.Drawing.Size(696, 61);
            this.ribbonBar1.Style = eDotNetBarStyle.Office2010;
            this.ribbonBar1.TabIndex = 4;
            this.ribbonBar1.Text = "Anzeige";
            // 
            // 
            // 
            this.ribbonBar1.TitleStyle.CornerType = eCornerType.Square;
            this.ribbonBar1.TitleStyleMouseOver.CornerType = eCornerType.Square;

            // 
            // buttonItemPause
            // 
            this.buttonItemPause.ButtonStyle = eButtonStyle.ImageAndText;
            this.buttonItemPause.ImagePosition = eImagePosition.Top;
            this.buttonItemPause.ItemAlignment = eItemAlignment.Far;
            this.buttonItemPause.Name = "buttonItemPause";
            this.buttonItemPause.SubItemsExpandWidth = 14;
            this.buttonItemPause.Text = "Start";
            this.buttonItemPause.Visible = false;
            this.buttonItemPause.Click += this.buttonItemPlay_Click;

            // 
            // buttonItemPlay
            // 
            this.buttonItemPlay.ButtonStyle = eButtonStyle.ImageAndText;
            this.buttonItemPlay.Image = Resources.Pause_16;
            this.buttonItemPlay.ImagePosition = eImagePosition.Top;
            this.buttonItemPlay.ItemAlignment = eItemAlignment.Far;
            this.buttonItemPlay.Name = "buttonItemPlay";
            this.buttonItemPlay.Stretch = true;
            this.buttonItemPlay.SubItemsExpandWidth = 14;
            this.buttonItemPlay.Text = "Pause";
            this.buttonItemPlay.Click += this.buttonItemPause_Click;

            this.ClientSize = new System.Drawing.Size(696, 385);
            this.Controls.Add(ribbonBar1);
            this.Controls.Add(superGridControl_Traffic);

            this.DoubleBuffered = true;

            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MonitorForm";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Protokoll Monitor";
            this.FormClosed += MonitorForm_FormClosed;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
