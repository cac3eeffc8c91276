/*
 * Fills in fallback serial, timing and frame settings on the inherited K-Line protocol, then
 * configures the driver. Each setWorkValue_ifNotInDB call leaves any database value untouched, so
 * the order of these calls does not matter.
 */
using PelteNix.ODXData;
using PelteNix.Protocols.Frames;
using AS.Logging;

namespace PelteNix.Protocols
{
    public class WebStd1_Protocol : SimpleKLine_Protocol
    {
        public WebStd1_Protocol(AsMessageManager msgMgr, ODXDiagnosticLayer diagLayer, string deviceCode) : base(msgMgr, diagLayer, deviceCode)
        {
            ap_ReceiveBuffer_AutomClear.setWorkValue_ifNotInDB(true);
            klbp_Baudrate.setWorkValue_ifNotInDB(38400);
            klbp_DataBits.setWorkValue_ifNotInDB(8);
            klbp_Parity.setWorkValue_ifNotInDB('N');
            klbp_StopBits.setWorkValue_ifNotInDB(1);
            klbp_T2.setWorkValue_ifNotInDB(500);
            klbp_T3.setWorkValue_ifNotInDB(0);
            klbp_WakeUpHandling.setWorkValue_ifNotInDB(false);
            sklp_NoHeader.setWorkValue_ifNotInDB(false);
            sklp_NoChecksum.setWorkValue_ifNotInDB(false);
            sklp_AddressFormat.setWorkValue_ifNotInDB(SimpleKLine_PFrame.AddressFormat.Address_7Bit);
            sklp_HeaderLengthType.setWorkValue_ifNotInDB(SimpleKLine_PFrame.HeaderLengthType.Length_6Bit);
            sklp_ChecksumType.setWorkValue_ifNotInDB(SimpleKLine_PFrame.ChecksumType.AdditiveChecksum_8Bit);
            sklp_ChecksumBase.setWorkValue_ifNotInDB(0xAA);
            // With minimum and maximum both 10, every request and response has a length of exactly
            // 10.
            sklp_RequestMinLength.setWorkValue_ifNotInDB(10);
            sklp_RequestMaxLength.setWorkValue_ifNotInDB(10);
            sklp_RequestFillerByte.setWorkValue_ifNotInDB(0x00);
            sklp_ResponseMinLength.setWorkValue_ifNotInDB(10);
            sklp_ResponseMaxLength.setWorkValue_ifNotInDB(10);
            // A subclass constructor body runs after this one, so configuring here would happen
            // before its own defaults are set. The exact-type check leaves that call to the
            // subclass.
            if (this.GetType() == typeof(WebStd1_Protocol))
                configureDriver();
        }
    }
}
