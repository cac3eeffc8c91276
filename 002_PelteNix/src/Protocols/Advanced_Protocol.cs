/*
 * Implements an abstract diagnostic protocol whose background idle thread sets up the diagnostic
 * session, keeps it alive with tester-present messages, runs due cyclic services and calls
 * subclass hooks. Subclasses supply activation, transmission, reception, session setup and the
 * tester-present message through the abstract methods. activate checks the license, calls
 * doActivation and starts the thread. deactivate stops the thread, clears the status flags and
 * then calls afterDeactivation. The Ready state is derived from the two read-only status
 * parameters in refreshReady. operationLock is shared by caller operations and the idle thread, so
 * each idle cycle's work is serialized with transceive and receive, and the thread sleeps outside
 * the lock.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using PelteNix.Drivers;
using PelteNix.ODXData;
using PelteNix.Tools;

namespace PelteNix.Protocols
{
    public abstract class Advanced_Protocol : ComProtocol
    {
        #region ComParams und Properties

        /// <summary>
        /// Started in activate and set back to null by the thread itself at the end of its cleanup,
        /// so a non-null value after Join means the thread has not finished.
        /// </summary>
        private Thread idleThread;
        /// <summary>
        /// Loop flag for the idle thread, set true before Start and cleared by deactivate. The loop
        /// reads it both before and after taking operationLock.
        /// </summary>
        private bool idleThread_goOn;

        /// <summary>
        /// Milliseconds the idle thread sleeps between cycles (default 100). It is also added as
        /// lookahead when deciding whether a tester-present message is due.
        /// </summary>
        protected readonly ComParamDataWrapper<int> ap_IdleThread_CycleTime;
        /// <summary>
        /// Milliseconds deactivate waits in Join for the idle thread to end (default 10000).
        /// </summary>
        protected readonly ComParamDataWrapper<int> ap_IdleThread_DeactTimeout;
        /// <summary>
        /// Session setup is attempted only on cycles whose number is a multiple of this value, so
        /// it is used as a modulo divisor and must be positive. With the defaults 5 and 100 ms,
        /// setup is attempted about every 500 ms.
        /// </summary>
        protected readonly ComParamDataWrapper<int> ap_IdleThread_ConnInitInterval;
        /// <summary>
        /// When false, no tester-present messages are sent and Ready depends on InitDiagSessionOK
        /// alone.
        /// </summary>
        protected readonly ComParamDataWrapper<bool> ap_TesterPresentHandling;
        /// <summary>
        /// Milliseconds that may pass before a tester-present message is due (default 4000).
        /// </summary>
        protected readonly ComParamDataWrapper<int> ap_TimeTesterPresent;
        /// <summary>
        /// True measures the tester-present interval from the last tester-present message. False
        /// measures it from timeLastTransmit, so any transmission postpones it.
        /// </summary>
        protected readonly ComParamDataWrapper<bool> ap_TesterPresentStrictTimeHandling;
        /// <summary>
        /// Number of consecutive tester-present failures tolerated. With the default 2, the third
        /// failure in a row marks the session as not set up.
        /// </summary>
        protected readonly ComParamDataWrapper<int> ap_TesterPresentMaxErrors;
        /// <summary>
        /// When true, each idle cycle starts with clear(true); any failure of that call is ignored.
        /// </summary>
        protected readonly ComParamDataWrapper<bool> ap_ReceiveBuffer_AutomClear;

        /// <summary>
        /// Parameter: Es ist eine Diagnose-Session etabliert.
        /// </summary>
        /// <remarks>
        /// Sollte beim Aktivieren initialisiert, und danach ständig aktuell gehalten werden.
        /// </remarks>
        protected readonly ComParamDataWrapper<bool> ap_InitDiagSessionOK;
        /// <summary>
        /// Write handle for the read-only InitDiagSessionOK parameter; the status is only changed
        /// through this handle.
        /// </summary>
        private readonly ComParamDataWrapperBase.ReadOnlyAccess ap_InitDiagSessionOK_ROA;
        /// <summary>
        /// Filled by the out parameter of initDiagSession on every setup attempt.
        /// </summary>
        private bool initDiagSessionWorkNecessary;

        /// <summary>
        /// Parameter: Die Diagnose-Session ist etabliert, solange sie aktiv gehalten wird.
        /// </summary>
        protected readonly ComParamDataWrapper<bool> ap_TesterPresentOK;
        /// <summary>
        /// Write handle for the read-only TesterPresentOK parameter.
        /// </summary>
        private readonly ComParamDataWrapperBase.ReadOnlyAccess ap_TesterPresentOK_ROA;

        /// <summary>
        /// Current collection target for driver traffic events. transceive and receive swap in a
        /// fresh list for the duration of the call and put the previous one back afterwards. The
        /// handlers tolerate null.
        /// </summary>
        protected List<TrafficInfo> tsmRcvTrafficInfos;
        /// <summary>
        /// Cached delegate, so the same handler instance is subscribed and checked for null in
        /// activate and configureDriver_ThisProtocol.
        /// </summary>
        protected TrafficEventHandler tsmRcvTrafficHandler;

        private InTrafficGivenToCallerHandler inTrafficHandler;

        /// <summary>
        /// Exposes the work flag from the most recent initDiagSession attempt.
        /// </summary>
        protected bool InitDiagSessionWorkNecessary
        {
            get { return this.initDiagSessionWorkNecessary; }
        }

        public ComParamDataWrapper<int> IdleThread_CycleTime
        {
            get { return this.ap_IdleThread_CycleTime; }
        }

        public ComParamDataWrapper<int> IdleThread_DeactTimeout
        {
            get { return this.ap_IdleThread_DeactTimeout; }
        }

        public ComParamDataWrapper<int> IdleThread_ConnInitInterval
        {
            get { return this.ap_IdleThread_ConnInitInterval; }
        }

        public ComParamDataWrapper<bool> TesterPresentHandling
        {
            get { return this.ap_TesterPresentHandling; }
        }

        public ComParamDataWrapper<int> TimeTesterPresent
        {
            get { return this.ap_TimeTesterPresent; }
        }

        public ComParamDataWrapper<bool> TesterPresentStrictTimeHandling
        {
            get { return this.ap_TesterPresentStrictTimeHandling; }
        }

        public ComParamDataWrapper<int> TesterPresentMaxErrors
        {
            get { return this.ap_TesterPresentMaxErrors; }
        }

        public ComParamDataWrapper<bool> ReceiveBuffer_AutomClear
        {
            get { return this.ap_ReceiveBuffer_AutomClear; }
        }

        public ComParamDataWrapper<bool> InitDiagSessionOK
        {
            get { return this.ap_InitDiagSessionOK; }
        }

        public ComParamDataWrapper<bool> TesterPresentOK
        {
            get { return this.ap_TesterPresentOK; }
        }

        #endregion ComParams und Properties

        #region Abstrakte Methoden

        /// <summary>
        /// Called in activate under operationLock before the idle thread starts; an exception is
        /// logged and rethrown as ODXCommException code 102.
        /// </summary>
        protected abstract void doActivation();

        /// <summary>
        /// Called by deactivate after the idle thread has stopped and both status flags are false;
        /// exceptions become code 202.
        /// </summary>
        protected abstract void afterDeactivation();

        /// <summary>
        /// Called by transceive under operationLock with a fresh traffic list installed. The caller
        /// reads Error from the returned result, so it must not return null.
        /// </summary>
        protected abstract ODXTransceiveResult doTransceive
            (byte[] request, int reqIndex, int reqLength,
            bool expectResponse, bool noFrame,
            uint sourceAddress, uint targetAddress, string infoText);

        /// <summary>
        /// Called by receive under the same conditions as doTransceive, with info text "Diagnose".
        /// </summary>
        protected abstract ODXReceiveResult doReceive(bool noFrame, string infoText);

        /// <summary>
        /// Called only from the idle thread under operationLock, on interval cycles while
        /// InitDiagSessionOK is false. Returning true marks the session as set up and notifies
        /// every cyclic service.
        /// </summary>
        protected abstract bool initDiagSession(out bool workNecessary);

        /// <summary>
        /// Failure must be signalled by throwing. Each throw counts as one consecutive error toward
        /// TesterPresentMaxErrors.
        /// </summary>
        protected abstract void sendTesterPresentMessage();

        #endregion Abstrakte Methoden

        #region Konstruktor


        /// <exception cref="ODXCommException"/>
        public Advanced_Protocol
            (AS.Logging.AsMessageManager msgMgr, ODXDiagnosticLayer diagLayer, string deviceCode)
            : base(msgMgr, diagLayer, deviceCode)
        {
            // Registers every configurable parameter with its default value. All of them take
            // effect immediately and are read with .V on each use, so changes apply from the next
            // idle cycle.
            this.addComParamDataWrapper(this.ap_IdleThread_CycleTime
                = new ComParamDataWrapper<int>(
                    "IdleThread_CycleTime",
                    ComParamDataWrapperBase.TakeEffectType.Immediately,
                    this, 100));

            this.addComParamDataWrapper(this.ap_IdleThread_DeactTimeout
                = new ComParamDataWrapper<int>(
                    "IdleThread_DeactTimeout",
                    ComParamDataWrapperBase.TakeEffectType.Immediately,
                    this, 10000));

            this.addComParamDataWrapper(this.ap_IdleThread_ConnInitInterval
                = new ComParamDataWrapper<int>(
                    "IdleThread_ConnInitInterval",
                    ComParamDataWrapperBase.TakeEffectType.Immediately,
                    this, 5));

            this.addComParamDataWrapper(this.ap_TesterPresentHandling
                = new ComParamDataWrapper<bool>(
                    "TesterPresentHandling",
                    ComParamDataWrapperBase.TakeEffectType.Immediately,
                    this, false));

            this.addComParamDataWrapper(this.ap_TimeTesterPresent
                = new ComParamDataWrapper<int>(
                    "TimeTesterPresent",
                    ComParamDataWrapperBase.TakeEffectType.Immediately,
                    this, 4000));

            this.addComParamDataWrapper(this.ap_TesterPresentStrictTimeHandling
                = new ComParamDataWrapper<bool>(
                    "TesterPresentStrictTimeHandling",
                    ComParamDataWrapperBase.TakeEffectType.Immediately,
                    this, false));

            this.addComParamDataWrapper(this.ap_TesterPresentMaxErrors
                = new ComParamDataWrapper<int>(
                    "TesterPresentMaxErrors",
                    ComParamDataWrapperBase.TakeEffectType.Immediately,
                    this, 2));

            this.addComParamDataWrapper(this.ap_ReceiveBuffer_AutomClear
                = new ComParamDataWrapper<bool>(
                    "ReceiveBuffer_AutomClear",
                    ComParamDataWrapperBase.TakeEffectType.Immediately,
                    this, true));

            // The two status parameters start as false and are made read-only. From then on they
            // change only through the returned ReadOnlyAccess handles.
            this.addComParamDataWrapper(this.ap_InitDiagSessionOK
                = new ComParamDataWrapper<bool>("InitDiagSessionOK", false));
            this.ap_InitDiagSessionOK_ROA = this.ap_InitDiagSessionOK.setReadOnly();

            this.addComParamDataWrapper(this.ap_TesterPresentOK
                = new ComParamDataWrapper<bool>("TesterPresentOK", false));
            this.ap_TesterPresentOK_ROA = this.ap_TesterPresentOK.setReadOnly();

            this.config_CyclicService_IsSupported();
        }

        #endregion Konstruktor

        #region Aktivierung/Deaktivierung

        /// <exception cref="ODXCommException"/>
        public sealed override bool activate(int msWaitForReady)
        {
            // An already active protocol is not activated again; the call only waits for
            // readiness.
            if (this.Active)
            {
                return this.waitForReady(msWaitForReady);
            }

            // Holding operationLock keeps transceive and receive calls out while activation is in
            // progress.
            lock (this.operationLock)
            {
                #region Lizenz-Prüfung

                // If the license check fails, the error is logged and thrown as code 101 before
                // doActivation runs, so the protocol stays inactive.
                try
                {
                    LicenseChecker.CurrentInstance.checkLicense();
                }
                catch (Exception exc)
                {
                    this.log(AS.Logging.AsMessageCategory.ERROR, "Lizenz-Prüfung: " + exc.Message);
                    throw ODXCommException.Create(
                        exc, this, "Advanced_Protocol", 101, "Lizenz-Prüfung");
                }

                #endregion Lizenz-Prüfung

                #region Protokoll-Aktivierung

                try
                {
                    this.doActivation();
                }
                catch (Exception exc)
                {
                    this.log(AS.Logging.AsMessageCategory.ERROR, "Aktivieren: " + exc.Message);
                    throw ODXCommException.Create(
                        exc, this, "Advanced_Protocol", 102, "Aktivieren");
                }

                #endregion Protokoll-Aktivierung
                // Logs the parameter values of the protocol and its driver once activation has
                // succeeded.
                this.logValuesOfAllComParams();
                this.Driver.logValuesOfAllComParams();

                #region Receive-Event-Handler im Driver anmelden falls noch nicht passiert

                // Subscribes to the driver events only when no handler exists yet. A later
                // activation skips this because the delegate field is already set.
                if (this.tsmRcvTrafficHandler == null)
                {
                    this.tsmRcvTrafficHandler
                        = new TrafficEventHandler(this.driver_OnTraffic_synchron);
                    this.Driver.OnTraffic_synchron += this.tsmRcvTrafficHandler;

                    this.inTrafficHandler
                        = new InTrafficGivenToCallerHandler(this.driver_ReportInTrafficGivenToCaller);
                    this.Driver.ReportInTrafficGivenToCaller += this.inTrafficHandler;
                }

                #endregion Receive-Event-Handler im Driver anmelden falls noch nicht passiert

                // The flag must be true before Start because the loop checks it at once.
                this.idleThread_goOn = true;
                this.idleThread = new Thread(this.idleWorkThread_run);
                this.idleThread.Start();

                // Only Active is set here. Ready follows later, through refreshReady, once the
                // idle thread has set up the session.
                this.setActive_intern(true);
                this.log(AS.Logging.AsMessageCategory.DEBUG, "aktiviert");
            }

            return this.waitForReady(msWaitForReady);
        }

        /// <summary>
        /// Deaktiviert das Protokoll (bezieht sich nicht auf den Driver).
        /// </summary>
        /// <exception cref="ODXCommException"/>
        public sealed override void deactivate()
        {
            // Deactivating an inactive protocol does nothing.
            if (!this.Active)
            {
                return;
            }

            #region Idle-Work-Thread zum Abbruch bringen

            try
            {
                // If the subclass hook throws, the error becomes code 201 and deactivation stops
                // with the thread still running and the protocol still active.
                this.beforeDeactivation();
            }
            catch (Exception exc)
            {
                this.log(AS.Logging.AsMessageCategory.ERROR, "Deaktivieren-Init: " + exc.Message);
                throw ODXCommException.Create(
                    exc, this, "Advanced_Protocol", 201, "Deaktivieren-Init");
            }

            // The loop exits at its next check of this flag. The thread then runs its cleanup,
            // which sets idleThread back to null.
            this.idleThread_goOn = false;

            // Copied to a local because the thread clears the field itself.
            Thread t = this.idleThread;
            if (t != null)
            {
                try
                {
                    // Waits at most IdleThread_DeactTimeout milliseconds.
                    t.Join(this.ap_IdleThread_DeactTimeout.V);
                }
                catch (Exception) { }
            }

            // Reads the field again; still non-null means the thread did not reach the end of its
            // cleanup within the timeout.
            t = this.idleThread;
            if (t != null)
            {
                //Rausschmiss unvermeidlich..........
                this.log(AS.Logging.AsMessageCategory.ERROR,
                    "Deaktivieren: Idle-Thread musste abgebrochen werden");

                try
                {
                    t.Abort();
                }
                catch (Exception) { }
            }

            // The field and both status flags are cleared in every case, so Ready becomes false
            // before afterDeactivation runs.
            this.idleThread = null;
            this.setInitDiagSessionOK(false);
            this.setTesterPresentOK(false);

            #endregion Idle-Work-Thread zum Abbruch bringen

            #region Protokoll-Deaktivierung

            try
            {
                // Active is set to false only when this hook returns without throwing.
                this.afterDeactivation();
            }
            catch (Exception exc)
            {
                this.log(AS.Logging.AsMessageCategory.ERROR, "Deaktivieren: " + exc.Message);
                throw ODXCommException.Create(
                    exc, this, "Advanced_Protocol", 202, "Deaktivieren");
            }

            #endregion Protokoll-Deaktivierung

            this.setActive_intern(false);
            this.log(AS.Logging.AsMessageCategory.DEBUG, "deaktiviert");
        }

        #endregion Aktivierung/Deaktivierung

        #region Driver-Konfiguration

        /// <summary>
        /// Lets the base configure the driver first, then subscribes this protocol's handlers.
        /// </summary>
        protected override void configureDriver()
        {
            base.configureDriver();
            this.configureDriver_ThisProtocol();
        }

        /// <summary>
        /// Creates each delegate on first use and subscribes it to the driver's events on every
        /// call.
        /// </summary>
        private void configureDriver_ThisProtocol()
        {
            #region Receive-Event-Handler im Driver anmelden falls noch nicht passiert

            if (this.tsmRcvTrafficHandler == null)
            {
                this.tsmRcvTrafficHandler
                    = new TrafficEventHandler(this.driver_OnTraffic_synchron);
            }
            this.Driver.OnTraffic_synchron += this.tsmRcvTrafficHandler;

            if (this.inTrafficHandler == null)
            {
                this.inTrafficHandler
                    = new InTrafficGivenToCallerHandler(this.driver_ReportInTrafficGivenToCaller);
            }
            this.Driver.ReportInTrafficGivenToCaller += this.inTrafficHandler;

            #endregion Receive-Event-Handler im Driver anmelden falls noch nicht passiert
        }

        #endregion Driver-Konfiguration

        #region Operationen

        /// <summary>
        /// Under operationLock, resets the base and writes both status flags back to false directly
        /// through the handles, without calling refreshReady.
        /// </summary>
        protected override void reset()
        {
            lock (this.operationLock)
            {
                base.reset();
                this.ap_InitDiagSessionOK_ROA.setWorkValue(false);
                this.ap_TesterPresentOK_ROA.setWorkValue(false);
            }
        }

        /// <exception cref="ODXCommException"/>
        public override ODXTransceiveResult transceive
            (byte[] request, int reqIndex, int reqLength,
            bool expectResponse, bool noFrame,
            uint sourceAddress, uint targetAddress)
        {
            // Errors are returned in the result rather than thrown: a failed checkReady yields a
            // result with code 400.
            ODXTransceiveResult transceiveResult;

            lock (this.operationLock)
            {
                try
                {
                    this.checkReady();
                }
                catch (Exception exc)
                {
                    transceiveResult = new ODXTransceiveResult(request, reqIndex, reqLength);
                    transceiveResult.Error = ODXCommException.Create(
                        exc, this, "Advanced_Protocol", 400, "CheckReady");
                    return transceiveResult;
                }

                // Installs a fresh list so that only the driver traffic of this call is collected,
                // and restores the previous list at the end. This keeps traffic separate when
                // transceive runs nested, for example when a cyclic service calls it from the idle
                // thread, which already holds the reentrant lock.
                List<TrafficInfo> damnedTrafficList = this.tsmRcvTrafficInfos;
                this.tsmRcvTrafficInfos = new List<TrafficInfo>();
                string additionalMessage;
                // Chooses the info text: if either address is set, "NonDiagnostic"; otherwise
                // "native" when noFrame is true; otherwise "Diagnose".
                if (sourceAddress != ADDRESS_NOVALUE || targetAddress != ADDRESS_NOVALUE)
                {
                    additionalMessage = "NonDiagnostic";
                }
                else if (noFrame)
                {
                    additionalMessage = "native";
                }
                else
                {
                    additionalMessage = "Diagnose";
                }

                transceiveResult = this.doTransceive
                    (request, reqIndex, reqLength, expectResponse, noFrame, sourceAddress, targetAddress, additionalMessage);
                // Drops filtered entries. If the result's error is carried by none of the
                // remaining entries, it is reported to the driver as separate traffic.
                this.finishTrafficInfoList(this.tsmRcvTrafficInfos);
                this.reportNotReportedErrorToTrafficMonitor
                    (transceiveResult.Error, this.tsmRcvTrafficInfos, additionalMessage);
                transceiveResult.TrafficInfos = this.tsmRcvTrafficInfos;
                this.tsmRcvTrafficInfos = damnedTrafficList;
            }

            return transceiveResult;
        }

        /// <exception cref="ODXCommException"/>
        public override ODXReceiveResult receive(bool noFrame)
        {
            // Uses the same traffic-list handling as transceive, with code 500 for a failed
            // checkReady and the fixed info text "Diagnose".
            ODXReceiveResult receiveResult;

            lock (this.operationLock)
            {
                try
                {
                    this.checkReady();
                }
                catch (Exception exc)
                {
                    receiveResult = new ODXReceiveResult();
                    receiveResult.Error = ODXCommException.Create(
                        exc, this, "Advanced_Protocol", 500, "CheckReady");
                    return receiveResult;
                }

                List<TrafficInfo> damnedTrafficList = this.tsmRcvTrafficInfos;
                this.tsmRcvTrafficInfos = new List<TrafficInfo>();
                receiveResult = this.doReceive(noFrame, "Diagnose");
                this.finishTrafficInfoList(this.tsmRcvTrafficInfos);
                this.reportNotReportedErrorToTrafficMonitor
                    (receiveResult.Error, this.tsmRcvTrafficInfos, "Diagnose");
                receiveResult.TrafficInfos = this.tsmRcvTrafficInfos;
                this.tsmRcvTrafficInfos = damnedTrafficList;
            }

            return receiveResult;
        }

        #endregion Operationen

        #region IdleWork

        /// <summary>
        /// Idle thread body, started by activate and stopped through idleThread_goOn.
        /// </summary>
        protected virtual void idleWorkThread_run()
        {
            this.log(AS.Logging.AsMessageCategory.TRACE_PROTOCOL_IDLE_WORK, "Idle-Work gestartet");

            // Counts cycles starting from 1 on the first pass; used only for the
            // IdleThread_ConnInitInterval test.
            int cycleNo = 0; //Zyklusnummer
            // Counts consecutive tester-present failures and is reset by a success. While it is
            // non-zero, a message is retried on every cycle.
            int errNo = 0; //Fehleranzahl der letzten Zyklen wegen keiner TesterPresentOK
            DateTime timeLastTesterPresent, timeNow;
            //Letzter Zeitpunkt einer DiagPresentService (nur für "Pure-DiagPresent" benötigt)
            //Möglichst weit in der Vergangenheit initialisieren. Der Wert wird auf "jetzt" gesetzt,
            //sobald ein "erforderliches Pure-DiagPresent" abgesetzt wird.

            {
                // Starts one day in the past so that, in strict mode, the first check already
                // finds a tester-present message due.
                DateTime d = DateTime.Now;
                timeLastTesterPresent = d.AddDays(-1);
            }

            // A failure of the start hook is only logged, and the loop still runs.
            lock (this.operationLock)
            {
                try
                {
                    this.beforeIdleWorkStarts();
                }
                catch (Exception exc)
                {
                    this.log(AS.Logging.AsMessageCategory.ERROR, "BeforeIdleWorkStarts: " + exc.Message);
                }
            }

            // Each cycle does its work inside operationLock and sleeps outside it, so caller
            // operations can run between cycles.
            while (this.idleThread_goOn)
            {
                lock (this.operationLock)
                {
                    // Checked again after taking the lock, because deactivate may have cleared the
                    // flag while this thread was waiting for it.
                    if (!this.idleThread_goOn) break;
                    cycleNo++;

                    if (this.ap_ReceiveBuffer_AutomClear.V)
                    {
                        try
                        {
                            this.clear(true);
                        }
                        catch (Exception) { }
                    }

                    bool connInit = false;
                    // Example: with an interval of 5, setup is tried on cycles 5, 10, 15 and so
                    // on, and only while the session is not set up.
                    if (cycleNo % this.ap_IdleThread_ConnInitInterval.V == 0
                        && !this.ap_InitDiagSessionOK.V)
                    {
                        try
                        {
                            // A setup failure, whether a false result or an exception, leaves
                            // InitDiagSessionOK false, so the next interval cycle tries again.
                            connInit = this.initDiagSession(out this.initDiagSessionWorkNecessary);
                            this.setInitDiagSessionOK(connInit);
                            if (connInit)
                            {
                                lock (this.cyclicService_Lock)
                                {
                                    foreach (CyclicService cs in this.cyclicService_List)
                                    {
                                        cs.commSessionInitialized();
                                    }
                                }
                            }
                        }
                        catch (Exception exc)
                        {
                            this.log(AS.Logging.AsMessageCategory.ERROR, "CheckReadyAndDoConnInit: " + exc.Message);
                        }
                    }

                    // Tester-present messages are sent only while the session is set up and
                    // handling is enabled; otherwise TesterPresentOK is forced to false.
                    if (this.ap_InitDiagSessionOK.V && this.ap_TesterPresentHandling.V)
                    {
                        // A message is sent after an earlier failure, right after a session setup,
                        // or when the elapsed time plus one cycle reaches TimeTesterPresent.
                        // Example: with 4000 ms and a 100 ms cycle, it is sent once 3900 ms have
                        // passed, so the next sleep does not overshoot. The non-short-circuit |
                        // evaluates all operands, while each && still skips its time term when the
                        // mode does not match.
                        if ((errNo > 0) | connInit
                            | (this.ap_TesterPresentStrictTimeHandling.V && ((timeNow = DateTime.Now).Subtract(timeLastTesterPresent).TotalMilliseconds + Convert.ToDouble(this.ap_IdleThread_CycleTime.V) >= Convert.ToDouble(this.ap_TimeTesterPresent.V))) //Bei "StrictTimeHandling" ist TesterPresent früher abzusetzen.
                            | (!this.ap_TesterPresentStrictTimeHandling.V && ((timeNow = DateTime.Now).Subtract(this.timeLastTransmit).TotalMilliseconds + Convert.ToDouble(this.ap_IdleThread_CycleTime.V) >= Convert.ToDouble(this.ap_TimeTesterPresent.V)))
                            )
                        {
                            //TesterPresentService absetzen
                            this.log(AS.Logging.AsMessageCategory.TRACE_PROTOCOL_TESTER_PRESENT, "Transmit TesterPresentMsg...");
                            try
                            {
                                this.sendTesterPresentMessage();
                                this.log(AS.Logging.AsMessageCategory.TRACE_PROTOCOL_TESTER_PRESENT, "TesterPresentMsg OK");
                                // Success records the time used by strict mode, clears the error
                                // count and sets TesterPresentOK.
                                timeLastTesterPresent = DateTime.Now;
                                errNo = 0;
                                this.setTesterPresentOK(true);
                            }
                            catch (Exception exc)
                            {
                                errNo++;
                                this.log(AS.Logging.AsMessageCategory.TRACE_PROTOCOL_TESTER_PRESENT, "TesterPresentMsg NOK (" + exc.Message + ")");
                            }
                            // Once the count exceeds the limit, both flags are cleared, Ready
                            // becomes false, and the next interval cycle sets up the session
                            // again.
                            if (errNo > this.ap_TesterPresentMaxErrors.V)
                            {
                                this.setInitDiagSessionOK(false);
                                this.setTesterPresentOK(false);
                            }
                        }
                    }
                    else
                    {
                        this.setTesterPresentOK(false);
                    }

                    //Cyclic-Services
                    this.cyclicService_process();

                    // A failure of the subclass hook is logged and the loop continues.
                    try
                    {
                        this.doIdleWork();
                    }
                    catch (Exception exc)
                    {
                        this.log(AS.Logging.AsMessageCategory.TRACE_PROTOCOL_IDLE_WORK,
                            "Fehler bei Idle-Work: " + exc.Message);
                    }
                }

                // IdleThread_CycleTime is read on every pass, so a change applies at the next
                // sleep.
                Thread.Sleep(this.ap_IdleThread_CycleTime.V);
            }

            // Runs once after the loop ends, under operationLock.
            lock (this.operationLock)
            {
                try
                {
                    this.afterIdleWorkEnds();
                }
                catch (Exception exc)
                {
                    this.log(AS.Logging.AsMessageCategory.TRACE_PROTOCOL_IDLE_WORK,
                        "Fehler beim Beenden des Idle-Threads: " + exc.Message);
                }

                // An established session is ended before shutdown; a failure is only logged.
                if (this.ap_InitDiagSessionOK.V)
                {
                    //Disconnect, damit beim nächsten Verbindungsaufbau kein InvalidState entsteht
                    try
                    {
                        this.endDiagSession();
                    }
                    catch (Exception exc)
                    {
                        this.log(AS.Logging.AsMessageCategory.TRACE_PROTOCOL_IDLE_WORK,
                            "Fehler beim Disconnect: " + exc.Message);
                    }
                }

                // Both flags are cleared, and idleThread is set to null as the last step;
                // deactivate uses that to tell that the thread finished in time.
                this.setInitDiagSessionOK(false);
                this.setTesterPresentOK(false);
                this.log(AS.Logging.AsMessageCategory.TRACE_PROTOCOL_IDLE_WORK, "Idle-Work beendet");
                this.idleThread = null;
            }
        }

        /// <summary>
        /// Lets a subclass run at most one due NONDIAGNOSTIC cyclic service, for example in the
        /// middle of its own diagnostic work.
        /// </summary>
        protected void cyclicService_processNonDiagMsgsDuringDiagnocstic()
        {
            this.cyclicService_process(true);
        }

        /// <summary>
        /// Walks the cyclic services under cyclicService_Lock and runs each active one that is due.
        /// With justOneNonDiagnosticMsg set, services of any other type are skipped and the walk
        /// stops after the first execution.
        /// </summary>
        private void cyclicService_process(bool justOneNonDiagnosticMsg = false)
        {
            // Does nothing when cyclic services are not supported.
            if (!this.CyclicService_IsSupported)
            {
                return;
            }

            lock (this.cyclicService_Lock)
            {
                foreach (CyclicService cs in this.cyclicService_List)
                {
                    if (!cs.IsActive)
                    {
                        continue;
                    }
                    if (justOneNonDiagnosticMsg && cs.Type != CyclicServiceType.NONDIAGNOSTIC)
                    {
                        continue;
                    }
                    // Whether a service is due is decided by the service itself from the last
                    // transmit time.
                    if (cs.hasToBeExecuted(this.timeLastTransmit))
                    {
                        // When the protocol is not Ready, a due service is not executed but is
                        // told so through reportProtocolNotReady.
                        if (this.Ready)
                        {
                            this.log(AS.Logging.AsMessageCategory.TRACE_PROTOCOL_IDLE_WORK, "Execute " + cs.ToString() + " ...");

                            ODXExecuteResult executeResult;
                            // The time is taken before execution and passed to reportExecution.
                            DateTime at = DateTime.Now;
                            try
                            {
                                // An exception becomes a result carrying an INTERN error with code
                                // 600, so reportExecution is called in every case.
                                executeResult = this.cyclicService_execute(cs);
                            }
                            catch (Exception exc)
                            {
                                executeResult = new ODXExecuteResult();
                                executeResult.setError(new ODXCommException
                                    (ODXErrorCategory.INTERN, this, "Advanced_Protocol", 600, "CyclicService execution",
                                    new object[] { "CyclicService", cs, "Fehler", exc }));
                                this.log(AS.Logging.AsMessageCategory.ERROR, executeResult.Error.ToString());
                            }

                            // Reports the outcome to the service before logging it.
                            cs.reportExecution(at, executeResult);

                            if (executeResult.Error != null)
                            {
                                this.log(AS.Logging.AsMessageCategory.ERROR, cs.ToString() + ": " + executeResult.Error.ToString());
                            }
                            else if (cs.NoResponse)
                            {
                                this.log(AS.Logging.AsMessageCategory.TRACE_PROTOCOL_IDLE_WORK, cs.ToString() + ": OK");
                            }
                            else if (executeResult.ReceivedPDU != null)
                            {
                                this.log(AS.Logging.AsMessageCategory.TRACE_PROTOCOL_IDLE_WORK, cs.ToString() + ": Antwort ("
                                    + executeResult.ReceivedPDU.Length + "): "
                                    + Coder.ByteArrayToHexString(executeResult.ReceivedPDU, " "));
                            }
                            else
                            {
                                this.log(AS.Logging.AsMessageCategory.TRACE_PROTOCOL_IDLE_WORK, cs.ToString() + ": <keine Antwort>");
                            }

                            if (justOneNonDiagnosticMsg)
                            {
                                return;
                            }
                        }
                        else
                        {
                            cs.reportProtocolNotReady();
                        }
                    }
                }
            }
        }

        /// <exception cref="InvalidOperationException"/>
        /// <exception cref="ODXCommException"/>
        /// <returns>
        /// Bei Fehler e.g. wg. disconnected wird KEINE Exception geworfen, sondern result.Error gesetzt
        /// </returns>
        private ODXExecuteResult cyclicService_execute(CyclicService sc)
        {
            // Maps the service type to a call: SERVICE runs the communication service itself.
            // MESSAGE sends framed bytes, NATIVE sends with noFrame set, and NONDIAGNOSTIC passes
            // the service's addresses, which makes transceive use the "NonDiagnostic" info text.
            // Any other type throws NotImplementedException.
            switch (sc.Type)
            {
                case CyclicServiceType.SERVICE:
                    return sc.CommService.execute(sc.NoResponse);

                case CyclicServiceType.MESSAGE:
                    return this.cyclicService_transceive(
                        sc.BytesToSend, sc.NoResponse, false, ADDRESS_NOVALUE, ADDRESS_NOVALUE);

                case CyclicServiceType.NATIVE:
                    return this.cyclicService_transceive(
                        sc.BytesToSend, sc.NoResponse, true, ADDRESS_NOVALUE, ADDRESS_NOVALUE);

                case CyclicServiceType.NONDIAGNOSTIC:
                    return this.cyclicService_transceive(
                        sc.BytesToSend, sc.NoResponse, false, sc.SourceAddress, sc.TargetAddress);

                default:
                    throw new NotImplementedException("für CyclicServiceType " + sc.Type + " ist execute() nicht implementiert");
            }
        }

        /// <exception cref="ODXCommException"/>
        /// <returns>
        /// Bei Fehler e.g. wg. disconnected wird KEINE Exception geworfen, sondern result.Error gesetzt
        /// </returns>
        private ODXExecuteResult cyclicService_transceive(byte[] bytesToSend, bool noResponse, bool noFrame, uint sourceAddress, uint targetAddress)
        {
            // A response is expected unless the service is marked NoResponse.
            return new ODXExecuteResult(this.transceive(bytesToSend, !noResponse, noFrame, sourceAddress, targetAddress));
        }

        /// <summary>
        /// Default is empty; subclasses run work here before deactivate stops the idle thread.
        /// </summary>
        protected virtual void beforeDeactivation() 
        { }

        /// <summary>
        /// Overload for diagnostic traffic: both addresses are passed as ADDRESS_NOVALUE.
        /// </summary>
        protected ODXTransceiveResult doTransceive
            (byte[] request, int reqIndex, int reqLength,
            bool expectResponse, bool noFrame, string infoText)
        {
            return this.doTransceive(request, reqIndex, reqLength,
                expectResponse, noFrame, ADDRESS_NOVALUE, ADDRESS_NOVALUE, infoText);
        }

        /// <summary>
        /// Empty hooks called by the idle thread under operationLock: before the loop, once per
        /// cycle, and after the loop.
        /// </summary>
        protected virtual void beforeIdleWorkStarts() { }
        protected virtual void doIdleWork() { }
        protected virtual void afterIdleWorkEnds() { }

        /// <exception cref="ODXCommException"/>
        protected virtual void endDiagSession() { }

        #endregion IdleWork

        #region Traffic/Receive

        /// <summary>
        /// Incoming traffic from the driver is skipped here; incoming data reaches the list through
        /// driver_ReportInTrafficGivenToCaller instead. All other traffic is appended to the
        /// current list, if one is installed.
        /// </summary>
        protected virtual void driver_OnTraffic_synchron(ComDriver sender, TrafficInfo info)
        {
            if (info.Type == TrafficType.TRAFFIC_IN)
            {
                //Drivermeldungen ignorieren >>> Puffermechanismus der Protokolle...
                return;
            }
            this.addTrafficInfoToList(info, this.tsmRcvTrafficInfos);
        }

        /// <summary>
        /// Appends the incoming traffic the driver reports as handed to the caller; nothing happens
        /// if either list is null.
        /// </summary>
        protected virtual void driver_ReportInTrafficGivenToCaller
            (ComDriver sender, List<TrafficInfo> trafficInfos)
        {
            if (this.tsmRcvTrafficInfos != null && trafficInfos != null)
            {
                this.tsmRcvTrafficInfos.AddRange(trafficInfos);
            }
        }

        /// <summary>
        /// Null-tolerant append used by the traffic handlers.
        /// </summary>
        protected void addTrafficInfoToList(TrafficInfo ti, List<TrafficInfo> tiList)
        {
            if (tiList != null)
            {
                tiList.Add(ti);
            }
        }

        protected void addTrafficInfosToList(List<TrafficInfo> srcList, List<TrafficInfo> dstList)
        {
            if (srcList != null && dstList != null)
            {
                dstList.AddRange(srcList);
            }
        }

        /// <summary>
        /// Removes filtered entries in place and advances the index only past kept entries.
        /// Example: [F, F, A] removes index 0 twice, then keeps A. The list must not be null.
        /// </summary>
        protected void finishTrafficInfoList(List<TrafficInfo> tiList)
        {
            //Alle Meldungen mit FilterInfo == FILTERED aus der Liste entfernen
            int i = 0;
            while (i < tiList.Count)
            {
                if (tiList[i].FilterInfo == TrafficFilterInfo.FILTERED)
                {
                    tiList.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
        }

        /// <summary>
        /// Reports the error only when it is not null and no entry's Error compares equal to it
        /// with ==, so an error is not reported twice.
        /// </summary>
        protected void reportNotReportedErrorToTrafficMonitor(ODXCommException error, List<TrafficInfo> tiList, string additionalMessage)
        {
            if (error == null)
            {
                //Kein Fehler
                return;
            }

            foreach (TrafficInfo ti in tiList)
            {
                if (ti.Error == error)
                {
                    //Fehler ist bereits gemeldet
                    return;
                }
            }

            //Fehler ist noch nicht gemeldet
            this.Driver.reportTraffic(DateTime.Now, TrafficType.ERROR, additionalMessage, error);
        }

        #endregion Traffic/Receive

        #region sonstige Operationen

        /// <exception cref="ODXCommException"/>
        public override void resetDiagSession()
        {
            // Clearing InitDiagSessionOK makes the idle thread set up the session again on its
            // next interval cycle.
            this.setInitDiagSessionOK(false);
            this.setTesterPresentOK(false);
        }

        /// <summary>
        /// Writes the value and recomputes Ready only when the value actually changes.
        /// </summary>
        private void setInitDiagSessionOK(bool initDiagSessionOK)
        {
            if (this.ap_InitDiagSessionOK.V != initDiagSessionOK)
            {
                this.ap_InitDiagSessionOK_ROA.setWorkValue(initDiagSessionOK);
                this.refreshReady();
            }
        }

        /// <summary>
        /// Same pattern as setInitDiagSessionOK, for the tester-present status.
        /// </summary>
        private void setTesterPresentOK(bool testerPresentOK)
        {
            if (this.ap_TesterPresentOK.V != testerPresentOK)
            {
                this.ap_TesterPresentOK_ROA.setWorkValue(testerPresentOK);
                this.refreshReady();
            }
        }

        /// <summary>
        /// Ready = InitDiagSessionOK AND (handling disabled OR TesterPresentOK). Example: with
        /// handling disabled, Ready follows InitDiagSessionOK alone.
        /// </summary>
        private void refreshReady()
        {
            this.setReady_intern(this.ap_InitDiagSessionOK.V 
                && (!this.ap_TesterPresentHandling.V || this.ap_TesterPresentOK.V));
        }

        #endregion sonstige Operationen
    }
}
