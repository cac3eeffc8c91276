using System;
using System.Collections.Generic;
using System.IO;
using PelteNix;
using PelteNix.ODXData;
using static PelteNix.ODXData.ODXDatabase;
using Business.Entities;

namespace DataAccess.ASAMCommunication.@interface
{
    public interface IASAMCommunication
    {

        /// <summary>
        /// Occurs when an ODX database was added
        /// </summary>
        event EventHandler<EventArgs> ODXDatabaseAdded;
        
        /// <summary>
        /// Occurs when the ODX database could not be loaded
        /// </summary>
        event EventHandler<ASAMDatabaseErrorsEventArgs> ODXDatabaseErrors;

        /// <summary>
        /// Occurs when an ODX database was removed from memory
        /// </summary>
        event EventHandler<EventArgs> ODXDatabaseRemoved;

        /// <summary>
        /// Occurs when the communicator has acivated.
        /// </summary>
        event EventHandler<BoolEventArgs> CommunicatorActiveChanged;

        /// <summary>
        /// Occurs when the communicator is ready.
        /// </summary>
        event EventHandler<BoolEventArgs> CommunicatorReadyChanged;
        
        event EventHandler<BoolEventArgs> CommunicationReadyToStart;

        /// <summary>
        /// Occurs when the device code has changed.
        /// </summary>
        event EventHandler<StringEventArgs> DeviceCodeChanged;

        /// <summary>
        /// Occurs when the diagnostic layer has been changed.
        /// </summary>
        event EventHandler<StringEventArgs> DiagnosticLayerChanged;

        /// <summary>
        /// Occurs when the player state changed.
        /// </summary>
        event EventHandler<PlayerStateEventArgs> PlayerStateChanged;
        
        event EventHandler<StatusBarTextChangedEventArgs> StatusBarTextChanged;

        /// <summary>
        /// Occurs when diagnostic service was handled.
        /// </summary>
        event EventHandler<DiagnosticServiceHandledEventArgs> DiagnosticServiceHandled;

        /// <summary>
        /// Occurs when an error occurred while loading ODX database.
        /// </summary>
        event EventHandler<ExceptionEventArgs> ErrorLoadingOdxDatabase;

        /// <summary>
        /// Occurs when traffic changed
        /// </summary>
        event EventHandler<TrafficMonitorEventArgs> TrafficChanged;

        /// <summary>
        /// Occurs when diagnostic service was received
        /// </summary>
        event EventHandler<DiagnosticServiceEventArgs> DiagnosticServiceReceived;

        event EventHandler ConvertionError;

        /// <summary>
        /// Gets or sets the active position.
        /// </summary>
        int ActivePosition { get; set; }

        /// <summary>
        /// This method interpretes the request and response messages according to ODX database
        /// </summary>
        /// <param name="servicename">Request name</param>
        /// <param name="msg">Data sent from hardware</param>
        /// <returns>Response</returns>
        List<LogEntryParameter> InterpreteResponseMsg(string servicename, byte[] msg);

        /// <summary>
        /// Gets or sets a list of service which transmits data within the selected block
        /// </summary>
        IList<SenderService> ServiceList { get; set; }

        /// <summary>
        /// Starts hardware
        /// </summary>
        void ActivateCommunicator();

        /// <summary>
        /// Stops hardware
        /// </summary>
        void DeactivateCommunicator();

        /// <summary>
        /// Gets the diagnostic layer name.
        /// </summary>
        string CurrentDiagLayerName { get; }

        IntertreterResult InterpretService(byte[] byteArray);
         
        /// <summary>
        /// Open an ODX-database with the corresponding device code
        /// </summary>
        /// <param name="databasepath">Database path</param>
        /// <param name="deviceCode">Device code</param>
        /// <param name="database">Database as stream</param>
        /// <param name="comParamSpec">ComParamSpec as stream</param>
        void OpenODXDatabase(string databasepath, string deviceCode, Stream database = null, Stream comParamSpec = null);

        /// <summary>
        /// Sent given service and than receive data from the bus
        /// </summary>
        /// <param name="request">Request</param>
        /// <param name="noFrame">Spi-Mode</param>
        void SendAndReceiveService(LogEntry request, bool noFrame);

        /// <summary>
        /// Change the current device code for active ODX-mode
        /// </summary>
        /// <param name="deviceCode">Device code</param>
        void ChangeDeviceCode(string deviceCode);

        /// <summary>
        /// Change the current diagnostic layer for active ODX-mode
        /// </summary>
        /// <param name="diagLayerNameCurrent">Diagnostic layer</param>
        void ChangeDiagnosticLayer(string diagLayerNameCurrent);

        /// <summary>
        /// Sets odx timing data according to provided diagnostic device
        /// </summary>
        /// <param name="deviceType">Diagnostic Device</param>
        void SetTransmissionTimingData(DiagnosticDevice deviceType);

        /// <summary>
        /// Gets the state of the player.
        /// </summary>
        PlayerState CurrentPlayerState { get; }

        AsamOperationMode OperationalMode { get; set; }

        /// <summary>
        /// Activates the communication.
        /// </summary>
        void ActivateCommunication();

        /// <summary>
        /// Deactivates the communication.
        /// </summary>
        void DeactivateCommunication();

        /// <summary>
        /// Gets or sets the transmission timing data.
        /// </summary>
        TimingData TransmissionTimingData { get; set; }

        /// <summary>
        /// Gets a value indicating whether ODX database has errors.
        /// </summary>
        bool HasODXDatabaseErrors { get; }

        /// <summary>
        /// Gets or sets a value indicating whether echo response is active.
        /// </summary>
        bool IsEchoResponseActive { get; set; }

        /// <summary>
        /// Gets the path to the currently loaded ODX database.
        /// </summary>
        string ODXDatabasePath { get; }

        /// <summary>
        /// Gets all diagnostic layers for the provided device code.
        /// </summary>
        /// <returns>Container of diagnostic layers.</returns>
        ODXDiagLayerContainer GetDiagLayerContainer();

        /// <summary>
        /// Gets the ODX database errors.
        /// </summary>
        /// <returns>Found errors.</returns>
        DbReadResult GetODXDatabaseErrors();

        /// <summary>
        /// Determines whether the service is ODX conform.
        /// </summary>
        /// <param name="pdu">PDU to check.</param>
        /// <param name="errorDespription">Error output description.</param>
        /// <returns>True or false.</returns>
        bool IsOdxConformant(byte[] pdu, out string errorDespription);

        /// <summary>
        /// Determines whether the specified PDU is a request.
        /// </summary>
        /// <param name="pdu">Type of PDU.</param>
        /// <returns>True or false.</returns>
        bool IsRequest(byte[] pdu);

        /// <summary>
        /// Gets a value indicating whether communicator is active.
        /// </summary>
        bool IsCommunicatorActive { get; }

        /// <summary>
        /// Gets a value indicating whether communicator is ready.
        /// </summary>
        bool IsCommunicatorReady { get; }

        bool IsCommunicationReadyToStart { get; }

        /// <summary>
        /// Gets the current device code.
        /// </summary>
        string CurrentDeviceCode { get; }

        /// <summary>
        /// Gets list of services.
        /// </summary>
        /// <returns>List of services.</returns>
        DeviceServiceList GetServiceList();

        /// <summary>
        /// Sets the device service list.
        /// </summary>
        /// <value>The current service list.</value>
        DeviceServiceList CurrentServiceList { set; }

        /// <summary>
        /// Disposes all members.
        /// </summary>
        void Dispose();
        ProtocolType eProtocolType { get; set; }

        /// <summary>
        /// Gets the communicator.
        /// </summary>
        ODXCommunicator Communicator { get; }
    }
}
