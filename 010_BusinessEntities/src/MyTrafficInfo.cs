using System;
using System.Collections.Generic;
using PelteNix.Drivers;
using Business.Entities.Datenbank;

namespace Business.Entities
{
    /// <summary>
    /// Klasse um die TrafficInfo serialisieren zu können
    /// </summary>
    [Serializable]
    public class MyTrafficInfo
    {
        /// <summary>
        /// Liste der Session-Entry's
        /// </summary>
        public List<Session> SessionEntrys { get; set; }
        
        /// <summary>
        /// TrafficInfo
        /// </summary>
        public TrafficInfo TrafficInfo {get;private set;}
        
        /// <summary>
        /// Konstruktor 
        /// </summary>
        /// <param name="trafficInfo">TrafficInfo-Parameter</param>
        public MyTrafficInfo(TrafficInfo trafficInfo)
        {
            TrafficInfo = trafficInfo;
        }
    }
}
