using System;
using System.Collections.Generic;

namespace Business.Entities.Datenbank
{
    /// <summary>
    /// The local database: the recorded sessions.
    /// </summary>
    [Serializable]
    public class LocalDB
    {
        public LocalDB()
        {
            SessionEntrys = new List<Session>();
        }

        public List<Session> SessionEntrys { get; set; }
    }
}
