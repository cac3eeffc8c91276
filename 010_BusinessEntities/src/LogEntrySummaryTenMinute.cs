using System;
using System.Collections.Generic;
using System.Linq;

namespace Business.Entities
{
    /// <summary>
    /// Jeweils 10-Minuten-Blöcke
    /// </summary>
    public class LogEntrySummaryTenMinute
    {
        /// <summary>
        /// Reihe an 1-Minuten-Blöcken
        /// </summary>
        private readonly List<LogEntrySummaryMinute> _listOfMinute = new List<LogEntrySummaryMinute>(10);

        /// <summary>
        /// Stundenobjekt aus dem das 10-Minutenblöcke kommt
        /// </summary>
        private readonly LogEntrySummaryHours _hours;

        /// <summary>
        /// Zeitpunkt des ersten Logentrys
        /// </summary>
        public DateTime startDateTime { get; set; }

        /// <summary>
        /// Ende des 10-Minuten-Abschnitts
        /// </summary>
        public DateTime endDateTime { get; set; }

        /// <summary>
        /// Konstruktor des 10-Minutenblöcke
        /// </summary>
        /// <param name="hours"></param>
        /// <param name="minute">Aktuelle Minute</param>
        public LogEntrySummaryTenMinute(LogEntrySummaryHours hours, int minute)
        {
            startDateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, hours.Hour, minute, 0, 0);
            
            endDateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, hours.Hour, Math.Min(minute + 9, 59), 59, 999);
            
            _hours = hours;
        }


        /// <summary>
        /// Ist die letzte Minute aus dem Logentry-Objekt
        /// </summary>
        public int LastMinute
        {
            get
            {
                LogEntrySummaryMinute lesm = _listOfMinute.LastOrDefault();

                if (lesm != null)
                    return lesm.Minute;
                else
                    return -1;
            }
        }

        /// <summary>
        /// LogEntry hinzufügen
        /// </summary>
        /// <param name="logEntry"></param>
        public void AddLogEntry(LogEntry logEntry)
        {
            // A new minute starts its own entry; an entry just added for it has no minute yet.
            if (_listOfMinute.Count == 0 || (LastMinute != -1 && LastMinute != logEntry.Timestamp.Minute))
                AddNewMinute(logEntry);
            else
                _listOfMinute.Last().AddLogEntry(logEntry);
        }

        /// <summary>
        /// Neuen Minute hinzufügen (Addierung des LogEntrys)
        /// </summary>
        /// <param name="logEntry"></param>
        public void AddNewMinute(LogEntry logEntry)
        {
            if (_listOfMinute.Count != 10)
            {
                _listOfMinute.Add(new LogEntrySummaryMinute(_hours));
                AddLogEntry(logEntry);
            }
        }
    }
}
