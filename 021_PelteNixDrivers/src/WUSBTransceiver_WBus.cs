/*
 * Drives the adapter's WBus mode, which accepts only raw frames and reports the echo of each sent
 * frame. transmit keeps a copy of the outgoing bytes and clears the echo result. receive, polled
 * separately, reports data states as messages with address 0 and compares an echo read against
 * that copy, setting the echo result. checkEcho waits for that result up to a timeout and throws
 * unless it is OK, so receive must keep running while checkEcho waits. Error states are announced
 * through ReceiveStateChanged, and some of them restart the adapter.
 */
using System;

using PelteNix;
using PelteNix.Tools;

namespace PelteNix.Drivers
{
    //@IF PROGPORTID ^WUSB_Drv_WB_[3-9]$
    internal class WUSBTransceiver_WBus : WUSBTransceiver
    {
        /// <summary>
        /// Outcome of comparing the echo for the latest transmit; NONE means no outcome yet.
        /// </summary>
        private enum EchoCheckResult
        {
            NONE,
            OK,
            NO_ECHO,
            WRONG_ECHO
        }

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
            // Only Raw is accepted, and the value is not stored; transmit in this class does not
            // look at the frame type.
            if (value != KLine_Driver.FrameTypes.Raw)
            {
              throw new ArgumentException("Im WBus-Mode ist nur FrameType RAW möglich.");
            }
          }
        }

        //-------------------------

        private byte[] echoCheckBuffer = new byte[260];
        /// <summary>
        /// echoCheckBuffer holds the bytes of the latest transmit and echoCheckBufCount their
        /// number; a count of 0 means no check is pending, and receive tests this before setting
        /// any echo result.
        /// </summary>
        private int echoCheckBufCount = 0;
        /// <summary>
        /// Last echo read from the adapter, cut to 260 bytes; checkEcho puts it into the WRONG_ECHO
        /// exception.
        /// </summary>
        private byte[] echoLastReceived = new byte[260];
        private int echoLastReceivedCount = 0;
        private EchoCheckResult echoCheckResult = EchoCheckResult.NONE;

        /// <summary>
        /// receive copies currRxState into lastRxState before each read so that reportReceiveError
        /// announces only changes.
        /// </summary>
        private WUSBAdapter.WBusReceiveState currRxState = WUSBAdapter.WBusReceiveState.NONE;
        private WUSBAdapter.WBusReceiveState lastRxState = WUSBAdapter.WBusReceiveState.NONE;

        byte[] rcvBuffer = new byte[260];

        //-------------------------

        public WUSBTransceiver_WBus(WUSB_Driver wusbDriver, WUSBAdapter wusbAdapter, UInt64 deviceHandle)
            : base(wusbDriver, wusbAdapter, deviceHandle)
        {

        }

        public
        override bool transmit(UInt32 address, byte[] buffer, int offset, int count)
        {
            // The copy is taken before sending, so an echo read right after the send already has
            // something to compare with; a count above 260 makes Array.Copy throw before anything
            // is sent.
            Array.Copy(buffer, offset, this.echoCheckBuffer, 0, count);
            this.echoCheckBufCount = count;
            // Clearing the result makes checkEcho wait for this frame's echo rather than reuse the
            // previous outcome.
            this.echoCheckResult = EchoCheckResult.NONE;

            return this.wusbAdapter.wbus_TxData(this.deviceHandle, buffer, offset, count);
        }

        public
        override void checkEcho(double timeout)
        {
            // wait for echo

            DateTime start = DateTime.Now;

            // Only receive sets echoCheckResult, so this loop depends on receive running on
            // another thread; timeout is in milliseconds and is checked every 10 ms, so a timeout
            // of 50 gives up after about five sleeps.
            while ((this.echoCheckResult == EchoCheckResult.NONE) &&
                   (DateTime.Now.Subtract(start).TotalMilliseconds < timeout))
            {
                System.Threading.Thread.Sleep(10);
            }

            // Clearing the count ends the pending check, so an echo read after the timeout no
            // longer changes echoCheckResult.
            this.echoCheckBufCount = 0;

            // check result

            switch (this.echoCheckResult)
            {
                // NO_ECHO and WRONG_ECHO are set by receive, while NONE means the timeout ran out
                // first, for example because the echo length differed from the sent length.
                case EchoCheckResult.NO_ECHO:

                    throw new ODXCommException(ODXErrorCategory.EXTERN, this, "WUSBTransceiver_WBus", 102, "kein Echo");

                case EchoCheckResult.WRONG_ECHO:

                    throw new ODXCommException(ODXErrorCategory.EXTERN, this,
                                               "WUSBTransceiver_WBus", 104, "EchoFehler",
                                               "ReceivedEcho", Coder.ByteArrayToHexString(this.echoLastReceived, 0, this.echoLastReceivedCount, " "));

                case EchoCheckResult.NONE:

                    throw new ODXCommException(ODXErrorCategory.EXTERN, this, "WUSBTransceiver_WBus", 103, "kein Ergebnis bei der Echo-Prüfung");

                case EchoCheckResult.OK:

                    break;

                default:

                    throw new ODXCommException(ODXErrorCategory.EXTERN, this, "WUSBTransceiver_WBus", 105,
                                               "unbekanntes Ergebnis der Echo-Prüfung", "Ergebnis", this.echoCheckResult);
            }
        }

        /// <summary>
        /// Polls once. Unlike neutral mode nothing is buffered between calls: each read starts at
        /// offset 0 and its data is handled at once.
        /// </summary>
        public
        override void receive()
        {
            // read new state

            this.lastRxState = this.currRxState;
            // Reset so that no state from the previous poll survives a failed read.
            this.currRxState = WUSBAdapter.WBusReceiveState.NONE;
            this.lastReceiveHasError = false;

            Int32 rcvCount = 0;
            WUSBAdapter.WBusReceiveState rxState;

            try
            {
                if (this.wusbAdapter.wbus_RxData(this.deviceHandle, this.rcvBuffer, 0, out rcvCount, out rxState))
                {
                    this.currRxState = rxState;
                }
                else
                {
                    this.currRxState = WUSBAdapter.WBusReceiveState.DLL_NOK;
                }
            }
            catch (Exception dllE)
            {
                this.currRxState = WUSBAdapter.WBusReceiveState.DLL_ERROR;
                // Reported here with the exception text, so the switch below treats DLL_ERROR as
                // needing no further report.
                this.reportReceiveError(dllE.Message);
            }

            // handle new state

            switch (this.currRxState)
            {
                // DataRead

                case WUSBAdapter.WBusReceiveState.DATAREAD2:

                    // report bytes received

                    if (rcvCount > 0)
                    {
                        // Only DATAREAD2 delivers data, always with address 0.
                        reportMessageReceived(0, this.rcvBuffer, 0, rcvCount, DateTime.Now);
                    }

                    break;

                // EchoRead

                case WUSBAdapter.WBusReceiveState.ECHOREAD:

                    // remember received echo

                    if (rcvCount > 0)
                    {
                        // Limited to the 260-byte capacity of echoLastReceived.
                        this.echoLastReceivedCount = Math.Min(rcvCount, this.echoLastReceived.Length);
                        Array.Copy(this.rcvBuffer, 0, this.echoLastReceived, 0, this.echoLastReceivedCount);

                        // check echo result

                        if ((this.echoCheckBufCount > 0) &&
                            (this.echoCheckResult == EchoCheckResult.NONE) &&
                            (this.echoLastReceivedCount == this.echoCheckBufCount))
                        {
                            // An echo is judged only while a check is pending and has no result
                            // yet, and only if its length equals the sent length. Example: after
                            // sending 5 bytes, a 4-byte echo sets no result and checkEcho later
                            // throws the NONE error. Only the first echo of the right length after
                            // a transmit decides.
                            if (ByteArrayTools.CompareByteArrays(this.echoLastReceived, 0, this.echoCheckBuffer, 0, this.echoLastReceivedCount) == 0)
                            {
                                // Echo OK

                                reportEchoReceived(0, this.echoLastReceived, 0, this.echoLastReceivedCount, DateTime.Now, null);
                                // The event is raised before the result is set, so checkEcho
                                // returns only after subscribers have seen the echo.
                                this.echoCheckResult = EchoCheckResult.OK;
                            }
                            else
                            {
                                // Echo Error

                                reportEchoReceived(0, this.echoLastReceived, 0, this.echoLastReceivedCount, DateTime.Now,
                                                   new ODXCommException(ODXErrorCategory.EXTERN, this, "WUSBTransceiver_WBus",
                                                                        213, "EchoFehler", "ExpectedEcho", Coder.ByteArrayToHexString(this.echoCheckBuffer, 0, this.echoLastReceivedCount, " ")));
                                // This event's exception shows the expected bytes, while the
                                // WRONG_ECHO exception thrown later by checkEcho shows the
                                // received ones.
                                this.echoCheckResult = EchoCheckResult.WRONG_ECHO;
                            }
                        }
                    }

                    break;

                // These states need no action; DLL_ERROR was already reported in the catch block.
                case WUSBAdapter.WBusReceiveState.RDY2TX:
                case WUSBAdapter.WBusReceiveState.DATAREAD1:
                case WUSBAdapter.WBusReceiveState.DLL_ERROR:

                    break;

                // receive error

                case WUSBAdapter.WBusReceiveState.RX_OVERFLOW:

                    reportReceiveError(null);

                    // restart adapter
                    this.wusbAdapter.reset(this.deviceHandle);
                    this.wusbAdapter.start(this.deviceHandle);

                    break;

                case WUSBAdapter.WBusReceiveState.RX_ERROR:
                case WUSBAdapter.WBusReceiveState.TX_ERROR:
                case WUSBAdapter.WBusReceiveState.TIMEOUT:

                    reportReceiveError(null);

                    break;

                case WUSBAdapter.WBusReceiveState.FIFO_OV:

                    reportReceiveError(null);

                    // restart adapter
                    this.wusbAdapter.reset(this.deviceHandle);
                    this.wusbAdapter.start(this.deviceHandle);

                    break;

                case WUSBAdapter.WBusReceiveState.INTERNALERROR:

                    reportReceiveError(null);

                    // restart adapter
                    this.wusbAdapter.reset(this.deviceHandle);
                    this.wusbAdapter.start(this.deviceHandle);

                    break;

                // A stopped adapter is only started again, without the reset used for overflow,
                // FIFO overflow and internal errors.
                case WUSBAdapter.WBusReceiveState.STOP:

                    reportReceiveError(null);

                    // restart adapter
                    this.wusbAdapter.start(this.deviceHandle);

                    break;

                // Echo failures reported by the adapter only set the result of a pending check and
                // do not set LastReceiveHasError; checkEcho turns them into exceptions.
                case WUSBAdapter.WBusReceiveState.NO_ECHO:

                    if ((this.echoCheckBufCount > 0) &&
                        (this.echoCheckResult == EchoCheckResult.NONE))
                    {
                        this.echoCheckResult = EchoCheckResult.NO_ECHO;
                    }

                    break;

                case WUSBAdapter.WBusReceiveState.WRONG_ECHO:

                    if ((this.echoCheckBufCount > 0) &&
                        (this.echoCheckResult == EchoCheckResult.NONE))
                    {
                        this.echoCheckResult = EchoCheckResult.WRONG_ECHO;
                    }

                    break;

                case WUSBAdapter.WBusReceiveState.DLL_NOK:

                    reportReceiveError(null);

                    break;

                // NONE after the read means the adapter gave no state, and this is counted as an
                // error.
                case WUSBAdapter.WBusReceiveState.NONE:

                    reportReceiveError(null);

                    break;
               
                default:

                    reportReceiveError("Default-Zweig");

                    break;
            }
        }

        /// <summary>
        /// Same rule as in neutral mode: the flag is set on every call, but the event fires only
        /// when the state differs from the previous poll's.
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
