/*
 * Defines the common base for a WUSB adapter transceiver. Subclasses implement transmit, checkEcho
 * and receive for one adapter mode, and call the protected report helpers to turn adapter results
 * into the three events. The driver, adapter and device handle are fixed at construction, and each
 * adapter call in the subclasses uses that handle. FrameType and LastReceiveHasError expose state
 * that subclasses write, and each receive poll clears the error flag first.
 */
using System;

using PelteNix;

namespace PelteNix.Drivers
{
    //@IF PROGPORTID ^WUSB_Drv_[WN][Bt]_[3-9]$
    internal abstract class WUSBTransceiver
    {
        //-------------------------

        public delegate void ReceiveStateChangedHandler(String state, String msg);
        public event ReceiveStateChangedHandler ReceiveStateChanged;

        public delegate void MessageReceivedHandler(UInt32 address, byte[] bytes, DateTime time);
        public event MessageReceivedHandler MessageReceived;

        public delegate void EchoReceivedHandler(UInt32 address, byte[] bytes, DateTime time, ODXCommException error);
        public event EchoReceivedHandler EchoReceived;

        //-------------------------

        protected readonly WUSB_Driver wusbDriver;
        protected readonly WUSBAdapter wusbAdapter;
        protected readonly UInt64 deviceHandle;

        protected KLine_Driver.FrameTypes frameType;
        public virtual KLine_Driver.FrameTypes FrameType
        {
            get
            {
                return this.frameType;
            }

            set
            {
                this.frameType = value;
            }
        }

        /// <summary>
        /// Set by a subclass when the latest receive() poll hit an error state and cleared at the
        /// start of every poll, so it only describes the most recent call.
        /// </summary>
        protected bool lastReceiveHasError = false;
        public bool LastReceiveHasError
        {
            get
            {
                return this.lastReceiveHasError;
            }
        }

        public abstract bool transmit(UInt32 address, byte[] buffer, int offset, int count);
        public abstract void checkEcho(double timeout);
        public abstract void receive();

        //-------------------------

        public WUSBTransceiver(WUSB_Driver wusbDriver, WUSBAdapter wusbAdapter, UInt64 deviceHandle)
        {
            this.wusbDriver = wusbDriver;
            this.wusbAdapter = wusbAdapter;
            this.deviceHandle = deviceHandle;
        }

        protected void reportReceiveStateChanged(String state, String msg)
        {
            if (this.ReceiveStateChanged != null)
            {
                this.ReceiveStateChanged(state, msg);
            }
        }

        /// <summary>
        /// A null buffer signals that nothing was received: subscribers then get address 0xFFFFFFFF
        /// and null bytes, whatever address was passed. Otherwise only count bytes from offset are
        /// copied into a new array, so a handler keeps its data after the subclass refills its
        /// receive buffer.
        /// </summary>
        protected void reportMessageReceived(UInt32 address, byte[] buffer, Int32 offset, Int32 count, DateTime time)
        {
            if (this.MessageReceived != null)
            {
                if (buffer == null)
                {
                    this.MessageReceived(0xFFFFFFFF, null, time);
                }
                else
                {
                    byte[] rxBuf = new byte[count];
                    Array.Copy(buffer, offset, rxBuf, 0, count);
                    this.MessageReceived(address, rxBuf, time);
                }
            }
        }

        /// <summary>
        /// Unlike reportMessageReceived there is no null branch, so buffer must not be null; in the
        /// WBus subclass error is null for a matching echo and describes the mismatch otherwise.
        /// </summary>
        protected void reportEchoReceived(UInt32 address, byte[] buffer, Int32 offset, Int32 count, DateTime time, ODXCommException error)
        {
            if (this.EchoReceived != null)
            {
                byte[] rxBuf = new byte[count];
                Array.Copy(buffer, offset, rxBuf, 0, count);
                this.EchoReceived(address, rxBuf, time, error);
            }
        }
    }
    //@ENDIF
}
