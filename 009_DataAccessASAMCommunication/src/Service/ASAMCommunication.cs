/*
 * Connects the application's job handler and telegram store to an ODX/ASAM diagnostic
 * communicator. It loads an ODX database, creates a single communicator for a diagnostic layer and
 * device code, and activates or deactivates it when the job handler's communication state changes.
 * Jobs raise send events on the job handler. The handlers here wait on the link gate, turn the log
 * entry into an ODX service or raw message, send it, and report the sent request and its reply as
 * two cross-linked log entries. Those entries go to the telegram store and are raised again as
 * DiagnosticServiceReceived. The communicator's active, ready, device-code and layer changes are
 * passed on as this class's own events, and a layer change refills the job handler's table of
 * available services. The communicator held in the shared model is the state nearly every member
 * reads, so OpenODXDatabase or CreateCommunicator has to run before sending or interpreting.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using Business.Entities;
using Business.Jobs;
using DataAccess.ASAMCommunication.@interface;
using AS.Logging;
using PelteNix;
using PelteNix.Drivers;
using PelteNix.ODXData;
using static PelteNix.ODXData.ODXDatabase;
using System;
using System.Collections.Generic;

namespace DataAccess.ASAMCommunication.Service
{
    /// <summary>
    /// One instance owns the communication model and registers handlers on the job handler, the
    /// telegram store and the communicator. Those subscriptions are what route work into this
    /// class.
    /// </summary>
    public class ASAMCommunication : IASAMCommunication, IDisposable
    {
        /// <summary>
        /// Shared model holding the ASAM system, the loaded database, the communicator, the service
        /// list and the operation mode. Its PropertyChanged events drive ModelPropertyChanged, and
        /// almost every member reads the communicator from here.
        /// </summary>
        private IODXCommunicationModel odxCommunicationModel;
        /// <summary>
        /// List walked round-robin by BackgroundworkerSendDoWork, with ActivePosition as its
        /// cursor. Assigning it through ServiceList resets that cursor to 0.
        /// </summary>
        private IList<SenderService> serviceListSimulator;
        private Business.Entities.ProtocolType protocolType;
        /// <summary>
        /// Job handler passed to the constructor. It raises the send, baudrate, layer and state
        /// events handled here, and it owns the communication state that CurrentPlayerState and
        /// OnDiagnosticServiceReceived read.
        /// </summary>
        private Business.Jobs.JobHandler GlobalJobHandler;

        /// <summary>
        /// Message Manager for all ASAM Actions
        /// </summary>
        private AsMessageManager msgMgrSystem;

        /// <summary>
        /// Stream to ComParam XML File
        /// </summary>
        private Stream comParamSpec = null;

        /// <summary>
        /// Serves two purposes. It is written to the ErrorRepetitions comparam, and it bounds the
        /// activation loop in ActivateCommunicator, which calls activateCommunication at most 3
        /// times.
        /// </summary>
        private const int errorRepetitions = 3;

        /// <summary>
        /// Backing field for IsCommunicationReadyToStart. Writing through the property also raises
        /// CommunicationReadyToStart, while writing this field directly does not.
        /// </summary>
        private bool isCommunicationReadyToStart;
        /// <summary>
        /// Last NoHeader value written to the KLine comparam. Each request's flag is compared with
        /// it so the comparam is only rewritten when the flag changes. Because it starts false, the
        /// first request with NoHeader true triggers a write.
        /// </summary>
        private bool NoHeader = false;
        // closed while the interface or the layer changes: the send loop's telegrams wait for the new link
        private readonly System.Threading.ManualResetEvent linkChanged = new System.Threading.ManualResetEvent(true);

        /// <summary>
        /// The setter mirrors the value into the job handler, but only once GlobalJobHandler is
        /// assigned. A value set before the handler exists stays local until set again.
        /// </summary>
        public ProtocolType eProtocolType {
            get 
            {
                return this.protocolType;
            }

            set
            {
                this.protocolType = value;
                if (GlobalJobHandler != null)
                {
                    GlobalJobHandler.ProtocolType = value;
                }
            }
        }

        /// <summary>
        /// Device type recorded on every reply entry built by ConvertODXResultToLogEntry.
        /// ChangeDiagnosticLayer also passes it back to SetTransmissionTimingData to restore the
        /// addresses after a layer switch.
        /// </summary>
        public DiagnosticDevice TargetDeviceType { get; set; }

        public ASAMCommunication(JobHandler wJobHandler)
        {
            // Subscribed before the try block, so this handler is already attached even if the
            // rest of the construction fails.
            CommunicatorReadyChanged += OnCommunicationReadyToStart;

            // Any failure in the setup below is rethrown as a generic Exception that keeps the
            // original exception as its inner exception.
            try
            {                
                ActivePosition = 0;
                odxCommunicationModel = new ODXCommunicationModel();
                odxCommunicationModel.PropertyChanged += ModelPropertyChanged;
                // CreateASAMSystem returns null instead of throwing when the system cannot be
                // created. CreateCommunicator(deviceCode) therefore checks ASAMSystem for null
                // before using it.
                odxCommunicationModel.ASAMSystem = CreateASAMSystem();
                odxCommunicationModel.CurrentPlayerState = PlayerState.STOPPED;

                // The store raises JobAdded and JobRemoved. The handlers below translate these
                // into job handler calls and write the created job back into the event argument.
                TelegramDataProvider.Instance.JobAdded += Instance_JobAdded;
                TelegramDataProvider.Instance.JobRemoved += Instance_JobRemoved;

                GlobalJobHandler = wJobHandler;
                // Passes this class's DiagnosticServiceReceived delegate field by reference. The
                // job handler therefore works on the field itself rather than on a snapshot of its
                // current subscribers.
                GlobalJobHandler.AddDiagnosticServiceReceivedHandler(ref DiagnosticServiceReceived); 
                GlobalJobHandler.DiagnosticServiceReadyToSent += GlobalJobHandlerDiagnosticServiceReadyToSent;
                GlobalJobHandler.BaudrateChanged += GlobalJobHandlerBaudrateChanged;
                GlobalJobHandler.TelegrammFreeInputReadyToSent += GlobalJobHanderTelegrammFreeInputReadyToSent;
                GlobalJobHandler.DiagnosticLayerChanged += GlobalJobHandlerDiagnosticLayerChanged;         
                GlobalJobHandler.CommunicationError += GlobalJobHandlerCommunicationError;
                // Started and stopped both go to one handler, which decides what to do by reading
                // the job handler's CommunicationState.
                GlobalJobHandler.CommunicationStarted += GlobalJobHandlerCommunicationChanged;
                GlobalJobHandler.CommunicationStopped += GlobalJobHandlerCommunicationChanged;
               
                // Set after GlobalJobHandler is assigned, so the setter also pushes KLine into the
                // job handler.
                eProtocolType = ProtocolType.KLine;
            }
            catch (Exception e)
            {
                throw new Exception("Constructor couldn't be successfully initialisied.", e);
            }
        }

        /// <summary>
        /// Forwards the job handler's error text to status-bar subscribers through SendText. The
        /// error is not logged here.
        /// </summary>
        void GlobalJobHandlerCommunicationError(object sender, StringEventArgs e)
        {
            SendText(e.Value);
        }

        /// <summary>
        /// When the job handler reports STOPPED, the communicator is deactivated and the layer
        /// reset to the database default. PlayerStateChanged is raised on both start and stop.
        /// </summary>
        void GlobalJobHandlerCommunicationChanged(object sender, EventArgs e)
        {
            if (GlobalJobHandler.CommunicationState == PlayerState.STOPPED)
            {
                this.DeactivateCommunicator();
                // The first protocol in the loaded database's layer container is the default
                // layer, the same one CreateCommunicator(deviceCode) picks. This line needs a
                // loaded database with at least one protocol.
                String diag = odxCommunicationModel.ASAMDatabase.DiagLayerContainer.Protocols[0].ShortName;
                this.ChangeDiagnosticLayer(diag);
            }
            OnPlayerStateChanged();
        }
        private void OnPlayerStateChanged()
        {
            if (PlayerStateChanged != null)
            {
                // Carries the job handler's state as read at the moment of raising, not a value
                // passed in by the caller.
                PlayerStateChanged(this, new PlayerStateEventArgs(this.GlobalJobHandler.CommunicationState));
            }
        }

        /// <summary>
        /// Creates a Communicator and sets Initial Values loaded by a previews session
        /// </summary>
        public void CreateCommunicator(String diagLayer, String deviceCode)
        {
            try
            {
                // The communicator is created and its observers attached only on the first call.
                // Later calls reuse it and only switch the layer and device code, so handlers are
                // not attached twice.
                if (odxCommunicationModel.Communicator == null)
                {
                    odxCommunicationModel.Communicator = odxCommunicationModel.ASAMSystem.createCommunicator();
                    // Every traffic record the communicator produces flows through
                    // OdxCommunicatorOnTrafficSimulator into the telegram store.
                    odxCommunicationModel.Communicator.addTrafficObserver(OdxCommunicatorOnTrafficSimulator);
                    odxCommunicationModel.Communicator.ActiveChanged += OnCommunicatorActiveChanged;
                    odxCommunicationModel.Communicator.DeviceCodeChanged += OnCommunicatorDeviceCodeChanged;
                    odxCommunicationModel.Communicator.DiagLayerChanged += OnCommunicatorDiagLayerChanged;
                    odxCommunicationModel.Communicator.ReadyChanged += OnCommunicatorReadyChanged;
                }

                // Resolves the layer inside the database named by ASAMDatabaseName, so a database
                // must already be set on the model.
                odxCommunicationModel.Communicator.changeDiagnosticLayerAndDeviceCode(odxCommunicationModel.ASAMDatabaseName,
                                                                                      diagLayer,
                                                                                      deviceCode);
            }
            catch (Exception e)
            {
                // Rethrows the caught exception to the caller unchanged in type.
                throw e;
            }
        }

        /// <summary>
        /// Used by OpenODXDatabase. It needs the ASAM system and a loaded database, then opens the
        /// communicator on the database's first protocol layer.
        /// </summary>
        private void CreateCommunicator(String deviceCode)
        {
            if (odxCommunicationModel.ASAMSystem == null)
                throw new NullReferenceException("ASAM System nicht initialisiert.");
            String diagLayer = odxCommunicationModel.ASAMDatabase.DiagLayerContainer.Protocols[0].ShortName;
            this.CreateCommunicator(diagLayer, deviceCode);
        }

        /// <summary>
        /// e.Value may be a JobID name or an AbstractJob. Enum.TryParse also accepts numeric
        /// strings, so "5" parses to JobID 5 even if no member has that value. A matching value is
        /// replaced with whatever AddJob returns, and any other object leaves e.Value unchanged.
        /// </summary>
        private void Instance_JobAdded(object sender, ContainerEventArgs<object> e)
        {
            JobID id;
            if (Enum.TryParse(e.Value.ToString(), out id))
            {
                e.Value = this.GlobalJobHandler.AddJob(id);
                return;
            }

            AbstractJob job = e.Value as AbstractJob;
            if (job == null)
                return;

            e.Value = this.GlobalJobHandler.AddJob(job);
        }

        /// <summary>
        /// Only values whose string form parses as a JobID can be removed. Anything else, including
        /// an AbstractJob instance, raises ArgumentException.
        /// </summary>
        private void Instance_JobRemoved(object sender, ContainerEventArgs<object> e)
        {
            JobID id;
            if (Enum.TryParse(e.Value.ToString(), out id))
                this.GlobalJobHandler.RemoveJob(id);
            else
                throw new ArgumentException("Unkown job id");
        }

        private void GlobalJobHanderTelegrammFreeInputReadyToSent(object sender, TelegrammFreeInputEventArgs e)
        {
            // A free-input telegram must carry a LogEntry; a null one is rejected before the gate
            // is touched.
            if (e.logEntry == null)
            {
                throw new ArgumentNullException("Kein LogEntry für Freie Telegrammeingabe angegeben.");
            }
            // Blocks while ChangeDeviceCode or ChangeDiagnosticLayer holds the gate closed. The
            // telegram is then sent on the new link instead of failing on a half-changed one.
            linkChanged.WaitOne();
            this.SendAndReceiveService(e.logEntry);
        }
        /// <summary>
        /// Tracks block mode on the USB driver. Every baudrate event flips it, and
        /// ActivateCommunicator clears it.
        /// </summary>
        bool IsInBlockmode { get; set; }

        /// <summary>
        /// Device codes containing "USB" switch block mode on the USB driver, and every other
        /// device code sets the baudrate on the KLine driver. The USB branch toggles, so the first
        /// event activates block mode and the next one deactivates it, whatever baudrate that
        /// second event carries. Both branches pause 100 ms before returning to the job handler.
        /// </summary>
        private void GlobalJobHandlerBaudrateChanged(object sender, BaudrateEventArgs e)
        {
            if (CurrentDeviceCode.Contains("USB"))
            {
                // The cast throws InvalidCastException if the protocol's driver is not that driver
                // type. The same holds for the KLine cast below.
                WUSB_Driver driver = (WUSB_Driver)odxCommunicationModel.Communicator.Protocol.Driver;
               
                if (IsInBlockmode)
                {
                    driver.wBus_deactivateBlockMode();
                }
                else
                {
                    // Old and new block mode pass different fixed arguments along with the
                    // baudrate. Convert.ToUInt16 throws OverflowException for a negative baudrate
                    // or one above 65535.
                    if (e.Value.IsOldBlockMode)
                        driver.wBus_activateBlockMode(3, 0x02, Convert.ToUInt16(e.Value.Baudrate));
                    else
                        driver.wBus_activateBlockMode(4, 0, Convert.ToUInt16(e.Value.Baudrate));
                }               
                IsInBlockmode = !IsInBlockmode;
                System.Threading.Thread.Sleep(100);
                
                return;
            }
            KLine_Driver kDriver = ((KLine_Driver)odxCommunicationModel.Communicator.Protocol.Driver);
            kDriver.Baudrate = e.Value.Baudrate;
            System.Threading.Thread.Sleep(100);
        }

        /// <summary>
        /// The job handler sends a layer number, which is turned into a layer name: 3 becomes
        /// "WBUS_3". The layer is only changed when the name differs, which avoids a needless
        /// deactivate and reactivate of the communicator.
        /// </summary>
        private void GlobalJobHandlerDiagnosticLayerChanged(object sender, IntEventArgs e)
        {
            String newDiagLayerName = "WBUS_" + e.Value;
            if (CurrentDiagLayerName != newDiagLayerName)
            {
                 ChangeDiagnosticLayer(newDiagLayerName);
            }
        }

        public bool IsCommunicationReadyToStart
        {
            get { return isCommunicationReadyToStart; }
            // Raises CommunicationReadyToStart on every assignment, even when the value has not
            // changed.
            set
            {
                isCommunicationReadyToStart = value;
                OnCommunicationReadyToStart(value);
            }
        }

        public bool IsCommunicatorActive
        {
            // Returns false instead of throwing when no communicator exists. IsCommunicatorReady
            // below does the same.
            get { return odxCommunicationModel.Communicator != null && odxCommunicationModel.Communicator.Active; }
        }

        public DeviceServiceList GetServiceList()
        {
            return odxCommunicationModel.ListOfServices;
        }

        public DeviceServiceList CurrentServiceList
        {
            // Write-only. ModelPropertyChanged copies the list to the job handler when the model
            // reports a SERVICELIST change.
            set
            {
                odxCommunicationModel.ListOfServices = value;
            }
        }

        public bool IsCommunicatorReady
        {
            get { return odxCommunicationModel.Communicator != null && odxCommunicationModel.Communicator.Ready; }
        }

        public event EventHandler<EventArgs> ODXDatabaseAdded;
        public event EventHandler<ASAMDatabaseErrorsEventArgs> ODXDatabaseErrors;
        public event EventHandler<EventArgs> ODXDatabaseRemoved;
        public event EventHandler<BoolEventArgs> CommunicatorActiveChanged;
        public event EventHandler<BoolEventArgs> CommunicatorReadyChanged;
        public event EventHandler<BoolEventArgs> CommunicationReadyToStart;
        public event EventHandler<StringEventArgs> DeviceCodeChanged;
        public event EventHandler<StringEventArgs> DiagnosticLayerChanged;
        public event EventHandler<PlayerStateEventArgs> PlayerStateChanged;
        public event EventHandler<StatusBarTextChangedEventArgs> StatusBarTextChanged;
        public event EventHandler<DiagnosticServiceHandledEventArgs> DiagnosticServiceHandled;
        public event EventHandler<ExceptionEventArgs> ErrorLoadingOdxDatabase;
        public event EventHandler<TrafficMonitorEventArgs> TrafficChanged;
        public event EventHandler<DiagnosticServiceEventArgs> DiagnosticServiceReceived;
        public event EventHandler ConvertionError; 


        /// <summary>
        /// Index into ServiceList of the next service for the send worker. It wraps to 0 after the
        /// last entry and is reset to 0 whenever the list is replaced.
        /// </summary>
        public int ActivePosition { get; set; }

        /// <summary>
        /// returns the registered Sender Service list
        /// </summary>
        public IList<SenderService> ServiceList
        {
            get { return serviceListSimulator; }
            set
            {
                serviceListSimulator = value;
                ActivePosition = 0;
            }
        }
        /// <summary>
        /// Returns at once if the communicator is already active. Otherwise it writes
        /// protocol-specific comparams, turns tester-present handling off and tries to activate up
        /// to errorRepetitions times with a 2000 timeout each. Every exception, including a missing
        /// communicator or a failed activation, is logged here and never reaches the caller.
        /// </summary>
        public void ActivateCommunicator()
        {
            try
            {
                if (odxCommunicationModel.Communicator.Active)
                    return;
                

                bool success = false;
                int errorflag = 0;

                switch (eProtocolType)
                {
                        case ProtocolType.WBus:                             

                             // WBus: empties the init-session request and sets T1 to 30. For
                             // StdRS232 device codes the driver receive delay becomes 75; under
                             // KLine below it is 300. Other protocol types skip these settings.
                             odxCommunicationModel.Communicator.getProtComParamInfo("InitDiagSessionRequest").WorkValue = string.Empty;

                      
                            odxCommunicationModel.Communicator.getProtComParamInfo("T1").WorkValue = (Int32)30;
                            if (odxCommunicationModel.Communicator.DeviceCode.Contains("StdRS232"))
                            {
                                odxCommunicationModel.Communicator.Protocol.Driver.setComParamWorkValue("DriverReceiveDelay",
                                                                                                        75, false);
                            }
                            break;

                        case ProtocolType.KLine:

                            if (odxCommunicationModel.Communicator.DeviceCode.Contains("StdRS232"))
                            {
                                odxCommunicationModel.Communicator.Protocol.Driver.setComParamWorkValue("DriverReceiveDelay",
                                                                                                        300, false);
                              
                            }
                            break;
                }

                // Written for every protocol type before activation, so retries run with
                // tester-present handling off.
                odxCommunicationModel.Communicator.getProtComParamInfo("TesterPresentHandling").WorkValue = false;
                odxCommunicationModel.Communicator.getProtComParamInfo("ErrorRepetitions").WorkValue = errorRepetitions;
                // errorflag is tested before it is incremented. After three failures it holds 3,
                // the next test 3 < 3 is false, and the loop stops, so activateCommunication runs
                // at most three times.
                while (!success && errorflag++ < errorRepetitions)
                {
                    success = odxCommunicationModel.Communicator.activateCommunication(2000);
                }

                if (!success)
                    throw new WarningException("Communicator not activated");

                // Clears the block-mode flag on a fresh activation, so the next USB baudrate event
                // activates block mode rather than deactivating it.
                if (IsInBlockmode)
                {
                    IsInBlockmode = !IsInBlockmode;
                }
            }
            catch (Exception e)
            {
                GlobalDataProvider.Instance.AddLogMessage(this, LoggingCategory.ERROR, "Fehler beim Aktivieren des Kommunikators." + e.StackTrace);
            }
        }

        /// <summary>
        /// Requests are converted and sent. A reply whose interval is Telegramm is not sent but
        /// reported at once, after its parameters are rebuilt from the stored bytes when it is a
        /// reply-type entry. Other replies are sent through the ODX path with their own NoHeader
        /// flag. Every branch waits on the link gate first.
        /// </summary>
        private void GlobalJobHandlerDiagnosticServiceReadyToSent(object sender, DiagnosticServiceEventArgs e)
        {
            linkChanged.WaitOne();
            switch (e.DiagnosticService.Interpretation)
            {
                case ServiceInterpretation.Request:
                    this.SendAndReceiveService(e.DiagnosticService);
                    break;
                case ServiceInterpretation.Reply:
                    if (e.DiagnosticService.SendIntervall == ServiceSendIntervall.Telegramm)
                    // reply was already received, notify handler
                    {
                        // Only ExpInfo, Reply and ExpInfoError entries get their Parameters
                        // recomputed. Entries of any other type are forwarded with the parameters
                        // they already carry.
                        if (e.DiagnosticService.ProtocolType == ProtocolServiceType.ExpInfo ||
                            e.DiagnosticService.ProtocolType == ProtocolServiceType.Reply ||
                            e.DiagnosticService.ProtocolType == ProtocolServiceType.ExpInfoError)
                        {
                            e.DiagnosticService.Parameters = this.InterpreteResponseMsg(e.DiagnosticService.ShortName,
                                                                                        e.DiagnosticService.ServiceMsg);
                        }
                        this.OnDiagnosticServiceReceived(e.DiagnosticService);
                    
                    }
                    else
                        SendAndReceiveService(e.DiagnosticService, e.DiagnosticService.NoHeader);
                    break;
            }
        }

        /// <summary>
        /// Safe to call without a communicator and does nothing when it is inactive. Failures are
        /// logged instead of thrown, which lets OpenODXDatabase and Dispose call it
        /// unconditionally.
        /// </summary>
        public void DeactivateCommunicator()
        {
            try
            {
                if (odxCommunicationModel.Communicator != null && odxCommunicationModel.Communicator.Active)
                    odxCommunicationModel.Communicator.deactivateCommunication();
            }
            catch(Exception e)
            {
                GlobalDataProvider.Instance.AddLogMessage(this, LoggingCategory.ERROR, "Fehler beim Deaktivieren des Kommunikators." + e.StackTrace);
            }
        }

        /// <summary>
        /// True when the read result has any errors, unavailable layers, unavailable services or
        /// warnings. It is false when no database is loaded, and ModelPropertyChanged uses it to
        /// decide whether to raise ODXDatabaseErrors.
        /// </summary>
        public bool HasODXDatabaseErrors
        {
            get
            {
                bool returnvalue = false;

                if (odxCommunicationModel.ASAMDatabase != null)
                {
                    returnvalue =
                        odxCommunicationModel.ASAMDatabase.ReadResult.Errors.Count > 0 ||
                        odxCommunicationModel.ASAMDatabase.ReadResult.UnavailableLayers.Count > 0 ||
                        odxCommunicationModel.ASAMDatabase.ReadResult.UnavailableServices.Count > 0 ||
                        odxCommunicationModel.ASAMDatabase.ReadResult.Warnings.Count > 0;
                }

                return returnvalue;
            }
        }

        /// <summary>
        /// Method to check if a given pdu is a request.
        /// </summary>
        /// <param name="pdu">Collection with the pdu.</param>
        /// <returns>Return if the pdu is a request.</returns>
        public bool IsRequest(byte[] pdu)
        {
            // Throws NullReferenceException without a communicator. Otherwise it returns true only
            // when the interpreter classifies the PDU as REQUEST, so positive and negative
            // responses both return false.
            bool returnValue = false;

            if (odxCommunicationModel.Communicator != null)
            {
                IntertreterResult result = odxCommunicationModel.Communicator.interpreteAnyMsg(pdu);
                if (result.RequestResponse.Type == RequestResponseType.REQUEST)
                {
                    returnValue = true;
                }
                else
                {
                    returnValue = false;
                }
            }
            else
            {
                throw new NullReferenceException("Der Kommunikator ist nicht initialisiert!");
            }

            return returnValue;

        }

        /// <summary>
        /// Method to check if a given pdu can be interpreted without error.
        /// </summary>
        /// <param name="pdu">Collection with the pdu.</param>
        /// <param name="errorDespription">Error message of the interpretation, if any.</param>
        /// <returns>Return if the pdu is conformant.</returns>
        public bool IsOdxConformant(byte[] pdu, out string errorDespription)
        {
            // The result is true exactly when interpretation produced no Error. In that case
            // errorDespription stays an empty string; otherwise it carries the error's message.
            bool returnValue = true;
            errorDespription = string.Empty;

            if (odxCommunicationModel.Communicator != null)
            {
                IntertreterResult result = odxCommunicationModel.Communicator.interpreteAnyMsg(pdu);
                returnValue = result.Error == null;
                if (result.Error != null)
                {
                    errorDespription = result.Error.Message;
                }
            }
            else
            {
                throw new NullReferenceException("Der Kommunikator ist nicht initialisiert!");
            }

            return returnValue;
        }
      
        public DbReadResult GetODXDatabaseErrors()
        {
            // Returns null when no database is loaded, and so does GetDiagLayerContainer below, so
            // callers must handle null instead of an exception.
            return odxCommunicationModel.ASAMDatabase == null ? null : odxCommunicationModel.ASAMDatabase.ReadResult;
        }

        public ODXDiagLayerContainer GetDiagLayerContainer()
        {
            return odxCommunicationModel.ASAMDatabase == null ? null : odxCommunicationModel.ASAMDatabase.DiagLayerContainer;
        }

        public string ODXDatabasePath
        {
            get { return odxCommunicationModel.ASAMDatabasePath; }
        }

        public bool IsEchoResponseActive
        {
            get { return odxCommunicationModel.IsEchoResponseActive; }
            set { odxCommunicationModel.IsEchoResponseActive = value; }
        }

        public string CurrentDiagLayerName
        {
            get
            {
                // Empty string without a communicator. ChangeDeviceCode passes this value back to
                // keep the current layer while switching devices.
                if (odxCommunicationModel.Communicator != null)
                    return odxCommunicationModel.Communicator.DiagLayerName;
                return string.Empty;
            }
        }

        public IntertreterResult InterpretService(byte[] byteArray)
        {
            // Checks its argument and the communicator before delegating, so callers get
            // ArgumentNullException or NullReferenceException with a message instead of a failure
            // inside the interpreter.
            if (byteArray == null)
            {
                throw new ArgumentNullException("byteArray");
            }

            if (odxCommunicationModel.Communicator == null)
            {
                throw new NullReferenceException("Es ist kein Kommunikator initialisiert.");
            }

            return odxCommunicationModel.Communicator.interpreteAnyMsg(byteArray);
        }

        /// <summary>
        /// Traffic observer attached in CreateCommunicator. Null arguments throw, and the record is
        /// stored only while at least one TrafficChanged subscriber exists. Any exception from the
        /// store is swallowed and never returns to the communicator.
        /// </summary>
        private void OdxCommunicatorOnTrafficSimulator(ComDriver sender, TrafficInfo info)
        {
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            if (TrafficChanged != null)
            {
                try
                {
                    TelegramDataProvider.Instance.Add(info);
                }
                catch (Exception)
                {
                }
            }
        }

        private XmlDocument convertStreamToXmlDocument(String name, out String result)
        {
            // Passed as the ComParamSpecLoadHandler in OpenODXDatabase. It ignores the requested
            // name except to hand it back through result, and always loads the stream held in the
            // comParamSpec field, which must be assigned before addDatabase calls it. XmlResolver
            // is null so that references to external resources in the XML are not resolved.
            XmlDocument configDocument = new XmlDocument();
            configDocument.XmlResolver = null;
            configDocument.Load(this.comParamSpec);
            result = name;
            return configDocument;
        }

        /// <summary>
        /// Load the ODX database to Communicator.
        /// </summary>
        public void OpenODXDatabase(String databasePath, String deviceCode, Stream database = null, Stream comParamSpec = null)
        {
            DeactivateCommunicator();
            // When both streams are given, the full databasePath is the name. Otherwise only the
            // file name without extension is used, so "odx/unit.pdx" is registered as "unit".
            var databaseName = database != null && comParamSpec != null ? databasePath : Path.GetFileNameWithoutExtension(databasePath);
            // Find returns null when no registered name matches, which selects the add branch
            // below.
            var databaseFound = odxCommunicationModel.ASAMSystem.getDatabaseNames().Find(p => p == databaseName);

            if (databaseFound == null)
            {
                // If only one of the two streams is supplied, the database is loaded from the path
                // as though neither was given.
                if (database == null || comParamSpec == null)
                    odxCommunicationModel.ASAMDatabase = odxCommunicationModel.ASAMSystem.addDatabase(databaseName, databasePath);
                else
                {
                    // Stored before addDatabase runs, because convertStreamToXmlDocument reads
                    // this field when the library asks for the comparam spec.
                    this.comParamSpec = comParamSpec;
                    ComParamSpecLoadHandler handler = new ComParamSpecLoadHandler(convertStreamToXmlDocument);
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(database);
                    odxCommunicationModel.ASAMDatabase = odxCommunicationModel.ASAMSystem.addDatabase(databasePath, doc, databasePath, handler);
                }
            }
            else
            {
                // A database already registered under this name is reused, and any streams passed
                // in are ignored.
                odxCommunicationModel.ASAMDatabase = odxCommunicationModel.ASAMSystem.getDatabase(databaseFound);
            }

            CreateCommunicator(deviceCode);
            this.IsCommunicationReadyToStart = true;
        }

        public string CurrentDeviceCode
        {
            get
            {
                if (odxCommunicationModel.Communicator == null)
                    return string.Empty;
                return odxCommunicationModel.Communicator.DeviceCode;
            }
        }

        /// <summary>
        /// Builds the named service and interprets msg as its response. Any failure, such as an
        /// unknown service name or no communicator, yields an empty list, so callers cannot tell a
        /// failure from a reply without parameters.
        /// </summary>
        public List<LogEntryParameter> InterpreteResponseMsg(string serviceName, byte[] msg)
        {
            try
            {
                IntertreterResult result = this.odxCommunicationModel.Communicator.createCommService(serviceName).
                                                                                                    interpreteResponseMsg(msg);
                return ConvertODXParameterListToLogEntryParameterList(result.Values);
            }
            catch
            {
                return new List<LogEntryParameter>();
            }
        }

        /// <summary>
        /// Creates the service by short name and sets each parameter according to its value type:
        /// physical, coded, raw or byte array. Parameters of any other value type are skipped. On
        /// failure it reports a job message and raises ConvertionError, then returns whatever was
        /// built: null if createCommService failed, otherwise a partly filled service.
        /// </summary>
        public ODXCommService ConvertLogEntryToODXService(LogEntry logEntry)
        {
            ODXCommService commService = null;
            try
            {
                commService = odxCommunicationModel.Communicator.createCommService(logEntry.ShortName);

                logEntry.Parameters.ForEach(p =>
                {
                    if (p.ShortNameValueType == LogEntryParameter.ValueType.Physiacal)
                    {
                        commService.addSetPhysicalParam(p.ShortName, p.ShortNameValue);
                    }
                    else if (p.ShortNameValueType == LogEntryParameter.ValueType.Coded)
                    {
                        commService.addSetCodedParam(p.ShortName, p.ShortNameValue);
                    }
                    else if (p.ShortNameValueType == LogEntryParameter.ValueType.Raw)
                    {
                        commService.addSetRawParam(p.ShortName, p.ShortNameValue);
                    }
                    else if (p.ShortNameValueType == LogEntryParameter.ValueType.ByteArray)
                    {
                        // A byte-array parameter passes CodedValue cast to byte[], so a non-array
                        // CodedValue throws InvalidCastException and ends in the catch below.
                        commService.addSetCodedParam_ByteArray(p.ShortName, (byte[])p.CodedValue);
                    }
                });

                // The request message is built inside the try, so any encoding error from the
                // parameters set above is caught and reported here rather than later during
                // sending.
                commService.getRequestMsg();
            }
            catch(Exception ex)
            {
                SentInfoMessage(new Exception("Error on Converting an ODX Service!", ex));
                if (this.ConvertionError != null)
                {
                    this.ConvertionError(this, new EventArgs());
                }
            }
            return commService;
        }

        /// <summary>
        /// Sends the entry's raw ServiceMsg with source and target addresses temporarily taken from
        /// the entry's SourceType and DeviceType. It then reports a Data copy of the request and,
        /// through DoRequest, the reply. Any exception stops communication through
        /// DeactivateCommunication and reports a job message.
        /// </summary>
        public void SendAndReceiveService(LogEntry entry)
        {
            if (entry == null)
                throw new NullReferenceException("Zu Sendendes Objekt ist nicht Referenziert!");

            if (odxCommunicationModel.Communicator == null)
                throw new NullReferenceException("Kommunikator ist nicht initialisiert!");
            try
            {
                // The (byte) cast unboxes the comparam value, so it only works when WorkValue
                // holds a boxed byte; any other type throws InvalidCastException.
                byte originalSourceAddress = (byte)(odxCommunicationModel.Communicator.getProtComParamInfo("SourceAddress").WorkValue);
                byte originalTargetAddress = (byte)(odxCommunicationModel.Communicator.getProtComParamInfo("TargetAddress").WorkValue);

                // GetTransmissionTimingData returns null for a device type absent from the timing
                // list. Reading Address then throws, and the catch stops the communication.
                odxCommunicationModel.Communicator.getProtComParamInfo("SourceAddress").WorkValue =
                    GetTransmissionTimingData(entry.SourceType).Address;
                odxCommunicationModel.Communicator.getProtComParamInfo("TargetAddress").WorkValue =
                    GetTransmissionTimingData(entry.DeviceType).Address;

                odxCommunicationModel.Communicator.clear();
                ODXExecuteResult result = odxCommunicationModel.Communicator.sendMessage(entry.ServiceMsg, false);

                // The deep copy keeps the caller's entry unchanged while the copy gets the sent
                // bytes and traffic times.
                var request = DeepCopy<LogEntry>.Clone(entry);

                request.ProtocolType = ProtocolServiceType.Data;

                request.ServiceMsg = result.SentMsg;
                request.ServicePDU = result.SentPDU;

                // Nothing is reported when the result has no traffic list, neither the request nor
                // a reply.
                if (result.TrafficInfos != null)
                {
                    if (result.TrafficInfos.Count > 0)
                    {
                        // The first traffic record times the request. DoRequest later takes the
                        // reply time from the last record.
                        request.AbsTime = result.TrafficInfos[0].TimeSinceStart;
                        request.DiffTime = result.TrafficInfos[0].TimeSinceLastMsg;
                        request.Timestamp = result.TrafficInfos[0].Time;
                    }

                    this.OnDiagnosticServiceReceived(request);

                    this.DoRequest(request, result, true);
                }

                odxCommunicationModel.Communicator.getProtComParamInfo("SourceAddress").WorkValue = originalSourceAddress;
                odxCommunicationModel.Communicator.getProtComParamInfo("TargetAddress").WorkValue = originalTargetAddress;
            }
            catch(Exception ex)
            {
                // Goes through SetPlayerState(STOPPED), which only sets the job handler's state.
                // It is not DeactivateCommunicator.
                DeactivateCommunication();
                SentInfoMessage(new Exception("Fehler beim Senden oder Empfangen!", ex));
            }
        }

        /// <summary>
        /// Builds an ODX service from the entry's parameters, sends it either raw or with response
        /// interpretation, and reports the request and its reply. A NullReferenceException is only
        /// reported, while any other exception also stops communication.
        /// </summary>
        public void SendAndReceiveService(LogEntry request, bool noFrame)
        {
            if (request == null)
                throw new NullReferenceException("Zu Sendendes Objekt ist nicht Referenziert!");

            try
            {
                // The NoHeader comparam is written only on KLine and only when the request's flag
                // differs from the cached one, so repeated requests with the same flag do not
                // touch it.
                if (eProtocolType == ProtocolType.KLine && NoHeader != request.NoHeader)
                {
                    this.odxCommunicationModel.Communicator.getProtComParamInfo("NoHeader").WorkValue = request.NoHeader;
                    NoHeader = request.NoHeader;
                }

                // May return null when conversion failed. The getRequestMsg call below then throws
                // NullReferenceException, which ends in the report-only catch, so communication
                // keeps running.
                ODXCommService odxRequest = this.ConvertLogEntryToODXService(request);

                var requestLogEntry = DeepCopy<LogEntry>.Clone(request);
                requestLogEntry.ProtocolType = ProtocolServiceType.Data;
                requestLogEntry.ServiceMsg = odxRequest.getRequestMsg();

                ODXExecuteResult result = null;
                // send message
                try

                {
                    // SkipResponseInterpretation sends the encoded bytes through the raw path.
                    // Otherwise execute sends them and interprets the response through ODX, which
                    // fills the received values that ConvertODXResultToLogEntry reads.
                    if (request.SkipResponseInterpretation)
                    {
                        result = this.odxCommunicationModel.Communicator.sendMessage(odxRequest.getRequestMsg(), false);
                    }
                    else
                    {
                        result = odxRequest.execute();
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }

                // fill LogEntries
                if (result.TrafficInfos != null)
                {
                    if (result.TrafficInfos.Count > 0)
                    {
                        // When the first traffic record is not a transmit, the request is timed
                        // from the first transmit record that has bytes. If no such record exists,
                        // Find returns null and the NullReferenceException catch reports the
                        // error.
                        if (result.TrafficInfos[0].Type != TrafficType.Tx)
                        {
                            requestLogEntry.AbsTime =
                                result.TrafficInfos.Find(traffic => traffic.Type == TrafficType.Tx && traffic.Bytes.Length > 0).TimeSinceStart;
                            requestLogEntry.DiffTime =
                                result.TrafficInfos.Find(traffic => traffic.Type == TrafficType.Tx && traffic.Bytes.Length > 0).TimeSinceLastMsg;
                            requestLogEntry.Timestamp =
                                result.TrafficInfos.Find(traffic => traffic.Type == TrafficType.Tx && traffic.Bytes.Length > 0).Time;
                        }
                        else
                        {
                            requestLogEntry.AbsTime = result.TrafficInfos[0].TimeSinceStart;
                            requestLogEntry.DiffTime = result.TrafficInfos[0].TimeSinceLastMsg;
                            requestLogEntry.Timestamp = result.TrafficInfos[0].Time;
                        }
                    }
                }
                else
                {
                    // Without traffic records the request is stamped with local time, and the
                    // AbsTime and DiffTime values copied from the original are kept.
                    requestLogEntry.Timestamp = DateTime.Now;
                }
                requestLogEntry.ServicePDU = result.SentPDU;
                // Each parameter gets its entry's timestamp as an OLE Automation date: a double
                // counting days, with the fraction holding the time of day. This links the
                // parameters to their entry. DoRequest does the same for the reply.
                requestLogEntry.Parameters.ForEach(p=>p.LogEntryID = requestLogEntry.Timestamp.ToOADate());

                OnDiagnosticServiceReceived(requestLogEntry);

                this.DoRequest(requestLogEntry, result);
            }
            catch (NullReferenceException ex)
            {
                SentInfoMessage(new Exception("Fehler beim Senden oder Empfangen!", ex));
            }
            catch(Exception ex)
            {
                SentInfoMessage(new Exception("Fehler beim Senden oder Empfangen!", ex));
                DeactivateCommunication();
            }
        }

        /// <summary>
        /// Builds the reply entry from the ODX result, copies the request's name, interval, job
        /// GUID and job ID onto it, and links the reply back to its request. It then reports the
        /// reply. ShowResponse is only copied when doResponse is true, which only the raw-send
        /// overload passes.
        /// </summary>
        private void DoRequest(LogEntry requestLogEntry, ODXExecuteResult svcRes, bool doResponse = false)
        {
            requestLogEntry.ReferenceLogEntry = ConvertODXResultToLogEntry(svcRes, requestLogEntry.ServiceShortName);
            requestLogEntry.ReferenceLogEntry.ShortName = requestLogEntry.ShortName;
            requestLogEntry.ReferenceLogEntry.SendIntervall = requestLogEntry.SendIntervall;
            requestLogEntry.ReferenceLogEntry.JobGUID = requestLogEntry.JobGUID;
            requestLogEntry.ReferenceLogEntry.JobID = requestLogEntry.JobID;
            // the answer refers to its request, whose parameters the jobs read again
            requestLogEntry.ReferenceLogEntry.ReferenceLogEntry = requestLogEntry;

            if (doResponse)
            {
                requestLogEntry.ReferenceLogEntry.ShowResponse = requestLogEntry.ShowResponse;
            }

            if (svcRes.TrafficInfos != null)
            {
                // More than one traffic record, or an error, means a response or timeout was
                // observed, so the reply is timed from the last record. For records [Tx, Rx] that
                // is the Rx. With exactly one record and no error, the reply keeps the times of a
                // freshly built entry.
                if (svcRes.TrafficInfos.Count > 1 || svcRes.Error != null)
                // response is available, set timestamp again
                {
                    requestLogEntry.ReferenceLogEntry.AbsTime =
                        svcRes.TrafficInfos[svcRes.TrafficInfos.Count - 1].TimeSinceStart;
                    requestLogEntry.ReferenceLogEntry.DiffTime =
                        svcRes.TrafficInfos[svcRes.TrafficInfos.Count - 1].TimeSinceLastMsg;
                    requestLogEntry.ReferenceLogEntry.Timestamp =
                        svcRes.TrafficInfos[svcRes.TrafficInfos.Count - 1].Time;
                }
            }
            else
            {
                requestLogEntry.ReferenceLogEntry.Timestamp = DateTime.Now;
            }

            // The reply's parameters are keyed by the reply's own timestamp, not the request's, so
            // request and reply parameters remain distinguishable.
            requestLogEntry.ReferenceLogEntry.Parameters.ForEach(p => p.LogEntryID = requestLogEntry.ReferenceLogEntry.Timestamp.ToOADate());
            
            // Reported after the request, so consumers always see a request before its reply.
            OnDiagnosticServiceReceived(requestLogEntry.ReferenceLogEntry);
        }

        /// <summary>
        /// Looks up timing for the target device and for the flash adapter; a missing entry for
        /// either throws. In HostSim mode the target address is the device and the source is the
        /// adapter, and every other mode swaps them. T2 and T3 always come from the adapter's
        /// RetryEndurance and WaitEndurance.
        /// </summary>
        public void SetTransmissionTimingData(DiagnosticDevice deviceType)
        {
            TargetDeviceType = deviceType;
            TransmissionTimingData = GetTransmissionTimingData(deviceType);
            TimingData diagDevTiming = GetTransmissionTimingData(DiagnosticDevice.FLASH_ADAPTER);
            if (TransmissionTimingData == null || diagDevTiming == null)
            {
                throw new ArgumentNullException("Timingdaten für den DeviceType " + deviceType.ToString() + " oder " +
                                                DiagnosticDevice.FLASH_ADAPTER.ToString() + " konnten nicht gefunden werden");
            }

            byte targetAddress = TransmissionTimingData.Address;
            byte senderAddress = diagDevTiming.Address;

            // The swap means the communicator talks as the device in HostSim and as the adapter
            // otherwise.
            switch (odxCommunicationModel.OperationalMode)
            {
                   case AsamOperationMode.HostSim:
                            odxCommunicationModel.Communicator.getProtComParamInfo("TargetAddress").WorkValue = targetAddress;
                            odxCommunicationModel.Communicator.getProtComParamInfo("SourceAddress").WorkValue = senderAddress;
                            break;

                     default:
                           odxCommunicationModel.Communicator.getProtComParamInfo("TargetAddress").WorkValue = senderAddress;
                           odxCommunicationModel.Communicator.getProtComParamInfo("SourceAddress").WorkValue = targetAddress;
                        
                    break;
            }

            odxCommunicationModel.Communicator.getProtComParamInfo("T2").WorkValue =
                GetTransmissionTimingData(DiagnosticDevice.FLASH_ADAPTER).RetryEndurance;
            odxCommunicationModel.Communicator.getProtComParamInfo("T3").WorkValue =
                GetTransmissionTimingData(DiagnosticDevice.FLASH_ADAPTER).WaitEndurance;         
        }

        private LogEntry ConvertODXResultToLogEntry(ODXExecuteResult result, String serviceShortName)
        {
            // Reply entry: parameters come from the received values, and the PDU and message come
            // from the received bytes. DeviceType is the current TargetDeviceType.
            LogEntry logEntry = new LogEntry
                                    {
                                        ServiceShortName = serviceShortName,
                                        DeviceType = TargetDeviceType,
                                        Parameters = ConvertODXParameterListToLogEntryParameterList(result.ReceivedValues),
                                        ServicePDU = result.ReceivedPDU,
                                        ServiceMsg = result.ReceivedMsg
                                    };
            // An error with a received PDU gives ExpInfoError, and an error with nothing received
            // gives SessionTimeout. Without an error, a positive response gives Reply and a
            // negative one NegativeResponse. Any other definition, or none at all, gives ExpInfo.
            if (result.Error != null)
            {
                // The library's error text is passed through the translation service before it
                // becomes the entry's message.
                logEntry.Message =
                    Business.MultiLanguage.Translate.TranslateString(result.Error.Message);

                if (result.ReceivedPDU != null)
                {
                    logEntry.ProtocolType = ProtocolServiceType.ExpInfoError;
                }
                else
                {
                    logEntry.ProtocolType = ProtocolServiceType.SessionTimeout;
                }
            }
            else if (result.ReceivedDefinition != null)
            {
                if (result.ReceivedDefinition.Type == RequestResponseType.POSITIVERESPONSE ||
                    result.ReceivedDefinition.Type == RequestResponseType.NEGATIVERESPONSE)
                // is reply
                {
                    logEntry.ProtocolType = result.ReceivedDefinition.Type == RequestResponseType.NEGATIVERESPONSE ? ProtocolServiceType.NegativeResponse : ProtocolServiceType.Reply;
                }
                else // is request
                {
                    logEntry.ProtocolType = ProtocolServiceType.ExpInfo;
                }
            }
            else
            {
                logEntry.ProtocolType = ProtocolServiceType.ExpInfo;
            }

            return logEntry;
        }

        /// <summary>
        /// STOPPED only sets the job handler's state. STARTED first calls ActivateCommunicator,
        /// which logs its failures instead of throwing, and then sets the state. Any other state
        /// value is ignored.
        /// </summary>
        private void SetPlayerState(PlayerState playerState)
        {
            switch (playerState)
            {
                case PlayerState.STOPPED:
                    GlobalJobHandler.SetCommunicationState(playerState);
                    break;
                case PlayerState.STARTED:
                    ActivateCommunicator();
                    GlobalJobHandler.SetCommunicationState(playerState);
                    break;
            }
        }

        void OnCommunicationReadyToStart(object sender, BoolEventArgs boolEventArgs)
        {
        }

        /// <summary>
        /// The current PlayerState.
        /// </summary>
        public PlayerState CurrentPlayerState
        {
            get
            {
                // Reads the job handler's state, so this class keeps no player state of its own.
                return this.GlobalJobHandler.CommunicationState;
            }
        }

        public AsamOperationMode OperationalMode
        {
            get
            {
                return odxCommunicationModel.OperationalMode;
            }

            set
            {
                odxCommunicationModel.OperationalMode = value;
            }
        }

        void SentInfoMessage(Exception exception)
        {
            // Combines the message with the inner exception's stack trace, not its message. With
            // no inner exception only the message is used, followed by a space.
            this.SentInfoMessage(string.Format("{0} {1}", exception.Message, exception.InnerException == null ? string.Empty : exception.InnerException.StackTrace), null);
        }

        /// <summary>
        /// Builds a JobMessage entry with the text in ServiceName. The times are zero plus the
        /// current time, or taken from info when one is given. The entry goes through
        /// OnDiagnosticServiceReceived, so its filter applies to it as well.
        /// </summary>
        void SentInfoMessage(string information, TrafficInfo info)
        {
            var logEntry = new LogEntry
                             {
                                 ProtocolType = ProtocolServiceType.JobMessage,
                                 ServiceName = information
                             };
            if (info == null)
            {
                logEntry.AbsTime = new TimeSpan();
                logEntry.DiffTime = new TimeSpan();
                logEntry.Timestamp = DateTime.Now;
            }
            else
            {
                logEntry.AbsTime = info.TimeSinceStart;
                logEntry.DiffTime = info.TimeSinceLastMsg;
                logEntry.Timestamp = info.Time;
            }
            
            OnDiagnosticServiceReceived(logEntry);
        }

        /// <summary>
        /// Activas the odx Communicator.
        /// </summary>
        public void ActivateCommunication()
        {
            SetPlayerState(PlayerState.STARTED);
        }

        /// <summary>
        /// Deactivas the odx Communicator.
        /// </summary>
        public void DeactivateCommunication()
        {
            SetPlayerState(PlayerState.STOPPED);
        }

        /// <summary>
        /// receives in the deposited Sender timings
        /// Background worker.
        /// </summary>
        private void BackgroundworkerReceiveDoWork(object sender, DoWorkEventArgs e)
        {
            // Blocking receive on the worker thread. The result is passed unchanged to the
            // completed handler.
            e.Result = odxCommunicationModel.Communicator.receiveMessage();
        }

        /// <summary>
        /// Listener the receives from the response sender.
        /// Response RunWorkerCompleted for the Background worker.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackgroundworkerReceiveRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // If DoWork threw, reading e.Result rethrows as TargetInvocationException, as
            // RunWorkerCompletedEventArgs does for failed work.
            var result = (ODXReceiveResult)e.Result;
            var currentReceivedPDU = result.ReceivedPDU;
        
            if (currentReceivedPDU != null)
            {
                // Feature 25205: Echo received messages
                if (odxCommunicationModel.IsEchoResponseActive)
                {
                    odxCommunicationModel.Communicator.sendNativePDU(currentReceivedPDU, true);
                }

                // Stores the received PDU and its interpretation in the model. If a response PDU
                // has been prepared there, it is sent as the answer.
                odxCommunicationModel.RequestMessagePDU = currentReceivedPDU;
                odxCommunicationModel.ReceivedMessage = odxCommunicationModel.Communicator.interpreteRequestMsg(result.ReceivedMsg);

                // Feature 25206: Antworttelegrammanalyse
                if (odxCommunicationModel.ResponseMessagePDU != null)
                {
                    odxCommunicationModel.Communicator.sendNativePDU(odxCommunicationModel.ResponseMessagePDU, true);
                }
            }
        }

        /// <summary>
        /// Sender timings and taps in the receiving method.
        /// Background worker.
        /// </summary>
        private void BackgroundworkerSendDoWork(object sender, DoWorkEventArgs e)
        {
            var currentSenderService = ServiceList[ActivePosition];

            // The cursor wraps while skipping. With 3 services where only index 0 is supported and
            // the cursor at 1, it moves 1 → 2 → 3, which wraps to 0, and stops there. The loop
            // ends only when some service is supported.
            while (!currentSenderService.CurrentConfigurationSupported)
            {
                if (ServiceList.Count <= ++ActivePosition)
                {
                    ActivePosition = 0;
                }

                currentSenderService = ServiceList[ActivePosition];
            }

            OnDiagnosticServiceHandled(ActivePosition);

            System.Threading.Thread.Sleep(currentSenderService.PreTransmissionSleepEndurance);

            if (currentSenderService.Broadcast)
            {
                odxCommunicationModel.Communicator.sendNativePDU(currentSenderService.BroadcastBytestream, true);
            }
            else
            {
                odxCommunicationModel.Communicator.sendNativePDU(currentSenderService.SenderBytestream, false);
            }

            // Advances past the service just sent. With 3 services and the cursor at 2 it becomes
            // 3, and since 3 <= 3 it wraps to 0.
            if (ServiceList.Count <= ++ActivePosition)
            {
                ActivePosition = 0;
            }

            System.Threading.Thread.Sleep(currentSenderService.PostTransmissionSleepEndurance);
            e.Result = true;
        }

        /// <summary>
        /// Triggered when Communicator is activated, or deactivated.
        /// The appropriate events are triggered for this.
        /// </summary>
        /// <param name="sender">Object that triggered the change.</param>
        /// <param name="e">Event Parameters.</param>
        private void OnCommunicatorActiveChanged(object sender, EventArgs e)
        {
            if (CommunicatorActiveChanged != null)
            {
                // Passes the communicator's current Active value. ChangeDeviceCode and
                // ChangeDiagnosticLayer unhook this handler, so their temporary off and on is not
                // reported.
                CommunicatorActiveChanged(this,
                                          new BoolEventArgs(odxCommunicationModel.Communicator.Active));
            }
        }

        /// <summary>
        /// Is triggered if the communicator of his device code changes.
        /// </summary>
        /// <param name="sender">Object which triggered the change.</param>
        /// <param name="e">Event Parameters.</param>
        private void OnCommunicatorDeviceCodeChanged(object sender, EventArgs e)
        {
            if (DeviceCodeChanged != null)
            {
                DeviceCodeChanged(this, new StringEventArgs(odxCommunicationModel.Communicator.DeviceCode));
            }
        }

        /// <summary>
        /// Is invoked when the communicator of his Diag-layer changes.
        /// </summary>
        /// <param name="sender">Object which triggered the change.</param>
        /// <param name="e">Event Parameters.</param>
        private void OnCommunicatorDiagLayerChanged(object sender, EventArgs e)
        {
            // Cleared first so services of the previous layer disappear. The indexer then stores
            // each service by short name, so a later service with a duplicate name overwrites the
            // earlier one.
            this.GlobalJobHandler.AvailableServices.Clear();
            foreach (ODXDiagnosticService service in odxCommunicationModel.Communicator.DiagLayer.AllDiagnosticServices)
            {
                this.GlobalJobHandler.AvailableServices[service.ShortName] = service;
            }

            if (DiagnosticLayerChanged != null)
            {
                DiagnosticLayerChanged(this, new StringEventArgs(odxCommunicationModel.Communicator.DiagLayerName));
            }
        }

        /// <summary>
        /// Triggered when communicator Ready changes.
        /// </summary>
        /// <param name="sender">Object which triggered the change.</param>
        /// <param name="e">Event Parameters.</param>
        private void OnCommunicatorReadyChanged(object sender, EventArgs e)
        {
            if (CommunicatorReadyChanged != null)
            {
                CommunicatorReadyChanged(this,
                                         new BoolEventArgs(odxCommunicationModel.Communicator.Ready));
            }
        }

        /// <summary>
        /// Conversion from ODX type to a list of type LogEntryParameter.
        /// </summary>
        /// <param name="parameter">Parameter of the ODX type.</param>
        /// <returns>Parameter in the form of a LogEntryParameter.</returns>
        private List<LogEntryParameter> ConvertODXParameterListToLogEntryParameterList(IEnumerable<PelteNix.ODXData.RequestResponseData.DataObject> parameter)
        {
            // A null input gives an empty list. HEADER entries carry their field count as text,
            // and PARAMETER entries carry the physical value text and coded value. DATAPARAMETER
            // entries get type, validity, value and unit. COMPLEXPARAMETER and any other types
            // produce nothing, and only DATAPARAMETER entries are de-duplicated.
            var logEntryParameter = new List<LogEntryParameter>();
            if (parameter == null)
            {
                return logEntryParameter;
            }

            foreach (var para in parameter)
            {
                var logPara = new LogEntryParameter();

                switch (para.Type)
                {
                    case PelteNix.ODXData.RequestResponseData.DataObject_Type.HEADER:
                        logPara.ShortName = para.FullQualifiedName;
                        logPara.ShortNameValue = para.Array.FieldCount.ToString();
                        logPara.ParameterType = ParameterType.Header;
                        logEntryParameter.Add(logPara);
                        break;
                    case PelteNix.ODXData.RequestResponseData.DataObject_Type.PARAMETER:
                        logPara.ParameterType = ParameterType.Parameter;
                        logPara.ShortName = para.FullQualifiedName;
                        logPara.ShortNameValue = para.PhysicalValue.ToString();
                        logPara.CodedValue = para.CodedValue;
                        logEntryParameter.Add(logPara);
                        break;
                    case PelteNix.ODXData.RequestResponseData.DataObject_Type.DATAPARAMETER:
                        logPara.ParameterType = ParameterType.DataParameter;
                        PhysicalType physColl;
                        // Succeeds when the library's physical type name, or a number, matches a
                        // PhysicalType member. Only if that fails does a HEX display radix map to
                        // Hex; otherwise PhysicalType keeps its default.
                        if (Enum.TryParse(para.DataObjectProperty.PhysicalType.ToString(), out physColl))
                        {
                            logPara.PhysicalType = physColl;
                        }
                        else if (para.DataObjectProperty.DisplayRadix == PelteNix.ODXData.ODXDataObjectProperty.Radix.HEX)
                        {
                            logPara.PhysicalType = PhysicalType.Hex;
                        }
                        logPara.PhysicalTypeIsNumeric = para.DataObjectProperty.PhysicalTypeIsNumeric;
                        logPara.ShortName = para.FullQualifiedName;

                        // A constraint result other than VALID replaces the value with the
                        // translated not-available text, clears the coded value and records the
                        // validity. A null physical value gives empty strings but leaves
                        // OdxValidity unset. Both cases are marked ConstraintViolation.
                        if (para.ConstraintInfo != null &&
                            para.ConstraintInfo.Validity != PelteNix.ODXData.ODXConstraints.Validity.VALID)
                        {
                            logPara.CodedValue = string.Empty;
                            logPara.OdxValidity = para.ConstraintInfo.Validity;
                            logPara.ShortNameValue =
                                Business.MultiLanguage.Translate.GetRes(
                                    () => Business.MultiLanguage.Properties.Resource_CommonTranslation.IDS_VALUE_NA, true);
                            logPara.ShortNameValueType =  LogEntryParameter.ValueType.ConstraintViolation;
                        }

                        else if (para.PhysicalValue == null)
                        {
                            logPara.CodedValue = string.Empty;            
                            logPara.ShortNameValue =  string.Empty;                           
                            logPara.ShortNameValueType =  LogEntryParameter.ValueType.ConstraintViolation;
                        }

                        else
                        {

                            logPara.CodedValue = para.CodedValue;

                            // Only this branch marks the value as physical, which is the value
                            // type ConvertLogEntryToODXService sends back with
                            // addSetPhysicalParam.
                            logPara.ShortNameValue = para.PhysicalValue.ToString();
                            logPara.ShortNameValueType =  LogEntryParameter.ValueType.Physiacal;
                        }

                        if (para.DataObjectProperty.Unit != null)
                        {
                            logPara.UnitOfMeasurementShortName = para.DataObjectProperty.Unit.DisplayName;
                        }

                        // When a data parameter's full name repeats, the first occurrence is kept
                        // and later ones are dropped.
                        if (!logEntryParameter.Exists(par => par.ShortName == logPara.ShortName))
                        {
                            logEntryParameter.Add(logPara);
                        }
                        break;
                    case PelteNix.ODXData.RequestResponseData.DataObject_Type.COMPLEXPARAMETER:
                        break;
                }
             }

            return logEntryParameter;
        }

        private void OnCommunicationReadyToStart(bool readyToActivate)
        {
            if (CommunicationReadyToStart != null)
            {
                CommunicationReadyToStart(this, new BoolEventArgs(readyToActivate));
            }
        }

        private ODXCommSystem CreateASAMSystem()
        {
            try
            {
                // Creating the system also hooks its message manager, so library messages reach
                // the application log from the start. On failure a job message is reported and
                // null is returned.
                var system = new ODXCommSystem();
                msgMgrSystem = system.MsgMgr;
                msgMgrSystem.NewMessage += MsgMgrSystemNewMessage;

                return system;
            }
            catch(Exception ex)
            {
                SentInfoMessage(new Exception("Fehler beim erstellen des ODXCommSystems.", ex));
                return null;
            }
        }

        /// <summary>
        /// Attaches to ASAM when messages are received, and takes them during the conversion of the type TelegramDataProvider.LogEntry.
        /// </summary>
        /// <param name="msg">Msg type AS.Logging.AsMessage taken it.</param>
        private void MsgMgrSystemNewMessage(object sender, AS.Logging.AsMessage msg)
        {
            // Library messages are written as "timestamp: trace / category: text".
            GlobalDataProvider.Instance.AddLogMessage(string.Format("{0}: {1} / {2}: {3}",
                                                                    msg.Timestamp.ToString(),
                                                                    msg.Trace,
                                                                    msg.Category,
                                                                    msg.Text));
        }

        /// <summary>
        /// Changes the Device Code during the test session.
        /// </summary>
        /// <param name="deviceCode">Description textual Device Code of the connection adapter.</param>
        public void ChangeDeviceCode(string deviceCode)
        {
            if (odxCommunicationModel.Communicator == null)
                throw new NullReferenceException("Kein Kommunikator initialisiert.");

            var logEntry = TelegramDataProvider.Instance.CreateInfoLogEntry(string.Format("{0} -> ...", deviceCode));

            var hasToActivate = odxCommunicationModel.Communicator.Active;
            // Unhooked so subscribers of CommunicatorActiveChanged and CommunicatorReadyChanged do
            // not see the temporary deactivation and reactivation. They are hooked again once the
            // switch ends normally.
            odxCommunicationModel.Communicator.ActiveChanged -= OnCommunicatorActiveChanged;
            odxCommunicationModel.Communicator.ReadyChanged -= OnCommunicatorReadyChanged;

            // a telegram sent on the link half changed would fail and count as a communication error
            linkChanged.Reset();
            try
            {
                DeactivateCommunicator();
                odxCommunicationModel.Communicator.changeDiagnosticLayerAndDeviceCode(
                    odxCommunicationModel.ASAMDatabaseName,
                    CurrentDiagLayerName,
                    deviceCode);
                logEntry.Message = logEntry.Message.Replace("...", deviceCode);

                if (hasToActivate)
                {
                    ActivateCommunicator();
                }
            }
            finally
            {
                // Opened in finally, so telegrams waiting in the send handlers are released even
                // when the switch throws.
                linkChanged.Set();
            }

            odxCommunicationModel.Communicator.ActiveChanged += OnCommunicatorActiveChanged;
            odxCommunicationModel.Communicator.ReadyChanged += OnCommunicatorReadyChanged;
        }

        /// <summary>
        /// Changes the diagnosis layer*.
        /// </summary>
        /// <param name="diagnosticLayer">Display name of the diagnostic layer.</param>
        public void ChangeDiagnosticLayer(string diagnosticLayer)
        {
            try
            {
                if (odxCommunicationModel.Communicator == null)
                    throw new NullReferenceException("Kein Kommunikator initialisiert.");

                var hasToActivate = odxCommunicationModel.Communicator.Active;
                odxCommunicationModel.Communicator.ActiveChanged -= OnCommunicatorActiveChanged;
                odxCommunicationModel.Communicator.ReadyChanged -= OnCommunicatorReadyChanged;

                // The gate is closed only after the communicator check, so a missing communicator
                // throws before Reset. The Set in finally then meets an already open event, where
                // it has no effect.
                linkChanged.Reset();
                DeactivateCommunicator();
                odxCommunicationModel.Communicator.changeDiagnosticLayer(
                    odxCommunicationModel.ASAMDatabaseName,
                    diagnosticLayer);

                if (hasToActivate)
                {
                    ActivateCommunicator();
                }

                odxCommunicationModel.Communicator.ActiveChanged += OnCommunicatorActiveChanged;
                odxCommunicationModel.Communicator.ReadyChanged += OnCommunicatorReadyChanged;

                SetTransmissionTimingData(this.TargetDeviceType);
            }
            catch(Exception e)
            {
                GlobalDataProvider.Instance.AddLogMessage(this, 
                                                          LoggingCategory.ERROR, 
                                                          e.InnerException + ";" + e.Message);
            }
            finally
            {
                linkChanged.Set();
            }
        }

        private bool IsDiagServiceAvailible(string shortname)
        {
            if (odxCommunicationModel.Communicator.DiagLayer.AllDiagnosticServices.First(f => f.ShortName == shortname) == null)
                return false;
            return true;
        }

        /// <summary>
        /// Entries whose interval is Telegramm always pass; all others pass only while the job
        /// handler's state is STARTED. A passing entry is stored first and then raised as
        /// DiagnosticServiceReceived.
        /// </summary>
        private void OnDiagnosticServiceReceived(LogEntry logEntry)
        {
            if (logEntry.SendIntervall == ServiceSendIntervall.Telegramm ||
                CurrentPlayerState == PlayerState.STARTED)
            {
                TelegramDataProvider.Instance.Add(logEntry);

                if (DiagnosticServiceReceived != null)
                {
                    DiagnosticServiceReceived(this, new DiagnosticServiceEventArgs(logEntry));
                }
            }
        }

        private void OnDiagnosticServiceHandled(int position)
        {
            if (DiagnosticServiceHandled != null)
            {
                DiagnosticServiceHandled(this, new DiagnosticServiceHandledEventArgs(position));
            }
        }

        private void OnOdxDatabaseUnloadable(Exception exc)
        {
            if (ErrorLoadingOdxDatabase != null)
            {
                ErrorLoadingOdxDatabase(this, new ExceptionEventArgs(exc));
            }
        }

        /// <summary>
        /// Builds a new TimingDataList on every call and returns the first entry whose Name equals
        /// the device, or null when none matches.
        /// </summary>
        private TimingData GetTransmissionTimingData(DiagnosticDevice diagnosticDevice)
        {
            var list = new TimingDataList();
            return list.Find(i => i.Name == diagnosticDevice);
        }

        /// <summary>
        /// Leght TimingData for the currently selected DeviceType.
        /// </summary>
        public TimingData TransmissionTimingData
        {
            get { return odxCommunicationModel.TransmissionTimingData; }
            set { odxCommunicationModel.TransmissionTimingData = value; }
        }

        /// <summary>
        /// Is triggered when a property of odxCommunicationModel changed.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">The event data.</param>
        private void ModelPropertyChanged(object sender, PropertyChangedEventArgsEnum e)
        {
            // A null database raises ODXDatabaseRemoved. A loaded database raises ODXDatabaseAdded
            // and then, only if HasODXDatabaseErrors is true, ODXDatabaseErrors with its read
            // result. A SERVICELIST change copies the model's list to the job handler.
            switch (e.PropertyEnumName)
            {
                case PropertyNames.ODXDATABASE:
                    {
                        if (odxCommunicationModel.ASAMDatabase == null)
                        {
                            if (ODXDatabaseRemoved != null)
                            {
                                ODXDatabaseRemoved(this, new EventArgs());
                            }
                        }
                        else
                        {
                            if (ODXDatabaseAdded != null)
                            {
                                ODXDatabaseAdded(this, new EventArgs());
                            }
                            if (HasODXDatabaseErrors && ODXDatabaseErrors != null)
                            {
                                ODXDatabaseErrors(this,
                                                  new ASAMDatabaseErrorsEventArgs(
                                                      odxCommunicationModel.ASAMDatabase.ReadResult));
                            }
                        }
                    }
                    break;

                case PropertyNames.SERVICELIST:
                    this.GlobalJobHandler.ServiceList = this.odxCommunicationModel.ListOfServices;
                    break;
            }
        }

        /// <summary>
        /// Method to deactivate and remove Communicator.
        /// </summary>
        private void RemoveCommunicator()
        {
            if (odxCommunicationModel.Communicator == null)
                return;
            odxCommunicationModel.Communicator.ActiveChanged -= OnCommunicatorActiveChanged;
            odxCommunicationModel.Communicator.DeviceCodeChanged -= OnCommunicatorDeviceCodeChanged;
            odxCommunicationModel.Communicator.DiagLayerChanged -= OnCommunicatorDiagLayerChanged;
            odxCommunicationModel.Communicator.ReadyChanged -= OnCommunicatorReadyChanged;
            odxCommunicationModel.Communicator = null;
        }

        private void SendText(String statetext)
        {
            // The event arguments are built even when StatusBarTextChanged has no subscribers.
            StatusBarTextChangedEventArgs args = new StatusBarTextChangedEventArgs(statetext);
            if (StatusBarTextChanged != null)
            {
                StatusBarTextChanged(this, args);
            }
        }

        public ODXCommunicator Communicator
        {
            // Null until CreateCommunicator runs and again after RemoveCommunicator.
            get { return odxCommunicationModel.Communicator; }
        }

        public void Dispose()
        {
            // Deactivation runs before RemoveCommunicator because DeactivateCommunicator reaches
            // the communicator through the model, which no longer holds it afterwards.
            DeactivateCommunicator();
            RemoveCommunicator();
            odxCommunicationModel.ASAMSystem.clearDatabases();

            // Removes the job handler's send, baudrate and free-input subscriptions and the
            // store's JobAdded subscription made in the constructor.
            GlobalJobHandler.DiagnosticServiceReadyToSent -= GlobalJobHandlerDiagnosticServiceReadyToSent;
            GlobalJobHandler.BaudrateChanged -= GlobalJobHandlerBaudrateChanged;
            GlobalJobHandler.TelegrammFreeInputReadyToSent -= GlobalJobHanderTelegrammFreeInputReadyToSent;
            TelegramDataProvider.Instance.JobAdded -= Instance_JobAdded;
        }
    }
}
