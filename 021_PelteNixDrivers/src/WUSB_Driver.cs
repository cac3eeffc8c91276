/*
 * Runs a USB serial adapter through the WUSBAdapter calls as a K-line driver, in either WBus mode
 * or neutral mode. doOpen turns the port name into a USB device number or serial number and
 * selects the firmware. It then opens the device, reads its version and info, and applies baud
 * rate and parity or WBus block mode. After a reset and start it builds a mode-specific
 * transceiver and launches a thread that polls it. The adapter calls from open, transmit, the
 * setters, close and the polling thread run under receiverLock, and a non-zero deviceHandle is
 * what marks the driver as open. wbusMode holds the requested mode while wbusModeSet holds the
 * mode in effect; they are synced at open and close, and also in the WBusMode setter while closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using AS.Logging;
using PelteNix.Drivers.ConfigGUI;


namespace PelteNix.Drivers
{
    public class WUSB_Driver : KLine_Driver
    {
        private const int DATABITS = 8;
        private const int STOPBITS = 1;
        private const char PARITY_WBUS = 'E';
        private const FrameTypes FRAMETYPE_WBUS = FrameTypes.WBUS;

        private const int BAUDRATE_WBUS = 2400;
        private const byte WBUS_BAUDRATECHANGE_WBUSVERSION_BLOCKMODE_OLD = 51;
        private const byte WBUS_BAUDRATECHANGE_WBUSVERSION_BLOCKMODE_NEW = 64;

        /// <summary>
        /// Added to the per-byte time in doTransmit to form the echo-check timeout.
        /// </summary>
        private const double WBUS_ECHOCHECK_TIMOUT_OFFSET = 500;    // 500ms Offset fuer WBus-EchoCheck-Timeout

        /// <summary>
        /// Decided in doOpen from the port name; true means the number was taken as a USB device
        /// number, false as a serial number.
        /// </summary>
        private bool openByDeviceNo = true;
        private ulong usbDeviceNo;
        private ulong serialNo;
        /// <summary>
        /// Zero means closed: getIsOpen tests only this value, and close is expected to reset it to
        /// 0.
        /// </summary>
        private ulong deviceHandle = 0;

        #region Config-Block

        /// <summary>
        /// Wake-up is never requested by this driver.
        /// </summary>
        public override bool WakeUpRequested
        {
            get { return false; }
        }

        /// <summary>
        /// Default 2400; in WBus mode this value is sent to the adapter as 0, any other rate as
        /// itself.
        /// </summary>
        private int baudrate = BAUDRATE_WBUS;

        /// <summary>
        /// Version byte passed to wbus_SetBlock when block mode is set during doOpen and
        /// setBaudrate; only the two constants can be stored through
        /// WBus_UseOldVersionForBaudrateChange.
        /// </summary>
        private byte wbus_baudrateChangeWbusVersion = WBUS_BAUDRATECHANGE_WBUSVERSION_BLOCKMODE_NEW;
        /// <summary>
        /// The setter only records the request while the driver is open; doOpen reads wbusMode, and
        /// doClose copies it into wbusModeSet, so parity and frame-type checks keep using the old
        /// mode until then.
        /// </summary>
        public bool WBusMode
        {
            get { return wbusMode; }
            set {
                if (value == wbusMode) return;

                wbusMode = value;

                if (!IsOpen)
                {
                    config_TelReceiveAssistant(!(wbusMode), 100);   // Wait for acknowledge in WBus-Mode
                    wbusModeSet = wbusMode;
                }
            }
        }
        public bool WBus_UseOldVersionForBaudrateChange
        {
            get { return wbus_baudrateChangeWbusVersion == WBUS_BAUDRATECHANGE_WBUSVERSION_BLOCKMODE_OLD; }
            set { wbus_baudrateChangeWbusVersion = value ? WBUS_BAUDRATECHANGE_WBUSVERSION_BLOCKMODE_OLD : WBUS_BAUDRATECHANGE_WBUSVERSION_BLOCKMODE_NEW; }
        }
        #endregion

        /// <summary>
        /// Serializes every adapter call on deviceHandle and guards the receiver flag, so the
        /// polling thread never calls receive while the handle is being opened, reconfigured or
        /// closed.
        /// </summary>
        protected readonly object receiverLock = new object();

        private WUSBAdapter wusbAdapter = WUSBAdapter.CreateInstance();
        private bool wbusMode = false;
        private bool wbusModeSet = false;
        /// <summary>
        /// Neutral-mode parity and frame type are kept here while closed and applied to the adapter
        /// or transceiver on the next open.
        /// </summary>
        private WUSBAdapter.NeutralParity neutral_parity = WUSBAdapter.NeutralParity.NO_PARITY;
        private FrameTypes neutral_frameType = FrameTypes.Normal;

        /// <summary>
        /// Splits a packed version into high and low 16 bits, e.g. 0x00020005 gives "2.5".
        /// </summary>
        private String dllVersionToString(uint dllVersion)
        {
            return "" + (dllVersion >> 16) + "." + (dllVersion & 0xFFFF);
        }
        /// <summary>
        /// Cached result of the base class getUartFrameLength, refreshed after baud or parity
        /// changes and multiplied by the byte count for the echo timeout.
        /// </summary>
        private double uartFrameLength;

        private Thread receiverThread = null;
        /// <summary>
        /// Cleared by doClose; the receiver loop checks it before each poll and again after taking
        /// the lock.
        /// </summary>
        private bool receiverThread_run = false;
        /// <summary>
        /// Created in doOpen as either the WBus or the neutral transceiver; only valid while open.
        /// </summary>
        private WUSBTransceiver wusbTxRx;

        #region Config

        /// <summary>
        /// Sets up the receive assistant for the initial neutral mode and computes the frame length
        /// for the default 2400 baud.
        /// </summary>
        public WUSB_Driver(AsMessageManager msgMgr, string portName)
            : base(msgMgr, portName)
        {
            config_TelReceiveAssistant(!(wbusMode), 100);   // Wait for acknowledge in WBus-Mode

            recalcAndSetUartFrameLength();
        }
        #endregion
        

        #region Commands

        /// <summary>
        /// Start of the current timed DLL step during doOpen; reset by initDllExecTime and after
        /// each timed check.
        /// </summary>
        private DateTime dllLastExecStartTime = DateTime.MinValue;
        /// <summary>
        /// Version byte last passed to wBus_activateBlockMode, reused by wBus_deactivateBlockMode.
        /// </summary>
        private byte wbus_VersionUsedForBlockMode = WBUS_BAUDRATECHANGE_WBUSVERSION_BLOCKMODE_NEW;
        
        /// <summary>
        /// 7000ms
        /// </summary>
        private const double DLL_TIMEOUT = 7000;

        private void initDllExecTime()
        {
            dllLastExecStartTime = DateTime.Now;
        }
        /// <summary>
        /// A false result always throws ExternalException. For open steps it also measures the time
        /// since the previous timed step and throws TimeoutException above 7000 ms, then restarts
        /// the clock, so each step gets its own budget. The check runs after the call returns, so a
        /// slow call is reported but not interrupted; e.g. a step ending 7500 ms after the previous
        /// one is turned into error 111 by doOpen.
        /// </summary>
        private void checkDllResultAndThrowException(bool dllResult, String dllFuntionName, bool isOpenCmd)
        {
            if (!dllResult)
                throw new ExternalException("WUSB-Adapter nicht zugreifbar (" + dllFuntionName + ")");
            
            if (isOpenCmd)
            {
                DateTime dllNow = DateTime.Now;
                double dllDuration = dllNow.Subtract(dllLastExecStartTime).TotalMilliseconds;
                if (dllDuration > DLL_TIMEOUT) throw new TimeoutException("zu langer DLL-Aufruf (" + dllFuntionName + ")");
                dllLastExecStartTime = dllNow;
            }
        }
        protected override void doOpen()
        {
            WUSBAdapter.VersionRec vers = new WUSBAdapter.VersionRec();

            // Snapshot of the requested mode so that firmware choice, setup and transceiver all
            // use the same mode even if WBusMode changes mid-open.
            bool wbusModeTMP = wbusMode;

            WUSBAdapter.FirmwareID fwId = wbusModeTMP ? WUSBAdapter.FirmwareID.WBUS : WUSBAdapter.FirmwareID.NEUTRAL;
            log(AsMessageCategory.DEBUG_1, "Starte WUSB-Adapter mit Firmware " + fwId + " und PortName " + PortName);

            config_TelReceiveAssistant(!(wbusModeTMP), 100);   // Wait for acknowledge in WBus-Mode

            String section = "Init";
            // True exactly while deviceHandle refers to an opened device, so a failure can close
            // it before rethrowing.
            bool closeDeviceOnException = false;
            // every failure after the adapter was opened closes it again
            void closeAfterFailedOpen()
            {
                if (closeDeviceOnException)
                {
                    wusbAdapter.close(ref deviceHandle);
                    closeDeviceOnException = false;
                }
            }
            try
            {
                lock (receiverLock)
                {
                    // Another caller may have opened the adapter while this one waited for the
                    // lock.
                    if (IsOpen) return;

                    #region Open

                    section = "Prüfung Portnummer";
                    ulong num = 0;
                    try
                    {
                        // Non-numeric, negative or too-large names throw here and are rewrapped as
                        // ArgumentException, which ends up as error 119.
                        num = Convert.ToUInt64(PortName);
                    }
                    catch (Exception e)
                    {
                        throw new ArgumentException("Der Portname muss eine positive Zahl oder 0 sein (" + e.Message + ")");
                    }
                    // WUSBTools decides whether the number is a USB port number or a device serial
                    // number.
                    if (WUSBTools.UsbPortOrSerialNoIsUsbPortNo(num))
                    {
                        usbDeviceNo = num;
                        openByDeviceNo = true;
                    }
                    else
                    {
                        serialNo = num;
                        openByDeviceNo = false;
                    }

                    // Starts the timing used by the timed checks of the open sequence.
                    initDllExecTime();
                    bool wusb_resultValue;
                    // By device number the firmware is selected directly; failure gives a
                    // not-found message rather than a timed check.
                    if (openByDeviceNo)
                    {
                        section = "SelectFirmware1";
                        wusb_resultValue = wusbAdapter.selectFirmware(usbDeviceNo, fwId);
                        if (!wusb_resultValue)
                            throw new Exception("WUSB-Adapter (UsbDeviceNo: " + usbDeviceNo + ") nicht gefunden bzw. wird bereits verwendet");
                    }
                    else
                    {
                        // By serial number the device is opened once only to learn its USB device
                        // number, closed again, and then the firmware is selected on that number
                        // like the other path.
                        section = "OpenBySerNum";
                        wusb_resultValue = wusbAdapter.openBySerNum(ref deviceHandle, serialNo, ref usbDeviceNo);
                        if (!wusb_resultValue)
                            throw new Exception("WUSB-Adapter (SerialNo: " + serialNo + ") nicht gefunden bzw. wird bereits verwendet");

                        closeDeviceOnException = true;
                        log(AsMessageCategory.DEBUG_2, "WUSB-Adapter USB-No: " + usbDeviceNo);

                        section = "Close";
                        wusb_resultValue = wusbAdapter.close(ref deviceHandle);
                        checkDllResultAndThrowException(wusb_resultValue, "WUSB_Close", true);
                        closeDeviceOnException = false;

                        section = "SelectFirmware2";
                        wusb_resultValue = wusbAdapter.selectFirmware(usbDeviceNo, fwId);
                        checkDllResultAndThrowException(wusb_resultValue, "WUSB_SelectFirmware", true);
                    }
                    // From here the chosen firmware is in place, so the effective mode is
                    // recorded.
                    wbusModeSet = wbusModeTMP;

                    section = "Open";
                    // Final open with the selected firmware; from now on any failure closes the
                    // handle again.
                    wusb_resultValue = wusbAdapter.open(ref deviceHandle, usbDeviceNo);
                    checkDllResultAndThrowException(wusb_resultValue, "WUSB_Open", true);
                    closeDeviceOnException = true;

                    #endregion
                    #region Read Info
                    
                    section = "GetVersion";
                    vers = new WUSBAdapter.VersionRec();

                    wusb_resultValue = wusbAdapter.getVersion(deviceHandle, ref vers);
                    checkDllResultAndThrowException(wusb_resultValue, "WUSB_GetVersion", true);

                    WUSBAdapter.FirmwareID lib_FirmwareID = WUSBAdapter.FirmwareID.UNKNOWN;
                    // A firmware program ID above 255 makes the conversion throw, leaving UNKNOWN;
                    // it is used only for the log line.
                    try { lib_FirmwareID = (WUSBAdapter.FirmwareID)Convert.ToByte(vers.dwFWProgID); } catch (Exception) { }
                    log(AsMessageCategory.DEBUG_3, string.Format("WUSBLib.dll: DLL-Version: {0}, Driver-Version: {1}, Firmware-ID: {2}, Firmware-Version: {3}",
                        dllVersionToString(vers.dwDllVers), dllVersionToString(vers.dwDrvVers), lib_FirmwareID, dllVersionToString(vers.dwFWVers)));

                    section = "GetDeviceInfo";
                    bool currModeOn = false;
                    ulong currBitRate = 0, currParityTypeOn = 0, currSerNumber = 0;
                    wusb_resultValue = wusbAdapter.getDeviceInfo(deviceHandle,
                        ref currModeOn, ref currSerNumber, ref currParityTypeOn, ref currBitRate);
                    checkDllResultAndThrowException(wusb_resultValue, "WUSB_GetDeviceInfo", true);
                    log(AsMessageCategory.DEBUG_3, "WUSB-Adapter Seriennummer: " + currSerNumber);
                    // When opened by device number, the serial number is only known from the
                    // device info.
                    if(openByDeviceNo)
                        serialNo = currSerNumber;

                    #endregion
                    #region Setup

                    // Baud and parity are set only in neutral mode; in WBus mode parity is fixed
                    // and the rate goes through block mode after start.
                    if (!wbusModeTMP)
                    {
                        section = "Baudrate & Parity";
                        log(AsMessageCategory.DEBUG_1, "Setze Baudrate " + baudrate + " und Parity " + neutral_parity);
                        wusb_resultValue = wusbAdapter.neutral_SetBaud(deviceHandle, baudrate, neutral_parity);
                        checkDllResultAndThrowException(wusb_resultValue, "SetBaudrateAndParity", true);
                    }
                    #endregion
                    #region Start

                    // Reset comes before start, and block mode is set only after start.
                    section = "Reset";
                    wusb_resultValue = wusbAdapter.reset(deviceHandle);
                    checkDllResultAndThrowException(wusb_resultValue, "WUSB_Reset", true);
                    
                    section = "Start";
                    wusb_resultValue = wusbAdapter.start(deviceHandle);
                    checkDllResultAndThrowException(wusb_resultValue, "WUSB_Start", true);

                    if (wbusModeTMP)
                    {
                        section = "WBus-Mode";

                        // Example: baudrate 2400 sends 0, 9600 sends 9600; a rate above 65535
                        // throws OverflowException and is reported as error 119.
                        ushort baudrateInWorkMode = Convert.ToUInt16(baudrate == WUSB_Driver.BAUDRATE_WBUS ? 0 : baudrate);
                        log(AsMessageCategory.DEBUG_1, string.Format("Setze BlockMode mit WBUS-Version 0x{0:X2} und Baudrate {1}",
                            wbus_baudrateChangeWbusVersion, baudrateInWorkMode));
                        wusb_resultValue = wusbAdapter.wbus_SetBlock(deviceHandle, wbus_baudrateChangeWbusVersion, baudrateInWorkMode);
                        checkDllResultAndThrowException(wusb_resultValue, "WUSB_WBUS_SetBlock", true);
                    }


                    
                    #endregion


                    #region Transceiver

                    section = "Transceiver";

                    // wbusModeSet equals wbusModeTMP at this point, so the transceiver matches the
                    // firmware just selected.
                    if (wbusModeSet)
                        wusbTxRx = new WUSBTransceiver_WBus(this, wusbAdapter, deviceHandle);
                    else
                    {
                        wusbTxRx = new WUSBTransceiver_Neutral(this, wusbAdapter, deviceHandle);
                        wusbTxRx.FrameType = neutral_frameType;
                    }
                    // Handlers are attached before the polling thread starts, so no event from the
                    // first poll is lost.
                    wusbTxRx.ReceiveStateChanged += wusbTxRx_ReceiveStateChanged;
                    wusbTxRx.MessageReceived += wusbTxRx_MessageReceived;
                    wusbTxRx.EchoReceived += wusbTxRx_EchoReceived;
                    
                    
                    section = "ReceiverThread";

                    /// Receiver-Thread starten, der zyklisch den WUSB-Adapter abfragt
                    receiverThread = new Thread(receiverThread_doWork);
                    // The flag must be true before Start, or the loop would end at once; the
                    // thread blocks on receiverLock until doOpen releases it.
                    receiverThread_run = true;
                    receiverThread.Start();

                    #endregion
                }
            }
            catch (TimeoutException)
            {
                // Timeouts map to code 111, DLL failures to 112 and everything else to 119, each
                // with the step name; the specific catches must stay ahead of the general one.
                closeAfterFailedOpen();
                throw new ODXCommException(ODXErrorCategory.EXTERN, this, "WUSB_Driver", 111, "WUSBLib-Timeout bei Open", "Abschnitt", section);
            }
            catch (ExternalException ee)
            {
                closeAfterFailedOpen();
                throw new ODXCommException(ODXErrorCategory.EXTERN, this, "WUSB_Driver", 112, "WUSBLib-Fehler bei Open", "Abschnitt", section, "Fehler", ee.Message);
            }
            catch (Exception e)
            {
                closeAfterFailedOpen();
                throw new ODXCommException(ODXErrorCategory.INTERN, this, "WUSB_Driver", 119, "Fehler bei Open", "Abschnitt", section, "Fehler", e.Message);
            }

            // Set only after the whole open sequence succeeded.
            FirmwareVersion = dllVersionToString(vers.dwFWVers);

            
        }
        protected override void doClose()
        {
            // Cleared first so it is empty even when the driver is already closed.
            FirmwareVersion = null;

            lock (receiverLock)
            {
                if (!IsOpen) return;

                #region Stop Receiver

                /// Stop Receiver-Thread
                if (receiverThread != null) receiverThread_run = false;
                
                #endregion

                #region Close

                // Closing under the lock means the polling thread is not inside receive; if close
                // fails or leaves a non-zero handle, the handle is forced to 0 so IsOpen becomes
                // false anyway.
                bool wusb_resultValue = wusbAdapter.close(ref deviceHandle);
                if (!wusb_resultValue || deviceHandle != 0)
                {
                    log(AsMessageCategory.ERROR, "WUSB_Driver.close() wurde nicht korrekt ausgeführt (dllResult: " + wusb_resultValue + ", devHandle: " + deviceHandle + ")");
                    deviceHandle = 0;
                }
                #endregion
            }

            #region Close Receiver-Thread

            // Joined outside the lock, because the thread may be waiting for receiverLock and
            // could not finish while close held it; after one second it is aborted.
            if (receiverThread != null)
            {
                if (!receiverThread.Join(1000))
                {
                    log(AsMessageCategory.ERROR, "WUSB_Driver.receiverThread wurde nicht beendet");
                    receiverThread.Abort();
                }
                receiverThread = null;
            }
            #endregion

            // A mode change requested while open takes effect here.
            wbusModeSet = wbusMode;
            config_TelReceiveAssistant(!(wbusMode), 100);   // Wait for acknowledge in WBus-Mode
        }

        /// <summary>
        /// Checks length and open state, reports the message, sends it under the lock, then waits
        /// for the echo outside the lock; failures are stored on the traffic info before being
        /// thrown.
        /// </summary>
        protected override void doTransmit(uint address, byte[] buffer, int offset, int count, String infoText, List<TrafficInfo> trafficInfos)
        {
            // Anything above 260 bytes is rejected before any traffic is reported.
            const int MAXIMUM_COUNT = 260;
            if (count > MAXIMUM_COUNT)
                throw new ArgumentException("Der WUSB-Adapter kann maximal " + MAXIMUM_COUNT + " Bytes am Stück verschicken.");

            TrafficInfo ti;

            lock (receiverLock)
            {
                if (!IsOpen) throw new Exception("WUSB-Adapter nicht geöffnet");

                ti = reportMessageToTransmit(address, buffer, offset, count, infoText);
                addTrafficInfoToList(ti, trafficInfos);

                // Error position tells where a send failed: 101 if transmit threw, 102 if it
                // returned false.
                int currErrorPos = 100;
                try
                {
                    currErrorPos = 101;
                    bool wusb_resultValue = wusbTxRx.transmit(address, buffer, offset, count);
                    currErrorPos = 102;
                    checkDllResultAndThrowException(wusb_resultValue, "WUSB_TxData", false);
                }
                catch (Exception e)
                {
                    var ce = new ODXCommException(ODXErrorCategory.SENDING, this, "WUSB_Driver", currErrorPos, "SendeFehler", "Fehler", e);
                    ti.setError(ce);
                    throw ce;
                }
            }
            #region EchoCheck
            try
            {
                // Timeout is 500 plus count times the frame length; e.g. with a frame length of 5
                // and 10 bytes it is 500 + 50 = 550. It runs outside the lock so the polling
                // thread is not held off during the check.
                wusbTxRx.checkEcho(WBUS_ECHOCHECK_TIMOUT_OFFSET + Convert.ToDouble(count) * uartFrameLength);
            }
            catch (ODXCommException e)
            {
                // The echo error is attached to the same traffic info as the send and then
                // rethrown unchanged.
                ti.setError(e);
                throw;
            }
            #endregion
        }

        /// <summary>
        /// Wird in receiverThread_doWork ausgewertet
        /// </summary>
        /// <param name="msgBytes"></param>
        /// <param name="additionalInfos"></param>
        protected override void doReceive(Byte[] msgBytes, Object additionalInfos)
        {
        }


        protected override void doClear()
        {
        }

        #endregion

        #region Interface-Implementation

        #region WakeUp

        /// <summary>
        /// Wakeup ist noch nicht implementiert.
        /// </summary>
        public override void requestWakeUp()
        {
            // Only logs; no adapter call is made.
            log(AsMessageCategory.INFO, "WakeUp ist nicht implementiert");
        }
        /// <summary>
        /// WakeUp ist noch nicht implementiert.
        /// </summary>
        public override void revokeWakeUpRequest()
        {
        }
        #endregion

        protected override bool getIsOpen()
        {
            return deviceHandle != 0;
        }

        #region Interface-Elements
        
        protected override int getBaudrate()
        {
            return baudrate;
        }
        /// <summary>
        /// Unchanged rates return at once. While open, the new rate is sent first, in WBus mode
        /// through block mode (2400 becomes 0) and in neutral mode with the current parity. A
        /// failed call throws before the field is updated, so the stored rate keeps matching the
        /// adapter.
        /// </summary>
        protected override void setBaudrate(int baudrate)
        {
            if (this.baudrate == baudrate) return;

            lock (receiverLock)
            {
                if (IsOpen)
                {
                    bool wusb_resultValue;
                    if (wbusModeSet)
                    {
                        ushort baudrateInWorkMode = Convert.ToUInt16(baudrate == WUSB_Driver.BAUDRATE_WBUS ? 0 : baudrate);
                        log(AsMessageCategory.DEBUG_1, string.Format("Setze BlockMode mit WBUS-Version 0x{0:X2} und Baudrate {1}",
                            wbus_baudrateChangeWbusVersion, baudrateInWorkMode));
                        wusb_resultValue = wusbAdapter.wbus_SetBlock(deviceHandle, wbus_baudrateChangeWbusVersion, baudrateInWorkMode);
                    }
                    else
                    {
                        log(AsMessageCategory.DEBUG_1, "Setze Baudrate " + this.baudrate + " (Parity " + neutral_parity + ")");
                        wusb_resultValue = wusbAdapter.neutral_SetBaud(deviceHandle, baudrate, neutral_parity);
                    }
                    checkDllResultAndThrowException(wusb_resultValue, "SetBaudrate", false);
                }
            }

            this.baudrate = baudrate;
            recalcAndSetUartFrameLength();
        }

        protected override int getDataBits()
        {
            return WUSB_Driver.DATABITS;
        }
        /// <summary>
        /// Only 8 is accepted; the value is never sent to the adapter.
        /// </summary>
        protected override void setDataBits(int dataBits)
        {
            if (dataBits != WUSB_Driver.DATABITS)
                throw new ArgumentException("Mit dem WUSB-Adapter sind nur " + WUSB_Driver.DATABITS + " Datenbits möglich.");
        }

        /// <summary>
        /// In WBus mode even parity is always reported; 'U' covers any enum value not mapped below.
        /// </summary>
        protected override char getParity()
        {
            if (wbusModeSet) return PARITY_WBUS;

            switch (neutral_parity)
            {
                case WUSBAdapter.NeutralParity.NO_PARITY: return 'N';
                case WUSBAdapter.NeutralParity.EVEN_PARITY: return 'E';
                case WUSBAdapter.NeutralParity.ODD_PARITY: return 'O';
                default: return 'U';
            }
        }
        /// <summary>
        /// In WBus mode only an uppercase 'E' passes and nothing changes. In neutral mode letters
        /// are matched case-insensitively, sent with the current baud while open, and stored only
        /// after the adapter accepted them.
        /// </summary>
        protected override void setParity(char parity)
        {
            if (wbusModeSet)
            {
                if (parity != WUSB_Driver.PARITY_WBUS)
                    throw new ArgumentException("Mit dem WUSB-Adapter im WBus-Mode ist nur Parität '" + WUSB_Driver.PARITY_WBUS + "' möglich.");
            }
            else
            {
                WUSBAdapter.NeutralParity newParity;
                switch (char.ToUpper(parity))
                {
                    case 'N': newParity = WUSBAdapter.NeutralParity.NO_PARITY; break;
                    case 'E': newParity = WUSBAdapter.NeutralParity.EVEN_PARITY; break;
                    case 'O': newParity = WUSBAdapter.NeutralParity.ODD_PARITY; break;
                    default:
                        throw new ArgumentException("Mit dem WUSB-Adapter im Neutral-Mode ist Parität '" + parity + "' nicht möglich.");
                }

                lock (receiverLock)
                {
                    if (IsOpen)
                    {
                        log(AsMessageCategory.DEBUG_1, "Setze Parity " + newParity + " (Baudrate " + baudrate + ")");
                        bool wusb_resultValue = wusbAdapter.neutral_SetBaud(deviceHandle, baudrate, newParity);
                        checkDllResultAndThrowException(wusb_resultValue, "SetParity", false);
                    }
                }

                neutral_parity = newParity;
                recalcAndSetUartFrameLength();
            }
        }
        /// <summary>
        /// Only one stop bit is supported; setStopBits rejects other values.
        /// </summary>
        protected override int getStopBits()
        {
            return WUSB_Driver.STOPBITS;
        }
        protected override void setStopBits(int stopBits)
        {
            if (stopBits != WUSB_Driver.STOPBITS)
                throw new ArgumentException("Mit dem WUSB-Adapter ist nur " + WUSB_Driver.STOPBITS + " Stopbit möglich.");
        }

        /// <summary>
        /// While open the transceiver's frame type is authoritative; while closed the fixed WBus
        /// type or the stored neutral type is returned.
        /// </summary>
        protected override FrameTypes getFrameType()
        {
            if (IsOpen) return wusbTxRx.FrameType;
            if (wbusModeSet) return WUSB_Driver.FRAMETYPE_WBUS;
            return neutral_frameType;
        }
        /// <summary>
        /// In neutral mode the type goes to the live transceiver when open and is always kept for
        /// the next open.
        /// </summary>
        protected override void setFrameType(FrameTypes frameType)
        {
            if (wbusModeSet)
            {
                if (frameType != WUSB_Driver.FRAMETYPE_WBUS)
                    throw new ArgumentException("Mit dem WUSB-Adapter im WBus-Mode ist nur Frame-Typ " + FRAMETYPE_WBUS + " möglich.");
            }
            else
            {
                lock (receiverLock)
                {
                    if (IsOpen)
                        wusbTxRx.FrameType = frameType;

                    neutral_frameType = frameType;
                }
            }
        }

        /// <summary>
        /// Called after baud or parity changes so the echo timeout follows the current line
        /// settings.
        /// </summary>
        private void recalcAndSetUartFrameLength()
        {
            uartFrameLength = getUartFrameLength();
        }

        #endregion

        #endregion

        #region receiver

        /// <summary>
        /// Polls the transceiver about every 10 ms. The flag is checked again after taking the
        /// lock, so a close that ran while this thread waited stops the loop before receive touches
        /// a closed handle. A pending receive error is cleared once a receive succeeds, and
        /// exceptions are reported as code 602 without ending the loop.
        /// </summary>
        private void receiverThread_doWork()
        {
            const int sleepTimeWbus = 10;      // alle 10ms nach neuen Nachrichten schauen
            int sleepTime = sleepTimeWbus;

            while (receiverThread_run)
            {
                try
                {
                    lock (receiverLock)
                    {
                        if (!receiverThread_run) break;
                        wusbTxRx.receive();
                    }
                    if (CurrReceiveError != null && !wusbTxRx.LastReceiveHasError)
                        reportReceiveErrorDone();
                    Thread.Sleep(sleepTime);
                }
                catch (Exception e)
                {
                    reportReceiveError(new ODXCommException(ODXErrorCategory.RECEIVING, this, "WUSB_Driver", 602, "EmpfangsFehler", "Fehler", e), "Receive");
                }
            }
        }

        /// <summary>
        /// Every state change from the transceiver is reported as receive error 601, with its
        /// message as context or "Receive" when empty.
        /// </summary>
        private void wusbTxRx_ReceiveStateChanged(String state, String msg)
        {
            reportReceiveError(new ODXCommException(ODXErrorCategory.RECEIVING, this, "WUSB_Driver", 601, "EmpfangsFehler", "Fehler", state), 
                String.IsNullOrEmpty(msg) ? "Receive" : msg);
        }

        /// <summary>
        /// Forwards received data to the base class with no extra info.
        /// </summary>
        private void wusbTxRx_MessageReceived(uint address, byte[] bytes, DateTime time)
        {
            reportReceivedMessage(address, bytes, time, null, false, null);
        }
        /// <summary>
        /// Forwards the echo and any echo error for the base class to match against the send.
        /// </summary>
        private void wusbTxRx_EchoReceived(uint address, byte[] bytes, DateTime time, ODXCommException error)
        {
            reportReceivedEcho(address, bytes, time, error);
        }

        #endregion

        /// <summary>
        /// Returns a new configuration dialog on each call.
        /// </summary>
        public override ConfigGUI.DriverConfigGUI getConfigGUI()
        {
            return new WUSB_ConfigGUI();
        }

        /// <summary>
        /// Packs the low nibbles of major and minor into one byte; e.g. major 4 and minor 2 give
        /// 0x42, which is 66.
        /// </summary>
        public void wBus_activateBlockMode(byte wbusMajorVersion, byte wbusMinorVersion, ushort baudrate)
        {
            wBus_activateBlockMode(Convert.ToByte((wbusMajorVersion & 0xF) << 4 | (wbusMinorVersion & 0xF)), baudrate);
        }
        /// <summary>
        /// The version byte is stored before the open check, so deactivation reuses it; a false
        /// result throws ExternalException.
        /// </summary>
        public void wBus_activateBlockMode(byte wbusVersionByte, ushort baudrate)
        {
            wbus_VersionUsedForBlockMode = wbusVersionByte;

            lock (receiverLock)
            {
                if (!IsOpen) throw new Exception("WUSB-Adapter nicht geöffnet");

                bool wusb_resultValue = wusbAdapter.wbus_SetBlock(deviceHandle, wbus_VersionUsedForBlockMode, baudrate);
                checkDllResultAndThrowException(wusb_resultValue, "ActivateBlockMode", false);
            }
        }
        /// <summary>
        /// Sends rate 0 with the last stored version byte.
        /// </summary>
        public void wBus_deactivateBlockMode()
        {
            lock (receiverLock)
            {
                if (!IsOpen) throw new Exception("WUSB-Adapter nicht geöffnet");

                bool wusb_resultValue = wusbAdapter.wbus_SetBlock(deviceHandle, wbus_VersionUsedForBlockMode, 0);
                checkDllResultAndThrowException(wusb_resultValue, "DeactivateBlockMode", false);
            }
        }


        /// <summary>
        /// Probes USB device numbers 0 to 9 with a fresh adapter instance, opening each, reading
        /// its serial number and closing it again. Devices that fail to open or report info are
        /// skipped. Any exception ends the scan and returns the devices found so far, so the result
        /// may be empty.
        /// </summary>
        public static List<DeviceConnectionInfo> GetConnectedDeviceInfos()
        {
            const ulong maxPortCount = 10;

            List<DeviceConnectionInfo> connectedDevices = new List<DeviceConnectionInfo>();
            try
            {
                WUSBAdapter wusbAdapter = WUSBAdapter.CreateInstance();
                for (ulong i = 0; i < maxPortCount; i++)
                {
                    ulong deviceHandle = 0;

                    if (!wusbAdapter.open(ref deviceHandle, i)) continue;

                    bool modeOn = false;
                    ulong serNum = 0, parityTypeOn = 0, bitRate = 0;
                    if (!wusbAdapter.getDeviceInfo(deviceHandle, ref modeOn, ref serNum, ref parityTypeOn, ref bitRate))
                    {
                        wusbAdapter.close(ref deviceHandle);
                        continue;
                    }
                    wusbAdapter.close(ref deviceHandle);

                    connectedDevices.Add(new DeviceConnectionInfo(i, serNum));
                }
            }
            catch (Exception)
            {

            }
            return connectedDevices;
        }
        /// <summary>
        /// Pairs a USB port number with the serial number read from that device.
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
