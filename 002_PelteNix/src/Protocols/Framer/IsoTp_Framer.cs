/*
 * Implements AbstractFramer for ISO-TP, holding its communication parameters as named
 * ComParamDataWrapper values with defaults. It also keeps a flow control frame array and a fixed
 * receive buffer. Changes to four of the parameters (BlockSize, StMin, FrameFillerByte and
 * FrameFillerByteHandling) are routed to one handler. The transmit, receive, pack and unpack
 * members override the base class, so the base class's public pack and unpack overloads reach the
 * protected overrides here.
 */
using System;
using System.Collections.Generic;

namespace PelteNix.Protocols.Framer
{
    /// <summary>
    /// ISOTP - is an interlayer between specific hardware Protocols and upper ELM327 commands and responses
    /// </summary>
    public class IsoTp_Framer : AbstractFramer
    {
        #region flowcontrol bytes
        /// <summary>
        /// variable flow control frame
        /// </summary>
        private byte[] flowControlFrame;

        /// <summary>
        /// Filler byte value, default 0x55, and a flag that defaults to true; both are wired to the
        /// change handler.
        /// </summary>
        private readonly PelteNix.Tools.ComParamDataWrapper<byte> frameFillerByte = new PelteNix.Tools.ComParamDataWrapper<byte>("FrameFillerByte", 0x55);
        private readonly PelteNix.Tools.ComParamDataWrapper<bool> frameFillerByteHandling = new PelteNix.Tools.ComParamDataWrapper<bool>("FrameFillerByteHandling", true);


        /// <summary>
        /// Parameters named as given, with defaults 10, 10, 1000 and 1000; none of them is
        /// subscribed to a change event.
        /// </summary>
        private readonly PelteNix.Tools.ComParamDataWrapper<int> nCs = new PelteNix.Tools.ComParamDataWrapper<int>("N_Cs", 10);
        private readonly PelteNix.Tools.ComParamDataWrapper<int> nBr = new PelteNix.Tools.ComParamDataWrapper<int>("N_Br", 10);
        private readonly PelteNix.Tools.ComParamDataWrapper<int> nBs_Timeout = new PelteNix.Tools.ComParamDataWrapper<int>("N_Bs_Timeout", 1000);
        private readonly PelteNix.Tools.ComParamDataWrapper<int> nCr_Timeout = new PelteNix.Tools.ComParamDataWrapper<int>("N_Cr_Timeout", 1000);


        /// <summary>
        /// Both default to 0 and are subscribed to the change handler in the constructor.
        /// </summary>
        private readonly PelteNix.Tools.ComParamDataWrapper<int> blockSize = new PelteNix.Tools.ComParamDataWrapper<int>("BlockSize", 0);
        private readonly PelteNix.Tools.ComParamDataWrapper<int> stMin = new PelteNix.Tools.ComParamDataWrapper<int>("StMin", 0);

        /// <summary>
        /// Defaults to 15 and has no change subscription.
        /// </summary>
        private readonly PelteNix.Tools.ComParamDataWrapper<int> maxNumWaitFrames = new PelteNix.Tools.ComParamDataWrapper<int>("MaxNumWaitFrames", 15);
        #endregion

        /// <summary>
        /// Fixed 1024-byte buffer allocated once for each instance.
        /// </summary>
        private byte[] receiveBuffer = new byte[1024];

        /// <summary>
        /// Only these four wrappers raise events into flowControlValueChanged; the timing values
        /// and MaxNumWaitFrames are not subscribed.
        /// </summary>
        public IsoTp_Framer()
        {
            blockSize.ValueChanged += new EventHandler(flowControlValueChanged);
            stMin.ValueChanged += new EventHandler(flowControlValueChanged);
            frameFillerByte.ValueChanged += new EventHandler(flowControlValueChanged);
            frameFillerByteHandling.ValueChanged += new EventHandler(flowControlValueChanged);
        }
        /// <summary>
        /// One handler serves all four subscriptions, and sender identifies which wrapper changed.
        /// </summary>
        private void flowControlValueChanged(object sender, EventArgs e)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void transmit(uint address, byte[] buffer, int offset, int count, string infoText, List<Drivers.TrafficInfo> trafficInfos)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override int receive(byte[] buffer, int offset, int timeout, string infoText, out uint address, List<Drivers.TrafficInfo> trafficInfos)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Protected core that both public pack overloads in AbstractFramer forward to.
        /// </summary>
        protected override void pack(uint address, byte[] input, int inIndex, int inLength, bool createOutput, ref byte[] output, int outIndex, out int outLength, out int outPacketSize)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Protected core that both public unpack overloads in AbstractFramer forward to.
        /// </summary>
        protected override void unpack(byte[] input, int inIndex, int inLength, bool createOutput, ref byte[] output, int outIndex, out int outLength, out uint address)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
