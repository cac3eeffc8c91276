/*
 * Groups several log entry parameters under one tree node and shows their combined state as one
 * semicolon-separated text in an extra cell. AddParameter subscribes to each parameter's change
 * events, and every change rebuilds the text through Refresh. Refresh runs WriteValues on the
 * tree's UI thread when the node is in a tree, and directly otherwise. Non-boolean parameters
 * contribute their value and unit. Boolean ones contribute their shortcut only while their coded
 * value is a nonzero integer. A parameter leaves the list when it is disabled or its overview-text
 * display mode stops existing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Business.Entities;
using DevComponents.AdvTree;
using System.Windows.Forms;
using System.Reflection;

namespace UIControls
{
  public class LogEntryParameter_OverviewTEXTNode : LogEntryParameterNode
  {
    #region Properties

    /// <summary>
    /// Parameters shown in the cell, unique by ShortName. WriteValues reads them in this order, so
    /// insertion order sets the order of the text.
    /// </summary>
    public List<LogEntryParameter> listOfParameter { get; private set; }
    #endregion

    #region Constructor
    /// <summary>
    /// Passing null makes the base constructor return early. This node therefore has no
    /// LogEntryParameterObject, DataKey or base event subscription, and tracks its parameters only
    /// in listOfParameter.
    /// </summary>
    public LogEntryParameter_OverviewTEXTNode(string name)
      : base(null)
    {
      listOfParameter = new List<LogEntryParameter>();

      Text = name;

      // WriteValues looks this cell up by the name "cellDevstate", so the two must match.
      Cell cell = new Cell() { Name = "cellDevstate" };
      Cells.Add(cell);
    }
    #endregion
    #region Overriden Methods
    /// <summary>
    /// The removal request is forwarded only when exactly one parameter is in the list; with any
    /// other count it is ignored.
    /// </summary>
    protected override void Remove(eTreeAction e)
    {
      if (listOfParameter.Count == 1)
        base.Remove(e);
    }

    #endregion

    #region Methods
    /// <summary>
    /// Worked example: A is not boolean with Value "12" and unit "V"; B is boolean with coded value
    /// 1 and shortcut "ERR"; C is boolean with coded value 0. The result is "12 V; ERR". Trim turns
    /// a value with an empty unit, "12 ", into "12".
    /// </summary>
    private void WriteValues()
    {
      if (listOfParameter.Count == 0)
      {
        Cells["cellDevstate"].Text = string.Empty;
        return;
      }

      // Get the values for all non coded elements
      var nonBool = listOfParameter.FindAll(i => { return !i.IsBool; });
      var textValue = nonBool.Select(j => { return string.Format("{0} {1}", j.Value, j.UnitOfMeasurement).Trim(); }).ToList();

      // Get the values for all coded elements with a value > 0
      var codedValuesBool = listOfParameter.FindAll(i =>
        {
          int val = 0;
          // Coded values whose text is not an integer, such as a byte array, fail the parse and
          // are left out.
          bool parseRes = i.CodedValue != null && int.TryParse(i.CodedValue.ToString(), out val);
          return i.IsBool && parseRes && val != 0;
        });
      var codedValues = codedValuesBool.Select(j => { return string.Format("{0}", j.ShortCut).Trim(); }).ToList();

      // Aggregate throws on an empty sequence. This check covers the case where no parameter
      // qualifies.
      if (textValue.Count + codedValues.Count == 0)
      {
        Cells["cellDevstate"].Text = string.Empty;
        return;
      }

      Cells["cellDevstate"].Text = textValue.Concat(codedValues).Aggregate((i, j) => { return i + "; " + j; });
    }

    public override void Refresh()
    {
      if (TreeControl != null)
      {
        MethodInvoker invoker = WriteValues;
        UpdateUI(invoker);
      }
      else
        WriteValues();
    }
    public void UpdateUI(MethodInvoker uiDelegate)
    {
      if (TreeControl.InvokeRequired)
        TreeControl.Invoke(uiDelegate);
      else
        uiDelegate();
    }
    public void AddParameter(LogEntryParameter parameter)
    {
      // A second parameter with the same ShortName is ignored, so the same handlers are never
      // attached twice.
      var TempTestPara = listOfParameter.Find((n) => { return n.ShortName == parameter.ShortName; });
      if (TempTestPara != null)
      {
        return;
      }

      parameter.ParameterChanged += ParameterOnParameterChanged;
      parameter.ParameterViewChanged += ParameterOnParameterViewChanged;

      listOfParameter.Add(parameter);

      Refresh();
    }

    private void ParameterOnParameterChanged(object sender, EventArgs eventArgs)
    {
      Refresh();
    }
    private void ParameterOnParameterViewChanged(object sender, ContainerEventArgs<LogEntryParameter> logEntryParameterEventArgs)
    {
      // A disabled parameter is always dropped. An enabled one is dropped only when its
      // OverviewText mode is present but Exists is false. If that mode is missing, the method
      // returns without refreshing.
      if (logEntryParameterEventArgs.Value.Enabled)
      {
        DisplayText displayMode = logEntryParameterEventArgs.Value.GetDisplayMode(EDisplayMode.OverviewText) as DisplayText;

        if (displayMode == null) return;

        if (!displayMode.Exists)
        {
          logEntryParameterEventArgs.Value.ParameterChanged -= ParameterOnParameterChanged;
          logEntryParameterEventArgs.Value.ParameterViewChanged -= ParameterOnParameterViewChanged;
          listOfParameter.Remove(logEntryParameterEventArgs.Value);
        }
      }
      else
      {
        logEntryParameterEventArgs.Value.ParameterChanged -= ParameterOnParameterChanged;
        logEntryParameterEventArgs.Value.ParameterViewChanged -= ParameterOnParameterViewChanged;
        listOfParameter.Remove(logEntryParameterEventArgs.Value);
      }

      Refresh();
    }
    #endregion
  }
}
