/*
 * Declares callbacks that pass TrafficInfo from a ComDriver sender, one entry or a list.
 */
using System.Collections.Generic;

namespace PelteNix.Drivers
{
    internal delegate void InTrafficGivenToCallerHandler(ComDriver sender, List<TrafficInfo> trafficInfos);
    public delegate void TrafficEventHandler(ComDriver sender, TrafficInfo info); 
}
