/*
 * Drives the adapter's neutral mode, in which framing and message boundaries are handled here.
 * transmit either sends the bytes unchanged (Raw) or, for ISO9141, sends a start byte at half the
 * baud rate and then the block at the normal rate; in both cases it remembers the target address.
 * receive is polled repeatedly: it collects adapter bytes in rcvBuffer and reports them as one
 * message, tagged with the last sent address, once no new byte has come for 30 ms. After 100 ms
 * without any bytes it reports a single empty message. Echoes are not checked in this mode.
 */
using System;

using PelteNix;

namespace PelteNix.Drivers
{
    //@IF PROGPORTID ^WUSB_Drv_Nt_[3-9]$
    internal class WUSBTransceiver_Neutral : WUSBTransceiver
    {
        //-------------------------

        internal const int RECEIVERTHREAD_MAXINTERBYTETIME = 30; // ms
        internal const int RECEIVERTHREAD_NULLMSGTIME = 100; // ms

        //-------------------------

        public
        override KLine_Driver.FrameTypes FrameType
        {
            get
            {
                return base.FrameType;
            }

            set
            {
                // Switching to Raw forgets the last address, so data received before the next
                // transmit is reported with 0xFFFFFFFF.
                if (value == KLine_Driver.FrameTypes.Raw)
                {
                    this.lastSentAddress = 0xFFFFFFFF;
                }

                base.FrameType = value;
            }
        }

        //-------------------------

        private byte[] txBuffer = new byte[260];

        /// <summary>
        /// receive moves currRxState into lastRxState before each read, so reportReceiveError can
        /// tell whether the state changed since the previous poll.
        /// </summary>
        private WUSBAdapter.NeutralReceiveState currRxState = WUSBAdapter.NeutralReceiveState.NONE;
        private WUSBAdapter.NeutralReceiveState lastRxState = WUSBAdapter.NeutralReceiveState.NONE;

        /// <summary>
        /// Collects bytes across several receive polls; rcvBufferCount is its fill level and is
        /// handed to the adapter as the start offset for the next read.
        /// </summary>
        private byte[] rcvBuffer = new byte[260];
        private int rcvBufferCount = 0;
        /// <summary>
        /// Time of the last poll that brought bytes, starting at construction; both the 30 ms flush
        /// and the 100 ms empty-message check measure from it.
        /// </summary>
        private DateTime timeLastReceive = DateTime.Now;

        private uint lastSentAddress = 0xFFFFFFFF;

        /// <summary>
        /// Keeps the empty message to one per silent period; cleared whenever new bytes arrive.
        /// </summary>
        private bool receiverThread_nullMsgReported = false;
        /// <summary>
        /// Same 30 ms and 100 ms as the constants above, in ticks (1 ms = 10,000 ticks, so 300,000
        /// and 1,000,000), the unit receive compares against.
        /// </summary>
        private long receiverThread_maxInterByteTicks = 30 * TimeSpan.TicksPerMillisecond;
        private long receiverThread_nullMsgTicks = 100 * TimeSpan.TicksPerMillisecond;

        //-------------------------

        public WUSBTransceiver_Neutral(WUSB_Driver wusbDriver, WUSBAdapter wusbAdapter, UInt64 deviceHandle)
            : base(wusbDriver, wusbAdapter, deviceHandle)
        {
        }

        public
        override bool transmit(UInt32 address, byte[] buffer, int offset, int count)
        {
            bool ok = true;

            // Stored for every frame type before sending, so replies read later are reported with
            // this address.
            this.lastSentAddress = address;

            switch (this.frameType)
            {
                // transmit raw -----------------

                case KLine_Driver.FrameTypes.Raw:

                    // Raw sends the caller's bytes straight from the caller's buffer; txBuffer is
                    // not used.
                    return this.wusbAdapter.neutral_TxData(this.deviceHandle, buffer, offset, count);

                // transmit ISO9141 like --------

                case KLine_Driver.FrameTypes.ISO9141:

                    // txBuffer holds the start byte at index 0, a fixed byte at index 1 and then
                    // the payload; with 260 bytes of room, a count above 258 makes Array.Copy
                    // throw before anything is sent.
                    this.txBuffer[0] = 0x00;
                    this.txBuffer[1] = 0x55;
                    Array.Copy(buffer, offset, this.txBuffer, 2, count);

                    // The four steps are combined with a non-short-circuit &, so all of them run
                    // even if an earlier one fails.
                    Int32 goodBaudrate = this.wusbDriver.Baudrate;
                    // Example: with a driver baud rate of 10400 the start byte goes out at 5200.
                    Int32 lowBaudrate = goodBaudrate / 2;

                    // step 0: UART auf Sendebaudrate umschalten
                    ok = ok & this.wusbAdapter.neutral_SetBaud(this.deviceHandle, lowBaudrate,
                                                                                  WUSBAdapter.NeutralParity.NO_PARITY);

                    // step 1: fuenf-Baud-Start-Block senden
                    ok = ok & this.wusbAdapter.neutral_TxData(this.deviceHandle, this.txBuffer, 0, 1);

                    // step 2: UART auf Normalbaudrate umschalten
                    ok = ok & this.wusbAdapter.neutral_SetBaud(this.deviceHandle, goodBaudrate,
                                                                                  WUSBAdapter.NeutralParity.NO_PARITY);

                    // step 3: Block senden
                    ok = ok & this.wusbAdapter.neutral_TxData(this.deviceHandle, this.txBuffer, 1, count + 1);

                    // Step 3 sends from index 1, so the fixed byte and the payload go out, count +
                    // 1 bytes in all; false is returned if any of the four adapter calls returned
                    // false.
                    return ok;

                // unknown FrameType ------------

                default:

                    // Any frame type other than Raw and ISO9141 is rejected as an internal error,
                    // after lastSentAddress has already been updated.
                    throw new ODXCommException(ODXErrorCategory.INTERN, this, "WUSBTransceiver_Neutral", 101,
                                               "Unbekannter FrameTyp", "FrameType", this.frameType);
            }
        }

        /// <summary>
        /// Neutral mode has no echo comparison, so this returns at once whatever the timeout.
        /// </summary>
        public
        override void checkEcho(double timeout)
        {
            // do nothing
        }

        public
        override void receive()
        {
            // read new state

            this.lastRxState = this.currRxState;
            // Reset to NONE so that no state from the previous poll survives; a read that throws
            // or returns false sets DLL_ERROR or DLL_NOK instead.
            this.currRxState = WUSBAdapter.NeutralReceiveState.NONE;
            this.lastReceiveHasError = false;

            Int32 rcvCount = 0;

            try
            {
                WUSBAdapter.NeutralReceiveState rxState;

                if (this.wusbAdapter.neutral_RxData(this.deviceHandle, this.rcvBuffer, this.rcvBufferCount, out rcvCount, out rxState))
                {
                    this.currRxState = rxState;
                }
                else
                {
                    this.currRxState = WUSBAdapter.NeutralReceiveState.DLL_NOK;
                }
            }
            catch (Exception dllE)
            {
                this.currRxState = WUSBAdapter.NeutralReceiveState.DLL_ERROR;
                // The exception text is reported here, which is why the state switch below treats
                // DLL_ERROR as needing no further report.
                reportReceiveError(dllE.Message);
            }

            // report new data or missing data

            if (rcvCount == 0)
            {
                // report buffered data

                if (this.rcvBufferCount > 0)
                {
                    // Example: bytes last arrived at t = 0; a poll at t = 20 ms with no new bytes
                    // keeps them, and a poll at t = 35 ms reports all buffered bytes as one
                    // message stamped with the time of the last arrival, then empties the buffer.
                    if (DateTime.Now.Subtract(this.timeLastReceive).Ticks >= this.receiverThread_maxInterByteTicks)
                    {
                        reportMessageReceived(this.lastSentAddress, this.rcvBuffer, 0, this.rcvBufferCount, this.timeLastReceive);
                        this.rcvBufferCount = 0;
                    }
                }

                // report no data received

                else if (!this.receiverThread_nullMsgReported)
                {
                    // A limit of zero or less turns the empty message off.
                    if (this.receiverThread_nullMsgTicks > 0)
                    {
                        if (DateTime.Now.Subtract(this.timeLastReceive).Ticks > this.receiverThread_nullMsgTicks)
                        {
                            // The null buffer makes the base class report address 0xFFFFFFFF with
                            // no bytes.
                            reportMessageReceived(0xFFFFFFFF, null, 0, 0, DateTime.Now);
                            this.receiverThread_nullMsgReported = true;
                        }
                    }
                }
            }
            else
            {
                // buffer/report new data
                
                this.timeLastReceive = DateTime.Now;
                this.rcvBufferCount += rcvCount;

                this.receiverThread_nullMsgReported = false;

                // With an inter-byte time of zero or less, each poll's bytes are reported at once
                // instead of waiting for a gap.
                if (this.receiverThread_maxInterByteTicks <= 0)
                {
                    reportMessageReceived(this.lastSentAddress, this.rcvBuffer, 0, this.rcvBufferCount, this.timeLastReceive);
                    this.rcvBufferCount = 0;
                }
            }

            // handle new state

            switch (this.currRxState)
            {
                // An overflow is reported and the adapter is restarted with reset followed by
                // start; rcvBufferCount is left as it is.
                case WUSBAdapter.NeutralReceiveState.RX_OVERFLOW:

                    reportReceiveError(null);

                    // restart adapter
                    this.wusbAdapter.reset(this.deviceHandle);
                    this.wusbAdapter.start(this.deviceHandle);

                    break;

                case WUSBAdapter.NeutralReceiveState.RX_ERROR:

                    reportReceiveError(null);

                    break;

                case WUSBAdapter.NeutralReceiveState.NO_ECHO:

                    reportReceiveError(null);

                    break;

                case WUSBAdapter.NeutralReceiveState.WRONG_ECHO:

                    reportReceiveError(null);

                    break;

                case WUSBAdapter.NeutralReceiveState.DLL_NOK:

                    reportReceiveError(null);

                    break;

                // NONE at this point means the read succeeded but the adapter gave no state, and
                // this is counted as an error.
                case WUSBAdapter.NeutralReceiveState.NONE:

                    reportReceiveError(null);

                    break;

                // IDLE and RXDATA are normal states.
                case WUSBAdapter.NeutralReceiveState.IDLE:
                case WUSBAdapter.NeutralReceiveState.RXDATA:
                case WUSBAdapter.NeutralReceiveState.DLL_ERROR:

                    // ok
                    break;

                default:

                    reportReceiveError("Default-Zweig");

                    break;
            }
        }

        /// <summary>
        /// Sets the error flag on every call but raises ReceiveStateChanged only when the state
        /// differs from the previous poll's, so an error that persists is announced once; msg is
        /// null except for exception text or the default-branch note.
        /// </summary>
        private void reportReceiveError(String msg)
        {
            this.lastReceiveHasError = true;

            if (this.currRxState != this.lastRxState)
            {
                reportReceiveStateChanged(this.currRxState.ToString(), msg);
            }
        }
    }
    //@ENDIF
}
