/*
 * Defines a transceiver's transmit and receive calls, which both also take a list that gathers
 * TrafficInfo entries.
 */
using System.Collections.Generic;

namespace PelteNix.Drivers
{
    public interface ITransceiver
    {
        void transmit(uint address, byte[] buffer, int offset, int count, string infoText, List<TrafficInfo> trafficInfos);
        int receive(byte[] buffer, int offset, int timeout, string infoText, out uint address, System.Collections.Generic.List<TrafficInfo> trafficInfos);
    }
}
