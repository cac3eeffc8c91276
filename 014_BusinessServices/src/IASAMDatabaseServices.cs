/*
 * Declares a service that opens an ODX database, selects a device code, device type and diagnostic
 * layer, controls a communicator connection, and converts raw byte messages into diagnostic
 * service objects. Its events tell subscribers about database loads, communicator state, device
 * code and layer changes, player state, status text, traffic and received services.
 */
using System;
using System.Collections.Generic;
using Business.Entities;

namespace Business.Services
{
    /// <summary>
    /// Besides the members below, it takes on property-change notification and IDisposable, and
    /// Dispose is declared once more with the same signature further down.
    /// </summary>
    public interface IASAMDatabaseServices : Business.Entities.IPropertyChangedEvent, IDisposable
    {
        event EventHandler<EventArgs> ODXDatabaseAdded;
        event EventHandler<BoolEventArgs> CommunicatorActiveChanged;
        event EventHandler<EventArgs> CommunicatorAdded;
        event EventHandler<BoolEventArgs> CommunicatorReadyChanged;
        event EventHandler<StringEventArgs> DeviceCodeChanged;
        event EventHandler<StringEventArgs> DiagnosticLayerChanged;
        event EventHandler<PlayerStateEventArgs> PlayerStateChanged;
        event EventHandler<StatusBarTextChangedEventArgs> StatusBarTextChanged;
        event EventHandler<TrafficMonitorEventArgs> TrafficChanged;
        event EventHandler<DiagnosticServiceEventArgs> DiagnosticServiceReceived;

        event EventHandler<BoolEventArgs> CommunicatorReadyToActivate;



        string ODXDatabasePath { get; }

        /// <summary>
        /// Decodes a message for the named service into a list of log entry parameters.
        /// </summary>
        List<LogEntryParameter> InterpreteResponse(string servicename, byte[] msg);

        IList<SenderService> ActiveSenderServices { get; set; }
        AsamOperationMode OperationalMode { get; set; }
        string CurrentDiagLayerName { get; }
        Exception CurrentException { get; set; }
        PelteNix.ODXData.ODXDiagLayerContainer GetDiagnosticLayerContainer();
        /// <summary>
        /// Two overloads set the device code: one from a prefix enum value plus a suffix string,
        /// the other from the whole code string.
        /// </summary>
        void ChangeDeviceCode(DeviceCodes devicecodePrefix, string devicecodeSuffix);
        void ChangeDeviceCode(string deviceCodeString);
        void ChangeDeviceType(DiagnosticDevice device);
        Business.Entities.DeviceServiceList CurrentDeviceServiceList { get; set; }
        Business.Entities.PlayerState CurrentPlayerState { get; }
        void DeactivateCommunication();
        PelteNix.ODXData.IntertreterResult InterpretService(byte[] p);
        /// <summary>
        /// Each conversion returns a diagnostic service and passes back the service name and any
        /// creation exception through out parameters, so callers check those alongside the return
        /// value.
        /// </summary>
        Business.Entities.DiagnosticService ConvertAnyODXMessageToDiagnosticService(byte[] bytes, out string serviceName, out Exception creationException);
        Business.Entities.DiagnosticService ConvertODXRequestMessageToDiagnosticService(byte[] bytes, out string serviceName, out Exception creationException);
        Business.Entities.DiagnosticService ConvertODXResponseMessageToDiagnosticService(byte[] bytes, out string serviceName, out Exception creationException);
        bool IsRequest(byte[] bytes);
        bool AssignServiceType(Business.Entities.BaseService service, byte[] bytes);
        /// <summary>
        /// Returns whether the PDU conforms, and gives the error description through the out
        /// parameter.
        /// </summary>
        bool IsOdxConformant(byte[] pdu, out string errorDescription);
        Business.Entities.TimingData TransmissionTimingData { get; set; }
        bool HasCurrentDatabaseErrors { get; }
        PelteNix.ODXData.ODXDatabase.DbReadResult GetODXDbReadResults();
        bool IsEchoResponseActive { get; set; }
        /// <summary>
        /// A database opens either from a file path, or from streams holding the database and the
        /// communication parameter specification under a given name.
        /// </summary>
        void OpenODXDatabase(string databasePath, string deviceCode);
        void OpenODXDatabase(string name, string deviceCode, System.IO.Stream database, System.IO.Stream comParamSpec);
        bool IsCommunicatorActive { get; }
        bool IsCommunicatorReady { get; }

        /// <summary>
        /// Specifies whether all preconditions are fulfilled to call ActivateCommunication or not.
        /// </summary>
        bool IsCommunicationReadyToStart { get; }

        string CurrentDeviceCode { get; }
        Business.Entities.ILocalDBOperations LocalDBOperations { get; set; }
        void ChangeDiagnosticLayer(string p);
        void ActivateCommunication();
        void Dispose();
        void SetProtocolType(ProtocolType protocolType);
        DataAccess.ASAMCommunication.@interface.IASAMCommunication AsamConnection { get; }
    }
}
