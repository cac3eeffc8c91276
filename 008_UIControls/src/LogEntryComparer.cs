/*
 * Orders tree nodes for sorting by the AbsTime of the LogEntry held in each node's DataKey, with
 * the earliest first.
 */
using System.Collections;
using Business.Entities;
using DevComponents.AdvTree;

namespace UIControls
{
    /// <summary>
    /// Compares log entry nodes by the absolute time of their log entries
    /// </summary>
    public class LogEntryComparer : IComparer
    {
        public int Compare(object objA, object objB)
        {
            Node nodeA = objA as Node;
            Node nodeB = objB as Node;

            int result = 0;

            // If an item is not a Node carrying a LogEntry, result stays 0, so that item compares
            // equal to every other item.
            if (nodeA != null && nodeB != null)
            {
                LogEntry logA = nodeA.DataKey as LogEntry;
                if (logA != null)
                {
                    LogEntry logB = nodeB.DataKey as LogEntry;
                    if (logB != null)
                    {
                        result = logA.AbsTime.CompareTo(logB.AbsTime);
                    }
                }
            }

            return result;
        }
    }
}
