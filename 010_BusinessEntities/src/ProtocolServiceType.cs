/*
 * Kind of a log entry in the trace: sent and received telegrams, answers of the different
 * protocols, protocol errors and information lines. Names that differ only in case are one kind,
 * and so is an answer: the communication marks it Reply, the job framework reads RESPONSE and the
 * W-BUS jobs ANSWER.
 */
namespace Business.Entities
{
    public enum ProtocolServiceType
    {
        None,
        Tx, TX = Tx, SEND, REQUEST, Request = REQUEST, Req_CRC_Error, Req_Parity_Error, Req_Timeout_Ok,
        Rx, RX = Rx, RECEIVE, Reply, RESPONSE = Reply, Response = Reply, ANSWER = Reply, Res_Ok = Reply, Data, HexData,
        POSRESP,
        Negative, NegativeResponse, NEGRESP, ERROR_RESPONSE, EXCEPTIONRESPONSE, Nack, NACK = Nack, NAK, POSNACK,
        IDS_NRC35, IDS_NRC36,
        Info, INFO = Info, JobMessage, SystemInformation, TesterInfo, TesterPresent,
        AlarmInfo, ValveActionInfo, ChangeInfo, ChangedState, STCHG = ChangedState, DBProtocol, ECUCommunication,
        PROTOCOL_ERROR, PROTOCOL_INFORMATION, TimeOut, TIMEOUT = TimeOut,
        Flash_erased, FlashBlankCheck_OK, Powerbox, PowerboxByIndentifier, PowerboxByIndentifierAndValue,
        ContactPowerbox,
        // the W-BUS jobs name a positive answer in these ways (WBUS: an answer on the W-BUS), and the bus layer's negative answer
        // (NegativeResponse) in these
        WBUS = Reply, WBus = WBUS, ResponseReceivedPositive = Reply,
        PositiveReply = Reply, P_ACK = Reply, PositiveResponse = Reply, positiveResponse = Reply, PosRes = Reply, IDS_S42 = Reply,
        NegativeReply = NegativeResponse, negativeResponse = NegativeResponse, NEGATIVE_RESPONSE = NegativeResponse,
        NEG = NegativeResponse, IDS_NRC33 = NegativeResponse,
        // the block-mode and memory jobs name the positive answer after the service it answers
        Positive = Reply, BlockmodeStart = Reply, BlockmodeEnd = Reply, EOL_Read = Reply, Flash_Erase = Reply,
        Flash_BlankCheck = Reply, Error = NegativeResponse, ERR = NegativeResponse, P_NAK = NegativeResponse,
        // the bus layer's answer to a raw telegram (a free telegram's) is the job's answer; a telegram without answer is the
        // jobs' communication error, a faulty answer their protocol error
        ExpInfo = Reply, SessionTimeout = PROTOCOL_ERROR, ExpInfoError = PROTOCOL_INFORMATION
    }
}
