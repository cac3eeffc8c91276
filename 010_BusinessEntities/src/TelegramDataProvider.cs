/*
 * The trace of the running application: every log entry and traffic record received is kept in
 * Nodelist (locked on itself while read or written) and announced; info lines are made here. Jobs are requested by ID through JobAdded,
 * whose handler (the communication) puts the job it made or found into the event's Value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelteNix.Drivers;

namespace Business.Entities
{
    public class TrafficMonitorEventArgs : EventArgs
    {
        public TrafficMonitorEventArgs(TrafficInfo trafficInfo)
        {
            TrafficInfo = trafficInfo;
        }

        public TrafficInfo TrafficInfo { get; private set; }
    }

    public class TelegramDataProvider
    {
        private static TelegramDataProvider _instance;

        private TelegramDataProvider()
        {
            Nodelist = new List<LogEntry>();
        }

        public static TelegramDataProvider Instance
        {
            get { return _instance ?? (_instance = new TelegramDataProvider()); }
        }

        public event EventHandler<ContainerEventArgs<object>> JobAdded;
        public event EventHandler<ContainerEventArgs<object>> JobRemoved;
        public event EventHandler<LogEntryEventArgs> LogEntryReceived;
        public event EventHandler<TrafficMonitorEventArgs> TrafficInfoReceived;

        public List<LogEntry> Nodelist { get; private set; }

        /// <summary>
        /// Asks for the job with this ID (or this job object); returns the job the handler of
        /// JobAdded hands back, or the argument when nobody handles it.
        /// </summary>
        public object AddJob(object job)
        {
            var args = new ContainerEventArgs<object>(job);
            if (JobAdded != null)
                JobAdded(this, args);
            return args.Value;
        }

        public void RemoveJob(object job)
        {
            if (JobRemoved != null)
                JobRemoved(this, new ContainerEventArgs<object>(job));
        }

        public void Add(LogEntry logEntry)
        {
            lock (Nodelist)
                Nodelist.Add(logEntry);
            if (LogEntryReceived != null)
                LogEntryReceived(this, new LogEntryEventArgs(logEntry));
        }

        public void Add(TrafficInfo trafficInfo)
        {
            if (TrafficInfoReceived != null)
                TrafficInfoReceived(this, new TrafficMonitorEventArgs(trafficInfo));
        }

        public LogEntry CreateInfoLogEntry(string message, ProtocolServiceType type = ProtocolServiceType.Info)
        {
            var logEntry = new LogEntry { Message = message, ServiceName = message, ProtocolType = type };
            Add(logEntry);
            return logEntry;
        }

        /// <summary>
        /// The entries of the minute that starts at the given time.
        /// </summary>
        public List<LogEntry> GetLogEntriesByMinute(DateTime minute)
        {
            DateTime end = minute.AddMinutes(1);
            lock (Nodelist)
                return Nodelist.Where(l => l.Timestamp >= minute && l.Timestamp < end).ToList();
        }

        /// <summary>
        /// Number of entries from start to end, both included.
        /// </summary>
        public int GetLogEntryCountByTime(DateTime start, DateTime end)
        {
            lock (Nodelist)
                return Nodelist.Count(l => l.Timestamp >= start && l.Timestamp <= end);
        }
    }
}
