/*
 * Drives a USB W-Bus adapter through a WUSBAdapter wrapper, with line settings fixed to 8 data
 * bits, even parity and 1 stop bit, and a baudrate that can be changed. doOpen turns the numeric
 * port name into a USB device number or a serial number, selects the W-Bus firmware, opens a
 * handle, logs versions, resets and starts the adapter, applies any pending baudrate and then
 * starts a polling receiver thread. doTransmit and that thread share the echo-check fields: the
 * transmitter stores the sent bytes and waits, and the thread records whether the adapter returned
 * a matching echo. All adapter calls and shared state changes are serialized through receiverLock.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using AS.Logging;

namespace PelteNix.Drivers
{
    public class WUSB_1_Driver : KLine_Driver
    {

        //
        // Konstanten

        private const int DATABITS = 8;
        private const int STOPBITS = 1;
        private const char PARITY = 'E';
        private const FrameTypes FRAMETYPE = FrameTypes.EvenOdd;
        private const int BAUDRATE = 2400;
        /// <summary>
        /// W-Bus version bytes passed to wbus_SetBlock for baudrate changes, chosen through
        /// UseOldWbusVersionForBaudrateChange.
        /// </summary>
        private const byte BAUDRATECHANGE_WBUSVERSION_BLOCKMODE_OLD = (byte)0x33;
        private const byte BAUDRATECHANGE_WBUSVERSION_BLOCKMODE_NEW = (byte)0x40;

        private enum EchoCheckResult { NONE, OK, NO_ECHO, WRONG_ECHO }
        /// <summary>
        /// DateTime ticks are 100 ns, so 3,000,000 ticks is a 300 ms wait for the echo in
        /// doTransmit.
        /// </summary>
        private const long ECHOCHECK_TIMOUTTICKS = 3000000L;
        
        
        //
        // Member

        private ulong usbDeviceNo = 0;
        /// <summary>
        /// Whichever of usbDeviceNo or serialNo is not given by the port name is filled in by
        /// doOpen from the adapter.
        /// </summary>
        private ulong serialNo = 0;
        private bool openByDeviceNo = true;
        /// <summary>
        /// A non-zero handle is the open state that getIsOpen reports, so every failure path resets
        /// it to 0.
        /// </summary>
        private ulong deviceHandle = 0;

        /// <summary>
        /// baudrate is the requested value; baudrateSet is the value last sent to the adapter. A
        /// baudrate set while closed is applied in doOpen.
        /// </summary>
        private int baudrate = 2400;
        private int baudrateSet = 2400;
        private byte baudrateChangeWbusVersion = (byte)0x40;

        /// <summary>
        /// Echo-check state shared with the receiver thread: a count above 0 means a transmit is
        /// waiting for its echo. Buffers hold 260 bytes, the largest block doTransmit accepts.
        /// </summary>
        private int echoCheckBufCount = 0;
        private byte[] echoCheckBuffer = new byte[260];
        private byte[] echoLastReceived = new byte[260];
        private WUSB_1_Driver.EchoCheckResult echoCheckResult = WUSB_1_Driver.EchoCheckResult.NONE;
        private int echoLastReceivedCount = 0;
        
        #region private object receiveLock = new object();
        // damit bei Multithreading (für transmitSync) während der Abwicklung eines doTransmits nicht ein
        //  Empfangs-Event hereinsprudelt, das vom doTransmit interpretiert wird
        /// <summary>
        /// hilfreich für Multithreading (z.B. gleichzeitig transmitSync-Abwicklung und Empfangsevent)
        /// </summary>
        #endregion
        protected readonly object receiverLock = new object();

        /// <summary>
        /// The thread loops while receiverThread_run is true, and doClose clears the flag under
        /// receiverLock.
        /// </summary>
        private Thread receiverThread = null;
        private bool receiverThread_run = false;
        /// <summary>
        /// Set by logReceiveThreadMsg during a polling pass, so the loop can tell whether the pass
        /// ended without error.
        /// </summary>
        private bool receiverThread_lastRunHasError = false;

        /// <summary>
        /// Receive state from the current polling pass. The loop compares it with the previous pass
        /// so each error state is reported once, not every 10 ms.
        /// </summary>
        private WUSBAdapter.WBusReceiveState currRxState = WUSBAdapter.WBusReceiveState.NONE;

        private WUSBAdapter wusbAdapter = WUSBAdapter.CreateInstance();




        /// <summary>
        /// Adds nothing to the base class; the port name must be numeric and is only parsed in
        /// doOpen.
        /// </summary>
        public WUSB_1_Driver(AsMessageManager msgMgr, string portName) : base(msgMgr, portName)
        {
        }



        protected override void doOpen()
        {
            // Holding receiverLock for the whole open keeps the receiver thread and transmits from
            // using a half-initialised handle.
            lock (this.receiverLock)
            {
                if (this.IsOpen)
                {
                    return;
                }

                ulong portNo = 0;
                try
                {
                    // Negative, non-numeric or empty port names fail here and are rethrown as
                    // ArgumentException.
                    portNo = Convert.ToUInt64(this.PortName);
                }
                catch (Exception ex)
                {
                    throw new ArgumentException("Der Portname muss eine positive Zahl oder 0 sein (" + ex.Message + ")");
                }
                if (WUSBTools.UsbPortOrSerialNoIsUsbPortNo(portNo))
                {
                    usbDeviceNo = portNo;
                    openByDeviceNo = true;
                }
                else
                {
                    serialNo = portNo;
                    openByDeviceNo = false;
                }


                bool dllResult;
                if (this.openByDeviceNo)
                {
                    // By device number, firmware is selected before the handle is opened.
                    dllResult = wusbAdapter.selectFirmware(usbDeviceNo, WUSBAdapter.FirmwareID.WBUS);
                    if (!dllResult)
                    {
                        throw new Exception("WUSB-Adapter (UsbDeviceNo: " + usbDeviceNo + ") nicht gefunden "
                            + "bzw. wird bereits verwendet");
                    }
                }
                else
                {
                    // By serial number, the adapter is opened only to learn its USB device number,
                    // closed again, and then handled like the device-number path.
                    dllResult = wusbAdapter.openBySerNum(ref deviceHandle, serialNo, ref usbDeviceNo);
                    if (!dllResult)
                    {
                        throw new Exception("WUSB-Adapter (SerialNo: " + serialNo + ") nicht gefunden "
                            + "bzw. wird bereits verwendet");
                    }
                    dllResult = wusbAdapter.close(ref deviceHandle);
                    checkDllResultAndThrowException(dllResult, "WUSB_Close");
                    dllResult = wusbAdapter.selectFirmware(usbDeviceNo, WUSBAdapter.FirmwareID.WBUS);
                    checkDllResultAndThrowException(dllResult, "WUSB_SelectFirmware");
                }
                dllResult = wusbAdapter.open(ref deviceHandle, usbDeviceNo);
                checkDllResultAndThrowException(dllResult, "WUSB_Open");
                // Any failure after the handle is open closes it and resets deviceHandle to 0 in
                // the catch below, so the driver does not look open.
                try
                {


                WUSBAdapter.VersionRec versionRec = new WUSBAdapter.VersionRec();
                dllResult = wusbAdapter.getVersion(deviceHandle, ref versionRec);
                checkDllResultAndThrowException(dllResult, "WUSB_GetVersion");

                WUSBAdapter.FirmwareID firmwareId = WUSBAdapter.FirmwareID.UNKNOWN;
                // Convert.ToByte throws for values above 255; in that case the ID stays UNKNOWN
                // and is only used in the log line.
                try
                {
                    firmwareId = (WUSBAdapter.FirmwareID)Convert.ToByte(versionRec.dwFWProgID);
                }
                catch (Exception)
                {
                }

                log(AsMessageCategory.APPL_COM, 
                    string.Format("WUSBLib.dll: DLL-Version: {0}, Driver-Version: {1}, Firmware-ID: {2}, Firmware-Version: {3}",
                        dllVersionToString(versionRec.dwDllVers), dllVersionToString(versionRec.dwDrvVers),
                        firmwareId, dllVersionToString(versionRec.dwFWVers)));

                bool regMode = false;
                ulong unitType = 0;
                ulong macAddress = 0;
                ulong unitSerialNo = 0;
                dllResult = wusbAdapter.getDeviceInfo(deviceHandle, ref regMode, ref unitSerialNo,
                    ref unitType, ref macAddress);
                checkDllResultAndThrowException(dllResult, "WUSB_GetDeviceInfo");
                log(AsMessageCategory.APPL_COM, 
                    "WUSB-Adapter Seriennummer: " + unitSerialNo);
                // Keeps serialNo filled in for both opening paths.
                if (this.openByDeviceNo)
                {
                    this.serialNo = unitSerialNo;
                }

                // Reset then start puts the adapter into receive mode before the receiver thread
                // begins polling.
                dllResult = wusbAdapter.reset(deviceHandle);
                checkDllResultAndThrowException(dllResult, "WUSB_Reset");
                dllResult = wusbAdapter.start(deviceHandle);
                checkDllResultAndThrowException(dllResult, "WUSB_Start");

                // After reset the adapter is treated as running at 2400 baud, so only a different
                // requested baudrate needs a wbus_SetBlock call.
                this.baudrateSet = WUSB_1_Driver.BAUDRATE;
                if (this.baudrate != this.baudrateSet)
                {
                    dllResult = wusbAdapter.wbus_SetBlock(deviceHandle, this.baudrateChangeWbusVersion, Convert.ToUInt16(this.baudrate));
                    checkDllResultAndThrowException(dllResult, "SetBaudrate");
                    this.baudrateSet = this.baudrate;
                }
                }
                catch (Exception)
                {
                    wusbAdapter.close(ref deviceHandle);
                    deviceHandle = 0;
                    throw;
                }


                // Clears echo state left from an earlier session, so the new receiver thread does
                // not match old bytes.
                this.echoCheckBufCount = 0;
                this.echoLastReceivedCount = 0;
                this.echoCheckResult = WUSB_1_Driver.EchoCheckResult.NONE;


                // The thread starts only after the handle is valid; it takes receiverLock on each
                // pass, so it waits until this method releases the lock.
                this.receiverThread = new Thread(receiverThread_doWork);
                this.receiverThread_run = true;
                this.receiverThread.Start();
            }
        }

        /// <summary>
        /// Turns the adapter's false-on-failure result into an exception naming the failed call.
        /// </summary>
        private void checkDllResultAndThrowException(bool dllResult, string dllFuntionName)
        {
            if (!dllResult)
            {
                throw new Exception("WUSB-Adapter nicht zugreifbar (" + dllFuntionName + ")");
            }
        }

        private string dllVersionToString(uint dllVersion)
        {
            // High 16 bits are the major and low 16 bits the minor number; for example 0x00020005
            // becomes "2.5".
            return (dllVersion >> 0x0010) + "." + (dllVersion & 0xFFFF);
        }


        protected override void doClose()
        {
            lock (this.receiverLock)
            {
                if (!this.IsOpen)
                {
                    return;
                }

                // Only the flag is cleared here; the thread sees it on its next pass inside the
                // lock and leaves the loop.
                if (this.receiverThread != null)
                {
                    this.receiverThread_run = false;
                }

                bool dllResult = this.wusbAdapter.close(ref deviceHandle);
                // A failed close or a handle left non-zero is logged. The handle is set to 0
                // either way, so IsOpen becomes false.
                if (!dllResult || deviceHandle != 0)
                {
                    log(AsMessageCategory.APPL_ERROR, "WUSB_1_Driver.close() wurde nicht korrekt ausgeführt (dllResult: " + dllResult + ", devHandle: " + deviceHandle + ")");
                    deviceHandle = 0;
                }
            }

            // The join happens outside receiverLock, because the thread needs that lock to see the
            // cleared flag and finish. It gets 1 second before Abort is used.
            if (this.receiverThread != null)
            {
                bool finished = this.receiverThread.Join(1000);
                if (!finished)
                {
                    log(AsMessageCategory.APPL_ERROR, "WUSB_1_Driver.receiverThread wurde nicht beendet");
                    this.receiverThread.Abort();
                }
                this.receiverThread = null;
            }
        }



        protected override void doTransmit(uint address, byte[] buffer, int offset, int count, 
            string infoText, List<TrafficInfo> trafficInfos)
        {
            // The adapter takes at most 260 bytes per block, the size of the echo buffers.
            if (count > 260)
            {
                throw new System.ArgumentException("Der WUSB-Adapter kann maximal " + 260 + 
                    " Bytes am Stück verschicken.");
            }


            TrafficInfo ti;
            lock (this.receiverLock)
            {
                if (!this.IsOpen)
                {
                    throw new Exception("WUSB-Adapter nicht geöffnet");
                }


                // The echo reference is set up before the bytes go out, so the receiver thread can
                // already compare the echo that the send produces.
                Array.Copy(buffer, offset, this.echoCheckBuffer, 0, count);
                this.echoCheckBufCount = count;
                this.echoCheckResult = WUSB_1_Driver.EchoCheckResult.NONE;


                ti = this.reportMessageToTransmit(0xFFFFFFFF, buffer, offset, count, infoText);
                addTrafficInfoToList(ti, trafficInfos);


                // A failed send marks the traffic entry with error 101 and throws; the echo wait
                // below is skipped.
                bool dllResult = this.wusbAdapter.wbus_TxData(deviceHandle, buffer, offset, count);
                try
                {
                    checkDllResultAndThrowException(dllResult, "WUSB_TxData");
                }
                catch (Exception ex)
                {
                    ODXCommException odxCommEx = new ODXCommException(
                        ODXErrorCategory.ReceiveOrTransmitError, this, "WUSB_1_Driver", 101, "SendeFehler", "Fehler", ex);
                    ti.setError(odxCommEx);
                    throw odxCommEx;
                }
            }


            // auf Auswertung von Empfangsnachrichten (Echo-Prüfung) warten
            DateTime startTicks = DateTime.Now;
            // The wait runs outside receiverLock so the receiver thread can poll and set
            // echoCheckResult. It ends on any result or after 300 ms, checking every 10 ms.
            while (this.echoCheckResult == WUSB_1_Driver.EchoCheckResult.NONE
                && DateTime.Now.Subtract(startTicks).Ticks < WUSB_1_Driver.ECHOCHECK_TIMOUTTICKS)
            {
                Thread.Sleep(10);
            }
            // A count of 0 stops the receiver thread from matching further blocks against this
            // transmit.
            this.echoCheckBufCount = 0;
            
            ODXCommException commEx;
            // Only OK succeeds. NONE means the wait timed out, and WRONG_ECHO reports the last
            // received bytes as hex. Codes run from 102 to 105.
            switch (echoCheckResult)
            {
                case WUSB_1_Driver.EchoCheckResult.OK:
                    commEx = null;
                    break;
                case WUSB_1_Driver.EchoCheckResult.NO_ECHO:
                    commEx = new ODXCommException(ODXErrorCategory.ReceiveOrTransmitError, this, "WUSB_1_Driver", 102, "kein Echo");
                    break;
                case WUSB_1_Driver.EchoCheckResult.NONE:
                    commEx = new ODXCommException(ODXErrorCategory.ReceiveOrTransmitError, this, "WUSB_1_Driver", 103, "kein Ergebnis bei der Echo-Prüfung");
                    break;
                case WUSB_1_Driver.EchoCheckResult.WRONG_ECHO:
                    commEx = new ODXCommException(ODXErrorCategory.ReceiveOrTransmitError, this, "WUSB_1_Driver", 104, "EchoFehler", "ReceivedEcho", Tools.Coder.ByteArrayToHexString(this.echoLastReceived, 0, this.echoLastReceivedCount, " "));
                    break;
                default:
                    commEx = new ODXCommException(ODXErrorCategory.ReceiveOrTransmitError, this, "WUSB_1_Driver", 105, "unbekanntes Ergebnis der Echo-Prüfung", "Ergebnis", this.echoCheckResult);
                    break;
            }
            if (commEx != null)
            {
                ti.setError(commEx);
                throw commEx;
            }
        }

        /// <summary>
        /// Incoming blocks are handled by the receiver thread, so this has nothing to do.
        /// </summary>
        protected override void doReceive(byte[] msgBytes, Object additionalInfos)
        {
        }

        protected override void doClear()
        {
        }

        protected override void doTransmitWakeUp()
        {
            log(AsMessageCategory.APPL_COM, "WakeUp ist nicht implementiert");
        }

        /// <summary>
        /// The open state comes only from the handle, which doOpen sets and doClose and open
        /// failures reset to 0.
        /// </summary>
        protected override bool getIsOpen()
        {
            return deviceHandle != 0;
        }


        protected override int getBaudrate()
        {
            return this.baudrate;
        }


        /// <summary>
        /// An unchanged value returns at once and makes no adapter call.
        /// </summary>
        protected override void setBaudrate(int baudrate)
        {
            if (this.baudrate == baudrate)
            {
                return;
            }

            lock (this.receiverLock)
            {
                if (this.IsOpen)
                {
                    // 2400 is sent as 0, the value deactivateBlockMode also passes.
                    // Convert.ToUInt16 throws OverflowException for negative values or values
                    // above 65535, so the stored baudrate stays unchanged.
                    UInt16 baud = Convert.ToUInt16(baudrate == WUSB_1_Driver.BAUDRATE ? 0 : baudrate);
                    bool dllResult = this.wusbAdapter.wbus_SetBlock(deviceHandle, this.baudrateChangeWbusVersion, baud);
                    checkDllResultAndThrowException(dllResult, "SetBaudrate");
                    this.baudrate = baudrate;
                    this.baudrateSet = baudrate;
                }
                else
                {
                    // When closed, only the request is stored; doOpen sends it after the next
                    // open.
                    this.baudrate = baudrate;
                }
            }
        }


        protected override int getDataBits()
        {
            return WUSB_1_Driver.DATABITS;
        }

        /// <summary>
        /// These setters exist only to reject settings the adapter cannot use: anything other than
        /// the fixed constant throws ArgumentException, and the fixed value is accepted without any
        /// adapter call.
        /// </summary>
        protected override void setDataBits(int dataBits)
        {
            if (dataBits != WUSB_1_Driver.DATABITS)
            {
                throw new ArgumentException("Mit dem WUSB-Adapter sind nur " + WUSB_1_Driver.DATABITS + " Datenbits möglich.");
            }
        }


        protected override char getParity()
        {
            return WUSB_1_Driver.PARITY;
        }


        protected override void setParity(char parity)
        {
            if (parity != WUSB_1_Driver.PARITY)
            {
                throw new ArgumentException("Mit dem WUSB-Adapter ist nur Parität '" + WUSB_1_Driver.PARITY + "' möglich.");
            }
        }


        protected override int getStopBits()
        {
            return WUSB_1_Driver.STOPBITS;
        }


        protected override void setStopBits(int stopBits)
        {
            if (stopBits != WUSB_1_Driver.STOPBITS)
            {
                throw new ArgumentException("Mit dem WUSB-Adapter ist nur " + WUSB_1_Driver.STOPBITS + " Stopbit möglich.");
            }
        }


        protected override FrameTypes getFrameType()
        {
            return WUSB_1_Driver.FRAMETYPE;
        }


        protected override void setFrameType(FrameTypes frameType)
        {
            if (frameType != WUSB_1_Driver.FRAMETYPE)
            {
                throw new ArgumentException("Mit dem WUSB-Adapter ist nur Frame-Typ " + WUSB_1_Driver.FRAMETYPE + " möglich.");
            }
        }


        /// <summary>
        /// true selects version byte 0x33 and false selects 0x40 for the wbus_SetBlock calls in
        /// doOpen and setBaudrate. It does not affect block mode, which keeps its own version byte.
        /// </summary>
        public bool UseOldWbusVersionForBaudrateChange
        {
            get { return this.baudrateChangeWbusVersion == WUSB_1_Driver.BAUDRATECHANGE_WBUSVERSION_BLOCKMODE_OLD; }
            set { this.baudrateChangeWbusVersion = value ? WUSB_1_Driver.BAUDRATECHANGE_WBUSVERSION_BLOCKMODE_OLD : WUSB_1_Driver.BAUDRATECHANGE_WBUSVERSION_BLOCKMODE_NEW; }
        }


        // Receiver-Thread

        private void receiverThread_doWork()
        {
            // Polls the adapter about every 10 ms while holding receiverLock, sorts each result by
            // receive state, feeds the echo check or the received-message report, and reports
            // state changes as receive errors.
            WUSBAdapter.WBusReceiveState lastRxState = WUSBAdapter.WBusReceiveState.NONE;

            double loopDelayMs = 10;

            byte[] rxData = new byte[260];

            int rxCount = 0;
            while (this.receiverThread_run)
            {
                try
                {
                    lock (this.receiverLock)
                    {
                        // Checked again inside the lock because doClose may have cleared the flag
                        // while this thread waited for the lock.
                        if (!this.receiverThread_run)
                        {
                            break;
                        }

                        // The previous pass's state is kept so logReceiveThreadMsg can skip
                        // reporting a state that simply repeats.
                        lastRxState = this.currRxState;
                        this.currRxState = WUSBAdapter.WBusReceiveState.NONE;
                        this.receiverThread_lastRunHasError = false;


                        try
                        {
                            WUSBAdapter.WBusReceiveState state;
                            bool dllResult = wusbAdapter.wbus_RxData(deviceHandle, rxData, 0, out rxCount, out state);
                            if (dllResult)
                            {
                                this.currRxState = state;
                            }
                            else
                            {
                                this.currRxState = WUSBAdapter.WBusReceiveState.DLL_NOK;
                            }
                        }
                        catch (Exception exc)
                        {
                            this.currRxState = WUSBAdapter.WBusReceiveState.DLL_ERROR;
                            logReceiveThreadMsg(lastRxState, exc.Message);
                        }

                        switch (this.currRxState)
                        {
                            // Plain data blocks are used only for the echo check and are not
                            // reported as received messages.
                            case WUSBAdapter.WBusReceiveState.RECEIVED_DATA:
                                // Datenblock empfangen
                                if (rxCount == 0)
                                {
                                    break;
                                }
                                // Echo-Check
                                this.echoLastReceivedCount = Math.Min(rxCount, this.echoLastReceived.Length);
                                Array.Copy(rxData, 0, this.echoLastReceived, 0, this.echoLastReceivedCount);
                                if (this.echoCheckBufCount > 0 
                                    && this.echoCheckResult == WUSB_1_Driver.EchoCheckResult.NONE
                                    && this.echoLastReceivedCount == this.echoCheckBufCount
                                    && Tools.ByteArrayTools.CompareByteArrays(
                                        echoLastReceived, 0, echoCheckBuffer, 0, echoLastReceivedCount) == 0)
                                {
                                    // Echo erkannt
                                    this.echoCheckResult = WUSB_1_Driver.EchoCheckResult.OK;
                                }
                                break;


                            // Blocks ending in a break are copied to an array of exact length and
                            // reported as received messages with address 0, stamped with the
                            // current time.
                            case WUSBAdapter.WBusReceiveState.BREAK_RECEIVED:
                                // Datenblock (leer) empfangen
                                if (rxCount == 0)
                                {
                                    break;
                                }
                                byte[] msgBytes = new byte[rxCount];
                                Array.Copy(rxData, 0, msgBytes, 0, rxCount);


                                reportReceivedMessage(0, msgBytes, DateTime.Now, null, false, null);
                                break;

                            // A receive timeout or a failed adapter call resets and restarts the
                            // adapter, and the error is logged only once while it repeats.
                            case WUSBAdapter.WBusReceiveState.RXTIMEOUT:
                                logReceiveThreadMsg(lastRxState, null);
                                this.wusbAdapter.reset(deviceHandle);
                                this.wusbAdapter.start(deviceHandle);
                                break;

                            case WUSBAdapter.WBusReceiveState.DLL_NOK:
                            case WUSBAdapter.WBusReceiveState.DLL_ERROR:
                                logReceiveThreadMsg(lastRxState, null);
                                this.wusbAdapter.reset(deviceHandle);
                                this.wusbAdapter.start(deviceHandle);
                                break;

                            case WUSBAdapter.WBusReceiveState.ILLEGAL_ECHO:
                                logReceiveThreadMsg(lastRxState, null);
                                break;

                            case WUSBAdapter.WBusReceiveState.MSGBLOCK_INCOMPLETE:
                                logReceiveThreadMsg(lastRxState, null);
                                break;

                            case WUSBAdapter.WBusReceiveState.NO_ECHO:
                                // Echo states from the adapter set the result only while a
                                // transmit is waiting and undecided, so a late report cannot
                                // overwrite an earlier OK.
                                if (this.echoCheckBufCount <= 0 || this.echoCheckResult != WUSB_1_Driver.EchoCheckResult.NONE)
                                {
                                    break;
                                }
                                // kein Echo erkannt
                                this.echoCheckResult = WUSB_1_Driver.EchoCheckResult.NO_ECHO;
                                break;

                            case WUSBAdapter.WBusReceiveState.WRONG_ECHO:
                                if (this.echoCheckBufCount <= 0 || this.echoCheckResult != WUSB_1_Driver.EchoCheckResult.NONE)
                                {
                                    break;
                                }
                                // falsches Echo empfangen
                                this.echoCheckResult = WUSB_1_Driver.EchoCheckResult.WRONG_ECHO;
                                break;


                            // A stopped adapter is only restarted, without a reset.
                            case WUSBAdapter.WBusReceiveState.STOP:
                                logReceiveThreadMsg(lastRxState, null);
                                this.wusbAdapter.start(deviceHandle);
                                break;

                            case WUSBAdapter.WBusReceiveState.RXMINOVFLW:
                                logReceiveThreadMsg(lastRxState, null);
                                break;

                            case WUSBAdapter.WBusReceiveState.RXMAXOVFLW:
                                logReceiveThreadMsg(lastRxState, null);
                                break;


                            case WUSBAdapter.WBusReceiveState.NONE:
                                logReceiveThreadMsg(lastRxState, null);
                                break;

                            default:
                                logReceiveThreadMsg(lastRxState, "Default-Zweig");
                                break;
                        }
                    }

                    // After an error-free pass, an outstanding receive error (CurrReceiveError is
                    // non-null) is reported as done through reportReceiveErrorDone.
                    if (CurrReceiveError != null && !this.receiverThread_lastRunHasError)
                    {
                        reportReceiveErrorDone();
                    }

                    // The sleep happens outside the lock, giving transmits and other calls a
                    // window to take receiverLock.
                    Thread.Sleep((int)loopDelayMs);
                }
                catch (Exception ex)
                {
                    // An exception outside the inner handling sets INTERNAL_ERROR. The Sleep in
                    // the try is skipped, so the next pass starts at once.
                    this.currRxState = WUSBAdapter.WBusReceiveState.INTERNAL_ERROR;
                    logReceiveThreadMsg(lastRxState, ex.Message);
                }
            }
        }

        /// <summary>
        /// Every call marks the pass as erroneous, but a code 601 exception carrying the state name
        /// is reported only when the state differs from the previous pass. An empty msg is reported
        /// as "Receive".
        /// </summary>
        private void logReceiveThreadMsg(WUSBAdapter.WBusReceiveState lastRxState, string msg)
        {
            this.receiverThread_lastRunHasError = true;
            if (currRxState == lastRxState)
            {
                return;
            }
            reportReceiveError(new ODXCommException(ODXErrorCategory.ReceiveOrTransmitError, this, "WUSB_1_Driver", 601, "EmpfangsFehler", "Fehler", currRxState.ToString()), string.IsNullOrEmpty(msg) ? "Receive" : msg);
        }


        public override PelteNix.Drivers.ConfigGUI.DriverConfigGUI getConfigGUI()
        {
            return new ODX_CommLib.Drivers.ConfigGUI.WUSB_ConfigGUI();
        }



        // Block-Modus bzw. MACH-Modus

        private byte wbusVersionUsedForBlockMode = WUSB_1_Driver.BAUDRATECHANGE_WBUSVERSION_BLOCKMODE_NEW;

        public void activateBlockMode(byte wbusMajorVersion, byte wbusMinorVersion, UInt16 baudrate)
        {
            // Packs the low nibble of each part into one byte; major 4 and minor 0 give 0x40, and
            // 3 and 3 give 0x33. Higher bits of either argument are dropped.
            activateBlockMode(Convert.ToByte((wbusMajorVersion & 0x0F) << 4 | (wbusMinorVersion & 0x0F)), baudrate);
        }

        public void activateBlockMode(byte wbusVersionByte, UInt16 baudrate)
        {
            // The version byte is stored before the open check, so deactivateBlockMode later uses
            // it even if this call throws.
            this.wbusVersionUsedForBlockMode = wbusVersionByte;
            lock (this.receiverLock)
            {
                if (!this.IsOpen)
                {
                    throw new Exception("WUSB-Adapter nicht geöffnet");
                }
                bool dllResult = this.wusbAdapter.wbus_SetBlock(deviceHandle, this.wbusVersionUsedForBlockMode, baudrate);
                checkDllResultAndThrowException(dllResult, "ActivateBlockMode");
            }
        }

        public void deactivateBlockMode()
        {
            lock (this.receiverLock)
            {
                if (!this.IsOpen)
                {
                    throw new Exception("WUSB-Adapter nicht geöffnet");
                }
                // Baudrate 0 with the version byte last used for activation switches block mode
                // off.
                bool dllResult = this.wusbAdapter.wbus_SetBlock(deviceHandle, this.wbusVersionUsedForBlockMode, 0);
                checkDllResultAndThrowException(dllResult, "DeactivateBlockMode");
            }
        }


        /// <summary>
        /// Ermittelt alle am PC angeschlossenen WUSB-Adapter.<br></br>
        /// (löst bei Problemen keine Exception aus, sondern ermittelt soviel wie möglich,
        /// beim ersten Problem wird die Abarbeitung abgebrochen)
        /// </summary>
        /// <returns>Liste der angeschlossenen WUSB-Adapter</returns>
        public static List<DeviceConnectionInfo> GetConnectedDeviceInfos()
        {
            // Tries USB device numbers 0 to 9, opening each briefly to read its serial number and
            // closing it again. Numbers that cannot be opened or queried are skipped. Any
            // exception ends the scan and returns what was collected so far.
            List<DeviceConnectionInfo> devInfos = new List<DeviceConnectionInfo>();
            try
            {
                WUSBAdapter wusbAd = WUSBAdapter.CreateInstance();
                for (ulong i = 0; i < 10; i++)
                {
                    ulong handle = 0;
                    if (!wusbAd.open(ref handle, i)) continue;

                    bool regMode = false;
                    ulong unitType = 0;
                    ulong localMAC = 0;
                    ulong unitSN = 0;
                    if (!wusbAd.getDeviceInfo(handle, ref regMode, ref unitSN, ref unitType, ref localMAC)) 
                    {
                        wusbAd.close(ref handle);
                        continue; 
                    }
                    wusbAd.close(ref handle);

                    devInfos.Add(new DeviceConnectionInfo(i, unitSN));
                }
            }
            catch (Exception) { }

            return devInfos;
        }

        /// <summary>
        /// Pairs a USB device number with the serial number read from that adapter; either value
        /// can be used as the port name for doOpen.
        /// </summary>
        public class DeviceConnectionInfo
        {
            public readonly ulong usbPortNo;
            public readonly ulong deviceSerialNo;
            public DeviceConnectionInfo(ulong usbPortNo, ulong deviceSerialNo)
            {
                this.usbPortNo = usbPortNo;
                this.deviceSerialNo = deviceSerialNo;
            }
        }

    }
}
