/*
 * Groups log entries into hour buckets in arrival order, starting a new bucket whenever an entry's
 * hour differs from that of the last bucket. dateTime keeps the timestamp of the first entry.
 * AddHour appends a bucket and then calls AddLogEntry again, which now finds a matching last
 * bucket and adds the entry to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Business.Entities
{
    public class LogEntrySummary
    {
        public DateTime? dateTime { get; set; }
        private readonly List<LogEntrySummaryHours> _listOfHours = new List<LogEntrySummaryHours>();

        public LogEntrySummary() 
        {
            _listOfHours = new List<LogEntrySummaryHours>();
        }

        public void AddLogEntry(LogEntry logEntry) 
        {
            if (dateTime == null)
                dateTime = logEntry.Timestamp;

            if (_listOfHours.Count == 0) {
                AddHour(logEntry);
                return;
            }

            var logHour = _listOfHours.Last();
            if (logHour == null)
                return;

            // Only the last bucket is compared, so entries at hours 10, 11, 10 produce three
            // buckets.
            if (logHour.Hour == logEntry.Timestamp.Hour) {
                logHour.AddLogEntry(logEntry);
                return;
            }

            AddHour(logEntry);
        }

        private void AddHour(LogEntry logEntry) 
        {
            var logHour = new LogEntrySummaryHours(this, logEntry.Timestamp.Hour);
            _listOfHours.Add(logHour);
            AddLogEntry(logEntry);
        }

    }
}
