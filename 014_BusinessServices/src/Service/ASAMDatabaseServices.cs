using System;
using System.IO;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using PelteNix;
using PelteNix.Drivers;
using PelteNix.ODXData;
using static PelteNix.ODXData.ODXDatabase;
using Business.Entities;
using DataAccess.ASAMCommunication.@interface;
using DataAccess.FileIO;
using Business.Jobs;
using Business.MultiLanguage;

namespace Business.Services.Service
{
    /// <summary>
    /// Provides access to the ODX database and the ASAM communication.
    /// </summary>
    public class ASAMDatabaseServices : PropertyChangedEvent, IASAMDatabaseServices
    {
        #region Members

        /// <summary>
        /// File-IO Handler.
        /// </summary>
        private FileIOHandler fileIoHandler = new FileIOHandler();

        /// <summary>
        /// List of DeviceServices
        /// </summary>
        private DeviceServiceList _currentDeviceServiceList;

        /// <summary>
        /// A handler to perform any operation
        /// related to MVD -ODX file.
        /// </summary>
        private readonly IASAMCommunication asamConnection;

        /// <summary>
        /// List of DiagnosticServices.
        /// </summary>
        private readonly DiagnosticServiceTreeViewModel _diagnosticServiceTreeViewModel = new DiagnosticServiceTreeViewModel();

        /// <summary>
        /// The last exception that occurred while loading an ODX database.
        /// </summary>
        private Exception currentException;

        private ParameterDataProvider dataProvider;

        #endregion Members

        #region Eventhandler

        /// <summary>
        /// Eventhandler if an ODX database was added.
        /// </summary>
        public event EventHandler<EventArgs> ODXDatabaseAdded;

        /// <summary>
        /// Eventhandler if a communicator is activated.
        /// </summary>
        public event EventHandler<BoolEventArgs> CommunicatorActiveChanged;

        /// <summary>
        /// Eventhandler for adding a new Communicator.
        /// </summary>
        public event EventHandler<EventArgs> CommunicatorAdded;

        public event EventHandler<BoolEventArgs> CommunicatorReadyChanged;

        public event EventHandler<StringEventArgs> DeviceCodeChanged;

        public event EventHandler<StringEventArgs> DiagnosticLayerChanged;

        public event EventHandler<DiagnosticServiceEventArgs> DiagnosticServiceReceived;

        public event EventHandler<BoolEventArgs> CommunicatorReadyToActivate;

        public event EventHandler<StatusBarTextChangedEventArgs> StatusBarTextChanged;

        public event EventHandler<TrafficMonitorEventArgs> TrafficChanged;

        public event EventHandler<PlayerStateEventArgs> PlayerStateChanged;

        #endregion Eventhandler

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ASAMDatabaseServices"/> class.
        /// </summary>
        /// <param name="wJobHandler">The job handler.</param>
        public ASAMDatabaseServices(JobHandler wJobHandler)
        {
            dataProvider = new ParameterDataProvider();
            asamConnection = new DataAccess.ASAMCommunication.Service.ASAMCommunication(wJobHandler);
            asamConnection.StatusBarTextChanged += OnStatusBarTextChanged;
            asamConnection.TrafficChanged += OnTrafficChanged;
            asamConnection.ErrorLoadingOdxDatabase += OnErrorLoadingODXDatabase;
            asamConnection.ODXDatabaseAdded += OnODXDatabaseAdded;
            asamConnection.ODXDatabaseErrors += OnODXDatabaseErrors;
            asamConnection.DiagnosticLayerChanged += OnDiagnosticLayerChanged;
            asamConnection.DeviceCodeChanged += OnDeviceCodeChanged;
            asamConnection.PlayerStateChanged += OnPlayerStateChanged;
            asamConnection.CommunicatorActiveChanged += OnCommunicatorActiveChanged;
            asamConnection.CommunicatorReadyChanged += OnCommunicatorReadyChanged;
            asamConnection.CommunicationReadyToStart += OnCommunicatorReadyToActivate;
            Link.BaseServiceOdxDatabaseConformancyChecker.InitializeChecker(this);
        }

        #endregion Constructor

        private void OnODXDatabaseErrors(object sender, ASAMDatabaseErrorsEventArgs asamDatabaseErrorsEventArgs)
        {

        }

        private void OnCommunicatorReadyToActivate(object sender, BoolEventArgs e)
        {
            if (CommunicatorReadyToActivate != null)
            {
                CommunicatorReadyToActivate(this, e);
            }
        }

        private void OnCommunicatorReadyChanged(object sender, BoolEventArgs e)
        {
            if (CommunicatorReadyChanged != null)
            {
                CommunicatorReadyChanged(this, e);
            }
        }

        private void OnCommunicatorActiveChanged(object sender, BoolEventArgs e)
        {
            if (CommunicatorActiveChanged != null)
            {
                CommunicatorActiveChanged(this, e);
            }
        }

        /// <summary>
        /// Handles an added communicator.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The Event.
        /// </param>
        private void OnCommunicatorAdded(object sender, EventArgs e)
        {
            if (CommunicatorAdded != null)
            {
                CommunicatorAdded(this, e);
            }
        }

        private void OnPlayerStateChanged(object sender, PlayerStateEventArgs e)
        {
            if (PlayerStateChanged != null)
            {
                PlayerStateChanged(this, e);
            }
        }

        private void OnDeviceCodeChanged(object sender, StringEventArgs e)
        {
            if (DeviceCodeChanged != null)
            {
                DeviceCodeChanged(this, e);
            }
        }

        private void OnDiagnosticLayerChanged(object sender, StringEventArgs e)
        {
            if (DiagnosticLayerChanged != null)
            {
                DiagnosticLayerChanged(this, e);
            }
        }

        private void OnDiagnosticServiceReceived(object sender, DiagnosticServiceEventArgs e)
        {
            //Send the service to the list to show it further on.
            TelegramDataProvider.Instance.Add(e.DiagnosticService);
            if (DiagnosticServiceReceived != null)
            {
                DiagnosticServiceReceived(this, e);
            }
        }

        private void OnODXDatabaseAdded(object sender, EventArgs e)
        {
            if (ODXDatabaseAdded != null)
            {
                ODXDatabaseAdded(this, e);
            }
        }

        #region IASAMDatabaseServices Member
        public IList<SenderService> ActiveSenderServices
        {
            get
            {
                return asamConnection.ServiceList;
            }
            set
            {
                asamConnection.ServiceList = value;
            }
        }

        public bool IsCommunicatorActive
        {
            get { return asamConnection.IsCommunicatorActive; }
        }

        public bool IsCommunicatorReady
        {
            get { return asamConnection.IsCommunicatorReady; }
        }

        public string ODXDatabasePath
        {
            get { return asamConnection.ODXDatabasePath; }
        }

        public string CurrentDiagLayerName
        {
            get { return asamConnection.CurrentDiagLayerName; }
        }

        public PlayerState CurrentPlayerState
        {
            get
            {
                return asamConnection.CurrentPlayerState;
            }
        }

        public Exception CurrentException
        {
            get
            {
                return currentException;
            }
            set
            {
                currentException = value;
                OnPropertyChanged(PropertyNames.CurrentException, currentException);
            }
        }

        public bool HasCurrentDatabaseErrors
        {
            get { return asamConnection.HasODXDatabaseErrors; }
        }

        public List<LogEntryParameter> InterpreteResponse(string servicename, byte[] msg)
        {
            return asamConnection.InterpreteResponseMsg(servicename, msg);
        }

        public bool IsEchoResponseActive
        {
            get
            {
                return asamConnection.IsEchoResponseActive;
            }
            set
            {
                asamConnection.IsEchoResponseActive = value;
            }
        }

        public AsamOperationMode OperationalMode
        {
            get { return asamConnection.OperationalMode; }
            set { asamConnection.OperationalMode = value; }
        }

        public TimingData TransmissionTimingData
        {
            get 
            { 
                return asamConnection.TransmissionTimingData; 
            }
            set 
            {
                asamConnection.TransmissionTimingData = value; 
            }
        }

        public bool IsCommunicationReadyToStart
        {
            get { return asamConnection.IsCommunicationReadyToStart; }
        }

        public void ActivateCommunicator()
        {
            asamConnection.ActivateCommunicator();
        }

        /// <summary>
        /// Sets the protocol type of the communication.
        /// </summary>
        /// <param name="protocolType">The protocol type.</param>
        public void SetProtocolType(ProtocolType protocolType)
        {
            asamConnection.eProtocolType = protocolType;
        }

        /// <summary>
        /// Assigns the service type interpreted from the bytes to the service.
        /// </summary>
        /// <param name="service">The service.</param>
        /// <param name="bytes">The message.</param>
        /// <returns>true if the message was not assigned to any service type.</returns>
        public bool AssignServiceType(BaseService service, byte[] bytes)
        {
            bool loadItAsResponse = true;

            IntertreterResult inttreterResult = asamConnection.InterpretService(bytes);

            if (inttreterResult.Error == null)
            {
                service.Type = inttreterResult.RequestResponse.Type;
                loadItAsResponse = false;
            }
            else
                service.Type = RequestResponseType.UNKNOWN;
            return loadItAsResponse;
        }

        public DiagnosticService ConvertAnyODXMessageToDiagnosticService(byte[] bytes, out string serviceName, out Exception creationException)
        {
            IntertreterResult inttreterResult = asamConnection.InterpretService(bytes);

            serviceName = String.Empty;
            creationException = null;
            if (inttreterResult.Error != null)
                throw inttreterResult.Error;

            DiagnosticService diagnosticService = null;
            try
            {
                diagnosticService = CreateDiagnosticServiceFromIntertreterResult(inttreterResult);
            }
            catch (Exception ex)
            {
                serviceName = inttreterResult.DiagService.ShortName;
                creationException = ex;
            }

            return diagnosticService;
        }

        public DiagnosticService ConvertODXRequestMessageToDiagnosticService(byte[] bytes, out string serviceName, out Exception creationException)
        {
            IntertreterResult inttreterResult = asamConnection.InterpretService(bytes);

            serviceName = String.Empty;
            creationException = null;
            if (inttreterResult.Error != null)
                throw inttreterResult.Error;

            DiagnosticService diagnosticService = null;
            try
            {
                diagnosticService = CreateDiagnosticServiceFromIntertreterResult(inttreterResult);
            }
            catch (Exception ex)
            {
                serviceName = inttreterResult.DiagService.ShortName;
                creationException = ex;
            }

            return diagnosticService;
        }

        public DiagnosticService ConvertODXResponseMessageToDiagnosticService(byte[] bytes, out string serviceName, out Exception creationException)
        {
            IntertreterResult inttreterResult = asamConnection.InterpretService(bytes);

            serviceName = String.Empty;
            creationException = null;
            if (inttreterResult.Error != null)
                throw inttreterResult.Error;

            DiagnosticService diagnosticService = null;
            try
            {
                diagnosticService = CreateDiagnosticServiceFromIntertreterResult(inttreterResult);
            }
            catch (Exception ex)
            {
                serviceName = inttreterResult.DiagService.ShortName;
                creationException = ex;
            }

            return diagnosticService;
        }

        public string[] GetCOMPorts()
        {
            return System.IO.Ports.SerialPort.GetPortNames();
        }

        public string[] GetUSBPorts()
        {
            var devices = WUSB_Driver.GetConnectedDeviceInfos();

            string[] deviceInfos = new string[devices.Count];
            int position = 0;
            foreach (var device in devices)
            {
                deviceInfos[position++] = String.Format("{0} {1}", device.usbPortNo, device.deviceSerialNo);
            }

            return deviceInfos;
        }

        /// <summary>
        /// Gets the diagnostic layer container.
        /// </summary>
        /// <returns></returns>
        public ODXDiagLayerContainer GetDiagnosticLayerContainer()
        {
            return asamConnection.GetDiagLayerContainer();
        }

        /// <summary>
        /// Gets the ODX database read results.
        /// </summary>
        /// <returns></returns>
        public DbReadResult GetODXDbReadResults()
        {
            return asamConnection.GetODXDatabaseErrors();
        }

        /// <summary>
        /// Interprets the service.
        /// </summary>
        /// <param name="p">The p.</param>
        /// <returns></returns>
        public IntertreterResult InterpretService(byte[] p)
        {
            return asamConnection.InterpretService(p);
        }

        /// <summary>
        /// Determines whether the specified PDU is ODX conform.
        /// </summary>
        /// <param name="pdu">The PDU.</param>
        /// <param name="errorDescription">The error description.</param>
        /// <returns>
        /// 	<c>true</c> if the specified PDU is ODX conform; otherwise, <c>false</c>.
        /// </returns>
        public bool IsOdxConformant(byte[] pdu, out string errorDescription)
        {
            return asamConnection.IsOdxConformant(pdu, out errorDescription);
        }

        /// <summary>
        /// Determines whether the specified bytes is request.
        /// </summary>
        /// <param name="bytes">The bytes.</param>
        /// <returns>
        /// 	<c>true</c> if the specified bytes is request; otherwise, <c>false</c>.
        /// </returns>
        public bool IsRequest(byte[] bytes)
        {
            return asamConnection.IsRequest(bytes);
        }

        /// <summary>
        /// Activates the communication.
        /// It means, that an input and/or an output was selected and both can connect without a problem.
        /// but you ar NOT allowed to change the input and / or the outout.
        /// </summary>
        public void ActivateCommunication()
        {
            asamConnection.ActivateCommunication();
        }

        /// <summary>
        /// Opens an ODX Database.
        /// </summary>
        /// <param name="database">the name of the database.</param>
        /// <param name="deviceCode">The initial device code.</param>
        public void OpenODXDatabase(string database, string deviceCode)
        {
            asamConnection.OpenODXDatabase(database, deviceCode, null, null);
        }

        public void OpenODXDatabase(string name, string deviceCode, Stream database, Stream comParamSpec)
        {
            asamConnection.OpenODXDatabase(name, deviceCode, database, comParamSpec);
        }

        /// <summary>
        /// Changes the devicecode, includes building the string. Devicecodeprefix + ":" + Devicecodesuffix.
        /// </summary>
        /// <param name="devicecodePrefix"></param>
        /// <param name="devicecodeSuffix"></param>
        public void ChangeDeviceCode(DeviceCodes devicecodePrefix, string devicecodeSuffix)
        {
            string devicecode = devicecodePrefix.ToString() + ":" + devicecodeSuffix;
            ChangeDeviceCode(devicecode);
        }

        public void ChangeDeviceType(DiagnosticDevice deviceType)
        {
            asamConnection.SetTransmissionTimingData(deviceType);
        }

        /// <summary>
        /// Changes the diagnostic layer.
        /// </summary>
        /// <param name="p">The p.</param>
        public void ChangeDiagnosticLayer(String p)
        {
            asamConnection.ChangeDiagnosticLayer(p);
        }

        /// <summary>
        /// Changes the device code.
        /// </summary>
        /// <param name="deviceCodeString">The device code string.</param>
        public void ChangeDeviceCode(String deviceCodeString)
        {
            // The interface choosers name the adapter (DeviceCodes): the USB adapter is the WUSB driver,
            // a serial interface the StdRS232 driver.
            string[] parts = deviceCodeString.Split(new[] { ':' }, 2);
            DeviceCodes adapter;
            if (parts.Length == 2 && Enum.TryParse(parts[0], out adapter) && adapter != DeviceCodes.NONE && adapter != DeviceCodes.ALL)
                deviceCodeString = (adapter == DeviceCodes.USB ? "WUSB:" : "StdRS232:") + parts[1];
            asamConnection.ChangeDeviceCode(deviceCodeString);
        }

        /// <summary>
        /// Determines List of Device Services
        /// </summary>
        public DeviceServiceList CurrentDeviceServiceList
        {
            get
            {
                return _currentDeviceServiceList;
            }
            set
            {
                _currentDeviceServiceList = value;
            }
        }

        /// <summary>
        /// The current Device Code 
        /// E.g. "1234:FFFF"
        /// </summary>
        public string CurrentDeviceCode
        {
            get
            {
                return asamConnection.CurrentDeviceCode;
            }
        }

        /// <summary>
        /// Gets or sets the local DB operations.
        /// </summary>
        /// <value>
        /// The local DB operations.
        /// </value>
        public ILocalDBOperations LocalDBOperations { get; set; }

        /// <summary>
        /// Deactivates the communication.
        /// </summary>
        public void DeactivateCommunication()
        {
            if (asamConnection.CurrentPlayerState != PlayerState.Idle)
            {
                asamConnection.DeactivateCommunication();
                dataProvider.Instance.RemoveAllErrorEntries();
            }
        }



        /// <summary>
        /// Handles Traffic changes.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The Event.
        /// </param>
        private void OnTrafficChanged(object sender, TrafficMonitorEventArgs e)
        {
            if (TrafficChanged != null)
            {
                TrafficChanged(sender, e);
            }
        }

        /// <summary>
        /// Adds the parameter.
        /// </summary>
        /// <param name="service">The service.</param>
        /// <param name="odxResponse">The ODX response.</param>
        /// <param name="data">The data.</param>
        private void AddParameter(Business.Entities.BaseService service, ODXRequestResponse odxResponse, RequestResponseData data)
        {
            foreach (var parameter in odxResponse.getParamInfos(odxResponse.DiagnosticLayer.DiagnosticLayer, data).ParamInfos)
            {
                if (parameter != null &&
                    (parameter.Type != RequestResponseParamInfo.ParamType.LENGTH_KEY &&
                    parameter.Type != RequestResponseParamInfo.ParamType.RESERV &&
                    parameter.Type != RequestResponseParamInfo.ParamType.MATCHING_REQUEST_PARAMETERS &&
                    parameter.Type != RequestResponseParamInfo.ParamType.END_OF_PDU_FIELD &&
                    parameter.CodedValue != null))
                {
                    if (parameter != null)
                    {
                        var newParameter = new Business.Entities.SingleParameter();
                        newParameter.Name = parameter.FullQualifiedName;
                        newParameter.ParameterCodedValue = parameter.CodedValue;
                        newParameter.IsActive = true;

                        service.AddNewParameter(newParameter);
                    }
                }
            }
        }
        /// <summary>
        /// Adds the responses to the diagnostic service.
        /// </summary>
        /// <param name="service">The diagnostic service.</param>
        /// <param name="odxResponseList">The ODX responses.</param>
        /// <param name="data">The Values.</param>
        private void AddResponses(DiagnosticService service, List<ODXResponse> odxResponseList, RequestResponseData data)
        {
            var iEnumerable = odxResponseList.GetEnumerator();

            while (iEnumerable.MoveNext())
            {
                var wValue = iEnumerable.Current as ODXResponse;

                if(wValue != null)
                {
                    Business.Entities.ResponseService wResponse = new Business.Entities.ResponseService();
                    wResponse.Name = wValue.ShortName;
                    wResponse.Type = wValue.Type;
                    AddParameter(wResponse, wValue, data);
                    service.AddRequestResponse(wResponse);
                }
            }
        }

        /// <summary>
        /// Handles status bar text changes.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The event.
        /// </param>
        private void OnStatusBarTextChanged(object sender, StatusBarTextChangedEventArgs e)
        {
            if (StatusBarTextChanged != null)
            {
                StatusBarTextChanged(sender, e);
            }
        }

        /// <summary>
        /// Converts the ODX message request in simulator message.
        /// </summary>
        /// <param name="request">The request.</param>
        private void ConvertODXMessageRequestInSimulatorMessage(PelteNix.ODXData.IntertreterResult request)
        {
        }

        /// <summary>
        /// Creates the diagnostic service from intertreter result.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <returns></returns>
        private Business.Entities.DiagnosticService CreateDiagnosticServiceFromIntertreterResult(PelteNix.ODXData.IntertreterResult result)
        {
            Business.Entities.DiagnosticService service = new Business.Entities.DiagnosticService() { ListOfDiagnosticServices = this._diagnosticServiceTreeViewModel.ListOfDiagnosticServices, IsTimeoutActive = false, Name = result.DiagService.ShortName, Timeout = 500 };
            Business.Entities.RequestService reqService = new Business.Entities.RequestService();
            reqService.ListOfService = service.ListOfRequests;
            reqService.ParentDiagnosticService = service;
            reqService.Name = result.DiagService.Request.ShortName;
            reqService.Message = result.Bytes;
            reqService.Type = RequestResponseType.UNKNOWN;
            reqService.IsActive = true;
            AddParameter(reqService, result.DiagService.Request, result.Values);
            service.AddRequestResponse(reqService);
            AddResponses(service, result.DiagService.PosResponses, result.Values);
            AddResponses(service, result.DiagService.NegResponses, result.Values);
            return service;
        }

        /// <summary>
        /// Called when [error loading ODX database].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The args.</param>
        private void OnErrorLoadingODXDatabase(object sender, ExceptionEventArgs args)
        {
            CurrentException = args.Exception;
        }


        private bool SendResponseService(byte[] receivedMessage)
        {
            bool returnValue = true;

            //Search for the Diagnosticservice, entity which has the "byte[] receivedMessage" as a Active Request.
            var wDiagService = _diagnosticServiceTreeViewModel.ListOfDiagnosticServices.Find(o => o.ActiveRequestMessage.SequenceEqual(receivedMessage));

            //When found, a DiagnosticService with the activeRequest = "byte[] receivedMessage" must have either ActiveNAKResponses or ActivePositiveResponses
            if (wDiagService != null)
            {
                //NAK
                var wResponseService = wDiagService.ListOfNAKResponses.Find(o => o.IsActive) as ResponseService;

                //POSITIVE
                if (wResponseService == null)
                {
                    wResponseService = wDiagService.ListOfPositiveResponses.Find(o => o.IsActive) as ResponseService;
                    wDiagService.ListOfPositiveResponses.IntervallServices();
                }

                if (wResponseService != null)
                {
                    if (wDiagService.IsTimeoutActive)
                    Thread.Sleep(wDiagService.Timeout);
                }
                else
                {
                    returnValue = false;
                }
            }
            else
            {
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// The Communicatorbehavior.
        /// E.g. simple Communicator or MultiThreadCommunicator
        /// </summary>
        public IASAMCommunication AsamConnection
        {
            get { return asamConnection; }
        }

        public void Dispose()
        {
            asamConnection.StatusBarTextChanged -= OnStatusBarTextChanged;
            asamConnection.TrafficChanged -= OnTrafficChanged;
            asamConnection.ErrorLoadingOdxDatabase -= OnErrorLoadingODXDatabase;
            asamConnection.ODXDatabaseAdded -= OnODXDatabaseAdded;
            asamConnection.DiagnosticLayerChanged -= OnDiagnosticLayerChanged;
            asamConnection.DeviceCodeChanged -= OnDeviceCodeChanged;
            asamConnection.PlayerStateChanged -= OnPlayerStateChanged;
            asamConnection.CommunicatorActiveChanged -= OnCommunicatorActiveChanged;
            asamConnection.CommunicatorReadyChanged -= OnCommunicatorReadyChanged;
            asamConnection.CommunicationReadyToStart -= OnCommunicatorReadyToActivate;
            asamConnection.Dispose();
        }

        #endregion
    }
}
