/*
 * Shows parameters that have an LED display mode as a single row of hosted LED check-box controls,
 * with one cell and one equal-width column per parameter. UpdateParameterView sends enabled
 * parameters to InsertParameter and disabled ones to RemoveParameter. The first insert creates the
 * only row, and later inserts append cells to it. Removal takes out the column whose caption
 * matches the parameter's ShortCut and the cell that hosts its control. Column headers and
 * selection visuals are hidden, and the Delete key only clears the LED flag of selected parameter
 * nodes.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;

using Business.Entities;
using Business.Entities.Extension;

using DevComponents.AdvTree;

using ColumnHeader = DevComponents.AdvTree.ColumnHeader;

namespace UIControls
{
    public class AdvTreeViewLED : AdvTreeViewDefault
    {
        private Node ledNode = new Node();

        public AdvTreeViewLED() : base()
        {
            // Selection box, column headers and expand area are turned off so that the row shows
            // only the LED controls; selection works per cell.
            HideSelection = true;
            SelectionBox = false;
            ColumnsVisible = false;
            ExpandWidth = 0;
            ledNode.Name = "LEDNode";
            FullRowSelect = false;
            SelectionPerCell = true;
        }

        #region override Methods
        protected override bool CheckParameter(LogEntryParameter parameter)
        {
            var led = parameter.GetDisplayMode(EDisplayMode.LED) as DisplayLED;

            // A parameter qualifies only when it has LED settings whose Exists flag is set.
            return led != null && led.Exists;
        }

        protected override void UpdateParameterView(LogEntryParameter parameter)
        {
            if (parameter == null)
            {
                return;
            }

            var leddisplay = parameter.GetDisplayMode(EDisplayMode.LED) as DisplayLED;

            // Enabled parameters are inserted and disabled ones are removed.
            if (parameter.Enabled)
            {
                InsertParameter(parameter, leddisplay.PositionIndex);
            }
            else
            {
                RemoveParameter(parameter);
            }
        }

        private void RemoveParameter(LogEntryParameter parameter)
        {
            // Column and cell are removed inside ExecuteThreadSafe; only the first column whose
            // caption equals the ShortCut is removed.
            this.ExecuteThreadSafe(() =>
            {
                foreach (ColumnHeader column in Columns)
                {
                    if (column.Text == parameter.ShortCut)
                    {
                        Columns.Remove(column);
                        break;
                    }
                }

                if (Nodes.Count > 0)
                foreach (var cell in Nodes[0].Cells.Cast<Cell>())
                {
                    // Every cell in the row is cast to LogEntryParameter_OverviewLEDCheckBox.
                    // Cells are matched by parameter ID, and the hosted control is disposed after
                    // its cell is removed.
                    if (((LogEntryParameter_OverviewLEDCheckBox)cell.HostedControl).LogEntryParameterObject.ID == parameter.ID)
                    {
                        Nodes[0].Cells.Remove(cell);
                        cell.HostedControl.Dispose();
                        break;
                    }
                }
            }, false);
            
            // Any node anywhere in the tree named after the ShortName is also removed, through
            // UpdateUI.
            var node = Nodes.Find(parameter.ShortName, true).FirstOrDefault();

            if (node == null)
            {
                return;
            }

            MethodInvoker uiMethodeInvoker = node.Remove;

            UpdateUI(uiMethodeInvoker);
        }

        private void InsertParameter(LogEntryParameter parameter, int position)
        {
            // A parameter whose control is already hosted in any cell, matched by reference, is
            // not added twice.
            Node parameterNode = Nodes.Cast<Node>().FirstOrDefault(n => n.Cells.Cast<Cell>().Any(c => c.HostedControl is LogEntryParameter_OverviewLEDCheckBox && ((LogEntryParameter_OverviewLEDCheckBox)c.HostedControl).LogEntryParameterObject == parameter));

            if (parameterNode != null)
            {
                return;
            }

            this.ExecuteThreadSafe(() =>
            {
                //benötigt LogEntryParameterNode-Objekt, bzw. Parameter für die Anzeige
                var lPCBLED = new LogEntryParameter_OverviewLEDCheckBox(ref parameter);

                var columnHeader = new ColumnHeader(parameter.ShortCut);
                // The new header gets no absolute or automatic width; the relative widths set
                // below size every column.
                columnHeader.Width.Absolute = 0;
                columnHeader.Width.AutoSize = false;
                columnHeader.Width.AutoSizeMinHeader = false;

                //für jede Spalte die gleiche Breite
                Columns.Add(columnHeader);

                foreach (ColumnHeader column in Columns)
                {
                    // Integer division spreads 100 across all columns, so 3 columns get 33 each
                    // and 7 columns get 14 each.
                    column.Width.Relative = 100 / Columns.Count;
                }

                //Start einfügen
                if (Nodes.Count == 0)
                {
                    // The first LED creates the single row and fills its first cell; every later
                    // LED appends a cell to that same row.
                    var node = new Node();
                    node.Cells[0].HostedControl = lPCBLED;
                    node.Cells[0].Tooltip = lPCBLED.LogEntryParameterObject.Name;
                    Nodes.Add(node);
                    return;
                }

                //position im ersten Node, da die LEDs auf die gleiche höhe sollen
                Nodes[0].Cells.Add(new Cell() { HostedControl = lPCBLED, Tooltip = lPCBLED.LogEntryParameterObject.Name });
            }, false);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            if (e.KeyCode != Keys.Delete)
            {
                return;
            }

            var nodes = SelectedNodes;

            for (int i = 0; i < nodes.Count; i++)
            {
                var paraNode = nodes[i] as LogEntryParameterNode;

                if (paraNode == null)
                {
                    continue;
                }

                var parameter = paraNode.LogEntryParameterObject;

                // Delete only clears Exists on the LED settings of the selected parameter nodes;
                // no node or cell is removed here.
                if (parameter.IsDisplayMode(EDisplayMode.LED))
                {
                    ((DisplayLED)(parameter.GetDisplayMode(EDisplayMode.LED) as DisplayLED)).Exists = false;
                }
            }
        }

        protected override void OnDragOver(System.Windows.Forms.DragEventArgs drgevent)
        {
            base.OnDragOver(drgevent);

            Debug.WriteLine("OnDragOver");

            var node = GetNodeAt(PointToClient(new System.Drawing.Point(drgevent.X, drgevent.Y)));

            // The drop-as-child offset spans the whole control width.
            DropAsChildOffset = Bounds.Width;
        }

        protected override void OnNodeDragFeedback(TreeDragFeedbackEventArgs e)
        {
            base.OnNodeDragFeedback(e);

            Debug.WriteLine("OnNodeDragFeedback");

            // Every dragged node may drop, with a Link effect.
            e.AllowDrop = true;
            e.Effect = DragDropEffects.Link;
        }

        /// <summary>
        /// No fixed columns are created; InsertParameter adds one column per LED.
        /// </summary>
        protected override void CreateColumnHeader()
        {   
        }
        #endregion

        #region properties
        /// <summary>
        /// Orders LED check boxes by the PositionIndex of their LED settings; both arguments must
        /// be LogEntryParameter_OverviewLEDCheckBox with LED settings.
        /// </summary>
        public class LEDComparer : IComparer
        {
            int IComparer.Compare(Object x, Object y)
            {
                var ledx = ((LogEntryParameter_OverviewLEDCheckBox)x).LogEntryParameterObject.GetDisplayMode(EDisplayMode.LED) as DisplayLED;
                var ledy = ((LogEntryParameter_OverviewLEDCheckBox)y).LogEntryParameterObject.GetDisplayMode(EDisplayMode.LED) as DisplayLED;

                return ledx.PositionIndex.CompareTo(ledy.PositionIndex);
            }
        }
        #endregion
    }
}
