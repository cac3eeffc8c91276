// Stands in for the DevComponents SuperGrid (DevComponents.DotNetBar.SuperGrid): a DataGridView in virtual mode whose
// rows are filled once through LoadVirtualRow when first shown, with the members 008's MonitorForm calls.
namespace DevComponents.DotNetBar.SuperGrid
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    public enum ActiveRowIndicatorStyle { None }
    public enum CellDragBehavior { None }
    public enum ColumnDragBehavior { None }
    public enum ColumnHeaderClickBehavior { None }
    public enum MouseEditMode { None }
    public enum NullValue { DBNull }
    public enum RelativeRow { InsertRow }
    public enum RelativeSelection { Row }
    public enum RowDragBehavior { None }
    public enum RowHeaderVisibility { Never }
    public enum RowWhitespaceClickBehavior { None }
    public enum SelectionGranularity { Row }
    public enum WhitespaceClickBehavior { None }

    public class GridElement { }

    public class GridColumn
    {
        public string HeaderText { get; set; }
        public string Name { get; set; }
    }

    public class GridCell : GridElement
    {
        public GridRow GridRow { get; internal set; }
        public object Value { get; set; }
    }

    public class GridRow : GridElement
    {
        private readonly GridPanel panel;

        internal GridRow(GridPanel panel, int index, int columns)
        {
            this.panel = panel;
            this.Index = index;
            this.Cells = new List<GridCell>();
            for (int i = 0; i < columns; i++) this.Cells.Add(new GridCell { GridRow = this });
        }

        public int Index { get; }
        public List<GridCell> Cells { get; }

        public void EnsureVisible()
        {
            if (this.Index < this.panel.View.RowCount) this.panel.View.FirstDisplayedScrollingRowIndex = this.Index;
        }
    }

    public class GridTitle
    {
        public RowHeaderVisibility RowHeaderVisibility { get; set; }
    }

    public class GridVirtualRowEventArgs : EventArgs
    {
        public GridVirtualRowEventArgs(GridPanel panel, GridRow row) { this.GridPanel = panel; this.GridRow = row; }
        public GridPanel GridPanel { get; }
        public GridRow GridRow { get; }
    }

    /// <summary>The grid's rows; in virtual mode they are made and loaded when first asked for.</summary>
    public class GridPanel
    {
        private readonly Dictionary<int, GridRow> rows = new Dictionary<int, GridRow>();

        internal GridPanel(SuperGridControl owner, DataGridView view)
        {
            this.Owner = owner;
            this.View = view;
            this.Columns = new GridColumnCollection(view);
            this.Title = new GridTitle();
        }

        internal SuperGridControl Owner { get; }
        internal DataGridView View { get; }
        public GridColumnCollection Columns { get; }
        public GridTitle Title { get; }
        public object Tag { get; set; }
        public ActiveRowIndicatorStyle ActiveRowIndicatorStyle { get; set; }
        public CellDragBehavior CellDragBehavior { get; set; }
        public ColumnDragBehavior ColumnDragBehavior { get; set; }
        public ColumnHeaderClickBehavior ColumnHeaderClickBehavior { get; set; }
        public RelativeRow InitialActiveRow { get; set; }
        public RelativeSelection InitialSelection { get; set; }
        public MouseEditMode MouseEditMode { get; set; }
        public bool MultiSelect { get { return this.View.MultiSelect; } set { this.View.MultiSelect = value; } }
        /// <summary>
        /// In this stub, NoRowsText and the other plain properties below only store their value and
        /// change nothing on screen; the real SuperGrid shows NoRowsText over an empty grid and
        /// shows an insert row when ShowInsertRow is set.
        /// </summary>
        public string NoRowsText { get; set; }
        public string NullString { get; set; }
        public NullValue NullValue { get; set; }
        public bool ReadOnly { get { return this.View.ReadOnly; } set { this.View.ReadOnly = value; } }
        public RowDragBehavior RowDragBehavior { get; set; }
        public RowWhitespaceClickBehavior RowWhitespaceClickBehavior { get; set; }
        public SelectionGranularity SelectionGranularity { get; set; }
        public bool ShowInsertRow { get; set; }
        public bool ShowRowGridIndex { get; set; }
        public bool UseAlternateRowStyle { get; set; }
        public bool VirtualMode { get { return this.View.VirtualMode; } set { this.View.VirtualMode = value; } }
        public WhitespaceClickBehavior WhitespaceClickBehavior { get; set; }

        public int VirtualRowCount
        {
            get { return this.View.RowCount; }
            set { this.View.RowCount = value; }
        }

        public VirtualRowList VirtualRows { get { return new VirtualRowList(this); } }

        internal GridRow GetRow(int index)
        {
            GridRow row;
            if (!this.rows.TryGetValue(index, out row))
            {
                row = new GridRow(this, index, this.View.ColumnCount);
                this.rows[index] = row;
                this.Owner.OnLoadVirtualRow(new GridVirtualRowEventArgs(this, row));
            }

            return row;
        }

        public class VirtualRowList
        {
            private readonly GridPanel panel;
            internal VirtualRowList(GridPanel panel) { this.panel = panel; }
            public GridRow this[int index] { get { return this.panel.GetRow(index); } }
        }
    }

    public class GridColumnCollection : List<GridColumn>
    {
        private readonly DataGridView view;
        internal GridColumnCollection(DataGridView view) { this.view = view; }

        public new void Add(GridColumn column)
        {
            base.Add(column);
            this.view.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = column.HeaderText, Name = column.Name, Width = 140, SortMode = DataGridViewColumnSortMode.NotSortable });
        }
    }

    public class FilterColorTable
    {
        public Color SysFunction { get; set; }
    }

    public class SuperGridControl : Control
    {
        private readonly DataGridView view = new DataGridView
        {
            Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect,
        };

        public SuperGridControl()
        {
            this.PrimaryGrid = new GridPanel(this, this.view);
            this.view.CellValueNeeded += (s, e) => e.Value = this.PrimaryGrid.GetRow(e.RowIndex).Cells[e.ColumnIndex].Value;
            this.view.MouseDoubleClick += (s, e) => this.OnMouseDoubleClick(new MouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta));
            this.Controls.Add(this.view);
        }

        public event EventHandler<GridVirtualRowEventArgs> LoadVirtualRow;

        public GridPanel PrimaryGrid { get; }
        public FilterColorTable FilterExprColors { get; } = new FilterColorTable();
        public string LicenseKey { get; set; }

        /// <summary>The cell at a point of the grid, or null.</summary>
        public GridElement GetElementAt(int x, int y)
        {
            // Points over headers or empty space give null here; the real SuperGrid also returns
            // elements such as column headers and rows for such points.
            DataGridView.HitTestInfo hit = this.view.HitTest(x, y);
            if (hit.RowIndex < 0 || hit.ColumnIndex < 0) return null;
            return this.PrimaryGrid.GetRow(hit.RowIndex).Cells[hit.ColumnIndex];
        }

        internal void OnLoadVirtualRow(GridVirtualRowEventArgs e)
        {
            if (this.LoadVirtualRow != null) this.LoadVirtualRow(this, e);
        }
    }
}

namespace DevComponents.DotNetBar.SuperGrid.Style
{
    /// <summary>Cell styles of a grid row (MonitorForm names the namespace; no member is called).</summary>
    public class CellVisualStyles { }
}
