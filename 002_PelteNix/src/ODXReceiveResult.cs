using System.Collections.Generic;
using PelteNix.Drivers;

namespace PelteNix
{
    /// <summary>
    /// Ergebnis eines Empfangs durch Protokoll/Treiber
    /// </summary>
    public class ODXReceiveResult
    {
        /// <summary>Fehler (null, wenn ok)</summary>
        public ODXCommException Error { get; set; }
        /// <summary>empfangene Nutzdaten</summary>
        public byte[] ReceivedMsg { get; set; }
        /// <summary>empfangene PDU (mit Rahmen)</summary>
        public byte[] ReceivedPDU { get; set; }
        /// <summary>Verkehr während der Operation</summary>
        public List<TrafficInfo> TrafficInfos { get; set; }
    }

    /// <summary>
    /// Ergebnis eines Sendens mit (optionalem) Empfang
    /// </summary>
    public class ODXTransceiveResult : ODXReceiveResult
    {
        public ODXTransceiveResult(byte[] request)
            : this(request, 0, request == null ? 0 : request.Length)
        {
        }

        public ODXTransceiveResult(byte[] request, int index, int length)
        {
            if (request != null)
            {
                this.SentMsg = new byte[length];
                System.Array.Copy(request, index, this.SentMsg, 0, length);
            }
        }

        /// <summary>gesendete Nutzdaten</summary>
        public byte[] SentMsg { get; set; }
        /// <summary>gesendete PDU (mit Rahmen)</summary>
        public byte[] SentPDU { get; set; }
    }
}
