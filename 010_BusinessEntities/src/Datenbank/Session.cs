/*
 * A recording session of the local database: the log entries and traffic records taken while it
 * ran, and for report sessions the customer report made from them.
 */
using System;
using System.Collections.Generic;

namespace Business.Entities.Datenbank
{
    [Serializable]
    public class Session
    {
        public Session(string name, string description, SessionTyp sessiontyp)
        {
            Name = name;
            Description = description;
            Sessiontyp = sessiontyp;
            LogEntrys = new List<LogEntry>();
            TrafficInfos = new List<MyTrafficInfo>();
        }

        [field: NonSerialized]
        public event EventHandler SessionDeleted;

        public string Name { get; set; }
        public string Description { get; set; }
        public SessionTyp Sessiontyp { get; set; }
        public List<LogEntry> LogEntrys { get; set; }
        public List<MyTrafficInfo> TrafficInfos { get; set; }
        public CostumerReport CustomerReport { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
