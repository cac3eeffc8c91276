/*
 * Base class for nodes that show a single log entry parameter. Unless the parameter passed in is
 * null, the constructor subscribes to its events, names the node after the parameter ID and stores
 * the parameter in DataKey and LogEntryParameterObject. ParameterChanged leads to the subclass's
 * Refresh on the tree's thread. A view change that disables the parameter removes the node.
 * Dispose detaches both handlers and removes the node from its parent, once.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Business.Entities;
using DevComponents.AdvTree;

namespace UIControls
{
  public abstract class LogEntryParameterNode : Node, IDisposable
  {
    #region Properties
    /// <summary>
    /// Holds the typed ID. base.Name holds its string form, which the category node searches for
    /// with Nodes.Find.
    /// </summary>
    public ParaName Name { get; set; }
    public LogEntryParameter LogEntryParameterObject { get; set; }
    #endregion

    protected LogEntryParameterNode(LogEntryParameter logEntryParameter)
    {
      if (logEntryParameter == null)
        return;

      logEntryParameter.ParameterChanged += LogEntryParameterParameterChanged;

      Name = logEntryParameter.ID;
      base.Name = logEntryParameter.ID.ToString();

      DataKey = LogEntryParameterObject = logEntryParameter;
      Editable = false;

      LogEntryParameterObject.ParameterViewChanged += LogEntryParameterObject_ParameterViewChanged;
    }

    void LogEntryParameterObject_ParameterViewChanged(object sender, ContainerEventArgs<LogEntryParameter> e)
    {
      if (e.Value.Enabled)
        return;
      Remove(eTreeAction.Code);
    }

    /// <summary>
    /// Runs the base removal through UpdateUI, so the request is dropped while the node is not in a
    /// tree.
    /// </summary>
    protected virtual void Remove(eTreeAction e)
    {
      MethodInvoker invoker = () => { base.Remove(e); };
      UpdateUI(invoker);
    }

    #region IDisposable Members
    private bool disposed;
    /// <summary>
    /// Removal from the parent runs even when disposing is false. Any exception from it is shown in
    /// a message box rather than thrown.
    /// </summary>
    public void Dispose(bool disposing)
    {
      if (!disposed)
      {
        if (disposing)
        {
          Debug.WriteLine("ParameterChanged -= logEntryParameter_ParameterChanged");
          Debug.WriteLine("ParameterViewChanged -= LogEntryParameterObject_ParameterViewChanged");

          if (LogEntryParameterObject != null)
          {
            LogEntryParameterObject.ParameterChanged -= LogEntryParameterParameterChanged;
            LogEntryParameterObject.ParameterViewChanged -= LogEntryParameterObject_ParameterViewChanged;
            LogEntryParameterObject = null;
          }
        }
        Debug.WriteLine("Cleaning up object");
        disposed = true;
        try
        {
          Remove();
        }
        catch (Exception e)
        {
          MessageBox.Show(e.Message);
        }
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
    #endregion

    #region OverridableMethods
    public abstract void Refresh();

    /// <summary>
    /// Virtual so that subclasses can replace the ParameterChanged reaction.
    /// </summary>
    public virtual void LogEntryParameterParameterChanged(object sender, EventArgs e)
    {
      MethodInvoker invoker = Refresh;
      UpdateUI(invoker);
    }
    #endregion

    #region Helper Methods
    /// <summary>
    /// Returns while the node is detached. Exceptions from the delegate, including those passed on
    /// by Invoke, are logged by their message and not rethrown.
    /// </summary>
    public void UpdateUI(MethodInvoker uiDelegate)
    {
      if (TreeControl == null)
        return;
      try
      {
        if (TreeControl.InvokeRequired)
          TreeControl.Invoke(uiDelegate);
        else
          uiDelegate();
      }
      catch (Exception ex)
      {
        GlobalDataProvider.Instance.AddLogMessage(ex.Message);
      }
    }
    #endregion
  }
}
