/*
 * Two log entries are the same telegram when they have the same protocol type and the same
 * service text; the static trace view lists each such telegram once.
 */
using System.Collections.Generic;

namespace Business.Entities
{
    public class LogEntryEqualityComparer : IEqualityComparer<LogEntry>
    {
        public bool Equals(LogEntry x, LogEntry y)
        {
            if (ReferenceEquals(x, y))
                return true;
            if (x == null || y == null)
                return false;
            return x.ProtocolType == y.ProtocolType && x.Service == y.Service;
        }

        public int GetHashCode(LogEntry obj)
        {
            return obj == null ? 0 : obj.ProtocolType.GetHashCode() ^ (obj.Service ?? string.Empty).GetHashCode();
        }
    }
}
