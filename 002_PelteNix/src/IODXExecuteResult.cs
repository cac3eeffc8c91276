/*
 * Defines the dual COM interface for a send or service result. It exposes an error object and the
 * sent and received messages and PDUs as byte arrays. For diagnostic traffic it adds the matched
 * response definition, the count of evaluated received bytes and the decoded values.
 */
using System;
using System.Runtime.InteropServices;
using PelteNix.COM;
using PelteNix.ODXData;

namespace PelteNix
{
    /* ... ODXExecutorResult ... */
    // Req/Resp - Msg/PDU - ...
    [Guid("12FAF85B-E17A-42a4-9055-5E8294153068")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IODXExecuteResult
    {
        //General:
        [DispId(120)] ODXCommException Error { get; }

        //basic (global)
        [DispId(103)] COMByteArray SentMsg_COM { get; }
        [DispId(105)] COMByteArray SentPDU_COM { get; }
        [DispId(108)] COMByteArray ReceivedMsg_COM { get; }
        [DispId(110)] COMByteArray ReceivedPDU_COM { get; }
        /////////////////////////////////////////////////////
        //diag only
        [DispId(111)] ODXResponse ReceivedDefinition{ get; }
        [DispId(112)] int ReceivedMsgBytesEvaluated { get; }
        [DispId(113)] RequestResponseData ReceivedValues { get; }
    }
}
