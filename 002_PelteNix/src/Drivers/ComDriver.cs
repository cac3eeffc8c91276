/*
 * Provides an abstract base for communication drivers. Subclasses open, close and send, and push
 * incoming data from any thread through reportReceivedMessage, which logs a traffic record and
 * appends an item, or a null error marker, to a locked receive queue. The public receive overloads
 * all lead into receive_intern, which polls that queue every millisecond until a telegram arrives,
 * the wait times out or a no-response signal ends it; an optional TelegramReceiveAssistant joins
 * fragments into whole telegrams. Public operations serialize on operationLock, while the queue
 * and the assistant have their own locks so driver threads can add data during a blocking receive.
 * Each state change, transfer, echo and error becomes a TrafficInfo that is logged as a hex line
 * and raised through an asynchronous and a synchronous event.
 */
using System;
using System.Collections.Generic;
using System.Text;
using AS.Logging;
using PelteNix.Tools;
using PelteNix.Drivers.Utilities;
using PelteNix.Drivers.ConfigGUI;


namespace PelteNix.Drivers
{
    /// <summary>
    /// A subclass must supply doOpen, doClose, doTransmit, doReceive, getConfigGUI and getIsOpen,
    /// and may override doClear, setPortName, getPortName, checkOpenAndReopen and
    /// setTelReceiveAssistant.
    /// </summary>
    public abstract class ComDriver : ITransceiver
    {

        #region constants

        /// <summary>
        /// Marks a missing address: receive_intern hands it out when no telegram is returned, and
        /// the traffic log prints an address only when it differs from this value.
        /// </summary>
        public const uint ADDRESS_NOVALUE = uint.MaxValue;

        /// <summary>
        /// Sleep in milliseconds between polls of the receive queue in receive_intern, so each
        /// waiting pass of the loop costs at least one such sleep.
        /// </summary>
        private const int RXPOLLINGTIME = 1;

        #endregion constants

        /// <summary>
        /// May be null; log checks for it before writing.
        /// </summary>
        protected readonly AsMessageManager msgMgr;

        /// <summary>
        /// Maps each parameter name to its wrapper; addComParamDataWrapper uses Dictionary.Add, so
        /// registering the same name twice throws ArgumentException.
        /// </summary>
        private readonly Dictionary<string, ComParamDataWrapperBase> comParamWs = new Dictionary<string, ComParamDataWrapperBase>();


        /// <summary>
        /// Read through the virtual getPortName, so a subclass may report a name that differs from
        /// this field.
        /// </summary>
        private string portName;

        /// <summary>
        /// Reset on each successful open; every traffic record is built with this value as its
        /// reference time.
        /// </summary>
        private DateTime timeSinceOpen;
        private DateTime timeLastTransmit;
        private DateTime timeLastReceive;
        /// <summary>
        /// Time of the newest traffic record; each new TrafficInfo gets it as the previous time
        /// stamp, and then it moves forward to the new record's time.
        /// </summary>
        private DateTime timeLastTrafficReport;

        /// <summary>
        /// Serializes open, close, transmit, receive, clear and port changes against each other.
        /// </summary>
        protected readonly object operationLock = new object();

        /// <summary>
        /// FIFO of received telegrams or fragments; a null entry is an error marker, added when
        /// reportReceivedMessage gets null bytes without filtering.
        /// </summary>
        private readonly List<ReceivedMessageQueueItem> receivedMsgQueue = new List<ReceivedMessageQueueItem>();
        /// <summary>
        /// Guards the queue apart from operationLock, so driver threads can enqueue while a receive
        /// call holds operationLock and polls.
        /// </summary>
        private readonly object receivedMsgQueueLock = new object();

        /// <summary>
        /// Last reported receive error; receive_intern throws it once the queue is empty, and every
        /// call of reportReceivedMessage or reportReceiveErrorDone clears it.
        /// </summary>
        private ODXCommException currReceiveError;


        /// <summary>
        /// Defaults to true and takes effect immediately; exposed to callers through
        /// AutoClearBeforeSend.
        /// </summary>
        protected readonly ComParamDataWrapper<bool> drv_AutoClearBeforeTransmit;


        protected readonly ComParamDataWrapper<bool> drv_TelReceiveAssistant_Needed;
        /// <summary>
        /// Write handle kept after the wrapper is made read-only, so only
        /// config_TelReceiveAssistant changes the Needed value.
        /// </summary>
        private readonly ComParamDataWrapperBase.ReadOnlyAccess telReceiveAssistant_Needed_ROA;
        private TelegramReceiveAssistant telReceiveAssistant;
        protected readonly ComParamDataWrapper<bool> drv_TelReceiveAssistant_Active;
        /// <summary>
        /// Gap between fragments in ticks, set by config_TelReceiveAssistant; at -1 no gap check
        /// runs, so receive_intern relies on the overall timeout.
        /// </summary>
        private long telReceiveAssistant_interFragmentTicks = -1;
        /// <summary>
        /// Held for the whole assembly in receive_intern and while setTelReceiveAssistant swaps the
        /// assistant, so the assistant cannot change in the middle of a telegram.
        /// </summary>
        private object telReceiveAssistant_lock = new object();


        /// <summary>
        /// Supported and Timeout are made read-only and are set only by the driver, while
        /// FixTimeout stays writable and, when positive, overrides Timeout.
        /// </summary>
        protected readonly ComParamDataWrapper<bool> drv_NoResponseMessage_Supported;
        private readonly ComParamDataWrapperBase.ReadOnlyAccess noResponseMsg_Supported_ROA;
        protected readonly ComParamDataWrapper<int> drv_NoResponseMessage_Timeout;
        private readonly ComParamDataWrapperBase.ReadOnlyAccess noResponseMsg_Timeout_ROA;
        protected readonly ComParamDataWrapper<int> drv_NoResponseMessage_FixTimeout;
        /// <summary>
        /// Set by noResponseMessage_pending and cleared by every reset; noResponseMessge_received
        /// records a receipt only while this is true.
        /// </summary>
        private bool noResponseMsg_Pending;
        private bool noResponseMsg_Received;
        /// <summary>
        /// Safety limit in milliseconds for a receive that waits for a no-response signal; in that
        /// mode it replaces the caller's timeout.
        /// </summary>
        private const double NORESPONSE_TIMEOUT = 5000.0;



        /// <summary>
        /// Each subscriber is started separately with BeginInvoke, so reportTraffic does not wait
        /// for these handlers to finish.
        /// </summary>
        public event TrafficEventHandler OnTraffic;
        /// <summary>
        /// Invoked on the reporting thread before reportTraffic returns, so a slow handler also
        /// delays the driver code that reported the traffic.
        /// </summary>
        public event TrafficEventHandler OnTraffic_synchron;
        /// <summary>
        /// Raised once per public receive call with the collected records; it sits in a finally
        /// block, so it also fires when receive_intern throws.
        /// </summary>
        internal event InTrafficGivenToCallerHandler ReportInTrafficGivenToCaller;



        #region public properties

        public bool IsOpen
        {
            get
            {
                /* Arbeitsbedingungen wie bei einer Property OHNE Exceptions! */
                return getIsOpen();
            }
        }

        public string PortName
        {
            get
            {
                /* Arbeitsbedingungen wie bei einer Property OHNE Exceptions! */
                return getPortName();
            }

            set
            {
                // Compares with the current name before taking the lock, so assigning the same
                // name never waits for a running operation.
                if (getPortName().CompareTo(value) != 0	/* Arbeitsbedingungen wie bei einer Property OHNE Exceptions! */
                    )
                { /* Port wird geändert */
                    lock (operationLock)
                    {
                        setPortName(value);
                    }
                }
            }
        }

        public DateTime TimeLastTransmit
        {
            get
            {
                return timeLastTransmit;
            }
        }

        public DateTime TimeLastReceive
        {
            get
            {
                return timeLastReceive;
            }
        }

        /// <summary>
        /// Returns the later of the last transmit and receive times; both start at
        /// DateTime.MinValue, so before any traffic the result is MinValue.
        /// </summary>
        public DateTime TimeLastTransceive
        {
            get
            {
                if (timeLastTransmit > timeLastReceive)
                    return timeLastTransmit;
                else
                    return timeLastReceive;
            }
        }

        public DateTime TimeLastTrafficReport
        {
            get
            {
                return timeLastTrafficReport;
            }
        }

        public DateTime TimeSinceOpen
        {
            get
            {
                return timeSinceOpen;
            }
        }

        public ComParamDataWrapper<bool> AutoClearBeforeSend
        {
            get
            {
                return drv_AutoClearBeforeTransmit;
            }
        }

        public Exception CurrReceiveError
        {
            get
            {
                return currReceiveError;
            }
        }

        /// <summary>
        /// True when at least one handler is attached to either traffic event.
        /// </summary>
        public bool ReportsTraffic
        {
            get
            {
                return (OnTraffic != null ||
                        OnTraffic_synchron != null);
            }
        }

        public ComParamDataWrapper<bool> TelReceiveAssistant_Needed
        {
            get
            {
                return drv_TelReceiveAssistant_Needed;
            }
        }

        public TelegramReceiveAssistant TelReceiveAssistant
        {
            get
            {
                return telReceiveAssistant;
            }
        }

        public ComParamDataWrapper<bool> TelReceiveAssistant_Active
        {
            get
            {
                return drv_TelReceiveAssistant_Active;
            }
        }

        /// <summary>
        /// The assistant takes part only when one is set, it reports ready and Active is true;
        /// receive_intern reads this once at the start of each call.
        /// </summary>
        protected bool TelReceiveAssistent_IsInUse
        {
            get
            {
                return (telReceiveAssistant != null &&
                        telReceiveAssistant.IsReady &&
                        drv_TelReceiveAssistant_Active.V);
            }
        }

        public ComParamDataWrapper<bool> NoResponseMessage_Supported
        {
            get
            {
                return drv_NoResponseMessage_Supported;
            }
        }

        public ComParamDataWrapper<int> NoResponseMessage_Timeout
        {
            get
            {
                return drv_NoResponseMessage_Timeout;
            }
        }

        public ComParamDataWrapper<int> NoResponseMessage_FixTimeout
        {
            get
            {
                return drv_NoResponseMessage_FixTimeout;
            }
        }

        protected bool NoResponseMsg_Pending
        {
            get
            {
                return noResponseMsg_Pending;
            }
        }

        /// <summary>
        /// Stays null until a subclass sets it; the constructor clears it explicitly.
        /// </summary>
        public string FirmwareVersion
        {
            get;
            protected set;
        }

        /// <summary>
        /// Skips null error markers, so a queue that holds only markers counts as empty.
        /// </summary>
        protected bool ReceiveBufferContainsData
        {
            get
            {
                lock (receivedMsgQueueLock)
                {
                    foreach (ReceivedMessageQueueItem rmq in receivedMsgQueue)
                    {
                        if (rmq != null)
                            return true;
                    }
                    return false;
                }
            }
        }

        #endregion public properties


        protected abstract void doOpen();

        protected abstract void doClose();


        /// <summary>
        /// Called under operationLock after the no-response flags were reset; exceptions other than
        /// ODXCommException are wrapped by transmit.
        /// </summary>
        protected abstract void doTransmit(uint address, byte[] buffer, int offset, int count, string infoText, List<TrafficInfo> trafficInfos);


        /// <summary>
        /// Called by receive_intern after the telegram has left the queue and the assistant lock is
        /// released, with the same bytes that receive returns.
        /// </summary>
        protected abstract void doReceive(byte[] msgBytes, object additionalInfos);


        public abstract DriverConfigGUI getConfigGUI();

        /// <summary>
        /// Backs IsOpen, which the finalizer, setPortName and checkOpenAndReopen use to decide
        /// whether to close or reopen.
        /// </summary>
        protected abstract bool getIsOpen();


        #region constructors

        /// <summary>
        /// Registers the built-in parameters; Needed, Supported and Timeout are made read-only
        /// right after registration and keep their write handles, and the FixTimeout handler copies
        /// positive values into the working timeout.
        /// </summary>
        public ComDriver(AsMessageManager msgMgr, string portName)
        {
            this.msgMgr = msgMgr;
            this.portName = portName;

            // Construction time serves as the reference time until open succeeds.
            timeSinceOpen = DateTime.Now;
            timeLastTransmit = DateTime.MinValue;
            timeLastReceive = DateTime.MinValue;
            timeLastTrafficReport = timeSinceOpen;


            addComParamDataWrapper(drv_AutoClearBeforeTransmit = new ComParamDataWrapper<bool>(
                "AutoClearBeforeTransmit",
                true,
                this.msgMgr,
                ComParamDataWrapperBase.TakeEffectType.Immediately));


            addComParamDataWrapper(drv_TelReceiveAssistant_Needed = new ComParamDataWrapper<bool>(
                "TelReceiveAssistant_Needed",
                false,
                this.msgMgr,
                ComParamDataWrapperBase.TakeEffectType.Never));
            telReceiveAssistant_Needed_ROA = drv_TelReceiveAssistant_Needed.setReadOnly();
            addComParamDataWrapper(drv_TelReceiveAssistant_Active = new ComParamDataWrapper<bool>(
                "TelReceiveAssistant_Active",
                false,
                this.msgMgr,
                ComParamDataWrapperBase.TakeEffectType.Immediately));


            addComParamDataWrapper(drv_NoResponseMessage_Supported = new ComParamDataWrapper<bool>(
                "NoResponseMessage_Supported",
                false,
                this.msgMgr,
                ComParamDataWrapperBase.TakeEffectType.Never));
            noResponseMsg_Supported_ROA = drv_NoResponseMessage_Supported.setReadOnly();
            addComParamDataWrapper(drv_NoResponseMessage_Timeout = new ComParamDataWrapper<int>(
                "NoResponseMessage_Timeout",
                0,
                this.msgMgr,
                ComParamDataWrapperBase.TakeEffectType.Never));
            noResponseMsg_Timeout_ROA = drv_NoResponseMessage_Timeout.setReadOnly();
            // Default -1 means no fixed timeout, so receive_intern copies each call's timeout into
            // NoResponseMessage_Timeout.
            addComParamDataWrapper(drv_NoResponseMessage_FixTimeout = new ComParamDataWrapper<int>(
                "NoResponseMessage_FixTimeout",
                -1,
                this.msgMgr,
                ComParamDataWrapperBase.TakeEffectType.Immediately));
            drv_NoResponseMessage_FixTimeout.ValueChanged += new EventHandler(noResponseMsg_FixTimeout_ValueChanged);


            FirmwareVersion = null;
        }

        /// <summary>
        /// Closes a still-open port during garbage collection and swallows any exception.
        /// </summary>
        ~ComDriver()
        {
            try
            {
                if (IsOpen)
                    close();
            }
            catch (Exception)
            {
            }
        }

        #endregion constructors


        #region interne EventHandler / Methoden

        /// <summary>
        /// Only positive fixed timeouts override the working timeout; setting 3000 makes
        /// NoResponseMessage_Timeout 3000, while setting -1 keeps the last working value.
        /// </summary>
        private void noResponseMsg_FixTimeout_ValueChanged(object sender, EventArgs e)
        {
            if (drv_NoResponseMessage_FixTimeout.V > 0)
            {
                noResponseMsg_Timeout_ROA.setWorkValue(drv_NoResponseMessage_FixTimeout.V);
            }
        }

        #endregion interne EventHandler / Methoden


        #region public methods

        /// <summary>
        /// Resets the open and last-report times only on success and reports a STATE_CHANGE either
        /// way; a wrapped error is thrown after the lock is released, while an ODXCommException
        /// from doOpen propagates at once with no traffic report.
        /// </summary>
        public void open()
        {
            ODXCommException oe = null;
            lock (operationLock)
            {
                try
                {
                    doOpen();
                }
                catch (ODXCommException e)
                {
                    throw e;
                }
                catch (Exception e)
                {
                    oe = new ODXCommException(
                        ODXErrorCategory.SENDING,
                        this,
                        "ComDriver", 101,
                        "Fehler bei Open",
                        "Fehler", e
                        );
                }
                if (oe == null)
                {
                    timeSinceOpen = DateTime.Now;
                    timeLastTrafficReport = timeSinceOpen;
                }
                reportTraffic(timeSinceOpen, TrafficType.STATE_CHANGE, "Open", oe);
            }
            if (oe != null)
                throw oe;
        }

        /// <summary>
        /// Unlike open, leaves the time stamps unchanged; other exceptions are wrapped by
        /// ODXCommException.Create and thrown after the traffic report, once the lock is released.
        /// </summary>
        public void close()
        {
            ODXCommException oe = null;
            lock (operationLock)
            {
                try
                {
                    doClose();
                }
                catch (ODXCommException e)
                {
                    throw e;
                }
                catch (Exception e2)
                {
                    oe = ODXCommException.Create(e2, this, "ComDriver", 102, "Close");
                }
                reportTraffic(DateTime.Now, TrafficType.STATE_CHANGE, "Close", oe);
            }
            if (oe != null)
                throw oe;
        }

        public void transmit(UInt32 address, byte[] buffer, int offset, int count)
        {
            transmit(address, buffer, offset, count, null, null);
        }
        public void transmit(UInt32 address, byte[] buffer, int offset, int count, string infoText)
        {
            transmit(address, buffer, offset, count, infoText, null);
        }
        /// <summary>
        /// Clears the no-response flags before sending, so a receipt left over from an earlier
        /// exchange cannot end the next receive.
        /// </summary>
        public void transmit(UInt32 address, byte[] buffer, int offset, int count, string infoText, List<TrafficInfo> trafficInfos)
        {
            lock (operationLock)
            {
                noResponseMessage_reset();
                try
                {
                    doTransmit(address, buffer, offset, count, infoText, trafficInfos);
                }
                catch (ODXCommException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    DateTime txErrorTime = DateTime.Now;
                    ODXCommException txOdxCommException = ODXCommException.Create(e, this, "ComDriver", 201, infoText);
                    // A failed send is recorded only when count is positive; the slice is copied
                    // first, so offset 2 and count 3 record buffer bytes 2, 3 and 4, and the
                    // record is added to the caller's list.
                    if (count > 0)
                    {
                        byte[] txErrMsgBytes = new byte[count];
                        Array.Copy(buffer, offset, txErrMsgBytes, 0, count);
                        TrafficInfo txErr = reportTraffic(txErrorTime, false, address, txErrMsgBytes, infoText, txOdxCommException, false);
                        addTrafficInfoToList(txErr, trafficInfos);
                    }
                    throw txOdxCommException;
                }
            }
        }

        /// <summary>
        /// Polls the queue until a usable item, a timeout or a no-response end, assembles fragments
        /// through the assistant when one is in use, hands on the traffic records of what it
        /// consumed, calls doReceive and returns the bytes; null means nothing arrived.
        /// </summary>
        private byte[] receive_intern(int timeout, string infoText, out uint address, List<TrafficInfo> trafficInfos)
        {
            address = ADDRESS_NOVALUE;
            DateTime startTime = DateTime.Now;
            // Converts milliseconds to ticks, so 200 ms gives 2,000,000 ticks at 10,000 ticks per
            // millisecond.
            long timeoutTicks = timeout * TimeSpan.TicksPerMillisecond;
            ReceivedMessageQueueItem rmqItem = null;
            List<ReceivedMessageQueueItem> receivedFragmentsOfRmqItem = new List<ReceivedMessageQueueItem>();
            // Read once before the loop, so the mode stays fixed for this call.
            bool assitantWasUsed = TelReceiveAssistent_IsInUse;
            bool firstRmqAvailable = false;
            // The no-response end applies only when the driver supports it and a no-response was
            // pending or already received since the last reset.
            bool useNoResponseMsg = drv_NoResponseMessage_Supported.V && (noResponseMsg_Pending || noResponseMsg_Received);
            // Without a fixed timeout, the caller's timeout becomes the working no-response
            // timeout that the next check tests.
            if (drv_NoResponseMessage_Supported.V && drv_NoResponseMessage_FixTimeout.V <= 0)
            {
                noResponseMsg_Timeout_ROA.setWorkValue(timeout);
            }
            // A zero or negative no-response timeout turns the no-response end off, so the normal
            // timeout rules apply.
            if (drv_NoResponseMessage_Timeout.V <= 0) // Wenn Timeout für NoResponseMsg angegeben, dann entspricht KEIN PositivResponse einem empfangenen NoResponseMsg
                useNoResponseMsg = false;

            lock (telReceiveAssistant_lock)
            {
                do
                {   // Solange warten, bis empfangenes, gültiges Telegramm vorliegt oder
                    // bis Timeout erreicht/überschritten ist
                    lock (receivedMsgQueueLock)
                    {
                        // The stored error is raised only after the queue is drained, so telegrams
                        // queued before it are still delivered first.
                        if (currReceiveError != null && receivedMsgQueue.Count == 0)
                            throw currReceiveError;

                        while (receivedMsgQueue.Count > 0)
                        {
                            rmqItem = receivedMsgQueue[0];
                            receivedMsgQueue.RemoveAt(0);
                            // Before any real item, markers are simply skipped; after one, a
                            // marker ends the scan with rmqItem null, so assembly stops at the
                            // error.
                            if (rmqItem == null)
                            {
                                if (firstRmqAvailable)
                                    break;  // NULL=Fehler bedeutet NICHT wartendes Fragment aus Queue löschen, so dass beim NÄCHSTEN RcvCall der Fehler gemeldet wird!
                                continue;
                            }
                            // Once set, this stays true for the rest of the call and enables the
                            // gap wait below.
                            firstRmqAvailable = true;
                            if (assitantWasUsed)
                            {   // Wenn TelegramReceiveAssistant verwendet wird, muss er hier die ggf.
                                // am Anfang der ReceiveQueue, der evtl. aus mehreren Fragmenten besteht,
                                // zu einem kompletten für die aufrufende Seite bestehen
                                receivedFragmentsOfRmqItem.Add(rmqItem);
                                byte[] remainingBytes;
                                byte[] telegramBytes;
                                // True means a whole telegram is complete and any surplus comes
                                // back in remainingBytes; false leaves rmqItem null, so the loop
                                // takes the next fragment.
                                if (telReceiveAssistant.processTelegramFragment(rmqItem.Bytes, out telegramBytes, out remainingBytes))
                                {
                                    // The surplus keeps the fragment's address, extra infos and
                                    // traffic record, so a later pass starts the next telegram
                                    // from it.
                                    if (remainingBytes != null)
                                    {   // evtl. überzählige Bytes des aktuell verarbeiteten Telegraminhaltes
                                        // wieder als ganzes Fragment in die ReceivedQueue stellen
                                        receivedMsgQueue.Insert(0, new ReceivedMessageQueueItem(rmqItem.Address, remainingBytes, rmqItem.AdditionalInfos, rmqItem.TrafInfo));
                                    }
                                    // Telegramm, das an rufende Seite zurück gegeben wird, muß auch evtl. von mehreren
                                    // Fragmenten abgeleitet werden. Allerdings kann die Adresse des zusammengefügten
                                    // Telegramms dann nur von einem Fragment abgeleitet werden (das aktuelle)
                                    rmqItem = new ReceivedMessageQueueItem(rmqItem.Address, telegramBytes, rmqItem.AdditionalInfos, rmqItem.TrafInfo);
                                    break;
                                }
                                else
                                    rmqItem = null;
                            }   // if(assitantWasUsed)
                            else
                                break;
                        }   // while(receivedMsgQueue.Count > 0)
                        // Leaves the polling loop as soon as a complete item is in hand, before
                        // any timeout check.
                        if (rmqItem != null)
                            break;	// nach while
                    }   // lock (receivedMsgQueue.SyncRoot)
                    // In no-response mode the caller's timeout is ignored; only a received
                    // no-response signal or the 5000 ms safety limit ends the wait.
                    if (useNoResponseMsg)
                    {   // Ende, wenn noResponseMsg empfangen wurde (oder Sicherheitstimout abgelaufen ist)
                        if (noResponseMsg_Received)
                        {
                            log(AsMessageCategory.DIAG_COMMUNICATION, "NoResponseMessage empfangen");
                            break;
                        }
                        if ((DateTime.Now.Subtract(startTime)).TotalMilliseconds >= NORESPONSE_TIMEOUT)
                        {
                            log(AsMessageCategory.DIAG_COMMUNICATION, "NoResponseMessage-SicherheitsTimeout ist abgelaufen");
                            break;
                        }
                    }
                    else
                    {
                        // A non-positive timeout makes the call a single non-blocking pass over
                        // the queue.
                        if (timeout <= 0)
                            break;  // kein warten bei Timeout <= 0
                        if (assitantWasUsed && firstRmqAvailable)
                        {   // Bei gesetztem TelegramReceiveAssistant: Wenn schon mindestens 1 Fragment vorhanden ist, dann hier den
                            // Telegramm-Interfragment-Timeout zum Timeout hinzuzählen.
                            if (telReceiveAssistant_interFragmentTicks >= 0)
                            {   // solange warten, bis kein weiteres Fragment angekommen ist.
                                // With a 20 ms gap and the last fragment 5 ms old, it sleeps and
                                // polls again; once 20 ms pass with nothing new, the loop ends.
                                // The continue skips the overall timeout check, so a steady stream
                                // of fragments can stretch the wait past it.
                                if ((DateTime.Now.Subtract(timeLastReceive)).Ticks < telReceiveAssistant_interFragmentTicks)
                                {
                                    System.Threading.Thread.Sleep(RXPOLLINGTIME);
                                    continue;
                                }
                                break;
                            }
                        }
                        if ((DateTime.Now.Subtract(startTime)).Ticks >= timeoutTicks)
                            break;
                    }
                    System.Threading.Thread.Sleep(RXPOLLINGTIME);   // wartepause
                } while (true);

                // Nothing complete: without the assistant the call returns null; with it, bytes
                // already buffered are flushed through abort, and address and extra infos come
                // from the first fragment taken in this call.
                if (rmqItem == null)
                {
                    if (!assitantWasUsed)
                        return null;	/* kein Telegramm (oder Fehler) zurückmelden */

                    if (telReceiveAssistant.HasBytes)
                    {   // TelegramReceiveAssistant hat noch Bytes???
                        //  >>> das bedeutet, dass fehlerhafte Fragmente verworfen wurden, so dass der Assistant
                        //		schon Bytes übernommen hatte, die dann nicht mehr fertig gemacht werden konnten, bevor
                        //		ein Fehler im FragmenteEmpfang auftrat oder (viel schlimmer),
                        //		der Timeout (nach dem Ende der Fragmente) abgelaufen ist.
                        //  >>> Telegramm mit dem bisher erhaltenen Teil (mittels abort()) rausgeben, wenn Telegram-Ende-TIMEOUT abgelaufen ist!
                        ReceivedMessageQueueItem fragment1 = receivedFragmentsOfRmqItem[0];
                        rmqItem = new ReceivedMessageQueueItem(fragment1.Address, telReceiveAssistant.abort(), fragment1.AdditionalInfos, fragment1.TrafInfo);
                    }
                    else
                        return null;	/* kein Telegramm (oder Fehler) zurückmelden */
                }

                // Empfangsinfos für Traffic verarbeiten
                if (telReceiveAssistant != null && telReceiveAssistant.IsReady && drv_TelReceiveAssistant_Active.V)
                {
                    // Every fragment taken in this call has its record marked as evaluated and
                    // passed to the caller's list, and a given infoText replaces each message.
                    foreach (ReceivedMessageQueueItem rmq in receivedFragmentsOfRmqItem)
                    {   // ggf. mehrere Frames zu einer Meldung zusammengefaßt
                        if (rmq.TrafInfo != null)
                        {
                            rmq.TrafInfo.reportMsgWasFilteredOrEvaluated(false);
                            if (!string.IsNullOrEmpty(infoText))    // der letzte überschreibt evtl. die vorherigen
                                rmq.TrafInfo.changeMessage(infoText);
                            addTrafficInfoToList(rmq.TrafInfo, trafficInfos);
                        }
                    }
                }
                else
                {   // genau 1 Empfang reportet (eigentlicher EmpfangsInfo) und beobachtet (separaten Filterinfo)                    
                    // Only the returned item's record is handed on; an item may carry no record.
                    if (rmqItem.TrafInfo != null)
                    {
                        rmqItem.TrafInfo.reportMsgWasFilteredOrEvaluated(false);
                        if (!string.IsNullOrEmpty(infoText))
                            rmqItem.TrafInfo.changeMessage(infoText);
                        addTrafficInfoToList(rmqItem.TrafInfo, trafficInfos);
                    }
                }

            }   // lock(telReceiveAssistant_lock)


            // Runs after the queue and assistant locks are released, but still under operationLock
            // when reached through receive.
            doReceive(rmqItem.Bytes, rmqItem.AdditionalInfos);

            address = rmqItem.Address;
            return rmqItem.Bytes;
        }

        /// <summary>
        /// Collects records in a private list only when the caller or the event needs them, and
        /// hands them on in finally, so both also get the records of a call that throws.
        /// </summary>
        public byte[] receive(int timeout, string infoText, out uint address, List<TrafficInfo> trafficInfos)
        {
            byte[] rxmsgBytes;
            List<TrafficInfo> allTrafficInfos = null;
            if (trafficInfos != null || ReportInTrafficGivenToCaller != null)
                allTrafficInfos = new List<TrafficInfo>();
            lock (operationLock)
            {
                try
                {
                    rxmsgBytes = receive_intern(timeout, infoText, out address, allTrafficInfos);
                }
                finally
                {
                    if (trafficInfos != null)
                        trafficInfos.AddRange(allTrafficInfos);
                    if (ReportInTrafficGivenToCaller != null)
                        ReportInTrafficGivenToCaller(this, allTrafficInfos);
                }
            }
            return rxmsgBytes;
        }

        public byte[] receive(int timeout, string infoText, out uint address)
        {
            return receive(timeout, infoText, out address, null);
        }

        public byte[] receive(int timeout, out uint address)
        {
            return receive(timeout, null, out address);
        }

        /// <summary>
        /// Copies the whole telegram into buffer at offset and returns its length, or 0 for none or
        /// empty; the buffer must hold offset plus the telegram length, or Array.Copy throws.
        /// </summary>
        public int receive(byte[] buffer, int offset, int timeout, string infoText, out uint address, List<TrafficInfo> trafficInfos)
        {
            byte[] rxBytes = receive(timeout, infoText, out address, trafficInfos);
            if (rxBytes == null || rxBytes.Length == 0)
                return 0;
            Array.Copy(rxBytes, 0, buffer, offset, rxBytes.Length);
            return rxBytes.Length;
        }

        public int receive(byte[] buffer, int offset, int timeout, string infoText, out uint address)
        {
            return receive(buffer, offset, timeout, infoText, out address, null);
        }

        public int receive(byte[] buffer, int offset, int timeout, out uint address)
        {
            return receive(buffer, offset, timeout, null, out address);
        }

        /// <summary>
        /// Drops every queued item and reports each real one as filtered, so its traffic record
        /// shows it was never delivered; then resets the no-response flags and calls doClear
        /// outside the locks.
        /// </summary>
        public void clear(bool bufferOnly = false)
        {
            lock (operationLock)
            {
                lock (receivedMsgQueueLock)
                {
                    foreach (ReceivedMessageQueueItem rmq in receivedMsgQueue)
                    {
                        if (rmq != null)
                        {
                            log(AsMessageCategory.DIAG_COMMUNICATION, "CLEAR: " + Coder.ByteArrayToHexString(rmq.Bytes, " "));
                            if (rmq.TrafInfo != null)
                            {   // nicht mehr wartende RX-Telegramme als ausgefiltert melden
                                rmq.TrafInfo.reportMsgWasFilteredOrEvaluated(true);
                            }
                        }
                    }
                    receivedMsgQueue.Clear();
                }
            }
            noResponseMessage_reset();
            doClear();
        }

        protected virtual void doClear()
        {
        }

        #endregion public methods


        #region ComParams

        /// <summary>
        /// Subclasses call this for their own parameters; the key is the wrapper's ParamName.
        /// </summary>
        protected void addComParamDataWrapper(ComParamDataWrapperBase comParam)
        {
            comParamWs.Add(comParam.ParamName, comParam);
        }

        /// <summary>
        /// Returns null for unknown names instead of throwing; the lookup uses the dictionary's
        /// default case-sensitive string comparison.
        /// </summary>
        public ComParamDataWrapperInfo getComParamInfo(string paramName)
        {
            if (!comParamWs.ContainsKey(paramName))
                return null;
            return comParamWs[paramName].Info;
        }

        public ComParamDataWrapperInfo getComParamInfoWithEx(string paramName)
        {
            return getComParamInfoWithEx(paramName, "getComParamInfoWithEx()");
        }

        /// <summary>
        /// Logs the unknown name under the caller's label, then throws ArgumentException whose text
        /// includes this driver's ToString.
        /// </summary>
        protected ComParamDataWrapperInfo getComParamInfoWithEx(string paramName, string logSourceText)
        {
            if (!comParamWs.ContainsKey(paramName))
            {
                msgMgr.addMsg(AsMessageCategory.ALWAYS, logSourceText + ": Unbekannter ComParam \"" + paramName + "\"");
                throw new ArgumentException("Unbekannter ComParam \"" + paramName + "\" für Treiber \"" + ToString() + "\".");
            }
            return comParamWs[paramName].Info;
        }

        /// <summary>
        /// Returns copies of the infos in the default sort order of ComParamDataWrapperInfo.
        /// </summary>
        public List<ComParamDataWrapperInfo> getComParams()
        {
            List<ComParamDataWrapperInfo> retList = new List<ComParamDataWrapperInfo>(comParamWs.Count);
            foreach (ComParamDataWrapperBase cp_w in comParamWs.Values)
            {
                retList.Add(cp_w.Info);
            }
            retList.Sort();
            return retList;
        }

        /// <summary>
        /// With dontThrowExOnParamNotFound an unknown name is ignored; otherwise it throws
        /// ArgumentException. A rejected value is logged as a warning and the original exception is
        /// rethrown.
        /// </summary>
        public void setComParamPhysicalValue(string paramName, object physicalValue, bool dontThrowExOnParamNotFound = false)
        {
            ComParamDataWrapperInfo cpi;
            if (dontThrowExOnParamNotFound)
            {
                cpi = getComParamInfo(paramName);
                if (cpi == null)
                    return;
            }
            else
                cpi = getComParamInfoWithEx(paramName, "setComParamPhysicalValue()");
            try
            {
                cpi.PhysicalValue = physicalValue;
            }
            catch (Exception e)
            {
                msgMgr.addMsg(AsMessageCategory.WARNING, string.Format("setComParamPhysicalValue({0}): {1}", ComParamDataWrapperBase.GetAnyValueString(physicalValue), e.Message));
                throw;
            }
        }

        /// <summary>
        /// Same lookup and error handling as setComParamPhysicalValue, but sets the work value
        /// instead.
        /// </summary>
        public void setComParamWorkValue(string paramName, object workValue, bool dontThrowExOnParamNotFound = false)
        {
            ComParamDataWrapperInfo cpi;
            if (dontThrowExOnParamNotFound)
            {
                cpi = getComParamInfo(paramName);
                if (cpi == null)
                    return;
            }
            else
                cpi = getComParamInfoWithEx(paramName, "setComParamWorkValue()");
            try
            {
                cpi.WorkValue = workValue;
            }
            catch (Exception e)
            {
                msgMgr.addMsg(AsMessageCategory.WARNING, string.Format("setComParamWorkValue({0}): {1}", ComParamDataWrapperBase.GetAnyValueString(workValue), e.Message));
                throw;
            }
        }

        /// <summary>
        /// Copies the names into a SortedList so the log lists the parameters in sorted name order.
        /// </summary>
        public void logValuesOfAllComParams()
        {
            SortedList<string, string> pnames = new SortedList<string, string>();
            foreach (string pn in comParamWs.Keys)
                pnames.Add(pn, pn);
            msgMgr.addMsg(AsMessageCategory.ALWAYS, "Driver ComParams:");
            foreach (string pn in pnames.Keys)
            {
                ComParamDataWrapperBase cp_w = comParamWs[pn];
                msgMgr.addMsg(AsMessageCategory.ALWAYS, cp_w.toDetailString());
            }
        }

        /// <summary>
        /// Returns early when neither value changes, so asking twice for the assistant with 20 ms
        /// logs once; otherwise it sets Needed through its write handle and stores the gap in
        /// ticks, 20 ms giving 200,000.
        /// </summary>
        protected void config_TelReceiveAssistant(bool driverNeedsReceiveAssistant, int interFragmentTime)
        {
            if (driverNeedsReceiveAssistant == drv_TelReceiveAssistant_Needed.V &&
                interFragmentTime * TimeSpan.TicksPerMillisecond == telReceiveAssistant_interFragmentTicks)
                return; // kein Wert ändert sich
            log(AsMessageCategory.ALWAYS, $"Driver needs ReceiveAssistent: {driverNeedsReceiveAssistant} ({interFragmentTime} ms)");
            telReceiveAssistant_Needed_ROA.setWorkValue(driverNeedsReceiveAssistant);
            telReceiveAssistant_interFragmentTicks = interFragmentTime * TimeSpan.TicksPerMillisecond;
        }

        /// <summary>
        /// Changes the assistant only when the driver needs one or the caller forces it, and
        /// otherwise does nothing; Active follows whether an assistant is set, and the swap waits
        /// for a running receive_intern because it takes the same lock.
        /// </summary>
        public virtual void setTelReceiveAssistant(TelegramReceiveAssistant telRcvAssistant, bool forceUsingTelRcvAssistant)
        {
            if (drv_TelReceiveAssistant_Needed.V ||
                forceUsingTelRcvAssistant)
            {   // der Treiber benötigt ggf. den Assistanten auf jeden Fall ODER der Treiber benötigt ihn nicht, aber
                // der DriverInterfaceHandler benutzt ihn trotzdem (bei Bedarf)
                TelegramReceiveAssistant tra4Rval = telReceiveAssistant;
                lock (telReceiveAssistant_lock)
                {
                    telReceiveAssistant = telRcvAssistant;
                    drv_TelReceiveAssistant_Active.V = (telRcvAssistant != null);
                }
                if (telRcvAssistant != null)
                    log(AsMessageCategory.ALWAYS, $"ReceiveAssistent gesetzt ({drv_TelReceiveAssistant_Needed},{forceUsingTelRcvAssistant}): {telReceiveAssistant}");
                else
                {
                    if (tra4Rval != null)
                        log(AsMessageCategory.ALWAYS, $"ReceiveAssistent entfernt ({drv_TelReceiveAssistant_Needed},{forceUsingTelRcvAssistant})");
                }
            }
        }


        /// <summary>
        /// Subclasses call this to declare no-response support, which enables the no-response
        /// checks in receive_intern.
        /// </summary>
        protected void config_DriverSendsNoResponseMessage()
        {
            noResponseMsg_Supported_ROA.setWorkValue(true);
        }

        /// <summary>
        /// Called before each transmit, on every real received message and on clear, so a
        /// no-response signal counts only for the current exchange.
        /// </summary>
        protected void noResponseMessage_reset()
        {
            noResponseMsg_Pending = false;
            noResponseMsg_Received = false;
        }

        /// <summary>
        /// Marks that the current request may be answered by a no-response signal and drops any
        /// receipt from before.
        /// </summary>
        protected void noResponseMessage_pending()
        {
            noResponseMsg_Pending = true;
            noResponseMsg_Received = false;
        }

        /// <summary>
        /// Ignored unless a no-response is pending, so a stray signal cannot end a later receive.
        /// </summary>
        protected void noResponseMessge_received()
        {
            if (noResponseMsg_Pending)
                noResponseMsg_Received = true;
        }

        #endregion ComParams


        #region internal/protected  Logging / (-Traffic)

        /// <summary>
        /// Restarts an open port through close and open; a closed port stays closed.
        /// </summary>
        protected virtual void checkOpenAndReopen()
        {   /* kann auch von anderen Threads aufgerufen werden, aber nur per lokaler Schnittstelle! */
            if (IsOpen)
            {
                close();
                open();
            }
        }

        /// <summary>
        /// Stamps the transmit time and reports an unfiltered outgoing record; nothing is queued.
        /// </summary>
        protected TrafficInfo reportMessageToTransmit(uint msgAddress, byte[] msgBytes, string msgAdditionalText)
        {/* kann auch von anderen Threads aufgerufen werden, aber nur per lokaler Schnittstelle! */
            DateTime txTime = DateTime.Now;
            timeLastTransmit = txTime;
            return (reportTraffic(txTime, false, msgAddress, msgBytes, msgAdditionalText, null, false));
        }

        /// <summary>
        /// Copies count bytes from offset before reporting, so offset 4 and count 8 record bytes 4
        /// to 11.
        /// </summary>
        protected TrafficInfo reportMessageToTransmit(uint msgAddress, byte[] msgByteBuffer, int offset, int count, string msgAdditionalText)
        {/* kann auch von anderen Threads aufgerufen werden, aber nur per lokaler Schnittstelle! */
            DateTime txTime = DateTime.Now;
            timeLastTransmit = txTime;
            byte[] realBytes = new byte[count];
            Array.Copy(msgByteBuffer, offset, realBytes, 0, count);
            return (reportTraffic(txTime, false, msgAddress, realBytes, msgAdditionalText, null, false));
        }

        /// <summary>
        /// Called by driver code for incoming data. Every call clears the current receive error;
        /// real bytes update the receive time, reset the no-response flags and create a traffic
        /// record. Unfiltered calls enqueue the bytes, or a null marker when bytes are null;
        /// filtered calls only report traffic.
        /// </summary>
        protected TrafficInfo reportReceivedMessage(uint msgAddress, byte[] msgBytes, DateTime msgAbsTime, object additionalInfos, bool filterMsg, ODXCommException rcvError)
        {/* kann auch von anderen Threads aufgerufen werden, aber nur per lokaler Schnittstelle! */
            currReceiveError = null;
            if (msgBytes != null)
                timeLastReceive = msgAbsTime;
            TrafficInfo trafInfo = null;
            if (msgBytes != null)
            {
                noResponseMessage_reset();
                trafInfo = reportTraffic(msgAbsTime, true, msgAddress, msgBytes, null, rcvError, filterMsg);
            }
            if (!filterMsg)
            {
                lock (receivedMsgQueueLock)
                {
                    if (msgBytes != null)
                    {
                        receivedMsgQueue.Add(new ReceivedMessageQueueItem(msgAddress, msgBytes, additionalInfos, trafInfo));
                    }
                    else
                        receivedMsgQueue.Add(null);	/* error-Marker setzen */
                }
            }   /* bei filterMsg (auch bei trafInfo ist evtl. null) oder Fehler (trott !filterMsg) nur Traffic-Info melden / nicht in rxQueue einreihen */
            return trafInfo;
        }

        /// <summary>
        /// A null buffer passes on as null, which enqueues an error marker unless filtered.
        /// </summary>
        protected TrafficInfo reportReceivedMessage(uint msgAddress, byte[] msgByteBuffer, int offset, int count, DateTime msgAbsTime, object additionalInfos, bool filterMsg, ODXCommException rcvError)
        {/* kann auch von anderen Threads aufgerufen werden, aber nur per lokaler Schnittstelle! */
            byte[] realBytes = null;
            if (msgByteBuffer != null)
            {
                realBytes = new byte[count];
                Array.Copy(msgByteBuffer, offset, realBytes, 0, count);
            }
            return reportReceivedMessage(msgAddress, realBytes, msgAbsTime, additionalInfos, filterMsg, rcvError);
        }

        /// <summary>
        /// Ignores null and repeats of the current error's message text, so a lasting fault is
        /// reported once until the text changes or the error is cleared.
        /// </summary>
        protected TrafficInfo reportReceiveError(ODXCommException error, string additionalText)
        {/* kann auch von anderen Threads aufgerufen werden, aber nur per lokaler Schnittstelle! */
            if (error == null)
                return null;
            if (currReceiveError != null)
                if (currReceiveError.Message.CompareTo(error.Message) == 0)
                    return null;

            currReceiveError = error;
            return reportTraffic(DateTime.Now, TrafficType.ERROR, additionalText, error);
        }

        /// <summary>
        /// Reports the end of the current receive error as a MESSAGE record and clears it; returns
        /// null when no error is set.
        /// </summary>
        protected TrafficInfo reportReceiveErrorDone()
        {
            if (currReceiveError == null)
                return null;
            TrafficInfo trafInfo = reportTraffic(DateTime.Now, TrafficType.MESSAGE, "Ende des Empfangsfehlers \"" + currReceiveError.Message + "\"", null);
            currReceiveError = null;
            return trafInfo;
        }


        /// <summary>
        /// Echo records are built directly with type ECHO and never enter the receive queue or
        /// change the receive time.
        /// </summary>
        protected TrafficInfo reportReceivedEcho(uint echoAddress, byte[] echoBytes, DateTime echoAbsTime, ODXCommException echoError)
        {
            TrafficInfo ti = new TrafficInfo(echoAbsTime, timeSinceOpen, timeLastTrafficReport, TrafficType.ECHO, "Echo", echoError, echoAddress, echoBytes);
            timeLastTrafficReport = echoAbsTime;
            reportTraffic(ti);
            return ti;
        }
        /// <summary>
        /// Copies count bytes starting at offset before reporting the echo.
        /// </summary>
        protected TrafficInfo reportReceivedEcho(uint echoAddress, byte[] echoByteBuffer, int offset, int count, DateTime echoAbsTime, ODXCommException echoError)
        {
            byte[] echoBytes = new byte[count];
            Array.Copy(echoByteBuffer, offset, echoBytes, 0, count);
            return reportReceivedEcho(echoAddress, echoBytes, echoAbsTime, echoError);
        }

        #endregion internal Logging / Traffic


        /// <summary>
        /// Renaming an open port closes it, switches the name and reopens it; an exception from
        /// open is swallowed, so the port may be left closed under the new name, while an exception
        /// from close escapes before the name changes.
        /// </summary>
        protected virtual void setPortName(string portName)
        {
            if (PortName.CompareTo(portName) == 0)	/* Arbeitsbedingungen wie bei einer Property OHNE Exceptions! */
                return;
            if (IsOpen)
            {
                close();
                this.portName = portName;
                try
                {
                    open();
                }
                catch (Exception)
                {	/* eigenene Exception kann ja wieder aus dem Catch-Block herausgehen! */
                }
            }
            else
                this.portName = portName;
        }

        protected virtual string getPortName()
        {
            return portName;
        }

        /// <summary>
        /// Uses the runtime type name with "_Driver" removed plus the port, so a type named
        /// Kline_Driver on COM3 gives "Kline:COM3".
        /// </summary>
        public override string ToString()
        {
            string s = this.GetType().Name.Replace("_Driver", "") + ":" + PortName;
            return s;
        }

        /// <summary>
        /// Builds a data record relative to the open time and the previous report, sets its filter
        /// flag, clears its change flag, advances the last-report time and publishes it.
        /// </summary>
        public TrafficInfo reportTraffic(DateTime time, bool inTraffic, uint address, byte[] bytes, string message, ODXCommException error, bool msgFiltered)
        {
            TrafficInfo tInfo = TrafficInfo.CreateInfoWithTraffic(time, timeSinceOpen, timeLastTrafficReport,
                                                                   inTraffic, address, bytes, message, error);
            tInfo.reportMsgWasFilteredOrEvaluated(msgFiltered);
            tInfo.resetDataChangeFlag();
            timeLastTrafficReport = time;
            reportTraffic(tInfo);
            return tInfo;
        }

        public TrafficInfo reportTraffic(DateTime time, TrafficType type, string message)
        {
            return reportTraffic(time, type, message, null);
        }

        /// <summary>
        /// Builds a record without data, such as a state change, error or message, and advances the
        /// last-report time.
        /// </summary>
        public TrafficInfo reportTraffic(DateTime time, TrafficType type, string message, ODXCommException error)
        {
            TrafficInfo tInfo = TrafficInfo.CreateOtherInfo(time, timeSinceOpen, timeLastTrafficReport,
                                                             type, message, error);
            timeLastTrafficReport = time;
            reportTraffic(tInfo);
            return tInfo;
        }

        /// <summary>
        /// Formats one log line such as "Traffic: &lt;type&gt;, 0x7E8: 01 02"; an error adds "!!!"
        /// after the type and " : " plus its message at the end, and a message follows bytes in
        /// brackets. Then starts the asynchronous handlers and calls the synchronous event.
        /// </summary>
        private void reportTraffic(TrafficInfo tInfo)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Traffic: ");
            sb.Append(tInfo.Type);
            if (tInfo.Error != null)
                sb.Append("!!!, ");
            else
                sb.Append(", ");
            if (tInfo.Address != ADDRESS_NOVALUE)
            {
                sb.Append("0x");
                sb.Append(tInfo.Address.ToString("X"));
                sb.Append(": ");
            }
            if (tInfo.Bytes != null)
            {
                if (tInfo.Bytes.Length == 0)
                    sb.Append("<EMPTY>");
                else
                    sb.Append(Coder.ByteArrayToHexString(tInfo.Bytes, " "));
            }
            if (tInfo.Message != null)
            {
                if (tInfo.Bytes != null)
                    sb.Append(" (" + tInfo.Message + ")");
                else
                    sb.Append(tInfo.Message);
            }
            if (tInfo.FilterInfo == TrafficFilterInfo.FILTERED)
                sb.Append(" filtered");
            if (tInfo.Error != null)
            {
                sb.Append(" : ");
                sb.Append(tInfo.Error.Message);
            }
            log(AsMessageCategory.DIAG_COMMUNICATION, sb.ToString());
            // GetInvocationList starts each asynchronous handler on its own, since BeginInvoke
            // needs a delegate with a single target.
            if (OnTraffic != null)
                foreach (TrafficEventHandler trafficHandler in OnTraffic.GetInvocationList())
                    trafficHandler.BeginInvoke(this, tInfo, null, null);
            if (OnTraffic_synchron != null)
                OnTraffic_synchron(this, tInfo);
        }


        /// <summary>
        /// Does nothing when no message manager was given.
        /// </summary>
        protected void log(AsMessageCategory msgCat, string msgText)
        { /* kann auch von anderen Threads aufgerufen werden, aber nur per lokaler Schnittstelle! */
            if (msgMgr != null)
                msgMgr.addMsg(msgCat, msgText);
        }

        /// <summary>
        /// Keeps the given time stamp instead of the time of logging.
        /// </summary>
        protected void log(AsMessageCategory msgCat, string msgText, DateTime time)
        { /* kann auch von anderen Threads aufgerufen werden, aber nur per lokaler Schnittstelle! */
            if (msgMgr != null)
            {
                msgMgr.addMsg(new AsMessage(msgCat, msgText, time));
            }
        }

        /// <summary>
        /// Filtered records are never handed to callers; a null list is allowed and means nobody
        /// wants the records.
        /// </summary>
        protected void addTrafficInfoToList(TrafficInfo ti, List<TrafficInfo> tiList)
        {
            if (ti.FilterInfo == TrafficFilterInfo.FILTERED)
                return;
            if (tiList != null)
                tiList.Add(ti);
        }



        #region inner class ReceivedMessageQueueItem

        /// <summary>
        /// Read-only queue entry pairing received bytes with their address, driver-specific extra
        /// infos and the traffic record made when they arrived.
        /// </summary>
        private class ReceivedMessageQueueItem
        {
            private uint address;
            private byte[] bytes;
            private object additionalInfos;
            private TrafficInfo trafficInfo;

            public uint Address
            {
                get
                {
                    return address;
                }
            }

            public byte[] Bytes
            {
                get
                {
                    return bytes;
                }
            }

            public object AdditionalInfos
            {
                get
                {
                    return additionalInfos;
                }
            }

            public TrafficInfo TrafInfo
            {
                get
                {
                    return trafficInfo;
                }
            }

            public ReceivedMessageQueueItem(uint address, byte[] bytes, object additionalInfos, TrafficInfo trafficInfo)
            {
                this.address = address;
                this.bytes = bytes;
                this.additionalInfos = additionalInfos;
                this.trafficInfo = trafficInfo;
            }
        }

        #endregion inner class ReceivedMessageQueueItem


    }
}
