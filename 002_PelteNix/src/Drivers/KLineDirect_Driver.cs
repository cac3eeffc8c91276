/*
 * Drives a K-Line or LIN bus over a byte-level port that subclasses supply through the abstract
 * direct_ members, and adds bus arbitration, echo checking, wake-up and message splitting on top
 * of KLine_Driver. doOpen opens the port and starts a receiver thread that polls every
 * millisecond, gathers bytes into a buffer and reports a message once the inter-byte gap has
 * passed; the same thread also raises null messages and no-response timeouts. doTransmit waits
 * until the bus has been idle long enough, sends a wake-up if one was requested, sends the frame
 * through transmitFrame and reads back its own echo; a wrong echo triggers a resend until the
 * arbiter deadline passes. The transmit path and the receiver thread share the port, the receive
 * and transmit timestamps and the wake-up echo flag under receiverLock. All timeouts are kept as
 * DateTime ticks, which setTimingValues recomputes whenever a timing ComParam changes.
 */
using AS.Logging;
using PelteNix.Protocols.Frames;
using PelteNix.Tools;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters;
using System.Threading;
using System.Linq;

namespace PelteNix.Drivers
{
    /// <summary>
    /// Subclasses provide only raw port access; this class owns the receiver thread, the timing
    /// rules and the RAW/LIN framing.
    /// </summary>
    public abstract class KLineDirect_Driver : KLine_Driver
    {

        /// <summary>
        /// One millisecond of sleep between polls, used alike by the receiver thread, the echo wait
        /// and the bus-idle wait.
        /// </summary>
        private const int RXPOLLINGTIME = 1;        // Thread wird für RXP-Zeit suspendiert wenn kein Byte empfangen wurde
        /// <summary>
        /// Passed to the checksum check in getReceivedAddress, so received LIN frames are verified
        /// with the enhanced checksum variant.
        /// </summary>
        private const bool LIN_ENHANCEDCHKSUM = true;      // Lin1.3 und 2.X oder Historical berechnung

        /// <summary>
        /// Selects RAW or LIN framing in transmitFrame and turns on the LIN break/sync handling on
        /// receive; it changes only through setFrameType.
        /// </summary>
        private KLine_Driver.FrameTypes frameType;
        //** für FrameType: LIN
        private DateTime lastSentAddressTime;        // Zeitpunkt wann die letzte Adresse gesendet wurde
        /// <summary>
        /// Window in milliseconds during which lastSentAddress still counts as the address of
        /// incoming bytes; checked in isLastLinAddressValid.
        /// </summary>
        private const int LASTSENTADDRESS_TIMOUT = 50;        // Gültigkeitsdauer Letzte Adresse Senden (Empfangen kann etwas Zeit dauern)
        //**

        protected readonly object receiverLock = new object();
        /// <summary>
        /// Set after a wake-up has been sent, so that the next read, in either the echo loop or the
        /// receiver thread, can drop one leading wake-up echo byte; cleared on that first read, on
        /// open and when arbitration times out.
        /// </summary>
        private bool lastWasWakeUp = false;

        /// <summary>
        /// Created in doOpen and joined in doClose; receiverThread_run is the loop condition it
        /// checks on every pass.
        /// </summary>
        private Thread receiverThread = null;
        /// <summary>
        /// Set by doClear under the lock; on its next pass the receiver thread reports any buffered
        /// bytes as a Clear message and empties its buffer.
        /// </summary>
        private bool receiverThread_clearRequested = false;
        private bool receiverThread_run = false;
        /// <summary>
        /// Holds echoed bytes during a transmit; replaced by a larger array when a frame needs more
        /// than its length, and its content is also shown in the arbitration-timeout error.
        /// </summary>
        private byte[] txEcho_receiveBuffer = new byte[256];
        /// <summary>
        /// Makes sure a null message is reported only once per silent period; reset whenever bytes
        /// arrive.
        /// </summary>
        private bool receiverThread_nullMsgReported = false;

        /// <summary>
        /// Address of the last one-byte LIN send, which is used for the response that follows it;
        /// every other send sets it to ADDRESS_NOVALUE.
        /// </summary>
        private uint lastSentAddress = 0xFFFFFFFF;
        /// <summary>
        /// Start point of the no-response timeout that the receiver thread checks.
        /// </summary>
        private DateTime timeLastTransmit = DateTime.Now;
        /// <summary>
        /// Updated by the receiver thread and by the echo loop on each received chunk; it drives
        /// bus-idle arbitration, inter-byte gap detection and the null-message timer.
        /// </summary>
        private DateTime timeLastReceive = DateTime.Now;


        #region ComParams

        //---------------------------------------------------------
        // Abgeleitet von Basis-WB/Variablen
        // -> können auch per Komponentenvariantensteuerparameter geändert werden

        protected readonly ComParamDataWrapper<int> kldd_DriverReceiveDelay = null;     // Verzögerung des Receive-Puffers

        /// <summary>
        /// With alternative sleep active, the wake-up slot is timed by Realtime.Sleep instead of
        /// Thread.Sleep, and a calibration is run first.
        /// </summary>
        protected readonly ComParamDataWrapper<bool> kldd_WakeUp_AlternativeSleep_Active = null;
        /// <summary>
        /// Forces one Realtime.Sleep_Init at the next wake-up and is then reset by transmitWakeUp.
        /// </summary>
        protected readonly ComParamDataWrapper<bool> kldd_WakeUp_AlternativeSleep_InitNext = null;
        /// <summary>
        /// Forces a Realtime.Sleep_Init at every wake-up and is never reset.
        /// </summary>
        protected readonly ComParamDataWrapper<bool> kldd_WakeUp_AlternativeSleep_InitAlways = null;
        /// <summary>
        /// Overrides the computed wake-up slot time in ms when it is 0 or more; the default of -1
        /// keeps the computed value.
        /// </summary>
        protected readonly ComParamDataWrapper<int> kldd_WakeUp_SleepTime = null;

        /// <summary>
        /// The *_Min ComParams in this group are lower bounds in ms; setTimingValues takes the
        /// larger of each one and the derived value.
        /// </summary>
        protected readonly ComParamDataWrapper<int> kldd_ReceiverThread_MaxInterByteTime_Min = null; // = Min(kld_InterByteTime_Max + DriverReceiveDelay)
        /// <summary>
        /// The tick fields are written only by setTimingValues; a tick is 100 ns, so 1 ms equals
        /// 10000 ticks.
        /// </summary>
        private long receiverThread_maxInterByteTicks = 0;
        protected readonly ComParamDataWrapper<int> kldd_ReceiverThread_NullMsgTime_Min = null;       // = Min(kld_InterByteTime_Max + DriverReceiveDelay)
        private long receiverThread_nullMsgTicks;
        protected readonly ComParamDataWrapper<int> kldd_TxEcho_MaxInterByteTime_Min = null;    // = Min(kld_InterByteTime_Max + DriverReceiveDelay)
        private long txEcho_maxInterByteTicks = 0;
        /// <summary>
        /// Lower bound for the silence after a transmit before the no-response message is raised.
        /// </summary>
        protected readonly ComParamDataWrapper<int> kldd_NoResponseMessage_Timeout_Min = null; // = Min(NoResponseMessage_Timeout + DriverReceiveDelay)
        private long noRespMsg_timeoutTicks = 0;

        /// <summary>
        /// When true, doTransmit skips echo reading entirely and treats the send as finished.
        /// </summary>
        protected readonly ComParamDataWrapper<bool> kldd_TxEcho_NoEcho = null;  // Transmitter empfängt sein Echo nicht
        /// <summary>
        /// When true, the first transmit attempt waits only the bus idle time, without adding
        /// DriverReceiveDelay.
        /// </summary>
        protected readonly ComParamDataWrapper<bool> kldd_BusArbiter_BeOptimistic = null; // erübrigt im ersten Versuch die Wartezeit auf DriverReceiveDelay
        /// <summary>
        /// Chooses in initRealtimeSleep between a full Realtime.Sleep_Init and only Sleep_ProveInit
        /// for LIN.
        /// </summary>
        protected readonly ComParamDataWrapper<bool> kldd_LIN_InitSleepOnOpen = null; // RealtimeSleep bei Open neu initialisieren
        #endregion

        /// <summary>
        /// Set by requestWakeUp and consumed by the next doTransmit, which sends the wake-up after
        /// arbitration and before the frame.
        /// </summary>
        private bool wakeUpRequested = false;
        public override bool WakeUpRequested { get { return wakeUpRequested; } }

        #region Properties

        /// <summary>
        /// Public read access to the ComParams; each property returns the same wrapper instance the
        /// driver reads.
        /// </summary>
        public ComParamDataWrapper<int> DriverReceiveDelay { get { return kldd_DriverReceiveDelay; } }
        public ComParamDataWrapper<int> ReceiverThread_MaxInterByteTime_Min { get { return kldd_ReceiverThread_MaxInterByteTime_Min; } }
        public ComParamDataWrapper<int> ReceiverThread_NullMsgTime_Min { get { return kldd_ReceiverThread_NullMsgTime_Min; } }
        public ComParamDataWrapper<int> TxEcho_MaxInterByteTime_Min { get { return kldd_TxEcho_MaxInterByteTime_Min; } }
        public ComParamDataWrapper<int> NoResponseMessageTimeout_Min { get { return kldd_NoResponseMessage_Timeout_Min; } }
        public ComParamDataWrapper<bool> TxEcho_NoEcho { get { return kldd_TxEcho_NoEcho; } }
        public ComParamDataWrapper<bool> BusArbiter_BeOptimistic { get { return kldd_BusArbiter_BeOptimistic; } }
        public ComParamDataWrapper<bool> LIN_InitSleepOnOpen { get { return kldd_LIN_InitSleepOnOpen; } }
        public ComParamDataWrapper<bool> WakeUp_AlternativeSleep_Active { get { return kldd_WakeUp_AlternativeSleep_Active; } }
        public ComParamDataWrapper<bool> WakeUp_AlternativeSleep_InitNext { get { return kldd_WakeUp_AlternativeSleep_InitNext; } }
        public ComParamDataWrapper<bool> WakeUp_AlternativeSleep_InitAlways { get { return kldd_WakeUp_AlternativeSleep_InitAlways; } }
        public ComParamDataWrapper<int> WakeUp_SleepTime { get { return kldd_WakeUp_SleepTime; } }

        /// <summary>
        /// True only when a receive assistant exists, reports ready and its activation ComParam is
        /// on; the receiver thread then reports bytes at once instead of waiting for the inter-byte
        /// gap.
        /// </summary>
        private bool ReceiveAssistentIsInUse
        {
            get { return this.TelReceiveAssistant != null && this.TelReceiveAssistant.IsReady && this.TelReceiveAssistant_Active.V; }
        }

        #endregion Properties

        //-----------------------------------------------------------------------------------------
        public KLineDirect_Driver(AsMessageManager msgMgr, string portName)
            : base(msgMgr, portName)
        {
            #region initComParams

            // Enables the receive assistant without an inter-byte time (-1); setTimingValues at
            // the end of the constructor configures it again with the computed value.
            config_TelReceiveAssistant(true, -1); // notwendig
            config_DriverSendsNoResponseMessage();

            // A single handler serves all timing ComParams, so any change to one of them
            // recomputes every tick limit.
            EventHandler timingCP_valueChangedAction = new EventHandler(kldd_TimingComParam_ValueChanged);

            //Driver        
            addComParamDataWrapper(kldd_DriverReceiveDelay = new ComParamDataWrapper<int>("DriverReceiveDelay", 0, this.msgMgr));
            kldd_DriverReceiveDelay.ValueChanged += timingCP_valueChangedAction;

            addComParamDataWrapper(kldd_ReceiverThread_MaxInterByteTime_Min = new ComParamDataWrapper<int>("ReceiverThread_MaxInterByteTime_Min", 0));
            kldd_ReceiverThread_MaxInterByteTime_Min.ValueChanged += timingCP_valueChangedAction;

            addComParamDataWrapper(kldd_ReceiverThread_NullMsgTime_Min = new ComParamDataWrapper<int>("ReceiverThread_NullMsgTime_Min", 0));
            kldd_ReceiverThread_NullMsgTime_Min.ValueChanged += timingCP_valueChangedAction;

            addComParamDataWrapper(kldd_TxEcho_MaxInterByteTime_Min = new ComParamDataWrapper<int>("TxEcho_MaxInterByteTime_Min", 0));
            kldd_TxEcho_MaxInterByteTime_Min.ValueChanged += timingCP_valueChangedAction;

            addComParamDataWrapper(kldd_NoResponseMessage_Timeout_Min = new ComParamDataWrapper<int>("NoResponseMessage_Timeout_Min", 0));
            kldd_NoResponseMessage_Timeout_Min.ValueChanged += timingCP_valueChangedAction;

            addComParamDataWrapper(kldd_TxEcho_NoEcho = new ComParamDataWrapper<bool>("TxEcho_NoEcho", false, this.msgMgr));
            addComParamDataWrapper(kldd_BusArbiter_BeOptimistic = new ComParamDataWrapper<bool>("BusArbiter_BeOptimistic", true, this.msgMgr));
            addComParamDataWrapper(kldd_LIN_InitSleepOnOpen = new ComParamDataWrapper<bool>("LIN_InitSleepOnOpen", true, this.msgMgr));
            addComParamDataWrapper(kldd_WakeUp_AlternativeSleep_Active = new ComParamDataWrapper<bool>("WakeUp_AlternativeSleep_Active", false, this.msgMgr));
            addComParamDataWrapper(kldd_WakeUp_AlternativeSleep_InitNext = new ComParamDataWrapper<bool>("WakeUp_AlternativeSleep_InitNext", false, this.msgMgr));
            addComParamDataWrapper(kldd_WakeUp_AlternativeSleep_InitAlways = new ComParamDataWrapper<bool>("WakeUp_AlternativeSleep_InitAlways", false, this.msgMgr));
            addComParamDataWrapper(kldd_WakeUp_SleepTime = new ComParamDataWrapper<int>("WakeUp_SleepTime", -1, this.msgMgr));

            // These base-class timing values also feed setTimingValues, so they get the same
            // handler.
            drv_NoResponseMessage_Timeout.ValueChanged += timingCP_valueChangedAction;
            kld_InterByteTime_Max.ValueChanged += timingCP_valueChangedAction;


            // erster Init
            setTimingValues();
            #endregion
        }

        /// <summary>
        /// Converts the millisecond ComParams into tick limits. A base value of 0 stays 0, meaning
        /// no limit, instead of becoming DriverReceiveDelay; otherwise the receive delay is added
        /// and the matching *_Min ComParam acts as a floor. Example: InterByteTime_Max 20,
        /// DriverReceiveDelay 5 and ReceiverThread_MaxInterByteTime_Min 10 give Max(10, 25) = 25 ms
        /// = 250000 ticks; with InterByteTime_Max 0 the result is Max(10, 0) = 10 ms.
        /// </summary>
        private void setTimingValues()
        {
            // comparam wert bzw 0 (vs null)
            int maxInterByteTime = ((this.kld_InterByteTime_Max.V == 0) ? 0 : (this.kld_InterByteTime_Max.V + this.kldd_DriverReceiveDelay.V));

            // The receive assistant gets this same floored value, but in ms rather than in ticks.
            int maxInterByteTime_min = Math.Max(this.kldd_ReceiverThread_MaxInterByteTime_Min.V, maxInterByteTime);

            //** calc: max interbyte
            receiverThread_maxInterByteTicks = Convert.ToInt64(maxInterByteTime_min) * 10000;

            // TelReceiveAssistant braucht maxInterByteTime
            config_TelReceiveAssistant(this.drv_TelReceiveAssistant_Needed.V, maxInterByteTime_min);

            //** calc: NullMsg
            receiverThread_nullMsgTicks = Convert.ToInt64(Math.Max(kldd_ReceiverThread_NullMsgTime_Min.V, maxInterByteTime)) * 10000;

            //** calc: echo wait timeout
            txEcho_maxInterByteTicks = Convert.ToInt64(Math.Max(kldd_TxEcho_MaxInterByteTime_Min.V, maxInterByteTime)) * 10000;

            //** calc: responsemsg und timing
            noRespMsg_timeoutTicks = Convert.ToInt64(Math.Max(this.kldd_NoResponseMessage_Timeout_Min.V, (this.drv_NoResponseMessage_Timeout.V == 0) ? 0 : (this.drv_NoResponseMessage_Timeout.V + this.kldd_DriverReceiveDelay.V))) * 10000;
        }
        /// <summary>
        /// Recomputes every limit; the receiver thread and the next transmit read the new values as
        /// they run.
        /// </summary>
        private void kldd_TimingComParam_ValueChanged(object sender, EventArgs e)
        {
            setTimingValues();
        }
        //------------------------------------------------------------------------------
        // ******   Open / Close  ******

        protected override void doOpen()
        {
            // Returns at once if the port is already open, so a second call cannot start a second
            // receiver thread.
            if (this.IsOpen == true)
                return;

            // Calibrates the realtime sleep used for LIN timing before the port is opened.
            initRealtimeSleep();

            // The port is opened and the thread started while the lock is held, so the thread's
            // first pass, which takes the lock, cannot poll before direct_open has finished.
            lock (this.receiverLock)
            {
                direct_open();

                // Discards any wake-up echo state left over from before the port was closed.
                lastWasWakeUp = false;
                this.receiverThread = new Thread(receiverThread_doWork);
                this.receiverThread_run = true;
                this.receiverThread.Start();

                log(AsMessageCategory.TRAFFIC, this.PortName + " mit " + this.DataBits + this.Parity + this.StopBits + " und " + this.Baudrate + " Baud geöffnet");
            }
        }
        protected override void doClose()
        {
            if (this.IsOpen == false)
                return;

            // The thread is stopped and joined before the port is closed, so its loop never polls
            // a closed port; Join runs outside the lock because the thread takes the lock on every
            // pass.
            if (this.receiverThread != null)
            {
                this.receiverThread_run = false;
                this.receiverThread.Join();
                this.receiverThread = null;
            }

            lock (this.receiverLock)
            {
                this.direct_close();
            }

            log(AsMessageCategory.TRAFFIC, this.PortName + " geschlossen");
        }

        /// <summary>
        /// Open and close the physical port; both are called only while receiverLock is held.
        /// </summary>
        protected abstract void direct_open();
        protected abstract void direct_close();

        /// <summary>
        /// Discards pending input on the port without touching the receiver thread's buffer.
        /// </summary>
        protected abstract void direct_clear();
        protected abstract void direct_transmit(byte[] buffer, int offset, int count);
        /// <summary>
        /// Number of bytes waiting on the port; it is polled before each read and caps the read
        /// length.
        /// </summary>
        protected abstract int Direct_BytesToReceive { get; }
        /// <summary>
        /// Reads up to count bytes into buffer at offset and returns how many it read; callers add
        /// that number to their counts.
        /// </summary>
        protected abstract int direct_receive(byte[] buffer, int offset, int count);

        /// <summary>
        /// Used by transmitWakeUp to switch to the wake-up baud rate with 8N1 and then back to the
        /// saved settings.
        /// </summary>
        protected abstract void direct_setPortParams(int baudrate, int databits, char parity, int stopbits);

        //------------------------------------------------------------------------------     
        // ******************  Transmit  ******************

        protected override void doTransmit(uint address, byte[] buffer, int offset, int count, string infoText, List<TrafficInfo> trafficInfos)
        {
            // Overall deadline for arbitration and echo retries, which is kld_BusArbiter_Timeout
            // in ms converted to ticks and counted from entry; both the idle wait and a wrong echo
            // throw once it has passed.
            long maxTxEchoWaitingTicks = kld_BusArbiter_Timeout.V * 10000L;
            DateTime txEchoWaitingStart = DateTime.Now;

            // Start index and count of the echo in txEcho_receiveBuffer; the index moves forward
            // when a wake-up echo byte or the LIN break/sync bytes are skipped.
            int txEcho_receiveBufferIndex = 0;
            int txEcho_receiveCount = 0;

            // Counts attempts; each wrong echo starts a new pass of the outer loop with a fresh
            // arbitration.
            int retry = 0;

            while (true)
            {
                retry++;

                #region Worst-Case-Sleep bei Collision / Busy

                // Required idle time since the last received byte. Example: with IdleTime 10 and
                // DriverReceiveDelay 5, the first optimistic attempt waits 10 ms (100000 ticks)
                // and every retry waits 15 ms. With IdleTime 0 there is no wait unless traffic
                // arrives during the loop.
                long busSleepTicks = 0;
                if ((kld_BusArbiter_IdleTime.V > 0))
                {
                    if ((this.BusArbiter_BeOptimistic.V) && (retry == 1))
                    {
                        busSleepTicks = (this.kld_BusArbiter_IdleTime.V) * 10000L;
                    }
                    else
                    {
                        busSleepTicks = (this.kld_BusArbiter_IdleTime.V + this.kldd_DriverReceiveDelay.V) * 10000L;
                    }
                }
                if (retry > 1)
                {
                    log(AsMessageCategory.TRAFFIC_DETAIL, "Transmit: AutoRetry");
                }

                #endregion

                if (busSleepTicks > 0)
                {
                    log(AsMessageCategory.TRAFFIC_DETAIL, string.Format("Transmit: BusArbitrierung ({0}:{1})", busSleepTicks, DateTime.Now.Subtract(this.timeLastReceive).Ticks));
                }
                // Snapshot of timeLastReceive; if the receiver sees new bytes in the meantime, the
                // wait switches to the full idle time plus receive delay.
                DateTime receiverTimeCheckSnapshot = this.timeLastReceive;
                while (true)
                {
                    // The check runs under the lock so the receiver thread cannot change
                    // timeLastReceive during it; on success the loop exits while still holding the
                    // monitor.
                    Monitor.Enter(this.receiverLock);
                    if ((receiverTimeCheckSnapshot.Ticks != this.timeLastReceive.Ticks))
                    {
                        busSleepTicks = (this.kld_BusArbiter_IdleTime.V + this.kldd_DriverReceiveDelay.V) * 10000L;
                        receiverTimeCheckSnapshot = this.timeLastReceive;
                    }

                    if ((DateTime.Now.Subtract(this.timeLastReceive).Ticks >= busSleepTicks))
                    { break; }   // Monitor.Exit nach while-Schleife

                    Monitor.Exit(this.receiverLock);

                    // If the bus stays busy past the overall deadline, the wait gives up with
                    // error 102 and clears the wake-up echo flag.
                    if ((DateTime.Now.Subtract(txEchoWaitingStart).Ticks > maxTxEchoWaitingTicks))
                    {
                        this.lastWasWakeUp = false;
                        throw new ODXCommException(ODXErrorCategory.SENDING, this, "KLineDirect_Driver", 102, "zu viel Traffic bzw. Störungen auf dem Bus",
                            new string[] { "letztes Echo", Coder.ByteArrayToHexString(txEcho_receiveBuffer, 0, txEcho_receiveCount, " ") });
                    }
                    Thread.Sleep(RXPOLLINGTIME);
                }

                // ** start transmit

                lock (this.receiverLock)
                {
                    // The idle loop left with the monitor held and lock entered it a second time;
                    // this Exit drops the extra hold, so the block ends with the monitor released
                    // once.
                    Monitor.Exit(this.receiverLock);
                    //--------------------------------------------	
                    if (this.frameType == KLine_Driver.FrameTypes.LIN && count == 1)
                    { // Adresse senden: merken
                        // A one-byte LIN send counts as a header whose response belongs to this
                        // address for LASTSENTADDRESS_TIMOUT ms.
                        this.lastSentAddress = address;
                        this.lastSentAddressTime = DateTime.Now;
                    }
                    else
                    {
                        this.lastSentAddress = ADDRESS_NOVALUE;
                    }

                    // Stale input is discarded so it is not mistaken for the echo; with
                    // AutoClearBeforeTransmit the base clear is used, otherwise only direct_clear
                    // on the port.
                    if (this.drv_AutoClearBeforeTransmit.V)
                    { clear(false); }
                    else
                    { this.direct_clear(); }

                    // The flag is reset before sending, so a failed wake-up is not repeated;
                    // errors that are not ODXCommException are wrapped as error 801 and reported
                    // as traffic.
                    if (this.wakeUpRequested)
                    {
                        this.wakeUpRequested = false;
                        try
                        {
                            transmitWakeUp();
                        }
                        catch (ODXCommException odxcommEx)
                        {
                            throw odxcommEx;
                        }
                        catch (Exception ex)
                        {
                            DateTime wakeUpTime = DateTime.Now;

                            ODXCommException e = ODXCommException.Create(ex, this, "KLineDirect_Driver", 801, "WakeUp");
                            reportTraffic(wakeUpTime, TrafficType.ERROR, "WakeUp", e);
                            throw e;
                        }
                    }

                    log(AsMessageCategory.TRAFFIC_DETAIL, "Transmit: Senden");

                    // A retry is logged with the text Retry (Collision) instead of the caller's
                    // info text.
                    TrafficInfo txi = null;
                    if (retry == 1)
                    { txi = reportMessageToTransmit(address, buffer, offset, count, infoText); }
                    else
                    { txi = reportMessageToTransmit(address, buffer, offset, count, "Retry (Collision)"); }

                    this.addTrafficInfoToList(txi, trafficInfos);


                    // Each attempt reads its echo from the start of the buffer.
                    txEcho_receiveBufferIndex = 0;
                    txEcho_receiveCount = 0;

                    byte[] expectedEcho;
                    int exho_index, echo_count;
                    try
                    {
                        transmitFrame(buffer, offset, count, out expectedEcho, out exho_index, out echo_count);
                    }
                    catch (ODXCommException odxcommEx)
                    {
                        txi.setError(odxcommEx);
                        throw;
                    }
                    catch (Exception ex)
                    {
                        ODXCommException e = new ODXCommException(ODXErrorCategory.SENDING, this, "KLineDirekt_Driver", 101, "SendeFehler", new object[] { "Fehler", ex });
                        txi.setError(e);
                        throw e;
                    }

                    // One extra byte of room for a possible wake-up echo in front of the frame
                    // echo.
                    if (this.txEcho_receiveBuffer.Length < echo_count + 1)
                    { this.txEcho_receiveBuffer = new byte[echo_count + 1]; }   // +1 für mögliches WakeUp-Echo
                    DateTime waitingForTxEchoStart = DateTime.Now;
                    // Without echo control, or with a zero echo timeout, the send counts as done
                    // right away; break leaves the outer retry loop.
                    if (this.kldd_TxEcho_NoEcho.V || (this.txEcho_maxInterByteTicks <= 0))
                    {
                        log(AsMessageCategory.TRAFFIC_DETAIL, "Transmit: Keine Echo-Kontrolle");
                        this.timeLastTransmit = DateTime.Now;
                        this.noResponseMessage_pending();
                        break;
                    }

                    // Polls until echo_count bytes have arrived or no byte has come for
                    // txEcho_maxInterByteTicks; the timer restarts on every chunk, so an echo that
                    // arrives slowly but steadily is still read in full.
                    while (true)
                    {
                        int echoBytesToReceiveOrReceived = 0;
                        if (this.Direct_BytesToReceive > 0)
                        {
                            // Reads no more than the bytes still missing, so bytes after the echo
                            // stay in the port for the receiver thread.
                            echoBytesToReceiveOrReceived = this.direct_receive(txEcho_receiveBuffer, txEcho_receiveBufferIndex + txEcho_receiveCount, Math.Min(this.Direct_BytesToReceive, echo_count - txEcho_receiveCount));

                            if (echoBytesToReceiveOrReceived > 0)
                            {
                                txEcho_receiveCount += echoBytesToReceiveOrReceived;

                                // Echo bytes also count as bus traffic for the next arbitration.
                                waitingForTxEchoStart = DateTime.Now;
                                this.timeLastReceive = waitingForTxEchoStart;

                                // LIN Wakeup-Echo erkennen (Rücksendung vom Wakeup-Byte ignorieren)
                                if (this.lastWasWakeUp)
                                {
                                    // Only the first read after a wake-up is checked; a leading
                                    // byte with one of these two values is skipped by moving the
                                    // start index.
                                    if ((this.txEcho_receiveBuffer[0] == 0xf0) || (this.txEcho_receiveBuffer[0] == 0xfe))
                                    {
                                        txEcho_receiveBufferIndex++;
                                        txEcho_receiveCount--;
                                    }
                                    this.lastWasWakeUp = false;
                                }
                                //**

                            }
                        }

                        if (txEcho_receiveCount >= echo_count)
                            break;

                        if (echoBytesToReceiveOrReceived == 0)
                        {
                            if ((DateTime.Now.Subtract(waitingForTxEchoStart).Ticks > this.txEcho_maxInterByteTicks))
                            {
                                break;
                            }
                        }

                        Thread.Sleep(RXPOLLINGTIME);
                    }
                    // LIN Wakeup ruecksetzen
                    this.lastWasWakeUp = false;
                    // Receiving no echo at all is error 211 and is not retried.
                    if (txEcho_receiveCount == 0)
                    {
                        ODXCommException odxex = new ODXCommException(ODXErrorCategory.SENDING, this, "KLineDirect_Driver", 211, "kein Echo");
                        txi.setError(odxex);
                        throw odxex;
                    }
                    // The echo must match in both length and content; for LIN the expected echo
                    // includes the 0x00 break and 0x55 sync bytes added by transmitFrame.
                    if (txEcho_receiveCount == echo_count
                        && ByteArrayTools.CompareByteArrays(expectedEcho, exho_index, this.txEcho_receiveBuffer, txEcho_receiveBufferIndex, txEcho_receiveCount) == 0)
                    { // empfangenes Echo korrekt
                        // Break and sync are cut off, so only the frame bytes are reported as
                        // echo.
                        if (this.frameType == KLine_Driver.FrameTypes.LIN
                            && txEcho_receiveCount > 2
                            && this.txEcho_receiveBuffer[txEcho_receiveBufferIndex] == 0x00
                            && this.txEcho_receiveBuffer[txEcho_receiveBufferIndex + 1] == 0x55)
                        {
                            txEcho_receiveBufferIndex += 2;
                            txEcho_receiveCount -= 2;
                        }

                        reportReceivedEcho(address, this.txEcho_receiveBuffer, txEcho_receiveBufferIndex, txEcho_receiveCount, DateTime.Now, null);

                        break;
                    }
                    else
                    { // falsches Echo
                        // A wrong or short echo is reported with error 213 and marked on the
                        // traffic entry; until the deadline passes, the outer loop arbitrates and
                        // sends again.
                        reportReceivedEcho(address, this.txEcho_receiveBuffer, txEcho_receiveBufferIndex, txEcho_receiveCount, DateTime.Now,
                            new ODXCommException(ODXErrorCategory.SENDING, this, "KLineDirect_Driver", 213, "EchoFehler",
                                                        new object[] { "ExpectedEcho", Coder.ByteArrayToHexString(expectedEcho, exho_index, echo_count, " ") }));
                        txi.setError(new ODXCommException(ODXErrorCategory.SENDING, this, "KLineDirect_Driver", 213, "EchoFehler"));

                        if ((DateTime.Now.Subtract(txEchoWaitingStart).Ticks > maxTxEchoWaitingTicks))
                        {
                            ODXCommException odxex = new ODXCommException(ODXErrorCategory.SENDING, this, "KLineDirect_Driver", 212, "Zu viel Traffic bzw. Störungen auf dem Bus",
                                new object[] { "letztes Echo", Coder.ByteArrayToHexString(txEcho_receiveBuffer, txEcho_receiveBufferIndex, txEcho_receiveCount, " ") });
                            txi.setError(odxex);
                            throw odxex;
                        }
                    }
                }
                // falsches Echo: weiterer Versuch
            }
            // Marks the send time for the no-response timer in the receiver thread.
            this.timeLastTransmit = DateTime.Now;
            this.noResponseMessage_pending();

        }
        //------------------------------------------------------------------------------
        private void transmitFrame(byte[] input, int inputIndex, int inputCount, out byte[] echo, out int echoIndex, out int echoCount)
        {
            // Sends one frame and returns what its echo must look like. RAW sends the bytes as
            // given and expects them back unchanged. LIN puts break (0x00), sync (0x55) and the
            // frame into one array, then sends the break at half the baud rate and the rest at the
            // normal rate.
            lock (this.receiverLock)
            {
                switch (this.frameType)
                {
                    case KLine_Driver.FrameTypes.RAW:
                        this.direct_transmit(input, inputIndex, inputCount);
                        echo = input;
                        echoIndex = inputIndex;
                        echoCount = inputCount;
                        break;

                    case KLine_Driver.FrameTypes.LIN:
                        echo = new byte[inputCount + 2];
                        echo[0] = 0x00;
                        echo[1] = 0x55;
                        Array.Copy(input, inputIndex, echo, 2, inputCount);
                        echoIndex = 0;
                        echoCount = echo.Length;

                        // Break: erstes Byte mit halber Baudrate
                        int highSpeed = this.Baudrate;
                        int lowSpeed = this.Baudrate / 2;
                        // 10000 / baud is the duration in ms of one 10-bit character. Example:
                        // Baudrate 19200 gives lowSpeed 9600 and about 1.04 ms, so the rate is
                        // switched back only after one character time at the low rate.
                        double bitTimeInMs = 10000.0 / (Convert.ToDouble(lowSpeed));

                        this.setBaudrate(lowSpeed);
                        this.direct_transmit(echo, 0, 1);
                        Realtime.Sleep(bitTimeInMs);
                        this.setBaudrate(highSpeed);
                        this.direct_transmit(echo, 1, echoCount - 1);
                        break;

                    default:
                        // Only RAW and LIN are handled; any other frame type is error 351.
                        throw new ODXCommException(ODXErrorCategory.INTERN, this, "KLineDirect_Driver", 351, "Unbekannter FrameTyp", new object[] { "FrameType", this.frameType });
                }
            }
        }
        //------------------------------------------------------------------------------
        protected override void doReceive(byte[] msgBytes, object additionalInfos)
        {
        }
        //------------------------------------------------------------------------------
        protected override void doClear()
        {
            // Both steps run under the lock, so the receiver thread never mixes old buffer offsets
            // with a cleared port.
            lock (this.receiverLock)
            { // sonst mit falschem Byteoffset
                this.direct_clear();
                this.receiverThread_clearRequested = true;
            }
        }

        //------------------------------------------------------------------------------
        /// <summary>
        /// Vor der nächsten Transmit-Operation wird ein Wake-Up gesendet
        /// </summary>
        public override void requestWakeUp()
        {
            // Only sets the flag; the wake-up itself is sent inside the next doTransmit, after
            // arbitration.
            wakeUpRequested = true;
        }
        //------------------------------------------------------------------------------
        public override void revokeWakeUpRequest()
        {
            // Drops a pending request before the next transmit uses it.
            wakeUpRequested = false;
        }
        //------------------------------------------------------------------------------
        private void transmitWakeUp()
        {
            // Sends one wake-up pattern byte at kld_WakeUp_Baudrate, holds for the slot time, then
            // restores the saved port settings and clears input. It runs under the lock, which
            // doTransmit already holds, so the receiver thread cannot read in between.
            lock (receiverLock)
            {
                // LIN - WakeUp - Standardzustand merken
                int normalPort_baudrate = Baudrate;
                int normalPort_dataBits = DataBits;
                char normalPort_parity = Parity;
                int normalPort_stopBits = StopBits;

                // Sleep/Slot-Zeit
                int slotTimeInMs = Convert.ToInt32(Math.Ceiling(10000.0 / Convert.ToDouble(kld_WakeUp_Baudrate.V)));
                // Slot time is one 10-bit character at the wake-up rate, rounded up: for example,
                // 9600 baud gives ceil(1.04) = 2 ms.
                byte[] wakeUpBytes = new byte[] { kld_WakeUp_Pattern.V };

                // For a driver whose runtime type is named KithRS232_Driver, the slot is shortened
                // by 5 ms; a WakeUp_SleepTime of 0 or more then overrides both values.
                if (GetType().Name.CompareTo("KithRS232_Driver") == 0)
                    slotTimeInMs = slotTimeInMs - 5;

                if ((kldd_WakeUp_SleepTime.V >= 0))
                {
                    slotTimeInMs = kldd_WakeUp_SleepTime.V;
                }

                if (kldd_WakeUp_AlternativeSleep_Active.V)
                {
                    // InitNext is reset after one calibration, so it applies to a single wake-up;
                    // InitAlways calibrates every time.
                    if ((kldd_WakeUp_AlternativeSleep_InitNext.V || kldd_WakeUp_AlternativeSleep_InitAlways.V))
                    {
                        kldd_WakeUp_AlternativeSleep_InitNext.V = false;
                        Realtime.Sleep_Init();
                    }
                    else
                    {
                        Realtime.Sleep_ProveInit();
                    }
                }

                if (kld_WakeUp_WaitBefore.V > 0)
                    Thread.Sleep(kld_WakeUp_WaitBefore.V);

                // Daten senden
                reportTraffic(DateTime.Now, TrafficType.MESSAGE, "WakeUp", null);

                // The wake-up pattern always goes out as 8N1 at the wake-up baud rate, whatever
                // the normal port settings are.
                this.direct_setPortParams(kld_WakeUp_Baudrate.V, 8, 'N', 1);

                log(AsMessageCategory.TRAFFIC_DETAIL, string.Format("WakeUp-Daten: {0:X2}h bei {1} Baud für {2} ms", kld_WakeUp_Pattern.V, kld_WakeUp_Baudrate.V, slotTimeInMs));
                reportMessageToTransmit(ADDRESS_NOVALUE, wakeUpBytes, "WakeUp");
                this.direct_transmit(wakeUpBytes, 0, wakeUpBytes.Length);

                // The slot time starts after direct_transmit returns.
                if (kldd_WakeUp_AlternativeSleep_Active.V)
                {
                    Realtime.Sleep(slotTimeInMs);
                }
                else
                {
                    Thread.Sleep(slotTimeInMs);
                }

                // Restores the baud rate and format saved at the start.
                this.direct_setPortParams(normalPort_baudrate, normalPort_dataBits, normalPort_parity, normalPort_stopBits);

                if (kld_WakeUp_WaitAfter.V > 0)
                    Thread.Sleep(kld_WakeUp_WaitAfter.V);

                // Drops anything received during the wake-up before the frame is sent.
                clear(false);

                //Echo darf im Receivethread nicht anmelden
                lastWasWakeUp = true;
            }
        }

        //------------------------------------------------------------------------------
        protected override KLine_Driver.FrameTypes getFrameType()
        {
            return this.frameType;
        }
        //------------------------------------------------------------------------------
        protected override void setFrameType(KLine_Driver.FrameTypes frameType)
        {
            // Recalibrates the realtime sleep only when the type actually changes and the port is
            // open; otherwise doOpen does it.
            if (this.frameType == frameType)
                return;

            this.frameType = frameType;
            if (this.IsOpen)
                this.initRealtimeSleep();
        }

        //------------------------------------------------------------------------------
        private void initRealtimeSleep()
        {
            // Only LIN uses the calibrated sleep; for other frame types nothing is initialised.
            if (this.frameType == KLine_Driver.FrameTypes.LIN)
            {
                bool initialized;

                // With LIN_InitSleepOnOpen the calibration always runs; otherwise Sleep_ProveInit
                // decides, and the log line appears only if initialisation happened.
                if (kldd_LIN_InitSleepOnOpen.V) 
                { 
                    Realtime.Sleep_Init(); initialized = true;
                }
                else {  initialized = Realtime.Sleep_ProveInit(); }

                if (initialized)
                {
                    log(AsMessageCategory.TRAFFIC_DETAIL, "RealtimeSleep-Init (" + Realtime.Sleep_CyclesPerMs + " Cycles/ms)");
                }
            }
        }
        //------------------------------------------------------------------------------
        private void receiverThread_doWork()
        {
            // Buffers bytes from the port and decides when they form a message. Each pass runs
            // under the lock and then sleeps 1 ms outside it, so doTransmit can take the lock
            // between passes.
            byte[] buffer = new byte[512]; ;
            int buffer_index = 0;
            int buffer_count = 0;
            // lastReceiveCount is the number of leading bytes to skip after a wake-up echo;
            // completeReceiveCount is the number of new bytes left in this pass.
            int lastReceiveCount = 0;
            int completeReceiveCount = 0;
            // Name of the current stage, passed to reportReceiveError.
            string step = "Start";

            while (this.receiverThread_run)
            {
                lock (this.receiverLock)
                {
                    // clear angefordert
                    if (receiverThread_clearRequested)
                    {
                        // Bytes still buffered at a clear are not lost silently but reported as a
                        // Clear message first.
                        if (buffer_count > 0)
                        {
                            log(AsMessageCategory.TRAFFIC_DETAIL, "CLEAR-intern: " + Coder.ByteArrayToHexString(buffer, buffer_index, buffer_count, " "));
                            reportReceivedMessage(getReceivedAddress(buffer, buffer_index, buffer_count), buffer, buffer_index, buffer_count, this.timeLastReceive, "Clear", true, null);   // Nachricht: Clear
                        }

                        buffer_index = 0;
                        buffer_count = 0;
                        receiverThread_clearRequested = false;
                    }

                    try
                    {
                        step = "Empfang von Port";
                        lastReceiveCount = 0;
                        if (this.Direct_BytesToReceive > 0)
                        { // bekommt neue Bytes
                            // Reads at most the free space behind the buffered data; with a full
                            // 512-byte buffer the read length becomes 0.
                            completeReceiveCount = this.direct_receive(buffer, buffer_index + buffer_count, Math.Min(this.Direct_BytesToReceive, buffer.Length - buffer_count - buffer_index));  // Puffer darf nicht überlaufen

                            if (this.lastWasWakeUp)
                            {
                                // The first slot of the buffer is checked; a wake-up echo byte
                                // found there is skipped by moving buffer_index forward below.
                                if ((buffer[0] == 0xf0) || (buffer[0] == 0xfe))
                                {
                                    lastReceiveCount++;
                                    completeReceiveCount--;
                                }
                                this.lastWasWakeUp = false;
                            }
                        }
                        else
                        { // wartet auf neue Bytes
                            completeReceiveCount = 0;
                        }

                        step = "Auswertung";
                        if (completeReceiveCount == 0)
                        { // kein Empfang
                            if (buffer_count > 0)
                            { // und was im Puffer
                                // A message ends when the assistant is active or no byte has come
                                // for receiverThread_maxInterByteTicks.
                                if ((this.ReceiveAssistentIsInUse) || (DateTime.Now.Subtract(this.timeLastReceive).Ticks >= this.receiverThread_maxInterByteTicks))
                                { // und zu lange kein Empfang

                                    // A LIN frame that starts with break and sync is cut to its
                                    // frame bytes, unless a recent header send makes the address
                                    // known or the receive assistant still holds bytes.
                                    if (this.frameType == KLine_Driver.FrameTypes.LIN
                                        && buffer_count > 2
                                        && buffer[buffer_index] == 0x00
                                        && buffer[buffer_index + 1] == 0x55
                                        && !isLastLinAddressValid())
                                    {
                                        if (!this.TelReceiveAssistent_IsInUse || !this.TelReceiveAssistant.HasBytes)
                                        {
                                            buffer_index += 2;
                                            buffer_count -= 2;
                                        }
                                    }
                                    // After the report the buffer starts again at index 0.
                                    reportReceivedMessage(getReceivedAddress(buffer, buffer_index, buffer_count), buffer, buffer_index, buffer_count, this.timeLastReceive, null, false, null);
                                    buffer_index = 0;
                                    buffer_count = 0;
                                }
                            }
                            else
                            { // und nichts im Puffer
                                // With nothing buffered, one null message is reported after
                                // receiverThread_nullMsgTicks of silence; a value of 0 disables
                                // it.
                                if (!this.receiverThread_nullMsgReported
                                    && (this.receiverThread_nullMsgTicks > 0))
                                { // und noch nicht als Null gemeldet
                                    if (DateTime.Now.Subtract(this.timeLastReceive).Ticks > this.receiverThread_nullMsgTicks)
                                    { // und zu lange kein Empfang
                                        reportReceivedMessage(0, null, DateTime.Now, null, false, null);  // Null-Nachricht
                                        this.receiverThread_nullMsgReported = true;
                                    }
                                }
                                // With a response pending, the no-response message is raised once
                                // noRespMsg_timeoutTicks have passed since the last transmit; a
                                // value of 0 disables this.
                                if (this.NoResponseMsg_Pending && (this.noRespMsg_timeoutTicks > 0))
                                { // Antwort ausstehend
                                    if (DateTime.Now.Subtract(this.timeLastTransmit).Ticks > this.noRespMsg_timeoutTicks)
                                    { // und zu lange kein Empfang
                                        this.noResponseMessge_received();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // New bytes restart the gap timer and rearm the null message.
                            this.timeLastReceive = DateTime.Now;
                            buffer_index += lastReceiveCount;
                            buffer_count += completeReceiveCount;
                            this.receiverThread_nullMsgReported = false;
                            // Without an inter-byte check, or with the assistant active, bytes are
                            // reported at once after the same LIN break/sync cut.
                            if ((this.ReceiveAssistentIsInUse || (this.receiverThread_maxInterByteTicks <= 0)))
                            { // neue Bytes, kein InterByteTime-MaxCheck gewünscht -> Nachricht sofort ausgeben

                                if (this.frameType == KLine_Driver.FrameTypes.LIN
                                    && buffer_count > 2
                                    && buffer[buffer_index] == 0x00
                                    && buffer[buffer_index + 1] == 0x55
                                    && !isLastLinAddressValid())
                                {
                                    if (!this.TelReceiveAssistent_IsInUse || !this.TelReceiveAssistant.HasBytes)
                                    {
                                        buffer_index += 2;
                                        buffer_count -= 2;
                                    }
                                }
                                reportReceivedMessage(getReceivedAddress(buffer, buffer_index, buffer_count), buffer, buffer_index, buffer_count, this.timeLastReceive, null, false, null);
                                buffer_index = 0;
                                buffer_count = 0;
                            }
                        } // if (receivedCount

                        // Errors in either stage are reported with the stage name, and the loop
                        // keeps running.
                        reportReceiveErrorDone();
                    }  // try
                    catch (Exception ex)
                    {
                        reportReceiveError(ODXCommException.Create(ex, this, "KLineDirect_Driver", 999, "Receive"), step);
                    }          // catch
                }             // lock

                // Sleeping outside the lock gives doTransmit and doClear a chance to take it.
                Thread.Sleep(RXPOLLINGTIME);        // ausserhalb vom Lock

            }
        } // private void receiverThread_doWork ()
        //------------------------------------------------------------------------------
        private uint getReceivedAddress(byte[] buffer, int offset, int count)
        {
            // Non-LIN frames carry no address.
            if (this.getFrameType() != KLine_Driver.FrameTypes.LIN)
                return ADDRESS_NOVALUE;

            // The address comes from the PID byte only when its parity is correct and
            // GetLinChecksum over the whole frame returns 0; otherwise it is the recent header
            // address or ADDRESS_NOVALUE.
            const bool verify_EnhancedCalc = LIN_ENHANCEDCHKSUM;     // enhanced checksum ein/aus

            // 1.Byte = PID, Checksumme wird geprüft
            if (LIN_PFrame.IsPidCorrect(buffer[offset])
                && LIN_PFrame.GetLinChecksum(buffer, offset, count, verify_EnhancedCalc) == 0)
                return LIN_PFrame.GetLinID(buffer[offset]);

            // Wert der letzten Sendeadresse übernehmen, wenn das Zeitfenster nicht verstrichen ist
            if (isLastLinAddressValid())
                return this.lastSentAddress;

            return ADDRESS_NOVALUE;
        }

        /// <summary>
        /// True while a header-only send is at most 50 ms old. Example: for a header sent at t,
        /// bytes arriving at t+30 ms take its address, while bytes at t+60 ms do not.
        /// </summary>
        private bool isLastLinAddressValid()
        {
            if (this.lastSentAddress != ADDRESS_NOVALUE)
            {
                if ((DateTime.Now.Subtract(this.lastSentAddressTime).TotalMilliseconds <= LASTSENTADDRESS_TIMOUT))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
