/*
 * Collects the outcome of one service or message execution for .NET and COM callers: sent and
 * received bytes, the interpreted response, traffic records and any error. The constructors fill
 * it from a transceive or receive result, or leave it empty to be filled later through the
 * setters. The setters and copyFrom overwrite fields without checks, so the last call wins. The
 * _COM properties wrap the raw arrays for COM callers on every read.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using PelteNix.COM;
using PelteNix.Drivers;
using PelteNix.ODXData;

namespace PelteNix
{
    /// <summary>
    /// Ergebnis der Ausführung eines Service bzw. einer Nachricht: gesendete und empfangene Daten,
    /// die interpretierte Antwort und ggf. der Fehler
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("5B3E8C21-7A4D-4F0B-8E6C-2D9A1F3B4C72")]
    public class ODXExecuteResult : IODXExecuteResult
    {
        private ODXCommException error;
        /// <summary>
        /// Msg holds the payload and PDU the whole frame, as ODXReceiveResult describes them.
        /// </summary>
        private byte[] sentMsg, sentPDU, receivedMsg, receivedPDU;
        private ODXResponse receivedDefinition;
        /// <summary>
        /// Set only through setReceivedData, so it stays 0 when the result comes from a transceive
        /// or receive result alone.
        /// </summary>
        private int receivedMsgBytesEvaluated;
        private RequestResponseData receivedValues;
        private List<TrafficInfo> trafficInfos;
        /// <summary>
        /// Only the ODXCommService constructor sets this, so results built any other way report a
        /// null CommService.
        /// </summary>
        private readonly ODXCommService commService;

        public ODXExecuteResult()
        {
        }

        public ODXExecuteResult(ODXCommService commService)
        {
            this.commService = commService;
        }

        public ODXExecuteResult(ODXTransceiveResult transceiveResult)
        {
            copyFrom(transceiveResult);
        }

        /// <summary>
        /// Fills only the error, received and traffic fields, so SentMsg and SentPDU stay null.
        /// </summary>
        public ODXExecuteResult(ODXReceiveResult receiveResult)
        {
            copyReceived(receiveResult);
        }

        /// <summary>ausgeführter Service (null bei Nachrichten)</summary>
        public ODXCommService CommService { get { return commService; } }

        public ODXCommException Error { get { return error; } }
        public byte[] SentMsg { get { return sentMsg; } }
        public byte[] SentPDU { get { return sentPDU; } }
        public byte[] ReceivedMsg { get { return receivedMsg; } }
        public byte[] ReceivedPDU { get { return receivedPDU; } }
        public COMByteArray SentMsg_COM { get { return ToCOM(sentMsg); } }
        public COMByteArray SentPDU_COM { get { return ToCOM(sentPDU); } }
        public COMByteArray ReceivedMsg_COM { get { return ToCOM(receivedMsg); } }
        public COMByteArray ReceivedPDU_COM { get { return ToCOM(receivedPDU); } }
        public ODXResponse ReceivedDefinition { get { return receivedDefinition; } }
        public int ReceivedMsgBytesEvaluated { get { return receivedMsgBytesEvaluated; } }
        public RequestResponseData ReceivedValues { get { return receivedValues; } }
        public List<TrafficInfo> TrafficInfos { get { return trafficInfos; } }

        private static COMByteArray ToCOM(byte[] bytes)
        {
            // A null array stays null rather than becoming an empty wrapper, and each call builds
            // a new wrapper.
            return bytes == null ? null : new COMByteArray(bytes);
        }

        public void setError(ODXCommException error)
        {
            this.error = error;
        }

        public void setSentMsg(byte[] sentMsg)
        {
            this.sentMsg = sentMsg;
        }

        public void setReceivedData(ODXResponse receivedDefinition, int receivedMsgBytesEvaluated, RequestResponseData receivedValues)
        {
            this.receivedDefinition = receivedDefinition;
            this.receivedMsgBytesEvaluated = receivedMsgBytesEvaluated;
            this.receivedValues = receivedValues;
        }

        /// <summary>
        /// Takes the error, received data, traffic and sent data, but leaves receivedDefinition,
        /// receivedMsgBytesEvaluated and receivedValues unchanged.
        /// </summary>
        public void copyFrom(ODXTransceiveResult transceiveResult)
        {
            copyReceived(transceiveResult);
            this.sentMsg = transceiveResult.SentMsg;
            this.sentPDU = transceiveResult.SentPDU;
        }

        /// <summary>
        /// Assigns the arrays and the list by reference, so later changes to the source's arrays or
        /// list show up here too.
        /// </summary>
        private void copyReceived(ODXReceiveResult receiveResult)
        {
            this.error = receiveResult.Error;
            this.receivedMsg = receiveResult.ReceivedMsg;
            this.receivedPDU = receiveResult.ReceivedPDU;
            this.trafficInfos = receiveResult.TrafficInfos;
        }
    }
}
