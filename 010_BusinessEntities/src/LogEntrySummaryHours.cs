using System;
using System.Collections.Generic;
using System.Linq;

namespace Business.Entities
{
    public class LogEntrySummaryHours
    {
        /// <summary>
        /// LogEntrySummary-Objekt aus dem die Stunde kommt
        /// </summary>
        private LogEntrySummary _logEntrySummary;
        
        /// <summary>
        /// Liste der Zehn-Minuten-Intervalle
        /// </summary>
        public List<LogEntrySummaryTenMinute> _listOfTenMinutes = new List<LogEntrySummaryTenMinute>(6);
        
        /// <summary>
        /// Anfangszeit des Stundenintervalls
        /// </summary>
        private DateTime startDateTime { get; set; }
        
        /// <summary>
        /// Endzeit des Stundenintervalls
        /// </summary>
        private DateTime endDateTime { get; set; }

        /// <summary>
        /// Konstruktor für eine Stunde im LogEntrySummary
        /// </summary>
        /// <param name="logEntrySummary"></param>
        /// <param name="hour"></param>
        public LogEntrySummaryHours(LogEntrySummary logEntrySummary, int hour)
        {
            startDateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, hour, 0, 0);
            endDateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, hour, 59, 59, 999);

            _logEntrySummary = logEntrySummary;
        }


        /// <summary>
        /// Uhrzeit aus startDateTime holen
        /// </summary>
        public int Hour
        {
            get
            {
                return startDateTime.Hour;
            }
        }

        /// <summary>
        /// Logentry der aktuellen Stunde hinzufügen
        /// </summary>
        /// <param name="logEntry">Ein Logentry</param>
        public void AddLogEntry(LogEntry logEntry)
        {
            //letztes LogEntrySummaryTenMinute bekommen
            var lastTenMinute = _listOfTenMinutes.LastOrDefault();

            if (lastTenMinute != null)
            {
                if (lastTenMinute.startDateTime.Hour == logEntry.Timestamp.Hour)
                {
                    if (lastTenMinute.startDateTime.Minute <= logEntry.Timestamp.Minute)
                        if (lastTenMinute.endDateTime.Minute >= logEntry.Timestamp.Minute)
                        {
                            lastTenMinute.AddLogEntry(logEntry);
                            return;
                        }

                    //neuen 10-Minuten-Abschnitt anlegen und dort in der untersten Ebene speichern
                    AddNewTenMinute(logEntry);
                }
            }
            else
                AddNewTenMinute(logEntry);
        }

        /// <summary>
        /// neues LogEntrySummaryTenMinute-Objekt anlegen
        /// </summary>
        /// <param name="logEntry">Ein LogEntry</param>
        public void AddNewTenMinute(LogEntry logEntry)
        {
            _listOfTenMinutes.Add(new LogEntrySummaryTenMinute(this, logEntry.Timestamp.Minute));
            AddLogEntry(logEntry);
        }
    }
}
