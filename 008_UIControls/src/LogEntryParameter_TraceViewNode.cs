/*
 * Shows a parameter in the trace view with its coded value, decoded value and unit, coloured by
 * parameter kind. The constructor removes the ParameterChanged handler that the base constructor
 * attached, so this event does not refresh these nodes. Refresh fills the cells once at
 * construction and must be called again to update them. It writes the cells directly rather than
 * through UpdateUI.
 */
using System;
using System.Drawing;
using PelteNix.Tools;
using Business.Entities;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;


namespace UIControls
{
  public class LogEntryParameter_TraceViewNode : LogEntryParameterNode
  {
    #region Constructor
    public LogEntryParameter_TraceViewNode(ref LogEntryParameter logEntryParameter)
      : base(logEntryParameter)
    {
      logEntryParameter.ParameterChanged -= LogEntryParameterParameterChanged;

      // Device parameters are bold Arial 9 in black. Parameters with a ParentIdentifier are dark
      // green. All others are plain black.
      if (logEntryParameter.ParameterType == ParameterType.DEVICE)
      {
        Style = new ElementStyle(Color.Black)
                  {
                    Font = new Font("Arial", 9, FontStyle.Bold)
                  };
      }
      else if (logEntryParameter.ParentIdentifier != null)
      {
        Style = new ElementStyle(Color.DarkGreen);
      }
      else
      {
        Style = new ElementStyle(Color.Black);
      }
      Cell cellCodedValue = new Cell { Name = "CodedValue" };
      Cell cellResponseValues = new Cell { Name = "Value" };
      Cell cellUnit = new Cell { Name = "Unit" };
      Cells.Add(cellCodedValue);
      Cells.Add(cellResponseValues);
      Cells.Add(cellUnit);
      // Refresh is sealed, so this constructor call always runs this implementation. The named
      // cells it writes already exist at this point.
      Refresh();
    }
    #endregion

    #region IDisposable
    public new void Dispose()
    {
      base.Dispose();
    }
    #endregion

    #region OverrideMethods
    public sealed override void Refresh()
    {
      if (LogEntryParameterObject == null) return;
      Text = LogEntryParameterObject.Name;

      if (LogEntryParameterObject.CodedValue != null)
      {
        uint intValue;
        // Values whose text parses as uint, such as 255, show the decimal value followed by the
        // result of Coder.UIntToHexString in parentheses with an "h" suffix. Negative numbers fail
        // the parse and fall through to the other branches.
        if (UInt32.TryParse(LogEntryParameterObject.CodedValue.ToString(), out intValue))
          Cells["CodedValue"].Text = string.Format("{0} ({1}h)", LogEntryParameterObject.CodedValue, Coder.UIntToHexString(intValue));
        else
          if (LogEntryParameterObject.CodedValue is byte[])
          {
            // Each byte is appended as lowercase hex without padding, so {0x0A, 0x1F} gives "a1f".
            Cells["CodedValue"].Text = string.Empty;
            foreach (byte myByte in LogEntryParameterObject.CodedValue as byte[])
            {
              Cells["CodedValue"].Text += (myByte.ToString("x"));
            }
          }
          else
            Cells["CodedValue"].Text = string.Format("{0}", LogEntryParameterObject.CodedValue);
      }
      else
      {
        Cells["CodedValue"].Text = string.Empty;
      }

      Cells["Value"].Text = LogEntryParameterObject.Value;
      Cells["Unit"].Text = LogEntryParameterObject.UnitOfMeasurement;
    }
    #endregion
  }
}
