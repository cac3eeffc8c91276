/*
 * Represents a parameter in the trend-graph list, with a checkbox and a vertically laid-out value
 * cell. The node keeps the parameter's Graph display mode as View. If the parameter has none, it
 * creates one with Exists and GraphActive set, so View is not null after construction. Checking or
 * unchecking the box writes GraphActive on View. Refresh rewrites the name and the "value unit"
 * text.
 */
using System.Drawing;
using Business.Entities;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using System.Windows.Forms;

namespace UIControls
{
  public class LogEntryParameter_TrendGraphNode : LogEntryParameterNode
  {
    #region Properties
    public DisplayTrend View { get; set; }
    #endregion

    #region Constructor
    public LogEntryParameter_TrendGraphNode(ref LogEntryParameter logEntryParameter)
      : base(logEntryParameter)
    {
      Style = new ElementStyle(Color.Black);

      View = logEntryParameter.GetDisplayMode(EDisplayMode.Graph) as DisplayTrend;
      if (View == null)
      {
        // After creating the mode, the code reads it back through GetDisplayMode, so View is
        // whatever the parameter returns for Graph.
        logEntryParameter.SetDisplayMode(EDisplayMode.Graph, new DisplayTrend { Exists = true, GraphActive = true });
        View = logEntryParameter.GetDisplayMode(EDisplayMode.Graph) as DisplayTrend;
      }

      Text = logEntryParameter.Name;
      CheckBoxVisible = true;
      CellLayout = eCellLayout.Vertical;

      // No Trim here, so an empty unit leaves a trailing space.
      Cell cellValue = new Cell { Text = string.Format("{0} {1}", logEntryParameter.Value, logEntryParameter.UnitOfMeasurement), Name = "Value", Editable = false };
      Cells.Add(cellValue);
    }
    #endregion

    #region IDisposable
    public new void Dispose()
    {
      base.Dispose();
    }
    #endregion
    protected override void OnBeforeCellCheck(Cell cell, AdvTreeCellBeforeCheckEventArgs e)
    {
      // Do nothing if the request to cancel was already received.
      if (e.Cancel) return;
      base.OnBeforeCellCheck(cell, e);

      // An Indeterminate state leaves GraphActive unchanged.
      var val = e.NewCheckState;      
      switch (val)
      {
        case CheckState.Unchecked:
          View.GraphActive = false;          
          break;
        case CheckState.Checked:
          View.GraphActive = true;          
          break;
      }        
    }

    #region OverrideMethods
    public sealed override void Refresh()
    {
      if (LogEntryParameterObject == null) return;
      Text = LogEntryParameterObject.Name;

      // Writes directly. When this runs from the base ParameterChanged handler, that handler has
      // already moved it onto the tree's thread.
      Cells["Value"].Text = string.Format("{0} {1}", LogEntryParameterObject.Value, LogEntryParameterObject.UnitOfMeasurement);
    }
    #endregion
  }
}
