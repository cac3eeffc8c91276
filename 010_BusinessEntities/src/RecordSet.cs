/*
 * Wraps logged entries and renders them as a start-to-end time span, or an empty-recording label
 * when there is no span to show.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Business.Entities
{
    public class RecordSet
    {
        public List<LogEntry> Set { get; set; }

        public RecordSet(List<LogEntry> recordSet)
        {
            Set = recordSet;
        }

        public override string ToString()
        {
            // Fewer than two entries give the label, so the indexes below stay in range.
            if (Set.Count <= 1) return string.Format("Leere Aufzeichnung");
            
            // The span starts at the second entry: with three entries it runs from Set[1] to
            // Set[2].
            LogEntry recordEntry = Set[1];
            LogEntry latestEntry = Set[Set.Count - 1];

            if (recordEntry != null && latestEntry != null)
                return recordEntry.Timestamp.ToShortTimeString() + " => " + latestEntry.Timestamp.ToShortTimeString();

            return string.Format("Leere Aufzeichnung");
        }
    }
}
