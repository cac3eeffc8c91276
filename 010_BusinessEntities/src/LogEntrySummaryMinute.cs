using System;
using System.Collections.Generic;
using System.Linq;

namespace Business.Entities
{
    /// <summary>
    /// Klasse um die LogEntry-Objekte im 1-Minuten-Abschnitt zu haben
    /// </summary>
    public class LogEntrySummaryMinute
    {
        /// <summary>
        /// LogEntryAdded-Event
        /// </summary>
        public event EventHandler LogEntryAdded;

        /// <summary>
        /// LogEntrySummaryHours-Objekt
        /// </summary>
        private LogEntrySummaryHours _hours { get; set; }
        
        /// <summary>
        /// Uhrzeit aus dem letzen Logentry-Objekt holen
        /// </summary>
        public int Hour
        {
            get
            {
                LogEntry le = ListOfLogEntries.LastOrDefault();

                if (le != null)
                    return le.Timestamp.Hour;
                else
                    return -1;
            }
        }
        
        /// <summary>
        /// Minuten aus dem letzen Logentry-Objekt holen
        /// </summary>
        public int Minute
        {
            get
            {
                LogEntry le = ListOfLogEntries.LastOrDefault();

                if (le != null)
                    return le.Timestamp.Minute;
                else
                    return -1;
            }
        }

        /// <summary>
        /// Liste an LogEntry-Objekten
        /// </summary>
        public List<LogEntry> ListOfLogEntries { get; private set; }

        /// <summary>
        /// Konstruktor für eine Minute im LogEntrySummary
        /// </summary>
        /// <param name="hours"></param>
        public LogEntrySummaryMinute(LogEntrySummaryHours hours)
        {
            ListOfLogEntries = new List<LogEntry>();
            _hours = hours;
        }
        
        /// <summary>
        /// Logentry der aktuellen Minute hinzufügen
        /// </summary>
        /// <param name="logEntry"></param>
        public void AddLogEntry(LogEntry logEntry)
        {
            LogEntry le = ListOfLogEntries.LastOrDefault();

            if (le == null)
            {
                ListOfLogEntries.Add(logEntry);
                OnLogEntryAdded();
            }
            else
            {
                if (le.Timestamp.Minute == logEntry.Timestamp.Minute)
                {
                    ListOfLogEntries.Add(logEntry);
                    OnLogEntryAdded();
                }
            }
        }

        /// <summary>
        /// LogEntryAdded-Event auslösen
        /// </summary>
        private void OnLogEntryAdded()
        {
            if (LogEntryAdded != null)
                LogEntryAdded(this, new EventArgs());
        }
    }
}
