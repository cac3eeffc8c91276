/*
 * Holds the state of the ASAM/ODX communication as plain properties that other code reads and
 * writes between calls. Only two setters do more than store a value: assigning ASAMDatabase or
 * ListOfServices raises PropertyChanged with ODXDATABASE or SERVICELIST, even when the value is
 * null or the same as before. The database name and path are not stored but read from the current
 * database each time. Handlers run synchronously on the thread that makes the assignment.
 */
using System;
using Business.Entities;
using PelteNix;
using PelteNix.ODXData;

namespace DataAccess.ASAMCommunication
{
    /// <summary>
    /// State of the ASAM communication: comm system, communicator, loaded database and the
    /// settings the communication layer keeps between calls.
    /// </summary>
    public interface IODXCommunicationModel
    {
        event EventHandler<PropertyChangedEventArgsEnum> PropertyChanged;

        ODXCommSystem ASAMSystem { get; set; }
        ODXCommunicator Communicator { get; set; }
        ODXDatabase ASAMDatabase { get; set; }
        string ASAMDatabaseName { get; }
        string ASAMDatabasePath { get; }
        DeviceServiceList ListOfServices { get; set; }
        PlayerState CurrentPlayerState { get; set; }
        bool IsEchoResponseActive { get; set; }
        AsamOperationMode OperationalMode { get; set; }
        TimingData TransmissionTimingData { get; set; }
        byte[] RequestMessagePDU { get; set; }
        byte[] ResponseMessagePDU { get; set; }
        IntertreterResult ReceivedMessage { get; set; }
    }

    /// <summary>
    /// Holds the communication state; a new database or service list is announced through PropertyChanged.
    /// </summary>
    public class ODXCommunicationModel : IODXCommunicationModel
    {
        private ODXDatabase asamDatabase;
        private DeviceServiceList listOfServices;

        public event EventHandler<PropertyChangedEventArgsEnum> PropertyChanged;

        public ODXCommSystem ASAMSystem { get; set; }
        public ODXCommunicator Communicator { get; set; }

        public ODXDatabase ASAMDatabase
        {
            get { return asamDatabase; }
            set
            {
                asamDatabase = value;
                // The field is set before the event is raised, so handlers that read ASAMDatabase,
                // ASAMDatabaseName or ASAMDatabasePath already see the new database.
                OnPropertyChanged(PropertyNames.ODXDATABASE);
            }
        }

        public string ASAMDatabaseName
        {
            // Read from the current database each time; null while none is set.
            get { return asamDatabase == null ? null : asamDatabase.Name; }
        }

        public string ASAMDatabasePath
        {
            get { return asamDatabase == null ? null : asamDatabase.SourceInfo; }
        }

        public DeviceServiceList ListOfServices
        {
            get { return listOfServices; }
            set
            {
                // Stored before the event is raised, so handlers that read ListOfServices get the
                // new list.
                listOfServices = value;
                OnPropertyChanged(PropertyNames.SERVICELIST);
            }
        }

        public PlayerState CurrentPlayerState { get; set; }
        public bool IsEchoResponseActive { get; set; }
        public AsamOperationMode OperationalMode { get; set; }
        public TimingData TransmissionTimingData { get; set; }
        public byte[] RequestMessagePDU { get; set; }
        public byte[] ResponseMessagePDU { get; set; }
        public IntertreterResult ReceivedMessage { get; set; }

        private void OnPropertyChanged(PropertyNames name)
        {
            // With no subscribers nothing happens; otherwise every handler has run before the
            // setter returns.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgsEnum(name));
            }
        }
    }
}
