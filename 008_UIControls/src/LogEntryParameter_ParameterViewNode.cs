/*
 * Shows one parameter as a row: name, value, unit, optionally the raw coded value, then an empty
 * trailing cell. Visibility is decided once, at construction. The node is visible when the dongle
 * wrapper reports a present dongle, or when the parameter's general display mode allows it without
 * one. Refresh rewrites the named cells from the parameter on the tree's thread.
 */
using System.Drawing;
using Business.Entities;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using DataAccess.Dongle;


namespace UIControls
{
  public class LogEntryParameter_ParameterViewNode : LogEntryParameterNode
  {

    #region Constructor
    /// <summary>
    /// Shows the raw value column by default.
    /// </summary>
    public LogEntryParameter_ParameterViewNode(ref LogEntryParameter logEntryParameter) :
      this(ref logEntryParameter, true)
    {
    }
    public LogEntryParameter_ParameterViewNode(ref LogEntryParameter logEntryParameter, bool showRawValue) : base(logEntryParameter)
    {
      //Check if the parameter should be displayed
      DisplayGeneral generalParameters = logEntryParameter.GetDisplayMode(EDisplayMode.OverviewGeneral) as DisplayGeneral;

      // Example: with no dongle present and no OverviewGeneral mode on the parameter, the node is
      // hidden.
      if (DongleWrapper.Instance.IsDongleCurrentPresent || (generalParameters != null && generalParameters.VisibleWithoutDongle))
      {
        Visible = true;
      }
      else
      {
        Visible = false;
      }

      Style = new ElementStyle(Color.Black);

      Text = logEntryParameter.Name;

      Cell cellValue = new Cell { Text = logEntryParameter.Value, Name = "Value", Editable = false };

      Cell cellUnit = new Cell { Name = "Unit", Text = logEntryParameter.UnitOfMeasurement, Editable = false };

      Cell cellRawValue = new Cell { Name = "RawValue", Text = logEntryParameter.CodedValueString, Editable = false };

      Cell airbageCell = new Cell { Editable = false };

      Cells.Add(cellValue);
      Cells.Add(cellUnit);

      // Without the raw value cell, the empty trailing cell follows Unit directly.
      if (showRawValue)
        Cells.Add(cellRawValue);

      Cells.Add(airbageCell);
    }
    #endregion

    #region OverrideMethods
    /// <summary>
    /// Runs through UpdateUI, so it has no effect while detached. Visibility is not recomputed
    /// here.
    /// </summary>
    public override void Refresh()
    {
      MethodInvoker invoker = () =>
        {
          Text = LogEntryParameterObject.Name;
          Cells["Value"].Text = LogEntryParameterObject.Value;
          Cells["Unit"].Text = LogEntryParameterObject.UnitOfMeasurement;
          Cell rawValueCell = Cells["RawValue"];
          if (rawValueCell != null)
            rawValueCell.Text = LogEntryParameterObject.CodedValueString;
        };
      UpdateUI(invoker);
    }
    #endregion
  }
}
