/*
 * Splits data into frames and joins them back, acting as a transceiver layered over another
 * transceiver held in LowerTransceiver. Each public pack and unpack overload forwards to one
 * protected abstract core and passes a createOutput flag. When the flag is false, the core writes
 * into the caller's array at outIndex. When it is true, the core starts from a null array at index
 * 0 and must allocate the output itself. GetFrameCount is a static helper that works out how many
 * packets a total length needs.
 */
using System;
using System.Collections.Generic;

namespace PelteNix.Protocols.Framer
{
    public abstract class AbstractFramer : PelteNix.Drivers.ITransceiver
    {
        /// <summary>
        /// The transceiver this framer sits on top of; it is only read and written through
        /// LowerTransceiver and no null check is made here.
        /// </summary>
        protected PelteNix.Drivers.ITransceiver lowerTransceiver;

        public PelteNix.Drivers.ITransceiver LowerTransceiver
        {
            get
            {
                return lowerTransceiver;
            }
            set
            {
                lowerTransceiver = value;
            }
        }

        public AbstractFramer()
            : base()
        {
        }

        public abstract void transmit(UInt32 address, byte[] buffer, int offset, int count, String infoText, List<PelteNix.Drivers.TrafficInfo> trafficInfos);

        public abstract int receive(byte[] buffer, int offset, int timeout, String infoText, out UInt32 address, List<PelteNix.Drivers.TrafficInfo> trafficInfos);

        /// <summary>
        /// Writes into a caller-owned buffer starting at outIndex; output is passed by ref only to
        /// fit the shared core signature.
        /// </summary>
        public void pack(UInt32 address, byte[] input, int inIndex, int inLength,
            byte[] output, int outIndex, out int outLength, out int outPacketSize)
        {
            pack(address, input, inIndex, inLength, false, ref output, outIndex, out outLength, out outPacketSize);
        }

        /// <summary>
        /// Allocating variant: the core receives null, createOutput true and index 0, and the
        /// computed outLength is not passed back, so callers use the returned array's length.
        /// </summary>
        public void pack(UInt32 address, byte[] input, int inIndex, int inLength,
            out byte[] output, out int outPacketSize)
        {
            output = null;
            int outLength;
            pack(address, input, inIndex, inLength, true, ref output, 0, out outLength, out outPacketSize);
        }

        /// <summary>
        /// Decodes into a caller-owned buffer at outIndex and reports the address carried in the
        /// frame.
        /// </summary>
        public void unpack(byte[] input, int inIndex, int inLength,
            byte[] output, int outIndex, out int outLength, out UInt32 address)
        {
            unpack(input, inIndex, inLength, false, ref output, outIndex, out outLength, out address);
        }

        /// <summary>
        /// Allocating variant of unpack; the output length is not passed back, so callers rely on
        /// the returned array's length.
        /// </summary>
        public void unpack(byte[] input, int inIndex, int inLength,
            out byte[] output, out UInt32 address)
        {
            output = null;
            int outLength;
            unpack(input, inIndex, inLength, true, ref output, 0, out outLength, out address);
        }

        protected abstract void pack(UInt32 address, byte[] input, int inIndex, int inLength,
            bool createOutput, ref byte[] output, int outIndex, out int outLength,
            out int outPacketSize);

        protected abstract void unpack(byte[] input, int inIndex, int inLength,
            bool createOutput, ref byte[] output, int outIndex, out int outLength, out UInt32 address);

        /// <summary>
        /// get the count of frames required to send allFramesLength by packets with the size packetSize
        /// </summary>
        /// <param name="allFramesLength">length of all packets (addressinformation, nad, framesize, data, checksum sum)</param>
        /// <param name="packetSize">length of one packet</param>
        /// <returns>count of packafes</returns>
        public static int GetFrameCount(int allFramesLength, int packetSize)
        {
            // Ceiling division done in double, e.g. (17, 8) gives 2.125, which rounds up to 3; a
            // packetSize of 0 gives Infinity or NaN, and Convert.ToInt32 then throws
            // OverflowException.
            return Convert.ToInt32(Math.Ceiling(Convert.ToDouble(allFramesLength) / Convert.ToDouble(packetSize)));
        }
    }
}
