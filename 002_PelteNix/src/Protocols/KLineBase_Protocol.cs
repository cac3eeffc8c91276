/*
 * Implements a shared K-Line diagnostic protocol layer on top of Advanced_Protocol, holding a
 * KLine_Driver and a set of named communication parameters, each registered with a default value.
 * The constructor looks up the driver and registers the parameters, configureDriver links timing
 * and wake-up parameters to driver settings, and doActivation applies the serial line settings
 * before opening the driver. klbp_transceive optionally packs a request through pFrame, sends it,
 * and retries on missing or invalid answers, with optional wake-up before an attempt. klbp_receive
 * reads frames until one unpacks as OK, skipping frames reported as IGNORE. All driver access runs
 * under operationLock, and setDeviceCode swaps the driver and reconfigures it under that same
 * lock.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using PelteNix.Drivers;
using PelteNix.Protocols.Frames;
using PelteNix.Tools;
using PelteNix.ODXData;

using AS.Logging;


namespace PelteNix.Protocols
{
    /// <summary>
    /// Abstract K-Line protocol base; derived protocols get the driver, the parameter wrappers and
    /// the framed transceive and receive helpers from here.
    /// </summary>
    public abstract class KLineBase_Protocol : Advanced_Protocol
    {
        //-----------------------
        // Objekteigenschaften
        //-----------------------
        protected KLine_Driver kLineDriver = null;
        /// <summary>
        /// Returns the current driver field, which setDeviceCode can replace at runtime, so a
        /// reference obtained earlier may no longer be the active driver.
        /// </summary>
        public override ComDriver Driver { get { return kLineDriver; } }

        /// <summary>
        /// Optional frame packer and unpacker; while it is null, klbp_transceive and klbp_receive
        /// pass messages through unchanged. Nothing in this class assigns it.
        /// </summary>
        protected ProtocolFrame pFrame = null;

        // ComParams im KLine-Protokoll
        protected readonly ComParamDataWrapper<Int32>   klbp_Baudrate = null;
        protected readonly ComParamDataWrapper<Int32>   klbp_DataBits = null;
        protected readonly ComParamDataWrapper<Char>    klbp_Parity = null;
        protected readonly ComParamDataWrapper<Int32>   klbp_StopBits = null;
        public ComParamDataWrapper<Int32> Baudrate { get { return klbp_Baudrate; } }
        public ComParamDataWrapper<Int32> DataBits { get { return klbp_DataBits; } }
        public ComParamDataWrapper<Char> Parity { get { return klbp_Parity; } }
        public ComParamDataWrapper<Int32> StopBits { get { return klbp_StopBits; } }

        /// <summary>
        /// Timing parameters: T1 is linked to the driver's maximum inter-byte time, T2 is passed to
        /// each driver receive call, and T3 is linked to the bus arbiter idle time.
        /// </summary>
        protected readonly ComParamDataWrapper<Int32>   klbp_T1 = null;
        protected readonly ComParamDataWrapper<Int32>   klbp_T2 = null;
        protected readonly ComParamDataWrapper<Int32>   klbp_T3 = null;
        public ComParamDataWrapper<Int32> T1 { get { return klbp_T1; } }
        public ComParamDataWrapper<Int32> T2 { get { return klbp_T2; } }
        public ComParamDataWrapper<Int32> T3 { get { return klbp_T3; } }

        /// <summary>
        /// Retry settings for klbp_transceive: ErrorRepetitions counts extra attempts after the
        /// first, and ErrorRepetitionDelay is the pause in milliseconds before each retry.
        /// </summary>
        protected readonly ComParamDataWrapper<Int32> klbp_ErrorRepetitions = null;
        public ComParamDataWrapper<Int32> ErrorRepetitions { get { return klbp_ErrorRepetitions; } }
        protected readonly ComParamDataWrapper<Int32> klbp_ErrorRepetitionDelay = null;
        public ComParamDataWrapper<Int32> ErrorRepetitionDelay { get { return klbp_ErrorRepetitionDelay; } }
        protected readonly ComParamDataWrapper<Int32> klbp_BusArbiter_Timeout = null;
        public ComParamDataWrapper<Int32> BusArbiter_Timeout { get { return klbp_BusArbiter_Timeout; } }

        /// <summary>
        /// Wake-up settings: WakeUpHandling enables wake-up requests, WakeUpTime is the idle period
        /// in milliseconds since the last receive that triggers one, and
        /// WakeUpOnErrRepCycleBeginOnly limits wake-up to the first attempt of a transceive.
        /// </summary>
        protected readonly ComParamDataWrapper<Boolean>  klbp_WakeUpHandling = null;
        protected readonly ComParamDataWrapper<Int32>   klbp_WakeUpTime = null;
        protected readonly ComParamDataWrapper<Byte>    klbp_WakeUpPattern = null;
        protected readonly ComParamDataWrapper<Int32>   klbp_WakeUpBaudrate = null;
        protected readonly ComParamDataWrapper<Int32>   klbp_WaitBeforeWakeUp = null;
        protected readonly ComParamDataWrapper<Int32>   klbp_WaitAfterWakeUp = null;
        protected readonly ComParamDataWrapper<Boolean>  klbp_WakeUpOnErrRepCycleBeginOnly = null;
        public ComParamDataWrapper<Boolean> WakeUpHandling { get { return klbp_WakeUpHandling; } }
        public ComParamDataWrapper<Int32> WakeUpTime { get { return klbp_WakeUpTime; } }
        public ComParamDataWrapper<Byte> WakeUpPattern { get { return klbp_WakeUpPattern; } }
        public ComParamDataWrapper<Int32> WakeUpBaudrate { get { return klbp_WakeUpBaudrate; } }
        public ComParamDataWrapper<Int32> WaitBeforeWakeUp { get { return klbp_WaitBeforeWakeUp; } }
        public ComParamDataWrapper<Int32> WaitAfterWakeUp { get { return klbp_WaitAfterWakeUp; } }
        public ComParamDataWrapper<Boolean> WakeUpOnErrRepCycleBeginOnly { get { return klbp_WakeUpOnErrRepCycleBeginOnly; } }

        /// <summary>
        /// Tester-present parameters used by sendTesterPresentMessage; the response and its mask
        /// are compared against the received message.
        /// </summary>
        protected readonly ComParamDataWrapper<Byte[]>   klbp_TesterPresentMessage = null;
        protected readonly ComParamDataWrapper<Boolean>  klbp_TesterPresentAddCheckFrames = null;
        protected readonly ComParamDataWrapper<Byte[]>   klbp_TesterPresentResponse = null;
        protected readonly ComParamDataWrapper<Byte[]>   klbp_TesterPresentResponseMask = null;
        public ComParamDataWrapper<Byte[]> TesterPresentMessage { get { return klbp_TesterPresentMessage; } }
        public ComParamDataWrapper<Boolean> TesterPresentAddCheckFrames { get { return klbp_TesterPresentAddCheckFrames; } }
        public ComParamDataWrapper<Byte[]> TesterPresentResponse { get { return klbp_TesterPresentResponse; } }
        public ComParamDataWrapper<Byte[]> TesterPresentResponseMask { get { return klbp_TesterPresentResponseMask; } }

        /// <summary>
        /// Address parameters with defaults of 0xf1 for the source and 0x11 for the target; nothing
        /// in this class reads them directly.
        /// </summary>
        protected readonly ComParamDataWrapper<Byte>     klbp_SourceAddress = null;
        protected readonly ComParamDataWrapper<Byte>     klbp_TargetAddress = null;
        protected readonly ComParamDataWrapper<Boolean>  klbp_IncommingTargetAddressFilter = null;
        protected readonly ComParamDataWrapper<Boolean>  klbp_IncommingSourceAddressFilter = null;
        public ComParamDataWrapper<Byte> SourceAddress { get { return klbp_SourceAddress; } }
        public ComParamDataWrapper<Byte> TargetAddress { get { return klbp_TargetAddress; } }
        public ComParamDataWrapper<Boolean> IncommingTargetAddressFilter { get { return klbp_IncommingTargetAddressFilter; } }
        public ComParamDataWrapper<Boolean> IncommingSourceAddressFilter { get { return klbp_IncommingSourceAddressFilter; } }


        //-----------------------
        // Konstruktor/Destruktor
        //-----------------------
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="diagLayer">Datenstruktur zur Interpretation der Kommunikation.</param>
        public KLineBase_Protocol(AsMessageManager msgMgr, ODXDiagnosticLayer diagLayer, string deviceCode)
            : base(msgMgr, diagLayer, deviceCode)
        {
            //---------------
            // Driver holen
            //---------------
            driverTypes.Add(typeof(KLine_Driver));
            // driverTypes must already contain KLine_Driver before this lookup, so the add must
            // stay on the line above it. The result is cast to KLine_Driver because every later
            // call uses members that belong to that type.
            kLineDriver = (KLine_Driver)DriverManager.CurrentInstance.getDriver(this.deviceCode, MsgMgr, driverTypes);


            //---------------
            // Parameter erzeugen / Properties belegen
            //---------------
            // KLine-Protokoll Properties belegen
            addComParamDataWrapper(klbp_Baudrate = new ComParamDataWrapper<Int32>("Baudrate", ComParamDataWrapperBase.TakeEffectType.AtObjectActivation, this, 9600));
            // Each wrapper is assigned to its readonly field and registered in the same
            // expression, so the field and the registered list always refer to the same object.
            addComParamDataWrapper(klbp_DataBits = new ComParamDataWrapper<Int32>("DataBits", ComParamDataWrapperBase.TakeEffectType.AtObjectActivation, this, 8));
            addComParamDataWrapper(klbp_Parity = new ComParamDataWrapper<Char>("Parity", ComParamDataWrapperBase.TakeEffectType.AtObjectActivation, this, 'N'));
            addComParamDataWrapper(klbp_StopBits = new ComParamDataWrapper<Int32>("StopBits", ComParamDataWrapperBase.TakeEffectType.AtObjectActivation, this, 1));

            // Timing defaults: T1 = 20, T2 = 500 and T3 = 41.
            addComParamDataWrapper(klbp_T1 = new ComParamDataWrapper<Int32>("T1", ComParamDataWrapperBase.TakeEffectType.Immediately, this, 20));
            addComParamDataWrapper(klbp_T2 = new ComParamDataWrapper<Int32>("T2", ComParamDataWrapperBase.TakeEffectType.Immediately, this, 500));
            addComParamDataWrapper(klbp_T3 = new ComParamDataWrapper<Int32>("T3", ComParamDataWrapperBase.TakeEffectType.Immediately, this, 41));

            // With the default of 2 repetitions, klbp_transceive makes at most three attempts,
            // with a 200 ms pause before each retry.
            addComParamDataWrapper(klbp_ErrorRepetitions = new ComParamDataWrapper<Int32>("ErrorRepetitions", ComParamDataWrapperBase.TakeEffectType.Immediately, this, 2));
            addComParamDataWrapper(klbp_ErrorRepetitionDelay = new ComParamDataWrapper<Int32>("ErrorRepetitionDelay", ComParamDataWrapperBase.TakeEffectType.Immediately, this, 200));
            // BusArbiter_Timeout defaults to 10000 and is linked to the driver's bus arbiter
            // timeout in configureDriver_ThisProtocol.
            addComParamDataWrapper(klbp_BusArbiter_Timeout = new ComParamDataWrapper<Int32>("BusArbiter_Timeout", ComParamDataWrapperBase.TakeEffectType.Immediately, this, 10000));  

            // Wake-up is off by default, so requestWakeUp and the wake-up checks in
            // klbp_transceive do nothing until WakeUpHandling is set.
            addComParamDataWrapper(klbp_WakeUpHandling = new ComParamDataWrapper<Boolean>("WakeUpHandling", ComParamDataWrapperBase.TakeEffectType.Immediately, this, false));
            addComParamDataWrapper(klbp_WakeUpTime = new ComParamDataWrapper<Int32>("WakeUpTime", ComParamDataWrapperBase.TakeEffectType.Immediately, this, 10000));
            addComParamDataWrapper(klbp_WakeUpPattern = new ComParamDataWrapper<Byte>("WakeUpPattern", ComParamDataWrapperBase.TakeEffectType.Immediately, this, 0xf0));
            addComParamDataWrapper(klbp_WakeUpBaudrate = new ComParamDataWrapper<Int32>("WakeUpBaudrate", ComParamDataWrapperBase.TakeEffectType.Immediately, this, 200));
            addComParamDataWrapper(klbp_WaitBeforeWakeUp = new ComParamDataWrapper<Int32>("WaitBeforeWakeUp", ComParamDataWrapperBase.TakeEffectType.Immediately, this, 0));
            addComParamDataWrapper(klbp_WaitAfterWakeUp = new ComParamDataWrapper<Int32>("WaitAfterWakeUp", ComParamDataWrapperBase.TakeEffectType.Immediately, this, 0));
            addComParamDataWrapper(klbp_WakeUpOnErrRepCycleBeginOnly = new ComParamDataWrapper<Boolean>("WakeUpOnErrRepCycleBeginOnly", ComParamDataWrapperBase.TakeEffectType.Immediately, this, false));

            // The tester-present message defaults to an empty array, so sendTesterPresentMessage
            // only logs a warning and returns until a message is configured.
            addComParamDataWrapper(klbp_TesterPresentMessage = new ComParamDataWrapper<Byte[]>("TesterPresentMessage", ComParamDataWrapperBase.TakeEffectType.Immediately, this, new Byte[] { }));
            addComParamDataWrapper(klbp_TesterPresentAddCheckFrames = new ComParamDataWrapper<bool>("TesterPresentAddCheckFrames", ComParamDataWrapperBase.TakeEffectType.Immediately, this, true));
            addComParamDataWrapper(klbp_TesterPresentResponse = new ComParamDataWrapper<Byte[]>("TesterPresentResponse", ComParamDataWrapperBase.TakeEffectType.Immediately, this, new Byte[] { }));
            addComParamDataWrapper(klbp_TesterPresentResponseMask = new ComParamDataWrapper<Byte[]>("TesterPresentResponseMask", ComParamDataWrapperBase.TakeEffectType.Immediately, this, new Byte[] { } ));  

            addComParamDataWrapper(klbp_SourceAddress = new ComParamDataWrapper<Byte>("SourceAddress", ComParamDataWrapperBase.TakeEffectType.Immediately, this, 0xf1));
            addComParamDataWrapper(klbp_TargetAddress = new ComParamDataWrapper<Byte>("TargetAddress", ComParamDataWrapperBase.TakeEffectType.Immediately, this, 0x11));
            addComParamDataWrapper(klbp_IncommingTargetAddressFilter = new ComParamDataWrapper<Boolean>("IncommingTargetAddressFilter", ComParamDataWrapperBase.TakeEffectType.Immediately, this, 1, 0, true));
            addComParamDataWrapper(klbp_IncommingSourceAddressFilter = new ComParamDataWrapper<Boolean>("IncommingSourceAddressFilter", ComParamDataWrapperBase.TakeEffectType.Immediately, this, 1, 0, true));
        }


        //------------------
        // Überschriebene Methoden des ComProtocol
        //------------------
        /// <summary>
        /// Methode zur einmaligen Konfiguration/Festlegung von Objekt-Parametern
        /// </summary>
        protected override void configureDriver()
        {
            // The base configuration runs first, and the K-Line-specific links are added after it.
            base.configureDriver();

            configureDriver_ThisProtocol();
        }

        /// <summary>
        /// Connects driver settings to this protocol's wrappers. It must run again whenever
        /// kLineDriver is replaced, which setDeviceCode does by calling configureDriver.
        /// </summary>
        private void configureDriver_ThisProtocol()
        {
            // T1 feeds the driver's maximum inter-byte time, and T3 feeds the bus arbiter idle
            // time.
            kLineDriver.InterByteTime_Max.connectWrapper(klbp_T1);
            kLineDriver.BusArbiter_IdleTime.connectWrapper(klbp_T3);
            kLineDriver.BusArbiter_Timeout.connectWrapper(klbp_BusArbiter_Timeout);

            // Only the wake-up pattern, baud rate and wait times are linked to the driver;
            // WakeUpHandling and WakeUpTime are evaluated in this class.
            kLineDriver.WakeUp_Pattern.connectWrapper(klbp_WakeUpPattern);
            kLineDriver.WakeUp_Baudrate.connectWrapper(klbp_WakeUpBaudrate);
            kLineDriver.WakeUp_WaitBefore.connectWrapper(klbp_WaitBeforeWakeUp);
            kLineDriver.WakeUp_WaitAfter.connectWrapper(klbp_WaitAfterWakeUp);
        }

        /// <summary>
        /// Methode zum Öffnen und Konfigurieren der ComInterfaces
        /// </summary>
        protected override void doActivation()
        {
            // Serializes against transceive, receive, clear and device changes, which all lock the
            // same object.
            lock (operationLock)
            {
                // The serial parameters are copied to the driver before open(), so the line opens
                // with the current values.
                kLineDriver.Baudrate = klbp_Baudrate.V;
                kLineDriver.DataBits = klbp_DataBits.V;
                kLineDriver.Parity = klbp_Parity.V;
                kLineDriver.StopBits = klbp_StopBits.V;

                kLineDriver.open();
            }
        }

        /// <summary>
        /// Methode zum Schließen der ComInterfaces
        /// </summary>
        protected override void afterDeactivation()
        {
            lock (operationLock)
            {
                // Closes the driver under the lock, so the close cannot interleave with a transfer
                // in progress.
                kLineDriver.close();
            }
        }

        public override void clear(Boolean bufferOnly = false)
        {
            lock (operationLock)
            {
                // Forwards the bufferOnly choice unchanged to the driver under the operation lock.
                kLineDriver.clear(bufferOnly);
            }
        }

        public override void setDeviceCode(string deviceCode)
        {
            // The new driver is fetched before taking the lock and before deactivating, so if the
            // lookup throws, the protocol keeps its old driver and state.
            KLine_Driver tmpKLineDrv = (KLine_Driver)DriverManager.CurrentInstance.getDriver(deviceCode, MsgMgr, driverTypes);

            lock (operationLock)
            {
                // Deactivates while the old driver is still assigned, so it is closed before the
                // reference is replaced.
                deactivate();
                kLineDriver = tmpKLineDrv;

                // Replaces the old device code inside the message manager's name with the new one.
                // This must happen before this.deviceCode is overwritten, because the old value is
                // the search text.
                MsgMgr.Name = MsgMgr.Name.Replace(this.deviceCode, deviceCode);
                this.deviceCode = deviceCode;

                // Links the wrappers to the new driver and then resets, both while still holding
                // the lock.
                configureDriver();
                reset();
            }
        }


        //-------------------------------------------------
        // Zuständige Funktionen in diesem ComProtocol
        //-------------------------------------------------
        public void requestWakeUp()
        {            
            lock (operationLock)
            {
                if (klbp_WakeUpHandling.V && !kLineDriver.WakeUpRequested)
                {
                    log(AsMessageCategory.DEBUG_DETAILS, "Request WakeUp");
                    kLineDriver.requestWakeUp();
                }
            }
        }


        //---------------------------------------------------------
        // Überschriebene Methoden des Advanced_Protocols
        //---------------------------------------------------------
        protected override void sendTesterPresentMessage()
        {
            // A null or empty configured message counts as not configured; it is logged as a
            // warning instead of raising an error.
            if (klbp_TesterPresentMessage.V == null
                || klbp_TesterPresentMessage.V.Length == 0)
            {
                log(AsMessageCategory.WARNING, "KLineBase-SendTesterPresentMsg: kein TesterPresentRequest angegeben");
                return;
            }

            ODXTransceiveResult rslt;
            lock (operationLock)
            {
                try
                {
                    // A response is expected. The frame is skipped when
                    // TesterPresentAddCheckFrames is false, because that flag is passed inverted
                    // as noFrame.
                    rslt = doTransceive(klbp_TesterPresentMessage.V, 0, klbp_TesterPresentMessage.V.Length, true, !klbp_TesterPresentAddCheckFrames.V, "TesterPresent");
                }
                catch (Exception ex)
                {
                    // Any exception thrown by the transfer is wrapped with code 701; errors
                    // returned inside the result are rethrown after the lock is released.
                    throw ODXCommException.Create(ex, this, "KLineBase_Protocol", 701, "Ex bei \"doTransceive()\"");
                }
            }
            if (rslt.Error != null)
            {
                throw rslt.Error;
            }
            // The received message is checked against the configured response using the mask; a
            // mismatch raises INVALIDANSWER with code 702.
            if (!ByteArrayTools.TelegramVarianceComparison(rslt.ReceivedMsg, klbp_TesterPresentResponse.V, klbp_TesterPresentResponseMask.V))
            {
                throw new ODXCommException(ODXErrorCategory.INVALIDANSWER, this, "KLineBase_Protocol", 702, "Antwort entspricht nicht der Vorgabe");
            }
        }


        //---------------
        // Kapselung des PFrame-Zugriffs
        //---------------
        protected void klbp_transceive(byte[] requestMsg, bool expectResponse, bool noFrame, string infoText,
                                       out byte[] requestPDU, out byte[] responsePDU, out byte[] responseMsg)
        {
            // The out parameters are cleared first, so they are defined even if packing or the
            // first attempt throws.
            requestPDU = null;
            responsePDU = null;
            responseMsg = null;
            
            ODXCommException lastError = null;
            lock (operationLock)
            {
                try
                {
                    //-----------
                    // Verpacken
                    //-----------
                    if ((pFrame != null) && !noFrame)
                    {
                        int pduOffset;
                        // pack builds the request PDU from the whole request message. A non-empty
                        // error text is treated as a configuration error (code 110), and no
                        // transmission is attempted.
                        string errMsg = pFrame.pack(requestMsg, 0, requestMsg.Length, out requestPDU, out pduOffset);
                        if (!String.IsNullOrEmpty(errMsg))
                        {
                            log(AsMessageCategory.ERROR, "PFrame.pack(): " + errMsg);
                            throw new ODXCommException(ODXErrorCategory.CONFIG, this, "KLineBase_Protocol", 110, "Fehler beim Pack",
                                                new object[] { "Fehler", errMsg });
                        }
                    }
                    else
                    {
                        // Without a frame, or when noFrame is set, the request message itself is
                        // sent as the PDU.
                        requestPDU = requestMsg;
                    }


                    //-------------------
                    // Senden/Empfangen
                    //-------------------
                    int n = 0;
                    bool run = true;
                    bool hasReceivedErrorResponse = false;
                    // n counts attempts: with ErrorRepetitions = 2 the loop runs for n = 1, 2 and
                    // 3 unless a success or a non-retryable error sets run to false. A negative
                    // value would skip the loop entirely.
                    while (run && (n <= klbp_ErrorRepetitions.V))
                    {
                        n++;
                        // Results and the last error are reset at the start of each attempt, so
                        // only the final attempt's outcome is returned or thrown.
                        responsePDU = null;
                        responseMsg = null;
                        lastError = null;

                        if (n > 1)
                        {
                            // After a NOANSWER, the pause is shortened by T2, the time already
                            // handed to the driver's receive call. With the defaults, 200 − 500 =
                            // −300, so no sleep happens; after an INVALIDANSWER, the full 200 ms
                            // is used.
                            int delay = hasReceivedErrorResponse ? klbp_ErrorRepetitionDelay.V - klbp_T2.V : klbp_ErrorRepetitionDelay.V;
                            if (delay > 0)
                            {
                                Thread.Sleep(delay);
                            }
                            hasReceivedErrorResponse = false;

                            // Each retry is logged and reported to the driver's traffic log with
                            // its retry number.
                            log(AsMessageCategory.DEBUG_DETAILS, "SendReceive-AutoRetry (" + (n - 1) + ", " + delay + "ms)");
                            kLineDriver.reportTraffic(DateTime.Now, TrafficType.MESSAGE, "SendReceive-AutoRetry (" + (n - 1) + ")");
                        }

                        //--------------
                        // ggf. WakeUp
                        //--------------
                        if (klbp_WakeUpHandling.V)
                        {
                            // When WakeUpOnErrRepCycleBeginOnly is set, the idle check runs only
                            // on the first attempt; otherwise it runs before every attempt.
                            if (!klbp_WakeUpOnErrRepCycleBeginOnly.V || n == 1)
                            {
                                // A wake-up is requested when the time since the driver's last
                                // receive has reached WakeUpTime. For example, with the default of
                                // 10000 ms, a line last heard from 12 s ago triggers one.
                                if ((DateTime.Now - kLineDriver.TimeLastReceive).TotalMilliseconds >= Convert.ToDouble(klbp_WakeUpTime.V))
                                {
                                    requestWakeUp();
                                }
                            }
                        }

                        //--------------
                        // Senden
                        //--------------
                        try
                        {
                            log(AsMessageCategory.DEBUG_DETAILS, String.Format("Tx ({0:D3}): {1}", requestPDU.Length, PelteNix.Tools.Coder.ByteArrayToHexString(requestPDU, " ")));
                            // The transmit time is stored before sending; it is later passed to
                            // klbp_receive as the start time for the elapsed-time entries in the
                            // receive log.
                            timeLastTransmit = DateTime.Now;
                            // The driver is cleared right before each transmit, so leftover bytes
                            // from an earlier exchange are not read as this answer.
                            kLineDriver.clear();
                            kLineDriver.transmit(ADDRESS_NOVALUE, requestPDU, 0, requestPDU.Length, infoText, null);
                        }
                        catch (Exception ex)
                        {
                            // A transmit failure is thrown at once with code 101 and is never
                            // retried.
                            throw ODXCommException.Create(ex, this, "KLineBase_Protocol", 101, "Transmit");
                        }

                        // When no response is expected, the loop ends after the first successful
                        // transmit.
                        if (!expectResponse)
                        {
                            break;
                        }

                        //--------------
                        // Empfangen
                        //--------------
                        try
                        {
                            // A receive that returns normally ends the loop with the response in
                            // the out parameters.
                            klbp_receive(noFrame, infoText, timeLastTransmit, out responsePDU, out responseMsg);
                            run = false;
                        }
                        catch (ODXCommException comex)
                        {
                            lastError = comex;

                            switch (comex.ErrorCategory)
                            {
                                // No answer: if the diagnostic session is not marked OK, or needs
                                // no init work, a wake-up is requested, unless wake-up is limited
                                // to the first attempt. The loop then retries with the shortened
                                // delay.
                                case ODXErrorCategory.NOANSWER:
                                    if (!InitDiagSessionOK.V || !InitDiagSessionWorkNecessary)
                                    {
                                        if (!klbp_WakeUpOnErrRepCycleBeginOnly.V)
                                        {
                                            requestWakeUp();
                                        }
                                    }
                                    // sonst kann ja vll auch im ersten der Versuche was empfangen werden
                                    hasReceivedErrorResponse = true;
                                    break;
                                // An invalid answer is kept as lastError, and the loop retries
                                // without a wake-up.
                                case ODXErrorCategory.INVALIDANSWER:
                                    break;
                                // Any other error category ends the loop, and that error is thrown
                                // below.
                                default:
                                    run = false;
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {
                            // A non-ODXCommException from receive is wrapped with code 102 and
                            // ends the retries.
                            lastError = ODXCommException.Create(ex, this, "KLineBase_Protocol", 102, "Receive");
                            run = false;
                        }
                    }

                    // Reached when the retries are used up or a non-retryable error occurred; the
                    // last attempt's error is thrown.
                    if (lastError != null)
                    {
                        throw lastError;
                    }
                }
                catch (Exception ex)
                {
                    // Every exception leaving the method, including the ones thrown above, passes
                    // through ODXCommException.Create with code 199.
                    throw ODXCommException.Create(ex, this, "KLineBase_Protocol", 199, "Allgemein");
                }
            }
        }

        /// <summary>
        /// Reads from the driver until one frame is accepted. It throws NOANSWER when the driver
        /// returns nothing and INVALIDANSWER when unpacking fails; klbp_transceive treats both of
        /// these as retryable.
        /// </summary>
        protected void klbp_receive(bool noFrame, string infoText, DateTime receiveStartTimeForLogging,
                                    out byte[] responsePDU, out byte[] responseMsg)
        {
            responsePDU = null;
            responseMsg = null;

            // This traffic list is filled by the driver across every receive in this call, so it
            // holds all frames read so far, including ones already ignored.
            List<TrafficInfo> incommingTraffic = new List<TrafficInfo>();

            lock (operationLock)
            {
                try
                {
                    Boolean run = true;
                    while (run)
                    {
                        responsePDU = null;
                        responseMsg = null;

                        try
                        {
                            UInt32 rxTime;
                            // Each read waits according to T2, so skipping ignored frames can make
                            // the total wait longer than T2.
                            responsePDU = kLineDriver.receive(klbp_T2.V, infoText, out rxTime, incommingTraffic);
                        }
                        catch (Exception ex)
                        {
                            throw ODXCommException.Create(ex, this, "KLineBase_Protocol", 201, "Receive");
                        }

                        // A null PDU means nothing arrived: an empty Rx line with the elapsed time
                        // is logged, and NOANSWER with code 212 is thrown.
                        if (responsePDU == null)
                        {
                            log(AsMessageCategory.DEBUG_DETAILS, String.Format("Rx ({0:D3}): {1} ({2:F0} ms)", 0, "", (DateTime.Now - receiveStartTimeForLogging).TotalMilliseconds));
                            throw new ODXCommException(ODXErrorCategory.NOANSWER, this, "KLineBase_Protocol", 212, "Nichts empfangen");
                        }

                        // timeLastReceive is set only once a PDU has actually arrived.
                        timeLastReceive = DateTime.Now;
                        log(AsMessageCategory.DEBUG_DETAILS, String.Format("Rx ({0:D3}): {1} ({2:F0} ms)", responsePDU.Length, PelteNix.Tools.Coder.ByteArrayToHexString(responsePDU, " "), (DateTime.Now - receiveStartTimeForLogging).TotalMilliseconds));

                        if ((pFrame != null) && !noFrame)
                        {
                            string errMsg;
                            TelegramCheckResult check;
                            try
                            {
                                // The whole PDU is unpacked; the result decides whether to accept
                                // the frame, reject it or read again.
                                check = pFrame.unpack(responsePDU, 0, responsePDU.Length, out responseMsg, false, out errMsg);
                            }
                            catch (Exception ex)
                            {
                                throw ODXCommException.Create(ex, this, "KLineBase_Protocol", 202, "UnpackFrame");
                            }

                            switch (check)
                            {
                                // ERROR raises INVALIDANSWER with the unpack error text, which
                                // lets klbp_transceive retry.
                                case TelegramCheckResult.ERROR:
                                    throw new ODXCommException(ODXErrorCategory.INVALIDANSWER, this, "KLineBase_Protocol", 219, "Fehler beim Unpack",
                                                        new object[] { "Fehler", errMsg });
                                // OK ends the loop with responseMsg set by unpack.
                                case TelegramCheckResult.OK:
                                    run = false;
                                    break;
                                // IGNORE marks every traffic entry gathered so far as filtered,
                                // clears its message, and loops for another read.
                                case TelegramCheckResult.IGNORE:
                                    log(AsMessageCategory.DEBUG_DETAILS, "Telegramm wird ignoriert (andere Adresse)");
                                    foreach (TrafficInfo rx in incommingTraffic)
                                    {
                                        rx.reportMsgWasFilteredOrEvaluated(true);
                                        rx.changeMessage(null);
                                    }
                                    
                                    break;
                                // Any other unpack result is an internal error with code 251.
                                default:
                                    throw new ODXCommException(ODXErrorCategory.INTERN, this, "KLineBase_Protocol", 251, "Unbekanntes FrameUnpackResult",
                                                        new object[] { "FrameUnpackResult", check });
                            }

                            log(AsMessageCategory.DEBUG_DETAILS, "Empfangen (" + responseMsg.Length + "): " + PelteNix.Tools.Coder.ByteArrayToHexString(responseMsg, " "));
                        }
                        else
                        {
                            // Without a frame, the raw PDU is also the response message, and the
                            // first received PDU is accepted.
                            responseMsg = responsePDU;
                            run = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged before being wrapped with code 299 and rethrown.
                    log(AsMessageCategory.DEBUG_ERROR, "Receive: " + ex.Message);
                    throw ODXCommException.Create(ex, this, "KLineBase_Protocol", 299, "Allgemein");
                }
            }
        }

    }
}
