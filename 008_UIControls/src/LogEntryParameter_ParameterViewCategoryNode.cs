/*
 * Mirrors one LogEntryParameterCategory as a tree node. When the category adds a parameter, a
 * child ParameterViewNode is created for it. When the category removes a parameter, the child
 * that holds that parameter is removed. When the category itself is removed, this
 * node is removed. The category is held only in the node's DataKey. All tree changes go through
 * UpdateUI, which runs them on the tree's thread, or at once while the node is not in a tree.
 * Dispose detaches the three category handlers.
 */
using System;
using System.Linq;
using Business.Entities;
using DevComponents.AdvTree;
using System.Windows.Forms;

namespace UIControls
{
  public class LogEntryParameter_ParameterViewCategoryNode : Node, IDisposable
  {
    private bool disposed;
    
    #region  Properties
    /// <summary>
    /// Declared here, so it is separate from the node name that lookups use (LogEntryParameterNode
    /// sets base.Name). Refresh copies the category name into this property and into Text.
    /// </summary>
    public String Name { get; set; }
    #endregion

    #region  Constructor
    public LogEntryParameter_ParameterViewCategoryNode(LogEntryParameterCategory logEntryParameterCategory)
    {
      // Must come first: the property stores the category in DataKey, and the following lines read
      // it back through the getter.
      LogEntryParamaterCategory = logEntryParameterCategory;
      LogEntryParamaterCategory.ParameterAdded += LogEntryParamaterCategory_ParameterAdded;
      LogEntryParamaterCategory.ParameterRemoved += LogEntryParamaterCategory_ParameterRemoved;
      LogEntryParamaterCategory.IsRemoved += LogEntryParamaterCategory_IsRemoved;

      Name = LogEntryParamaterCategory.Name;

      Cell cell = new Cell();
      Cells.Add(cell);
      Cells.Add(cell);
      Cells.Add(cell);
    }
    /// <summary>
    /// Builds a new, empty category from the name and wraps it.
    /// </summary>
    public LogEntryParameter_ParameterViewCategoryNode(string name) : this(new LogEntryParameterCategory(name))
    {

    }
    #endregion

    #region Overriden Methods



    #region IDisposable Members
    /// <summary>
    /// The disposed flag makes repeated calls skip unsubscribing; base.Dispose still runs every
    /// time.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (!disposed)
      {
        if (disposing)
        {
          LogEntryParamaterCategory.ParameterAdded -= LogEntryParamaterCategory_ParameterAdded;
          LogEntryParamaterCategory.ParameterRemoved -= LogEntryParamaterCategory_ParameterRemoved;
          LogEntryParamaterCategory.IsRemoved -= LogEntryParamaterCategory_IsRemoved;
          LogEntryParamaterCategory = null;
        }
        disposed = true;
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Hides the base Dispose, so it runs only when called through a reference of this type.
    /// </summary>
    public new void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
    #endregion
    #endregion

    #region Methods
    public LogEntryParameterCategory LogEntryParamaterCategory
    {
      get { return DataKey as LogEntryParameterCategory; }
      private set { DataKey = value; }
    }
    /// <summary>
    /// Goes through UpdateUI, so the change is made on the tree's thread.
    /// </summary>
    public void Refresh()
    {
      MethodInvoker invoker = () =>
        {
          Name = LogEntryParamaterCategory.Name;
          Text = LogEntryParamaterCategory.Name;
        };
      UpdateUI(invoker);
    }
    #endregion

    #region Eventhandler
    void LogEntryParamaterCategory_IsRemoved(object sender, LogEntryParameterCategoryEventArgs e)
    {
      // Acts only while attached: it clears the category, then removes this node.
      if (TreeControl != null)
      {
        LogEntryParamaterCategory.Clear();
        Remove(eTreeAction.Code);
      }
    }

    void LogEntryParamaterCategory_ParameterAdded(object sender, LogEntryParameterEventArgs e)
    {
      try
      {
        LogEntryParameter value = e.Value;

        // The base constructor keeps the parameter in the node's DataKey, which ParameterRemoved
        // searches for.
        LogEntryParameter_ParameterViewNode node = new LogEntryParameter_ParameterViewNode(ref value);

        MethodInvoker invoker = () =>
        {
          Nodes.Add(node);
          if (!Expanded)
            Expand();
        };
        UpdateUI(invoker);
        Refresh();
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }
    void LogEntryParamaterCategory_ParameterRemoved(object sender, LogEntryParameterEventArgs e)
    {
      if (e.Value == null)
      {
        GlobalDataProvider.Instance.AddLogMessage(this, LoggingCategory.Warning, "Parameter ist NULL");
        return;
      }
      // Searches only the direct children for the node of that parameter (their names are the ID,
      // which parameters without one share: NONE); only the first match is removed.
      Node[] nodelist = Nodes.Cast<Node>().Where(n => n.DataKey == e.Value).ToArray();
      if (nodelist.Length >0)
      {
        MethodInvoker invoker = () =>
        {
          Nodes.Remove(nodelist[0]);
        };
        UpdateUI(invoker);
      }
      Refresh();
    }
    #endregion

    #region Helper Methods
    public void UpdateUI(MethodInvoker uiDelegate)
    {
      // Not yet in a tree: there is no tree thread to wait for, so the change is made at once.
      if (TreeControl == null)
        uiDelegate();
      else if (TreeControl.InvokeRequired)
        TreeControl.Invoke(uiDelegate);
      else
        uiDelegate();
    }
    #endregion
  }
}
