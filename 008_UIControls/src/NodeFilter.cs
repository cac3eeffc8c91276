/*
 * Static helpers that show or hide nodes of an AdvTree, or log entries, to filter them by text or
 * by check state. Tree filtering is recursive and post-order: children are filtered first, and a
 * parent stays visible when any child is. A node already hidden is only made visible again by a
 * matching child, so filters add up, and AllNodesVisible is the way to reset them.
 */
using System.Collections.Generic;
using System.Linq;
using DevComponents.AdvTree;
using Business.Entities;

namespace UIControls
{
  public static class NodeFilter
  {
    #region public methods

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1820:TestForEmptyStringsUsingStringLength")]
    public static void Filter(string text, AdvTree tree, bool subNodes)
    {
      if (tree == null)
        return;

      foreach (Node node in tree.Nodes)
        FilterNode(text, node, subNodes);
    }

    public static void Filter(string text, List<Node> nodes, bool subNodes)
    {
      if (nodes == null)
        return;

      nodes.ForEach(n => FilterNode(text, n, subNodes));
    }

    /// <summary>
    /// Nodes without a check box stay visible; a check-box node stays visible only when its Checked
    /// equals checkstate. Example: checkstate true hides unchecked leaves, and a parent with one
    /// checked child stays visible.
    /// </summary>
    public static bool FilterNode(bool checkstate, Node node, bool subNodes)
    {
      bool result = false;
      if (node.Nodes.Count > 0 && subNodes)
      {
        foreach (Node subnode in node.Nodes)
        {
          if (FilterNode(checkstate, subnode, true) == true)
            result = true;
        }
      }

      if (result)
      {
        node.Visible = true;
        return node.Visible;
      }

      if (!node.Visible)
        return node.Visible;

      // Checked only for nodes still visible, so nodes hidden by an earlier filter stay hidden.
      node.Visible = !node.CheckBoxVisible || node.Checked == checkstate;
      return node.Visible;
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1820:TestForEmptyStringsUsingStringLength")]
    public static bool FilterNode(string text, Node node, bool subNodes)
    {
      var isVisibleInSubnodes = false;
      if (node.Nodes.Count > 0 && subNodes)
      {
        foreach (Node subnode in node.Nodes)
        {
          if (FilterNode(text, subnode, true))
            isVisibleInSubnodes = true;
        }
      }

      if (isVisibleInSubnodes)
      {
        node.Visible = true;
        return node.Visible;
      }

      if (!node.Visible)
        return node.Visible;

      // Case-insensitive substring test of the trimmed text against each cell; an empty or null
      // text matches. Visible is set per cell until one matches, so it ends false when none does,
      // and a node with no cells keeps its current visibility.
      foreach (var visible in node.Cells.Cast<Cell>().Select(cell => string.IsNullOrEmpty(text) || cell.Text.ToLower().Contains(text.Trim().ToLower())))
      {
        node.Visible = visible;
        if (visible)
          break;
      }

      return node.Visible;
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1820:TestForEmptyStringsUsingStringLength")]
    public static void Filter(string text, List<Node> nodes)
    {
      if (nodes == null)
        return;
      Filter(text, nodes, false);
    }

    public static void Filter(bool checkstate, AdvTree tree)
    {
      if (tree == null)
        return;
      Filter(checkstate, tree, true);
    }

    /// <summary>
    /// Matches the text, case-insensitively, against the time, the absolute and difference times in
    /// seconds formatted with three decimals in the current culture (1.5 s is "1.500" under an
    /// English culture), protocol, service name and service.
    /// </summary>
    public static void Filter(string text, LogEntry logEntry)
    {
      if (logEntry == null)
        return;
      
      if (logEntry.Timestamp.ToLongTimeString().ToLower().Contains(text.ToLower())
        || string.Format("{0:N3}", logEntry.AbsTime.TotalSeconds).ToLower().Contains(text.ToLower())
        || string.Format("{0:N3}", logEntry.DiffTime.TotalSeconds).ToLower().Contains(text.ToLower())
        || logEntry.ProtocolType.ToString().ToLower().Contains(text.ToLower())
        || logEntry.ServiceName.ToLower().Contains(text.ToLower())
        || logEntry.Service.ToLower().Contains(text.ToLower())
        || string.IsNullOrEmpty(text)
        )
      {
        logEntry.Visible = true;
      }
      else
      {
        logEntry.Visible = false;
      }
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1820:TestForEmptyStringsUsingStringLength")]
    public static void Filter(bool checkstate, AdvTree tree, bool subNodes)
    {
      if (tree == null)
        return;

      foreach (Node node in tree.Nodes)
        FilterNode(checkstate, node, subNodes);
    }

    /// <summary>
    /// Filters only top-level nodes.
    /// </summary>
    public static void Filter(string text, AdvTree tree)
    {
      if (tree == null)
        return;

      Filter(text, tree, false);
    }

    /// <summary>
    /// Resets every filter by making all nodes visible again at every depth.
    /// </summary>
    public static void AllNodesVisible(AdvTree tree)
    {
      foreach (object obj in tree.Nodes)
        ((Node)obj).Visible = true;

      foreach (Node n in tree.Nodes.Cast<Node>().Where(node => node.Nodes.Count > 0))
        AllNodesVisible(n);
    }

    private static void AllNodesVisible(Node node)
    {
      node.Visible = true;
      foreach (Node n in node.Nodes.Cast<Node>().Where(n => node.Nodes.Count > 0))
        AllNodesVisible(n);
    }
    #endregion public methods
  }
}
