using System;
using System.Linq;

namespace PelteNix.Protocols.Frames
{
    /// <summary>
    /// Liste aller Konstanten für PFrames (Protocol Frames) alle Werte in Hexadezimal
    /// </summary>
    public class LIN_PFrame : ProtocolFrame
    {
        #region Constants
        /// <summary>
        /// gibt an, dass es sich um keinen unkonditionellen Frame (Broadcast) handelt 
        /// </summary>
        public const byte LINID_NOVALUE = 0xFF;
        #endregion

        #region Diagnose Frames
        /// <summary>
        /// Diagnose-Frame für Anfragen vom Master
        /// </summary>
        public const byte LINID_DIAGREQUEST = 0x3C;
        /// <summary>
        /// Diagnose-Frame für Antworten vom Slave
        /// </summary>
        public const byte LINID_DIAGRESPONSE = 0x3D;

        public const byte LINPID_DIAGREQUEST = 0x3C;
        public const byte LINPID_DIAGRESPONSE = 0x7D;
        #endregion

        #region Konstanten für den NAD-Wert
        /// <summary>
        /// gibt an, dass es sich um keinen unkonditionellen Frame (Broadcast) handelt 
        /// </summary>
        public const byte NAD_NOVALUE = 0x00;
        #endregion

        #region Konstanten für die Masken
        /// <summary>
        /// ID-Datentyp 6 Bit ist 63 als Integer
        /// </summary>
        private const byte LINID_MASK = 0x3F;
        private const byte LINIDPARITY_MASK = 0xC0;
        #endregion
        #region Parameters
        /// <summary>
        /// Gets the Node Address for Diagnostic Frames.
        /// </summary>
        /// <value>The diagnostic node address.</value>
        public readonly PelteNix.Tools.ComParamDataWrapper<byte> nad = new PelteNix.Tools.ComParamDataWrapper<byte>("NAD", 0x01);
        /// <summary>
        /// von der LIN-Version 2.0 wird als true gekennzeichnet
        /// von der LIN-Version 1.3 wird als false gekennzeichnet
        /// </summary>
        public readonly PelteNix.Tools.ComParamDataWrapper<bool> lin20 = new PelteNix.Tools.ComParamDataWrapper<bool>("LIN20", true);
        /// <summary>
        /// Gets the Frame ID of unconditional Frames. There is no Frame ID (0xFF) for a diagnostic response frame.
        /// </summary>
        /// <value>The Frame ID.</value>
        public readonly PelteNix.Tools.ComParamDataWrapper<byte> linID_UnconditionalFrame =
            new PelteNix.Tools.ComParamDataWrapper<byte>("LinID_UnconditionalFrame", LINID_NOVALUE);
        /// <summary>
        /// Gets the Frame ID of unconditional Frames. There is no Frame ID (0xFF) for a diagnostic response frame.
        /// </summary>
        /// <value>The Frame ID.</value>
        public readonly PelteNix.Tools.ComParamDataWrapper<byte> lastPack_LinID =
            new PelteNix.Tools.ComParamDataWrapper<byte>("LastPack_LinID", LINID_NOVALUE, PelteNix.Tools.ComParamDataWrapperBase.TakeEffectType.Never);
        /// <summary>
        /// Gets the Frame ID of unconditional Frames. There is no Frame ID (0xFF) for a diagnostic response frame.
        /// </summary>
        /// <value>The Frame ID.</value>
        public readonly PelteNix.Tools.ComParamDataWrapper<byte> lastUnpack_LinID =
            new PelteNix.Tools.ComParamDataWrapper<byte>("LastUnpack_LinID", LINID_NOVALUE, PelteNix.Tools.ComParamDataWrapperBase.TakeEffectType.Never);
        /// <summary>
        /// Gets the Node Address for Diagnostic Frames.
        /// </summary>
        /// <value>The diagnostic node address.</value>
        public readonly PelteNix.Tools.ComParamDataWrapper<byte> lastUnpack_NAD =
            new PelteNix.Tools.ComParamDataWrapper<byte>("LastUnpack_NAD", NAD_NOVALUE, PelteNix.Tools.ComParamDataWrapperBase.TakeEffectType.Never);

        public readonly PelteNix.Tools.ComParamDataWrapper<bool> infineonCheckSum = new PelteNix.Tools.ComParamDataWrapper<bool>("InfineonCheckSum", false);
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="LIN_PFrame"/> class.
        /// </summary>
        public LIN_PFrame()
        {
        }
        #endregion

        #region methods
        protected override string pack(byte[] input, int inIndex, int inLength,
            bool createOutput, ref byte[] output, int outIndex, out int outLength,
            out int outPacketSize)
        {
            outLength = 0;
            outPacketSize = 0;
            if (createOutput)
            {
                outIndex = 0;
            }
            if (inLength <= 0)
            {
                return "Leere Eingabe";
            }

            int framePrefixLength;

            if (linID_UnconditionalFrame.V != LINID_NOVALUE)
            {
                #region create unconditional Frame
                // unconditional frame
                framePrefixLength = 1;
                outLength = inLength + 2;
                if (createOutput)
                {
                    output = new byte[outLength];
                }
                // copy data part at first to LinPacket
                Array.Copy(input, inIndex, output, outIndex + framePrefixLength, inLength);
                // copy LINID to pid part at last because LINID is used by checksum
                output[outIndex] = GetLinPID(linID_UnconditionalFrame.V);
                lastPack_LinID.V = linID_UnconditionalFrame.V;
                // create checksum
                output[outIndex + outLength - 1] = GetLinChecksum(output, outIndex, outLength - 1, lin20.V, infineonCheckSum.V);
                #endregion create unconditional Frame
            }
            else
            {
                #region create diagnostic Frame
                // nad part, diag frame
                framePrefixLength = 2;
                outLength = inLength + 3;
                if (createOutput)
                {
                    output = new byte[outLength];
                }
                // copy data part at first to LinPacket
                Array.Copy(input, inIndex, output, outIndex + framePrefixLength, inLength);
                // copy LINID to pid part at last because LINID is used by checksum
                output[outIndex] = LINPID_DIAGREQUEST;
                output[outIndex + 1] = nad.V;
                lastPack_LinID.V = LINID_DIAGREQUEST;
                // create checksum
                output[outIndex + outLength - 1] = GetLinChecksum(output, outIndex, outLength - 1, lin20.V, infineonCheckSum.V);
                #endregion create diagnostic Frame
            }
            outPacketSize = outLength; // kein Blockmodus unterstützt
            return null;
        }

        protected override TelegramCheckResult unpack(byte[] input, int inIndex, int inLength,
            bool createOutput, ref byte[] output, int outIndex, out int outLength, bool checkOnly, out string msg)
        {
            outLength = inLength;
            msg = null;
            string extraMsg = null;

            if (createOutput)
            {
                outIndex = 0;
            }
            int framePrefixLength = 0;
            if (inLength <= 0)
            {
                msg = "Leere Eingabe";
                return TelegramCheckResult.IGNORE;
            }
            // check crc first
            byte crcReceived = input[inIndex + inLength - 1];
            byte crcCalculated = GetLinChecksum(input, inIndex, inLength - 1, lin20.V, infineonCheckSum.V);
            if (crcReceived != crcCalculated)
            {
                msg = String.Format("ungültige Checksumme ({0:X2}h:{1:X2}h)", crcReceived, crcCalculated);
                return TelegramCheckResult.ERROR;
            }
            outLength = outLength - 1;
            // do pid
            byte pid = input[inIndex];
            if (!IsPidCorrect(pid))
            {
                msg = String.Format("ungültige PID ({0:X2}h)", pid);
                return TelegramCheckResult.ERROR;
            }
            byte linId = GetLinID(pid);
            this.lastUnpack_LinID.V = linId;
            framePrefixLength++;
            outLength = outLength - 1;

            if (linId == LINID_DIAGREQUEST || linId == LINID_DIAGRESPONSE)
            {
                if (outLength <= 1)
                {
                    msg = "Eingabe zu klein";
                    return TelegramCheckResult.ERROR;
                }
                byte calcNad = (byte)input[inIndex + 1];
                this.lastUnpack_NAD.V = calcNad;

                if (calcNad != this.nad.V)
                {
                    extraMsg = String.Format("andere NAD ({0:X2}h:{1:X2}h)", calcNad, this.nad.V);
                }
                framePrefixLength++;
                outLength = outLength - 1;
            }
            else
            {
                this.lastUnpack_NAD.V = NAD_NOVALUE;
            }
            // copy data part of the packet
            if (!checkOnly)
            {
                if (createOutput)
                {
                    output = new byte[outLength];
                }
                Array.Copy(input, inIndex + framePrefixLength, output, outIndex, outLength);
            }
            if (extraMsg != null)
            {
                msg = extraMsg;
                return TelegramCheckResult.IGNORE;
            }
            return TelegramCheckResult.OK;
        }

        /// <summary>
        /// creates the LIN PID. LIN PIDs are LIN IDs combined with the ID parity.
        /// </summary>
        /// <param name="linID"></param>
        /// <returns></returns>
        public static byte GetLinPID(byte linID)
        {
            int[] bits = new int[8];
            for (int i = 0; i < 6; i++)
            {
                bits[i] = (linID >> i) & 1;
            }
            bits[6] = bits[0] ^ bits[1] ^ bits[2] ^ bits[4];
            bits[7] = ~(bits[1] ^ bits[3] ^ bits[4] ^ bits[5]);
            return Convert.ToByte((bits[7] & 1) << 7 | (bits[6] & 1) << 6 | linID & LINID_MASK);
        }
        /// <summary>
        /// creates the LIN ID. LIN PIDs are LIN IDs combined with the ID parity.
        /// </summary>
        /// <param name="linPID"></param>
        /// <returns></returns>
        public static byte GetLinID(byte linPID)
        {
            return Convert.ToByte(linPID & LINID_MASK);
        }
        /// <summary>
        /// checks whether the LIN PID carries the correct ID parity. LIN PIDs are LIN IDs combined with the ID parity.
        /// </summary>
        /// <param name="linPID"></param>
        /// <returns></returns>
        public static bool IsPidCorrect(byte linPID)
        {
            return GetLinPID(GetLinID(linPID)) == linPID;
        }
        /// <summary>
        /// calculates the lin checksum from the enhanced or classic checksum algorithm. the enhanced lin checksum is
        /// used as checksum for all lin communication except for diagnostic commands. the enhanced lin checksum includes
        /// the lin pid as first bytes for checksum calculation. the classic checksum does not have the lin pid in the
        /// checksum calculation as first value, but only the complete data packet.
        /// </summary>
        /// <param name="linBuffer"></param>
        /// <param name="indexOfLinPID"></param>
        /// <param name="count"></param>
        /// <param name="enhancedChksum"></param>
        /// <returns></returns>
        public static byte GetLinChecksum(byte[] linBuffer, int indexOfLinPID, int count, bool enhancedChksum)
        {
            return GetLinChecksum(linBuffer, indexOfLinPID, count, enhancedChksum, false);
        }
        /// <summary>
        /// calculates the lin checksum from the enhanced or classic checksum algorithm. the enhanced lin checksum is
        /// used as checksum for all lin communication except for diagnostic commands. the enhanced lin checksum includes
        /// the lin pid as first bytes for checksum calculation. the classic checksum does not have the lin pid in the
        /// checksum calculation as first value, but only the complete data packet.
        /// </summary>
        /// <param name="linBuffer"></param>
        /// <param name="indexOfLinPID"></param>
        /// <param name="count"></param>
        /// <param name="enhancedChksum"></param>
        /// <returns></returns>
        private static byte GetLinChecksum(byte[] linBuffer, int indexOfLinPID, int count, bool enhancedChksum, bool infineonChkSum)
        {
            if (count < 1)
            {
                return 0;
            }
            byte id = (byte)GetLinID(linBuffer[indexOfLinPID]);
            int ignoreCheckBytes;
            if (enhancedChksum && (id != LINID_DIAGREQUEST && id != LINID_DIAGRESPONSE))
            {
                ignoreCheckBytes = 0;
            }
            else
            {
                ignoreCheckBytes = 1;
            }

            return Tools.Coder.Checksum_Sum8(linBuffer, indexOfLinPID + ignoreCheckBytes, count - ignoreCheckBytes, 0x00, true,
                (infineonChkSum && (id == LINID_DIAGREQUEST)) ? false : true);
        }
        /// <summary>
        /// calculates the lin checksum from the enhanced or classic checksum algorithm. the enhanced lin checksum is
        /// used as checksum for all lin communication except for diagnostic commands. the enhanced lin checksum includes
        /// the lin pid as first bytes for checksum calculation. the classic checksum does not have the lin pid in the
        /// checksum calculation as first value, but only the complete data packet.
        /// </summary>
        /// <param name="linID"></param>
        /// <param name="dataBytes"></param>
        /// <param name="dataOffset"></param>
        /// <param name="dataCount"></param>
        /// <param name="enhancedChksum"></param>
        /// <returns></returns>
        public static byte GetLinChecksum(byte linID, byte[] dataBytes, int dataOffset, int dataCount, bool enhancedChksum)
        {
            byte pid = (!enhancedChksum || linID == LINID_DIAGREQUEST || linID == LINID_DIAGRESPONSE) ? Convert.ToByte(0x00) : GetLinPID(linID);
            return Tools.Coder.Checksum_Sum8(dataBytes, dataOffset, dataCount, pid, true, true);
        }
        #endregion methods
    }
}
