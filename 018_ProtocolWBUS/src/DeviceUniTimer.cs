/*
 * Drives the W-Bus services of a timer box: it reads device-specific data IDs and values, writes
 * settings, reads and clears the error memory, and reads and sets the clock. Each public method
 * queues a request through AddLogEntryToServiceList. The Check methods registered in Actions
 * handle the answers and chain the follow-up requests: an IDs answer queues the volatile IDs read,
 * that answer queues the grouped data reads, and a write answer sends the next pending write entry
 * or starts a full re-read. All sequences share the lists and flags below, and starting a new one
 * clears or overwrites them. Results leave the class only through its events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Business.Entities;
using Business.MultiLanguage;

namespace Protocol.WBUS
{
    /// <summary>
    /// The UniTimer Box Service
    /// </summary>
    public class DeviceUniTimer : IdentifierJob
    {
        #region Private fields...

        /// <summary>
        /// Selects which parameter groups SendDeviceSpecificDataRead requests at the end of the
        /// read chain. Execute sets All, Excecute(param) sets the caller's choice, and a finished
        /// write list resets it to All before its re-read.
        /// </summary>
        private eReadParameter parameter;
        /// <summary>
        /// Set by each write entry point that takes a smartControl flag. When true, the two racing
        /// sensor parameters are dropped from the send and check lists. SendDeviceSpecificDataWrite
        /// reads it again and skips them there too.
        /// </summary>
        private bool isSmartControl;
        /// <summary>
        /// Only ExecuteWrite(LogEntry, ...) sets this, and the value stays in the field after the
        /// call. When false, that overload leaves the three PREHEAT_TIMER_1F parameters out of both
        /// the send list and the check list.
        /// </summary>
        private bool is1FWriteable = true;
        /// <summary>
        /// One-shot flag set by ExecuteWrite(list, force). It makes the next
        /// CheckDeviceSpecificDataWrite skip the check of unconfirmed coded values once, and that
        /// method then sets it back to false.
        /// </summary>
        private bool isForced;
        /// <summary>
        /// True while a multi-entry write started by a fresh ExcecuteWriteList call is running.
        /// CheckDeviceSpecificDataWrite uses it to send the next pending entry, and clears it after
        /// the last entry has been answered.
        /// </summary>
        private bool useSync;
        /// <summary>
        /// IDs taken from the answer to the IDs request. SendDeviceSpecificDataRead removes those
        /// that also appear in writeableParametes and requests what is left as the remaining group.
        /// </summary>
        private List<LogEntryParameter> readonlyParameters = new List<LogEntryParameter>();
        /// <summary>
        /// Holds different content depending on the phase. During a read it collects the IDs from
        /// the volatile IDs answer, which are then grouped and renamed. During a write it holds the
        /// parameters being sent. A read and a write therefore overwrite each other's content.
        /// </summary>
        private List<LogEntryParameter> writeableParametes = new List<LogEntryParameter>();
        /// <summary>
        /// Parameters that the write answer is expected to confirm. CheckDeviceSpecificDataWrite
        /// removes each confirmed one and reports coded values that are left over through
        /// WriteErrorReceived.
        /// </summary>
        private List<LogEntryParameter> checkableParameter = new List<LogEntryParameter>();
        /// <summary>
        /// Write entries still waiting after the one being sent. Each write answer takes the next
        /// entry from here while useSync is set.
        /// </summary>
        private List<LogEntry> serializedList = new List<LogEntry>();

        /// <summary>
        /// Resolves parameter IDs from names and holds the parameter and error data that the Check
        /// methods update and query.
        /// </summary>
        private WBusParameterDataProvider dataProvider;

        /// <summary>
        /// occurs when device identifier was succesfull received.
        /// </summary>
        public event EventHandler<LogEntryEventArgs> DeviceIdentifierReceived;

        /// <summary>
        /// occurs when something goes wrong within the communikation thread.
        /// </summary>
        public event EventHandler<StringEventArgs> DeviceErrorReceived;

        /// <summary>
        /// occurs for display feedback on the mainform.
        /// </summary>
        public event EventHandler<StringEventArgs> FeedbackReceived;

        /// <summary>
        /// occurs if an error in the write job appears
        /// </summary>
        public event EventHandler<StringEventArgs> WriteErrorReceived;

        /// <summary>
        /// occurs if the write job is successfully processed without errors
        /// </summary>
        public event EventHandler<StringEventArgs> WriteSucceedReceived;

        /// <summary>
        /// occurs if no write job can be handled anymore
        /// </summary>
        public event EventHandler DatasetWritingFinished;

        /// <summary>
        /// occurs when read time command was succesfull received
        /// </summary>
        public event EventHandler<LogEntryEventArgs> ReadTimeReceived;

        /// <summary>
        /// occurs when read time command was not received
        /// </summary>
        public event EventHandler<LogEntryEventArgs> ReadTimeNotReceived;

        /// <summary>
        /// occurs when write time command was received
        /// </summary>
        public event EventHandler<LogEntryEventArgs> WriteTimeReceived;

        /// <summary>
        /// occurs if all errors now are read.
        /// </summary>
        public event EventHandler<ErrorEntryEventArgs> ErrorsReaded;
        #endregion Private fields...

        #region Constructor...
        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceUniTimer"/> class.
        /// </summary>
        public DeviceUniTimer(JobID jobId)
            : base(jobId)
        {
            dataProvider = new WBusParameterDataProvider();
            // Actions is only created here when it is still null, so entries put there earlier are
            // kept. The Add calls below throw ArgumentException if a key is already present, for
            // example when two service names translate to the same text.
            if (Actions == null)
            {
                Actions = new Dictionary<string, Action<LogEntry>>();
            }
            // Each Check method is stored under the translated name of the service whose answer it
            // handles, so the keys follow the current language resources.
            Actions.Add(Translate.GetRes(() => Properties.Resource_ODX_Database.SERVICE_GeraetespezifischeDaten_IDs_abfragen), CheckDeviceSpecificDataIDs);
            Actions.Add(Translate.GetRes(() => Properties.Resource_ODX_Database.SERVICE_GeraetespezifischeDaten_lesen), CheckDeviceSpecificDataRead);
            Actions.Add(Translate.GetRes(() => Properties.Resource_ODX_Database.SERVICE_GeraetespezifischeDaten_schreiben), CheckDeviceSpecificDataWrite);
            Actions.Add(Translate.GetRes(() => Properties.Resource_ODX_Database.SERVICE_GeraetespezifischeDaten_veraenderbareIDs_abfragen), CheckDeviceSpecificDataVolatileIDsRead);
            Actions.Add(Translate.GetRes(() => Properties.Resource_ODX_Database.SERVICE_WBusVersion_lesen), CheckWBusVersion);
            Actions.Add(Translate.GetRes(() => Properties.Resource_ODX_Database.SERVICE_Fehler_lesen), CheckReadErrors);
            Actions.Add(Translate.GetRes(() => Properties.Resource_ODX_Database.SERVICE_Fehler_loeschen), CheckRemoveErrors);
            Actions.Add(Translate.GetRes(() => Properties.Resource_ODX_Database.SERVICE_Uhrzeit_abfragen), CheckReadTime);
            Actions.Add(Translate.GetRes(() => Properties.Resource_ODX_Database.SERVICE_Uhrzeit_setzen), CheckWriteTime);

            // Base class events for feedback and communication errors are passed on as this
            // class's FeedbackReceived and DeviceErrorReceived, with this object as the sender.
            this.CommunicationErrorReceived += new EventHandler<StringEventArgs>(DeviceUniTimer_CommunicationErrorReceived);
            this.Feedback += new EventHandler<StringEventArgs>(DeviceUniTimer_Feedback);
            // Maps a composite parameter ID to a function that hands the send interval, the raw
            // parameter list and the IDs of its sub-parameters to InterpreteParameter. Every entry
            // ignores the IdentifierType argument. Entries with one sub-ID use the single-ID
            // overload, and only BASIC_SETTINGS_NEW passes an extra true. All 21 weekday timer
            // slots share the same 13 sub-IDs, and HEATING_RACING_SENSOR takes
            // PREHEATING_RACING_SENSOR as its sub-ID. The assignment replaces any dictionary the
            // field held before.
            this.parameterInterpretations= new  Dictionary<ParaName, Func<List<LogEntryParameter>, IdentifierType, ServiceSendIntervall, List<LogEntryParameter>>>
            {
                { ParaName.IKA_IGN_P_PREHEAT_TIMER_1, (par, type, interval) => { return this.InterpreteParameter(interval, par, new ParaName[] { ParaName.IKA_IGN_P_PREHEAT_TIMER_1_SELECTION, ParaName.IKA_IGN_P_PREHEAT_TIMER_1_START, ParaName.IKA_IGN_P_PREHEAT_TIMER_1_END }); } },
                { ParaName.IKA_IGN_P_PREHEAT_TIMER_2, (par, type, interval) => { return this.InterpreteParameter(interval, par, new ParaName[] { ParaName.IKA_IGN_P_PREHEAT_TIMER_2_SELECTION, ParaName.IKA_IGN_P_PREHEAT_TIMER_2_START, ParaName.IKA_IGN_P_PREHEAT_TIMER_2_END_USED, ParaName.IKA_IGN_P_PREHEAT_TIMER_2_END, ParaName.IKA_IGN_P_PREHEAT_TIMER_2_START_USED, ParaName.IKA_IGN_P_PREHEAT_TIMER_2_START_VALUE }); } },
                { ParaName.IKA_IGN_P_BASIC_SETTINGS_NEW, (par, type, interval) => { return this.InterpreteParameter(interval, par, new ParaName[] { ParaName.IKA_IGN_P_GEN_CPL_RESULT, ParaName.IKA_IGN_P_GEN_CPL_COMMAND, ParaName.IKA_IGN_P_GEN_ALTITUDE, ParaName.IKA_IGN_P_GEN_SENSOROUTSELECTION,  ParaName.IKA_IGN_P_GEN_INT_T_CORRECTION, ParaName.IKA_IGN_P_GEN_EXT_T_CORRECTION, ParaName.IKA_IGN_P_GEN_QUAD_TIMEOUT, ParaName.IKA_IGN_P_PREHEATING_RACING_START_INTERVALL, ParaName.IKA_IGN_P_GEN_PREHEATING_RACING_TIMEOUT, ParaName.IKA_IGN_P_GEN_PREHEATING_RACING_SENSOR, ParaName.IKA_IGN_P_GEN_HEATING_RACING_SENSOR, ParaName.IKA_IGN_P_HEATING_BLOWER_2_SPEED, ParaName.IKA_IGN_P_MAIN_HEATING_BLOWER_2_SPEED }, true); } },
                { ParaName.IKA_IGN_P_TIMER_MONDAY_1, (par, type, interval) => { return this.InterpreteParameter(interval, par, new ParaName[] { ParaName.IKA_IGN_P_TIMER_ACTIVE, ParaName.IKA_IGN_P_TIMER_MODE, ParaName.IKA_IGN_P_TIMER_HEATING_MODE, ParaName.IKA_IGN_P_TIMER_TEMPERATURE, ParaName.IKA_IGN_P_TIMER_DAYS, ParaName.IKA_IGN_P_TIMER_OUTPUT, ParaName.IKA_IGN_P_TIMER_DURATION, ParaName.IKA_IGN_P_TIMER_REPEAT, ParaName.IKA_IGN_P_TIMER_SENSOR, ParaName.IKA_IGN_P_TIMER_SOURCE, ParaName.IKA_IGN_P_TIMER_START, ParaName.IKA_IGN_P_TIMER_BLOWER_SPEED, ParaName.IKA_IGN_P_TIMER_END }); } },
                { ParaName.IKA_IGN_P_TIMER_MONDAY_2, (par, type, interval) => { return this.InterpreteParameter(interval, par, new ParaName[] { ParaName.IKA_IGN_P_TIMER_ACTIVE, ParaName.IKA_IGN_P_TIMER_MODE, ParaName.IKA_IGN_P_TIMER_HEATING_MODE, ParaName.IKA_IGN_P_TIMER_TEMPERATURE, ParaName.IKA_IGN_P_TIMER_DAYS, ParaName.IKA_IGN_P_TIMER_OUTPUT, ParaName.IKA_IGN_P_TIMER_DURATION, ParaName.IKA_IGN_P_TIMER_REPEAT, ParaName.IKA_IGN_P_TIMER_SENSOR, ParaName.IKA_IGN_P_TIMER_SOURCE, ParaName.IKA_IGN_P_TIMER_START, ParaName.IKA_IGN_P_TIMER_BLOWER_SPEED, ParaName.IKA_IGN_P_TIMER_END }); } },
                { ParaName.IKA_IGN_P_TIMER_MONDAY_3, (par, type, interval) => { return this.InterpreteParameter(interval, par, new ParaName[] { ParaName.IKA_IGN_P_TIMER_ACTIVE, ParaName.IKA_IGN_P_TIMER_MODE, ParaName.IKA_IGN_P_TIMER_HEATING_MODE, ParaName.IKA_IGN_P_TIMER_TEMPERATURE, ParaName.IKA_IGN_P_TIMER_DAYS, ParaName.IKA_IGN_P_TIMER_OUTPUT, ParaName.IKA_IGN_P_TIMER_DURATION, ParaName.IKA_IGN_P_TIMER_REPEAT, ParaName.IKA_IGN_P_TIMER_SENSOR, ParaName.IKA_IGN_P_TIMER_SOURCE, ParaName.IKA_IGN_P_TIMER_START, ParaName.IKA_IGN_P_TIMER_BLOWER_SPEED, ParaName.IKA_IGN_P_TIMER_END }); } },
                { ParaName.IKA_IGN_P_TIMER_TUESDAY_1, (par, type, interval) => { return this.InterpreteParameter(interval, par, new ParaName[] { ParaName.IKA_IGN_P_TIMER_ACTIVE, ParaName.IKA_IGN_P_TIMER_MODE, ParaName.IKA_IGN_P_TIMER_HEATING_MODE, ParaName.IKA_IGN_P_TIMER_TEMPERATURE, ParaName.IKA_IGN_P_TIMER_DAYS, ParaName.IKA_IGN_P_TIMER_OUTPUT, ParaName.IKA_IGN_P_TIMER_DURATION, ParaName.IKA_IGN_P_TIMER_REPEAT, ParaName.IKA_IGN_P_TIMER_SENSOR, ParaName.IKA_IGN_P_TIMER_SOURCE, ParaName.IKA_IGN_P_TIMER_START, ParaName.IKA_IGN_P_TIMER_BLOWER_SPEED, ParaName.IKA_IGN_P_TIMER_END }); } },
                { ParaName.IKA_IGN_P_TIMER_TUESDAY_2, (par, type, interval) => { return this.InterpreteParameter(interval, par, new ParaName[] { ParaName.IKA_IGN_P_TIMER_ACTIVE, ParaName.IKA_IGN_P_TIMER_MODE, ParaName.IKA_IGN_P_TIMER_HEATING_MODE, ParaName.IKA_IGN_P_TIMER_TEMPERATURE, ParaName.IKA_IGN_P_TIMER_DAYS, ParaName.IKA_IGN_P_TIMER_OUTPUT, ParaName.IKA_IGN_P_TIMER_DURATION, ParaName.IKA_IGN_P_TIMER_REPEAT, ParaName.IKA_IGN_P_TIMER_SENSOR, ParaName.IKA_IGN_P_TIMER_SOURCE, ParaName.IKA_IGN_P_TIMER_START, ParaName.IKA_IGN_P_TIMER_BLOWER_SPEED, ParaName.IKA_IGN_P_TIMER_END }); } },
                { ParaName.IKA_IGN_P_TIMER_TUESDAY_3, (par, type, interval) => { return this.InterpreteParameter(interval, par, new ParaName[] { ParaName.IKA_IGN_P_TIMER_ACTIVE, ParaName.IKA_IGN_P_TIMER_MODE, ParaName.IKA_IGN_P_TIMER_HEATING_MODE, ParaName.IKA_IGN_P_TIMER_TEMPERATURE, ParaName.IKA_IGN_P_TIMER_DAYS, ParaName.IKA_IGN_P_TIMER_OUTPUT, ParaName.IKA_IGN_P_TIMER_DURATION, ParaName.IKA_IGN_P_TIMER_REPEAT, ParaName.IKA_IGN_P_TIMER_SENSOR, ParaName.IKA_IGN_P_TIMER_SOURCE, ParaName.IKA_IGN_P_TIMER_START, ParaName.IKA_IGN_P_TIMER_BLOWER_SPEED, ParaName.IKA_IGN_P_TIMER_END }); } },
                { ParaName.IKA_IGN_P_TIMER_WEDNESDAY_1, (par, type, interval) => { return this.InterpreteParameter(interval, par, new ParaName[] { ParaName.IKA_IGN_P_TIMER_ACTIVE, ParaName.IKA_IGN_P_TIMER_MODE, ParaName.IKA_IGN_P_TIMER_HEATING_MODE, ParaName.IKA_IGN_P_TIMER_TEMPERATURE, ParaName.IKA_IGN_P_TIMER_DAYS, ParaName.IKA_IGN_P_TIMER_OUTPUT, ParaName.IKA_IGN_P_TIMER_DURATION, ParaName.IKA_IGN_P_TIMER_REPEAT, ParaName.IKA_IGN_P_TIMER_SENSOR, ParaName.IKA_IGN_P_TIMER_SOURCE, ParaName.IKA_IGN_P_TIMER_START, ParaName.IKA_IGN_P_TIMER_BLOWER_SPEED, ParaName.IKA_IGN_P_TIMER_END }); } },
                { ParaName.IKA_IGN_P_TIMER_WEDNESDAY_2, (par, type, interval) => { return this.InterpreteParameter(interval, par, new ParaName[] { ParaName.IKA_IGN_P_TIMER_ACTIVE, ParaName.IKA_IGN_P_TIMER_MODE, ParaName.IKA_IGN_P_TIMER_HEATING_MODE, ParaName.IKA_IGN_P_TIMER_TEMPERATURE, ParaName.IKA_IGN_P_TIMER_DAYS, ParaName.IKA_IGN_P_TIMER_OUTPUT, ParaName.IKA_IGN_P_TIMER_DURATION, ParaName.IKA_IGN_P_TIMER_REPEAT, ParaName.IKA_IGN_P_TIMER_SENSOR, ParaName.IKA_IGN_P_TIMER_SOURCE, ParaName.IKA_IGN_P_TIMER_START, ParaName.IKA_IGN_P_TIMER_BLOWER_SPEED, ParaName.IKA_IGN_P_TIMER_END }); } },
                { ParaName.IKA_IGN_P_TIMER_WEDNESDAY_3, (par, type, interval) => { return this.InterpreteParameter(interval, par, new ParaName[] { ParaName.IKA_IGN_P_TIMER_ACTIVE, ParaName.IKA_IGN_P_TIMER_MODE, ParaName.IKA_IGN_P_TIMER_HEATING_MODE, ParaName.IKA_IGN_P_TIMER_TEMPERATURE, ParaName.IKA_IGN_P_TIMER_DAYS, ParaName.IKA_IGN_P_TIMER_OUTPUT, ParaName.IKA_IGN_P_TIMER_DURATION, ParaName.IKA_IGN_P_TIMER_REPEAT, ParaName.IKA_IGN_P_TIMER_SENSOR, ParaName.IKA_IGN_P_TIMER_SOURCE, ParaName.IKA_IGN_P_TIMER_START, ParaName.IKA_IGN_P_TIMER_BLOWER_SPEED, ParaName.IKA_IGN_P_TIMER_END }); } },
                { ParaName.IKA_IGN_P_TIMER_THURSDAY_1, (par, type, interval) => { return this.InterpreteParameter(interval, par, new ParaName[] { ParaName.IKA_IGN_P_TIMER_ACTIVE, ParaName.IKA_IGN_P_TIMER_MODE, ParaName.IKA_IGN_P_TIMER_HEATING_MODE, ParaName.IKA_IGN_P_TIMER_TEMPERATURE, ParaName.IKA_IGN_P_TIMER_DAYS, ParaName.IKA_IGN_P_TIMER_OUTPUT, ParaName.IKA_IGN_P_TIMER_DURATION, ParaName.IKA_IGN_P_TIMER_REPEAT, ParaName.IKA_IGN_P_TIMER_SENSOR, ParaName.IKA_IGN_P_TIMER_SOURCE, ParaName.IKA_IGN_P_TIMER_START, ParaName.IKA_IGN_P_TIMER_BLOWER_SPEED, ParaName.IKA_IGN_P_TIMER_END }); } },
                { ParaName.IKA_IGN_P_TIMER_THURSDAY_2, (par, type, interval) => { return this.InterpreteParameter(interval, par, new ParaName[] { ParaName.IKA_IGN_P_TIMER_ACTIVE, ParaName.IKA_IGN_P_TIMER_MODE, ParaName.IKA_IGN_P_TIMER_HEATING_MODE, ParaName.IKA_IGN_P_TIMER_TEMPERATURE, ParaName.IKA_IGN_P_TIMER_DAYS, ParaName.IKA_IGN_P_TIMER_OUTPUT, ParaName.IKA_IGN_P_TIMER_DURATION, ParaName.IKA_IGN_P_TIMER_REPEAT, ParaName.IKA_IGN_P_TIMER_SENSOR, ParaName.IKA_IGN_P_TIMER_SOURCE, ParaName.IKA_IGN_P_TIMER_START, ParaName.IKA_IGN_P_TIMER_BLOWER_SPEED, ParaName.IKA_IGN_P_TIMER_END }); } },
                { ParaName.IKA_IGN_P_TIMER_THURSDAY_3, (par, type, interval) => { return this.InterpreteParameter(interval, par, new ParaName[] { ParaName.IKA_IGN_P_TIMER_ACTIVE, ParaName.IKA_IGN_P_TIMER_MODE, ParaName.IKA_IGN_P_TIMER_HEATING_MODE, ParaName.IKA_IGN_P_TIMER_TEMPERATURE, ParaName.IKA_IGN_P_TIMER_DAYS, ParaName.IKA_IGN_P_TIMER_OUTPUT, ParaName.IKA_IGN_P_TIMER_DURATION, ParaName.IKA_IGN_P_TIMER_REPEAT, ParaName.IKA_IGN_P_TIMER_SENSOR, ParaName.IKA_IGN_P_TIMER_SOURCE, ParaName.IKA_IGN_P_TIMER_START, ParaName.IKA_IGN_P_TIMER_BLOWER_SPEED, ParaName.IKA_IGN_P_TIMER_END }); } },
                { ParaName.IKA_IGN_P_TIMER_FRIDAY_1, (par, type, interval) => { return this.InterpreteParameter(interval, par, new ParaName[] { ParaName.IKA_IGN_P_TIMER_ACTIVE, ParaName.IKA_IGN_P_TIMER_MODE, ParaName.IKA_IGN_P_TIMER_HEATING_MODE, ParaName.IKA_IGN_P_TIMER_TEMPERATURE, ParaName.IKA_IGN_P_TIMER_DAYS, ParaName.IKA_IGN_P_TIMER_OUTPUT, ParaName.IKA_IGN_P_TIMER_DURATION, ParaName.IKA_IGN_P_TIMER_REPEAT, ParaName.IKA_IGN_P_TIMER_SENSOR, ParaName.IKA_IGN_P_TIMER_SOURCE, ParaName.IKA_IGN_P_TIMER_START, ParaName.IKA_IGN_P_TIMER_BLOWER_SPEED, ParaName.IKA_IGN_P_TIMER_END }); } },
                { ParaName.IKA_IGN_P_TIMER_FRIDAY_2, (par, type, interval) => { return this.InterpreteParameter(interval, par, new ParaName[] { ParaName.IKA_IGN_P_TIMER_ACTIVE, ParaName.IKA_IGN_P_TIMER_MODE, ParaName.IKA_IGN_P_TIMER_HEATING_MODE, ParaName.IKA_IGN_P_TIMER_TEMPERATURE, ParaName.IKA_IGN_P_TIMER_DAYS, ParaName.IKA_IGN_P_TIMER_OUTPUT, ParaName.IKA_IGN_P_TIMER_DURATION, ParaName.IKA_IGN_P_TIMER_REPEAT, ParaName.IKA_IGN_P_TIMER_SENSOR, ParaName.IKA_IGN_P_TIMER_SOURCE, ParaName.IKA_IGN_P_TIMER_START, ParaName.IKA_IGN_P_TIMER_BLOWER_SPEED, ParaName.IKA_IGN_P_TIMER_END }); } },
                { ParaName.IKA_IGN_P_TIMER_FRIDAY_3, (par, type, interval) => { return this.InterpreteParameter(interval, par, new ParaName[] { ParaName.IKA_IGN_P_TIMER_ACTIVE, ParaName.IKA_IGN_P_TIMER_MODE, ParaName.IKA_IGN_P_TIMER_HEATING_MODE, ParaName.IKA_IGN_P_TIMER_TEMPERATURE, ParaName.IKA_IGN_P_TIMER_DAYS, ParaName.IKA_IGN_P_TIMER_OUTPUT, ParaName.IKA_IGN_P_TIMER_DURATION, ParaName.IKA_IGN_P_TIMER_REPEAT, ParaName.IKA_IGN_P_TIMER_SENSOR, ParaName.IKA_IGN_P_TIMER_SOURCE, ParaName.IKA_IGN_P_TIMER_START, ParaName.IKA_IGN_P_TIMER_BLOWER_SPEED, ParaName.IKA_IGN_P_TIMER_END }); } },
                { ParaName.IKA_IGN_P_TIMER_SATURDAY_1, (par, type, interval) => { return this.InterpreteParameter(interval, par, new ParaName[] { ParaName.IKA_IGN_P_TIMER_ACTIVE, ParaName.IKA_IGN_P_TIMER_MODE, ParaName.IKA_IGN_P_TIMER_HEATING_MODE, ParaName.IKA_IGN_P_TIMER_TEMPERATURE, ParaName.IKA_IGN_P_TIMER_DAYS, ParaName.IKA_IGN_P_TIMER_OUTPUT, ParaName.IKA_IGN_P_TIMER_DURATION, ParaName.IKA_IGN_P_TIMER_REPEAT, ParaName.IKA_IGN_P_TIMER_SENSOR, ParaName.IKA_IGN_P_TIMER_SOURCE, ParaName.IKA_IGN_P_TIMER_START, ParaName.IKA_IGN_P_TIMER_BLOWER_SPEED, ParaName.IKA_IGN_P_TIMER_END }); } },
                { ParaName.IKA_IGN_P_TIMER_SATURDAY_2, (par, type, interval) => { return this.InterpreteParameter(interval, par, new ParaName[] { ParaName.IKA_IGN_P_TIMER_ACTIVE, ParaName.IKA_IGN_P_TIMER_MODE, ParaName.IKA_IGN_P_TIMER_HEATING_MODE, ParaName.IKA_IGN_P_TIMER_TEMPERATURE, ParaName.IKA_IGN_P_TIMER_DAYS, ParaName.IKA_IGN_P_TIMER_OUTPUT, ParaName.IKA_IGN_P_TIMER_DURATION, ParaName.IKA_IGN_P_TIMER_REPEAT, ParaName.IKA_IGN_P_TIMER_SENSOR, ParaName.IKA_IGN_P_TIMER_SOURCE, ParaName.IKA_IGN_P_TIMER_START, ParaName.IKA_IGN_P_TIMER_BLOWER_SPEED, ParaName.IKA_IGN_P_TIMER_END }); } },
                { ParaName.IKA_IGN_P_TIMER_SATURDAY_3, (par, type, interval) => { return this.InterpreteParameter(interval, par, new ParaName[] { ParaName.IKA_IGN_P_TIMER_ACTIVE, ParaName.IKA_IGN_P_TIMER_MODE, ParaName.IKA_IGN_P_TIMER_HEATING_MODE, ParaName.IKA_IGN_P_TIMER_TEMPERATURE, ParaName.IKA_IGN_P_TIMER_DAYS, ParaName.IKA_IGN_P_TIMER_OUTPUT, ParaName.IKA_IGN_P_TIMER_DURATION, ParaName.IKA_IGN_P_TIMER_REPEAT, ParaName.IKA_IGN_P_TIMER_SENSOR, ParaName.IKA_IGN_P_TIMER_SOURCE, ParaName.IKA_IGN_P_TIMER_START, ParaName.IKA_IGN_P_TIMER_BLOWER_SPEED, ParaName.IKA_IGN_P_TIMER_END }); } },
                { ParaName.IKA_IGN_P_TIMER_SUNDAY_1, (par, type, interval) => { return this.InterpreteParameter(interval, par, new ParaName[] { ParaName.IKA_IGN_P_TIMER_ACTIVE, ParaName.IKA_IGN_P_TIMER_MODE, ParaName.IKA_IGN_P_TIMER_HEATING_MODE, ParaName.IKA_IGN_P_TIMER_TEMPERATURE, ParaName.IKA_IGN_P_TIMER_DAYS, ParaName.IKA_IGN_P_TIMER_OUTPUT, ParaName.IKA_IGN_P_TIMER_DURATION, ParaName.IKA_IGN_P_TIMER_REPEAT, ParaName.IKA_IGN_P_TIMER_SENSOR, ParaName.IKA_IGN_P_TIMER_SOURCE, ParaName.IKA_IGN_P_TIMER_START, ParaName.IKA_IGN_P_TIMER_BLOWER_SPEED, ParaName.IKA_IGN_P_TIMER_END }); } },
                { ParaName.IKA_IGN_P_TIMER_SUNDAY_2, (par, type, interval) => { return this.InterpreteParameter(interval, par, new ParaName[] { ParaName.IKA_IGN_P_TIMER_ACTIVE, ParaName.IKA_IGN_P_TIMER_MODE, ParaName.IKA_IGN_P_TIMER_HEATING_MODE, ParaName.IKA_IGN_P_TIMER_TEMPERATURE, ParaName.IKA_IGN_P_TIMER_DAYS, ParaName.IKA_IGN_P_TIMER_OUTPUT, ParaName.IKA_IGN_P_TIMER_DURATION, ParaName.IKA_IGN_P_TIMER_REPEAT, ParaName.IKA_IGN_P_TIMER_SENSOR, ParaName.IKA_IGN_P_TIMER_SOURCE, ParaName.IKA_IGN_P_TIMER_START, ParaName.IKA_IGN_P_TIMER_BLOWER_SPEED, ParaName.IKA_IGN_P_TIMER_END }); } },
                { ParaName.IKA_IGN_P_TIMER_SUNDAY_3, (par, type, interval) => { return this.InterpreteParameter(interval, par, new ParaName[] { ParaName.IKA_IGN_P_TIMER_ACTIVE, ParaName.IKA_IGN_P_TIMER_MODE, ParaName.IKA_IGN_P_TIMER_HEATING_MODE, ParaName.IKA_IGN_P_TIMER_TEMPERATURE, ParaName.IKA_IGN_P_TIMER_DAYS, ParaName.IKA_IGN_P_TIMER_OUTPUT, ParaName.IKA_IGN_P_TIMER_DURATION, ParaName.IKA_IGN_P_TIMER_REPEAT, ParaName.IKA_IGN_P_TIMER_SENSOR, ParaName.IKA_IGN_P_TIMER_SOURCE, ParaName.IKA_IGN_P_TIMER_START, ParaName.IKA_IGN_P_TIMER_BLOWER_SPEED, ParaName.IKA_IGN_P_TIMER_END }); } },
                { ParaName.IKA_IGN_P_PREHEAT_TIMER_1F, (par, type, interval) => { return this.InterpreteParameter(interval, par, new ParaName[] { ParaName.IKA_IGN_P_PREHEAT_TIMER_1F_START, ParaName.IKA_IGN_P_PREHEAT_TIMER_1F_END }); } },
                { ParaName.IKA_IGN_P_PREHEAT_SETTINGS, (par, type, interval) => { return this.InterpreteParameter(interval, par, new ParaName[] { ParaName.IKA_IGN_P_PREHEAT_SETTINGS_DURATION, ParaName.IKA_IGN_P_PREHEAT_SETTINGS_TEMPERATURE }); } },
                { ParaName.IKA_IGN_P_BASIC_SETTINGS, (par, type, interval) => { return this.InterpreteParameter(interval, par, new ParaName[] { ParaName.IKA_IGN_P_BASIC_SETTINGS_MODE, ParaName.IKA_IGN_P_BASIC_SETTINGS_VARIANT }); } },
                { ParaName.IKA_IGN_P_DAY_TIMER, (par, type, interval) => { return this.InterpreteParameter(interval, par, new ParaName[] { ParaName.IKA_IGN_P_DAY_TIMER_ACTIVE, ParaName.IKA_IGN_P_DAY_TIMER_START, ParaName.IKA_IGN_P_DAY_TIMER_MODE, ParaName.IKA_IGN_P_DAY_TIMER_END }); } },
                { ParaName.IKA_IGN_P_SOFTWARE_VERSION, (par, type, interval) => { return this.InterpreteParameter(interval, par, new ParaName[] { ParaName.IKA_IGN_P_SOFTWARE_VERSION_MAJOR, ParaName.IKA_IGN_P_SOFTWARE_VERSION_MINOR }); } },
                { ParaName.IKA_IGN_P_HARDWARE_VERSION, (par, type, interval) => { return this.InterpreteParameter(interval, par, new ParaName[] { ParaName.IKA_IGN_P_HARDWARE_VERSION_MAJOR, ParaName.IKA_IGN_P_HARDWARE_VERSION_MINOR }); } },
                { ParaName.IKA_IGN_P_DEVICE_INFO, (par, type, interval) => { return this.InterpreteParameter(interval, par, ParaName.IKA_IGN_P_DEVICE_INFO_SERIAL_NR); } },
                { ParaName.IKA_IGN_P_SYSTEM_PRESS, (par, type, interval) => { return this.InterpreteParameter(interval, par, ParaName.IKA_IGN_P_SYSTEM_PRESS_SENSOR); } },
                { ParaName.IKA_IGN_P_ADJUSTMENT, (par, type, interval) => { return this.InterpreteParameter(interval, par, ParaName.IKA_IGN_P_ADJUSTMENT_HOT_WATER_PUMP_MOD); } },
                { ParaName.IKA_IGN_P_ADJUSTMENT_HOT_WATER_PUMP, (par, type, interval) => { return this.InterpreteParameter(interval, par, ParaName.IKA_IGN_P_ADJUSTMENT_HOT_WATER_PUMP_RET); } },
                { ParaName.IKA_IGN_P_ADJUSTMENT_OTHER_PUMP, (par, type, interval) => { return this.InterpreteParameter(interval, par, ParaName.IKA_IGN_P_ADJUSTMENT_OTHER_PUMP_VALUE); } },
                { ParaName.IKA_IGN_P_OPERATING_TIME_FULL_LOAD, (par, type, interval) => { return this.InterpreteParameter(interval, par, ParaName.IKA_IGN_P_OPERATING_TIME_FULL_LOAD_VALUE); } },
                { ParaName.IKA_IGN_P_OPERATING_TIME_PARTIAL_LOAD, (par, type, interval) => { return this.InterpreteParameter(interval, par, ParaName.IKA_IGN_P_OPERATING_TIME_PARTIAL_LOAD_VALUE); } },
                { ParaName.IKA_IGN_P_OPERATING_TIME_HOUSE, (par, type, interval) => { return this.InterpreteParameter(interval, par, ParaName.IKA_IGN_P_OPERATING_TIME_HOUSE_VALUE); } },
                { ParaName.IKA_IGN_P_OPERATING_TIME_VENTILATION, (par, type, interval) => { return this.InterpreteParameter(interval, par, ParaName.IKA_IGN_P_OPERATING_TIME_VENTILATION_VALUE); } },
                { ParaName.IKA_IGN_P_OPERATING_TIME_HOT_WATER, (par, type, interval) => { return this.InterpreteParameter(interval, par, ParaName.IKA_IGN_P_OPERATING_TIME_HOT_WATER_VALUE); } },
                { ParaName.IKA_IGN_P_OPERATING_TIME_COLD_WATER, (par, type, interval) => { return this.InterpreteParameter(interval, par, ParaName.IKA_IGN_P_OPERATING_TIME_COLD_WATER_VALUE); } },
                { ParaName.IKA_IGN_P_OPERATING_TIME_START, (par, type, interval) => { return this.InterpreteParameter(interval, par, ParaName.IKA_IGN_P_OPERATING_TIME_START_VALUE); } },
                { ParaName.IKA_IGN_P_OPERATING_TIME_STOP, (par, type, interval) => { return this.InterpreteParameter(interval, par, ParaName.IKA_IGN_P_OPERATING_TIME_STOP_VALUE); } },
                { ParaName.IKA_IGN_P_OPERATING_TIME_START_GENERATION, (par, type, interval) => { return this.InterpreteParameter(interval, par, ParaName.IKA_IGN_P_OPERATING_TIME_START_GENERATION_VALUE); } },
                { ParaName.IKA_IGN_P_OPERATING_TIME_STOP_GENERATION, (par, type, interval) => { return this.InterpreteParameter(interval, par, ParaName.IKA_IGN_P_OPERATING_TIME_STOP_GENERATION_VALUE); } },
                { ParaName.IKA_IGN_P_OPERATING_TIME_GENERATION_TIME, (par, type, interval) => { return this.InterpreteParameter(interval, par, ParaName.IKA_IGN_P_OPERATING_TIME_GENERATION_TIME_VALUE); } },
                { ParaName.IKA_IGN_P_OPERATING_TIME_GENERATION_SOURCE, (par, type, interval) => { return this.InterpreteParameter(interval, par, ParaName.IKA_IGN_P_OPERATING_TIME_GENERATION_SOURCE_VALUE); } },
                { ParaName.IKA_IGN_P_OPERATING_TIME_RESET, (par, type, interval) => { return this.InterpreteParameter(interval, par, ParaName.IKA_IGN_P_OPERATING_TIME_RESET_VALUE); } },
                { ParaName.IKA_IGN_P_LAST_ERRORS, (par, type, interval) => { return this.InterpreteParameter(interval, par, ParaName.IKA_IGN_P_LAST_ERRORS_LIST); } },
                { ParaName.IKA_IGN_P_LAST_ERRORS_FLOW_NEW, (par, type, interval) => { return this.InterpreteParameter(interval, par, ParaName.IKA_IGN_P_LAST_ERRORS_FLOW_SAVE); } },
                { ParaName.IKA_IGN_P_LAST_ERRORS_RESIST_NEW, (par, type, interval) => { return this.InterpreteParameter(interval, par, ParaName.IKA_IGN_P_LAST_ERRORS_RESIST_SAVE); } },
                { ParaName.IKA_IGN_P_ERROR_COUNT, (par, type, interval) => { return this.InterpreteParameter(interval, par, ParaName.IKA_IGN_P_ERROR_COUNT_VALUE); } },
                { ParaName.IKA_IGN_P_WBUS_VERSION, (par, type, interval) => { return this.InterpreteParameter(interval, par, ParaName.IKA_IGN_P_WBUS_VERSION_VALUE); } },
                { ParaName.IKA_IGN_P_OPERATING_LOAD_SATZ, (par, type, interval) => { return this.InterpreteParameter(interval, par, ParaName.IKA_IGN_P_OPERATING_LOAD_SATZ_VALUE); } },
                { ParaName.IKA_IGN_P_MODEL_WATER, (par, type, interval) => { return this.InterpreteParameter(interval, par, ParaName.IKA_IGN_P_MODEL_WATER_VALUE); } },
                { ParaName.IKA_IGN_P_MODEL_AIR, (par, type, interval) => { return this.InterpreteParameter(interval, par, ParaName.IKA_IGN_P_MODEL_AIR_VALUE); } },
                { ParaName.IKA_IGN_P_HEATING_RACING_SENSOR, (par, type, interval) => { return this.InterpreteParameter(interval, par, ParaName.IKA_IGN_P_PREHEATING_RACING_SENSOR); } },
                { ParaName.IKA_IGN_P_MODEL_OWN, (par, type, interval) => { return this.InterpreteParameter(interval, par, ParaName.IKA_IGN_P_MODEL_OWN_VALUE); } },
                { ParaName.IKA_IGN_P_MODEL_OTHER, (par, type, interval) => { return this.InterpreteParameter(interval, par, ParaName.IKA_IGN_P_MODEL_OTHER_VALUE); } },
                { ParaName.IKA_IGN_P_FAN_TEST, (par, type, interval) => { return this.InterpreteParameter(interval, par, ParaName.IKA_IGN_P_FAN_TEST_VALUE); } },
                { ParaName.IKA_IGN_P_IGNITION_TEST, (par, type, interval) => { return this.InterpreteParameter(interval, par, ParaName.IKA_IGN_P_IGNITION_TEST_VALUE); } },
                { ParaName.IKA_IGN_P_PUMP_TEST, (par, type, interval) => { return this.InterpreteParameter(interval, par, ParaName.IKA_IGN_P_PUMP_TEST_VALUE); } },
                { ParaName.IKA_IGN_P_ADITIONAL_TEST, (par, type, interval) => { return this.InterpreteParameter(interval, par, ParaName.IKA_IGN_P_ADITIONAL_TEST_VALUE); } },
                { ParaName.IKA_IGN_P_EXT_WBUS_SENSOR, (par, type, interval) => { return this.InterpreteParameter(interval, par, ParaName.IKA_IGN_P_EXT_WBUS_SENSOR_SELECTION); } },
                { ParaName.IKA_IGN_P_UNIT_SOFTWARE, (par, type, interval) => { return this.InterpreteParameter(interval, par, ParaName.IKA_IGN_P_UNIT_SOFTWARE_VALUE); } },
                { ParaName.IKA_IGN_P_UNIT_HARDWARE, (par, type, interval) => { return this.InterpreteParameter(interval, par, ParaName.IKA_IGN_P_UNIT_HARDWARE_VALUE); } },
                { ParaName.IKA_IGN_P_OPERATING_TIME, (par, type, interval) => { return this.InterpreteParameter(interval, par, ParaName.IKA_IGN_P_OPERATING_TIME_VALUE); } },
                { ParaName.IKA_IGN_P_HEATING_BLOWER_SPEED, (par, type, interval) => { return this.InterpreteParameter(interval, par, ParaName.IKA_IGN_P_HEATING_BLOWER_SPEED_VALUE); } },
                { ParaName.IKA_IGN_P_MAIN_HEATING_BLOWER_SPEED, (par, type, interval) => { return this.InterpreteParameter(interval, par, ParaName.IKA_IGN_P_MAIN_HEATING_BLOWER_SPEED_VALUE); } },
                { ParaName.IKA_IGN_P_ALTITUDE, (par, type, interval) => { return this.InterpreteParameter(interval, par, ParaName.IKA_IGN_P_ALTITUDE_VALUE); } },
                { ParaName.IKA_IGN_P_STATISTICS, (par, type, interval) => { return this.InterpreteParameter(interval, par, new ParaName[] { ParaName.IKA_IGN_P_STATISTICS_1, ParaName.IKA_IGN_P_STATISTICS_2, ParaName.IKA_IGN_P_STATISTICS_3, ParaName.IKA_IGN_P_STATISTICS_4, ParaName.IKA_IGN_P_STATISTICS_5, ParaName.IKA_IGN_P_STATISTICS_6, ParaName.IKA_IGN_P_STATISTICS_7, ParaName.IKA_IGN_P_STATISTICS_8, ParaName.IKA_IGN_P_STATISTICS_9, ParaName.IKA_IGN_P_STATISTICS_10, ParaName.IKA_IGN_P_STATISTICS_11, ParaName.IKA_IGN_P_STATISTICS_12, ParaName.IKA_IGN_P_STATISTICS_13, ParaName.IKA_IGN_P_STATISTICS_14, ParaName.IKA_IGN_P_STATISTICS_15, ParaName.IKA_IGN_P_STATISTICS_16, ParaName.IKA_IGN_P_STATISTICS_17, ParaName.IKA_IGN_P_STATISTICS_18, ParaName.IKA_IGN_P_STATISTICS_19, ParaName.IKA_IGN_P_STATISTICS_20 }); } },
                { ParaName.IKA_IGN_P_DEVICE_NAME, (par, type, interval) => { return this.InterpreteParameter(interval, par, ParaName.IKA_IGN_P_DEVICE_NAME_VALUE); } },
                { ParaName.IKA_IGN_P_DEVICE_TYPE, (par, type, interval) => { return this.InterpreteParameter(interval, par, ParaName.IKA_IGN_P_DEVICE_TYPE_VALUE); } },
                { ParaName.IKA_IGN_P_MIXER_POS, (par, type, interval) => { return this.InterpreteParameter(interval, par, new ParaName[] { ParaName.IKA_IGN_P_MIXER_POS_TARGET, ParaName.IKA_IGN_P_MIXER_POS_SYNC_TEST, ParaName.IKA_IGN_P_MIXER_POS_OFF_TEST }); } },
                { ParaName.IKA_IGN_P_GAS_VALVE_POS, (par, type, interval) => { return this.InterpreteParameter(interval, par, new ParaName[] { ParaName.IKA_IGN_P_GAS_VALVE_POS_SYNC_TEST, ParaName.IKA_IGN_P_GAS_VALVE_POS_PWM }); } },
            };
            
        }

        /// <summary>
        /// Passes base feedback on to FeedbackReceived with this object as the sender. Without
        /// subscribers nothing happens.
        /// </summary>
        private void DeviceUniTimer_Feedback(object sender, StringEventArgs e)
        {
            if (this.FeedbackReceived != null)
            {
                this.FeedbackReceived(this, e);
            }
        }

        /// <summary>
        /// Passes communication errors on to DeviceErrorReceived. The Check methods also call it
        /// directly, with the failed service's name as the message.
        /// </summary>
        private void DeviceUniTimer_CommunicationErrorReceived(object sender, StringEventArgs e)
        {
            if (this.DeviceErrorReceived != null)
            {
                this.DeviceErrorReceived(this, e);
            }
        }

        /// <summary>
        /// Raises DatasetWritingFinished with empty EventArgs. It is called once a write list
        /// started by ExcecuteWriteList has no entries left.
        /// </summary>
        private void OnDatasetWritingFinished()
        {
            if (this.DatasetWritingFinished != null)
            {
                this.DatasetWritingFinished(this, new EventArgs());
            }
        }
        #endregion Constructor...

        #region Public methods...
        /// <summary>
        /// Executes all DeviceUnitimer services. Services are:
        ///     - Read WBUS Version
        ///     - Read Device Specific IDs
        ///     - Read Device Specific Volatile IDs
        ///     - Read Device Specific Data
        /// </summary>
        public override void Execute()
        {
            // Unlike Excecute(param), this also queues the W-Bus version read, ahead of the IDs
            // request. Its answer reaches CheckWBusVersion, which only reacts to communication
            // errors.
            this.ExcecuteReadWBUS();
            this.parameter = eReadParameter.All;
            // The lists must be emptied before the IDs request because
            // ExtractParametersFromLogEntry only appends to readonlyParameters and
            // writeableParametes. Stale entries from an earlier read or write would otherwise be
            // grouped and requested again. checkableParameter is left untouched.
            this.serializedList.Clear();
            this.readonlyParameters.Clear();
            this.writeableParametes.Clear();
            this.SendDeviceSpecificDataIDs();
        }
        

        /// <summary>
        /// Executes the specified param.
        /// </summary>
        /// <param name="param">The param.</param>
        public void Excecute(eReadParameter param)
        {
            // Runs the same IDs, volatile IDs and data chain as Execute, without the version read.
            // The param value decides which groups SendDeviceSpecificDataRead sends at the end.
            // UniBox sends none.
            this.parameter = param;
            this.serializedList.Clear();
            this.readonlyParameters.Clear();
            this.writeableParametes.Clear();
            this.SendDeviceSpecificDataIDs();
        }

        /// <summary>
        /// Exceutes a list of LogEntries
        /// </summary>
        /// <param name="list">The list.</param>
        /// <param name="smartControl">if set to <c>true</c> [is smart control].</param>
        /// <param name="isSerializing">if set to <c>true</c> the list is a remainder of a running write sequence.</param>
        public void ExcecuteWriteList(List<LogEntry> list, bool smartControl, bool isSerializing = false)
        {            
            this.isSmartControl = smartControl;
            // Null entries are removed from the caller's own list. At least one non-null entry
            // must remain, because list[0] is indexed below without a check.
            list.RemoveAll(p => p == null);
            // A fresh call starts a new sequence: pending entries are dropped, and useSync is set
            // so that each write answer continues with the next entry. The call from
            // CheckDeviceSpecificDataWrite passes true and keeps both.
            if (!isSerializing)
            {
                this.serializedList.Clear();
                this.useSync = true;
            }
            
            this.writeableParametes.Clear();
            // Only the first entry is written now. Its parameters are deep-copied into both the
            // send list and the check list, so ArrayIndex values and other changes made while
            // building the request stay off the caller's entries.
            this.writeableParametes.AddRange(DeepCopy<IEnumerable<LogEntryParameter>>.Clone(list[0].Parameters));
            this.checkableParameter.Clear();
            this.checkableParameter.AddRange(DeepCopy<IEnumerable<LogEntryParameter>>.Clone(list[0].Parameters));

            // In smart control mode both racing sensor IDs are removed from sending and from
            // checking. They are neither written nor listed as unconfirmed.
            if (this.isSmartControl)
            {
                this.writeableParametes.RemoveAll(p => p.ID == ParaName.IKA_IGN_P_HEATING_RACING_SENSOR);
                this.writeableParametes.RemoveAll(p => p.ID == ParaName.IKA_IGN_P_PREHEATING_RACING_SENSOR);
                this.checkableParameter.RemoveAll(p => p.ID == ParaName.IKA_IGN_P_HEATING_RACING_SENSOR);
                this.checkableParameter.RemoveAll(p => p.ID == ParaName.IKA_IGN_P_PREHEATING_RACING_SENSOR);
            }

            // The first entry is consumed, and a copy of the rest becomes the pending queue.
            // Example with entries A, B and C: this call writes A and leaves [B, C]. The answer to
            // A calls back with serializedList itself, which writes B and leaves [C], and then C
            // leaves []. The answer to C queues the full re-read and raises
            // DatasetWritingFinished.
            list.RemoveAt(0);
            this.serializedList = DeepCopy<List<LogEntry>>.Clone(list);

            // Table row numbering and time splitting happen there. The answer is handled by
            // CheckDeviceSpecificDataWrite.
            this.SendDeviceSpecificDataWrite();
        }

        /// <summary>
        /// Writes the specified parameters.
        /// </summary>
        /// <param name="param">The param.</param>
        /// <param name="force">if set to <c>true</c> [force].</param>
        public void ExecuteWrite(List<LogEntryParameter> param, bool force = false)
        {
            // force is passed straight to the write service, and it also makes the next write
            // answer skip the check of unconfirmed coded values.
            this.isForced = force;
            // This overload sends the list as given. It bypasses SendDeviceSpecificDataWrite, so
            // no table rows are assigned, time values are not split into hour and minute, and the
            // racing sensors get no special handling. No copy is taken, and useSync is not changed
            // here.
            this.serializedList.Clear();
            this.writeableParametes.Clear();
            this.writeableParametes.AddRange(param);
            this.checkableParameter.Clear();
            this.checkableParameter.AddRange(param);
            this.AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode49.WriteDeviceSpecificData(this.writeableParametes,force));
        }
        
        /// <summary>
        /// Executes the specified LogEntry.
        /// </summary>
        /// <param name="log">The log.</param>
        /// <param name="smartControl">if set to <c>true</c> [smart control].</param>
        /// <param name="is1fwriteable">if set to <c>true</c> [is1fwriteable].</param>
        public void ExecuteWrite(LogEntry log, bool smartControl, bool is1fwriteable = true)
        {
            // Both flags stay in their fields after this call. is1FWriteable is only set here, and
            // only this method acts on it.
            this.isSmartControl = smartControl;
            this.is1FWriteable = is1fwriteable;
            this.serializedList.Clear();
            this.writeableParametes.Clear();
            // Unlike ExcecuteWriteList, no DeepCopy is taken here. The ArrayIndex values and the
            // racing sensor value that SendDeviceSpecificDataWrite sets are therefore applied to
            // the objects of log.Parameters.
            this.writeableParametes.AddRange(log.Parameters);
            this.checkableParameter.Clear();
            this.checkableParameter.AddRange(log.Parameters);

            if (this.isSmartControl)
            {
                this.writeableParametes.RemoveAll(p => p.ID == ParaName.IKA_IGN_P_HEATING_RACING_SENSOR);
                this.writeableParametes.RemoveAll(p => p.ID == ParaName.IKA_IGN_P_PREHEATING_RACING_SENSOR);
                this.checkableParameter.RemoveAll(p => p.ID == ParaName.IKA_IGN_P_HEATING_RACING_SENSOR);
                this.checkableParameter.RemoveAll(p => p.ID == ParaName.IKA_IGN_P_PREHEATING_RACING_SENSOR);
            }

            // Find returns null when an ID is absent, and List.Remove(null) then only returns
            // false, so a log without 1F parameters is fine. Unlike the RemoveAll calls above,
            // only the first match of each ID is removed.
            if (!this.is1FWriteable)
            {
                this.writeableParametes.Remove(this.writeableParametes.Find(p => p.ID == ParaName.IKA_IGN_P_PREHEAT_TIMER_1F));
                this.writeableParametes.Remove(this.writeableParametes.Find(p => p.ID == ParaName.IKA_IGN_P_PREHEAT_TIMER_1F_START));
                this.writeableParametes.Remove(this.writeableParametes.Find(p => p.ID == ParaName.IKA_IGN_P_PREHEAT_TIMER_1F_END));
                this.checkableParameter.Remove(this.checkableParameter.Find(p => p.ID == ParaName.IKA_IGN_P_PREHEAT_TIMER_1F));
                this.checkableParameter.Remove(this.checkableParameter.Find(p => p.ID == ParaName.IKA_IGN_P_PREHEAT_TIMER_1F_START));
                this.checkableParameter.Remove(this.checkableParameter.Find(p => p.ID == ParaName.IKA_IGN_P_PREHEAT_TIMER_1F_END));
            }
            
            // The answer is handled by CheckDeviceSpecificDataWrite. useSync is not set here, so a
            // single entry does not trigger the re-read that follows a write list.
            this.SendDeviceSpecificDataWrite();
        }

       

        /// <summary>
        /// Executes all DeviceUnitimer services. Services are:
        ///     - Read WBUS Version
        /// </summary>
        public void ExcecuteReadWBUS()
        {
            // The answer is handled by CheckWBusVersion, which raises an event only for timeout,
            // parity or CRC failures.
            this.AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode49.ReadWBUSVersion());
        }
        

        /// <summary>
        /// Executes all DeviceUnitimer services. Services are:
        ///     - Read Errors
        /// </summary>
        public void ReadErrors()
        {
            // mode56.ReadErrors can return null. In that case nothing is queued and no event
            // follows. Otherwise the send interval is set to NORMAL before the entry is queued.
            LogEntry newLog = (((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode56.ReadErrors());
            if (newLog != null)
            {
                newLog.SendIntervall = ServiceSendIntervall.NORMAL;                
                this.AddLogEntryToServiceList(newLog);
            }
        }

        /// <summary>
        /// Executes all DeviceUnitimer services. Services are:
        ///     - Remove Errors
        /// </summary>
        public void RemoveErrors()
        {
            // The answer goes to CheckRemoveErrors, which reports only communication errors. This
            // method does not touch the error data kept by the data provider.
            this.AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode56.RemoveErrors());
        }

        /// <summary>
        /// Executes all DeviceUnitimer services. Services are:
        ///     - Read Time
        /// </summary>
        public void ReadTime()
        {
            // The answer is handled by CheckReadTime, which raises ReadTimeReceived,
            // ReadTimeNotReceived or DeviceErrorReceived.
            this.AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode46.ReadTime());
        }

        /// <summary>
        /// Executes all DeviceUnitimer services. Services are:
        ///     - Write Time
        /// </summary>
        /// <param name="hour">The hour.</param>
        /// <param name="minute">The minute.</param>
        public void WriteTime(byte hour, byte minute)
        {
            // hour and minute are forwarded without a range check. CheckWriteTime raises
            // WriteTimeReceived for any answer, whatever its protocol type.
            this.AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode46.WriteTime(hour, minute));
        }

        /// <summary>
        /// Disables the external wbus sensor.
        /// </summary>
        public void DisableExternalWbusSensor()
        {
            // Replaces the whole send list with one table row for the external W-Bus sensor and
            // sends it through SendDeviceSpecificDataWrite. serializedList, useSync and
            // checkableParameter are not changed here.
            this.writeableParametes.Clear();
            // a table entry of the write request: the ID of the setting, its switch key (the ID's code) and its value
            this.writeableParametes.Add(new LogEntryParameter(ParaName.IKA_IGN_P_EXT_WBUS_SENSOR, "Tabelle[0].ID", Business.MultiLanguage.Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_TIMER_TempSelection)) { ParameterType = ParameterType.CodedValue });
            // Only the first of the three parameters is marked CodedValue, so
            // SendDeviceSpecificDataWrite opens table row 0 for it. The switch key and value
            // entries carry the Tabelle[0] names themselves.
            this.writeableParametes.Add(new LogEntryParameter(ParaName.IKA_IGN_P_EXT_WBUS_SENSOR, "Tabelle[0].Wert.SwitchKey", "17"));
            this.writeableParametes.Add(new LogEntryParameter(ParaName.IKA_IGN_P_EXT_WBUS_SENSOR, "Tabelle[0].Wert.Wert", "3"));
            // The answer to this write is handled by CheckDeviceSpecificDataWrite like any other
            // write.
            this.SendDeviceSpecificDataWrite();
        }
        #endregion Public methods...

        #region Check methods...
        /// <summary>
        /// Only the failure case is handled. A successful version answer raises no event here.
        /// </summary>
        private void CheckWBusVersion(LogEntry entry)
        {
            // Timeout, parity and CRC failures are the three outcomes this class treats as
            // communication errors. Each one raises DeviceErrorReceived with the service name.
            if (entry.ProtocolType == ProtocolServiceType.Req_Timeout_Ok || entry.ProtocolType == ProtocolServiceType.Req_Parity_Error || entry.ProtocolType == ProtocolServiceType.Req_CRC_Error)
            {
                this.DeviceUniTimer_CommunicationErrorReceived(this, new StringEventArgs(entry.ServiceName));
            }
        }

        private void CheckReadTime(LogEntry logEntry)
        {
            if (logEntry.ProtocolType == ProtocolServiceType.Req_Timeout_Ok || logEntry.ProtocolType == ProtocolServiceType.Req_Parity_Error || logEntry.ProtocolType == ProtocolServiceType.Req_CRC_Error)
            {
                this.DeviceUniTimer_CommunicationErrorReceived(this, new StringEventArgs(logEntry.ServiceName));
            }
            else
            {
                // Hour, minute and second are looked up by their translated short names, so the
                // lookup follows the current language resources. All three must be present for a
                // result.
                var hour = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Properties.Resource_ODX_Database.PAR_Stunde));
                var min = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Properties.Resource_ODX_Database.PAR_Minute));
                var sec = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Properties.Resource_ODX_Database.PAR_Sekunde));
                if (hour != null && min != null && sec != null)
                {
                    // The answer entry itself is rewritten: its parameters are replaced by a
                    // single GEN_TIME parameter, built by GetStringWithDeliminator from hour,
                    // minute and second with ':' as the separator. Subscribers of ReadTimeReceived
                    // receive this changed entry.
                    logEntry.Parameters.Clear();
                    logEntry.Parameters.Add(new LogEntryParameter(ParaName.GEN_TIME, this.GetStringWithDeliminator(new List<LogEntryParameter>() { hour, min, sec }, ":")));
                    if (this.ReadTimeReceived != null)
                    {
                        this.ReadTimeReceived(this, new LogEntryEventArgs(logEntry));
                    }
                }
                else
                {
                    // If any of the three parts is missing, the unchanged entry is passed to
                    // ReadTimeNotReceived instead.
                    if (this.ReadTimeNotReceived != null)
                    {
                        this.ReadTimeNotReceived(this, new LogEntryEventArgs(logEntry));
                    }
                }
            }
        }

        private void CheckWriteTime(LogEntry entry)
        {
            // This event is raised for every answer, including timeouts, so subscribers must
            // inspect the entry's protocol type themselves.
            if (this.WriteTimeReceived != null)
            {
                this.WriteTimeReceived(this, new LogEntryEventArgs(entry));
            }
        }

        /// <summary>
        /// Sends the device specific data I ds.
        /// </summary>
        private void SendDeviceSpecificDataIDs()
        {
            // First step of the read chain. Its answer goes to CheckDeviceSpecificDataIDs.
            this.AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode49.ReadDeviceSpecificDataIDs());
        }

        /// <summary>
        /// Sends the device specific data read.
        /// </summary>
        private void SendDeviceSpecificDataRead()
        {
            // Splits the known IDs into four groups, and each group becomes its own read request.
            // Weekday timer slots go to timer, BASIC_SETTINGS_NEW to heating, other writeable IDs
            // to others, and the read-only IDs left after de-duplication to remaining.
            List<LogEntryParameter> timer = new List<LogEntryParameter>();
            List<LogEntryParameter> heating = new List<LogEntryParameter>();
            List<LogEntryParameter> others = new List<LogEntryParameter>();
            List<LogEntryParameter> remaining = new List<LogEntryParameter>();

            int timerCount = 0;
            int heatingCount = 0;
            int otherCount = 0;
            int remainingCount = 0;

            foreach (LogEntryParameter item in this.writeableParametes)
            {
                // Entries with INVALID_ID are skipped entirely. They are not requested, and a
                // read-only entry with the same name is not removed.
                if (item.ID != ParaName.__AS_ODX_FW__INVALID_ID)
                {
                    // An ID reported by both ID services is kept only in a writeable group, so it
                    // is requested once. The match uses ShortName before it is overwritten below,
                    // meaning the name that ExtractParametersFromLogEntry copied from
                    // ShortNameValue.
                    var found = this.readonlyParameters.Find(p => p.ShortName.Equals(item.ShortName));
                    if (found != null)
                    {
                        this.readonlyParameters.Remove(found);
                    }

                    switch (item.ID)
                    {
                        case ParaName.IKA_IGN_P_TIMER_FRIDAY_1:
                        case ParaName.IKA_IGN_P_TIMER_FRIDAY_2:
                        case ParaName.IKA_IGN_P_TIMER_FRIDAY_3:
                        case ParaName.IKA_IGN_P_TIMER_MONDAY_1:
                        case ParaName.IKA_IGN_P_TIMER_MONDAY_2:
                        case ParaName.IKA_IGN_P_TIMER_MONDAY_3:
                        case ParaName.IKA_IGN_P_TIMER_SATURDAY_1:
                        case ParaName.IKA_IGN_P_TIMER_SATURDAY_2:
                        case ParaName.IKA_IGN_P_TIMER_SATURDAY_3:
                        case ParaName.IKA_IGN_P_TIMER_SUNDAY_1:
                        case ParaName.IKA_IGN_P_TIMER_SUNDAY_2:
                        case ParaName.IKA_IGN_P_TIMER_SUNDAY_3:
                        case ParaName.IKA_IGN_P_TIMER_THURSDAY_1:
                        case ParaName.IKA_IGN_P_TIMER_THURSDAY_2:
                        case ParaName.IKA_IGN_P_TIMER_THURSDAY_3:
                        case ParaName.IKA_IGN_P_TIMER_TUESDAY_1:
                        case ParaName.IKA_IGN_P_TIMER_TUESDAY_2:
                        case ParaName.IKA_IGN_P_TIMER_TUESDAY_3:
                        case ParaName.IKA_IGN_P_TIMER_WEDNESDAY_1:
                        case ParaName.IKA_IGN_P_TIMER_WEDNESDAY_2:
                        case ParaName.IKA_IGN_P_TIMER_WEDNESDAY_3:
                            // Each group numbers its own IDs from 0 because each group is sent as
                            // a separate request. Example: writeable [TIMER_MONDAY_1, DEVICE_INFO,
                            // TIMER_MONDAY_2, BASIC_SETTINGS_NEW] gives timer IDs[0].ID and
                            // IDs[1].ID, others IDs[0].ID and heating IDs[0].ID. The rename
                            // changes the objects in writeableParametes, so their former names are
                            // gone after a read.
                            item.ShortName = "IDs[" + (timerCount++).ToString(System.Globalization.CultureInfo.InvariantCulture) + "].ID";
                            timer.Add(item);
                            break;
                        case ParaName.IKA_IGN_P_BASIC_SETTINGS_NEW:
                            item.ShortName = "IDs[" + (heatingCount++).ToString(System.Globalization.CultureInfo.InvariantCulture) + "].ID";

                            heating.Add(item);
                            break;
                        default:
                            item.ShortName = "IDs[" + (otherCount++).ToString(System.Globalization.CultureInfo.InvariantCulture) + "].ID";

                            others.Add(item);
                            break;
                    }
                }
            }

            // After de-duplication the first read-only entry that is left is dropped and not
            // requested. When the list is empty, nothing is removed.
            if (this.readonlyParameters.Count > 0)
            {
                this.readonlyParameters.RemoveAt(0);
            }

            foreach (var item in this.readonlyParameters)
            {
                item.ShortName = "IDs[" + (remainingCount++).ToString(System.Globalization.CultureInfo.InvariantCulture) + "].ID";
                remaining.Add(item);
            }
            
            // Settings sends only the others group, Heating only BASIC_SETTINGS_NEW, Timer only
            // the weekday slots, and UniBox nothing. All and any other value send heating, others,
            // remaining and timer in that order. A group is passed to the read service even when
            // it is empty.
            switch (this.parameter)
            {
                case eReadParameter.Settings:
                    this.AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode49.ReadDeviceSpecificData(others, ServiceSendIntervall.NORMAL));
                    break;
                case eReadParameter.Heating:
                    this.AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode49.ReadDeviceSpecificData(heating, ServiceSendIntervall.NORMAL));
                    break;
                case eReadParameter.Timer:
                    this.AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode49.ReadDeviceSpecificData(timer, ServiceSendIntervall.NORMAL));
                    break;
                case eReadParameter.UniBox:
                    break;
                case eReadParameter.All:
                default:
                    this.AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode49.ReadDeviceSpecificData(heating, ServiceSendIntervall.NORMAL));
                    this.AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode49.ReadDeviceSpecificData(others, ServiceSendIntervall.NORMAL));
                    this.AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode49.ReadDeviceSpecificData(remaining, ServiceSendIntervall.NORMAL));
                    this.AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode49.ReadDeviceSpecificData(timer, ServiceSendIntervall.NORMAL));
                    break;
            }
        }

        /// <summary>
        /// Sends the device specific data write.
        /// </summary>
        private void SendDeviceSpecificDataWrite()
        {
            // Builds the request list pl in table form. arrayIndex starts at -1, and each
            // CodedValue parameter moves it on by one. A coded value therefore opens a new table
            // row, and the non-coded parameters after it join that row.
            List<LogEntryParameter> pl = new List<LogEntryParameter>();
            int arrayIndex = -1;
            foreach (var param in this.writeableParametes)
            {
                if (param.ParameterType == ParameterType.CodedValue)
                {
                    // Example: [TIMER_MONDAY_1 coded, TIMER_START "06:30" not coded, TIMER_END
                    // "07:15" not coded, DAY_TIMER coded] puts the first three in row 0 and the
                    // fourth in row 1. The start time becomes Tabelle[0].Wert.Startzeit.Stunde =
                    // "06" and Tabelle[0].Wert.Startzeit.Minute = "30".
                    param.ArrayIndex = ++arrayIndex;
                }

                switch (param.ID)
                {
                    case ParaName.IKA_IGN_P_TIMER_START:
                    case ParaName.IKA_IGN_P_DAY_TIMER_START:
                    case ParaName.IKA_IGN_P_TIMER_END:
                    case ParaName.IKA_IGN_P_DAY_TIMER_END:
                        // Time values must contain ':'. Without one, Split(':')[1] throws
                        // IndexOutOfRangeException. The parts are passed on as text without
                        // parsing, so "6:5" sends "6" and "5".
                        string Hour = param.ShortNameValue.Split(':')[0];
                        string Minute = param.ShortNameValue.Split(':')[1];

                        string HourString = string.Empty;
                        string MinuteString = string.Empty;

                        // The ID selects the table field. The day timer end and start use the _Tag
                        // fields, and the weekday timer ones use the plain Endzeit and Startzeit
                        // fields. TIMER_START falls through to the final else.
                        if (param.ID == ParaName.IKA_IGN_P_DAY_TIMER_END)
                        {
                            HourString = "Tabelle[" + arrayIndex.ToString() + "].Wert.Endzeit_Tag.Stunde";
                            MinuteString = "Tabelle[" + arrayIndex.ToString() + "].Wert.Endzeit_Tag.Minute";
                        }
                        else if (param.ID == ParaName.IKA_IGN_P_TIMER_END)
                        {
                            HourString = "Tabelle[" + arrayIndex.ToString() + "].Wert.Endzeit.Stunde";
                            MinuteString = "Tabelle[" + arrayIndex.ToString() + "].Wert.Endzeit.Minute";
                        }
                        else if (param.ID == ParaName.IKA_IGN_P_DAY_TIMER_START)
                        {
                            HourString = "Tabelle[" + arrayIndex.ToString() + "].Wert.Startzeit_Tag.Stunde";
                            MinuteString = "Tabelle[" + arrayIndex.ToString() + "].Wert.Startzeit_Tag.Minute";
                        }
                        else
                        {
                            HourString = "Tabelle[" + arrayIndex.ToString() + "].Wert.Startzeit.Stunde";
                            MinuteString = "Tabelle[" + arrayIndex.ToString() + "].Wert.Startzeit.Minute";
                        }

                        // The time parameter itself is not sent; these two parameters replace it.
                        // Their row index is carried in the name, and ArrayIndex is left unset on
                        // them.
                        pl.Add(new LogEntryParameter() { ShortName = HourString, ShortNameValue = Hour });
                        pl.Add(new LogEntryParameter() { ShortName = MinuteString, ShortNameValue = Minute });
                        break;
                    case ParaName.IKA_IGN_P_HEATING_RACING_SENSOR:
                    case ParaName.IKA_IGN_P_PREHEATING_RACING_SENSOR:                        
                        // In smart control mode the racing sensors are not sent. If the skipped
                        // parameter was coded, the row increment is undone so the next row reuses
                        // the number. Example: rows 0 and 1 are in use, a coded sensor takes 2 and
                        // gives it back, and the next coded parameter becomes row 2.
                        if (this.isSmartControl == true)
                        {                            
                            if (param.ParameterType == ParameterType.CodedValue)
                            {
                                --arrayIndex;
                            }
                        }
                        else
                        {
                            // Outside smart control, a preheating racing sensor value of "0" is
                            // sent as "1". The change is made on the parameter in the send list
                            // before the copy is taken, so the send list keeps "1" as well.
                            if (param.ID == ParaName.IKA_IGN_P_PREHEATING_RACING_SENSOR && param.ShortNameValue.Equals("0"))
                            {
                                param.ShortNameValue = "1";
                            }
                            param.ArrayIndex = arrayIndex;
                            pl.Add(DeepCopy<LogEntryParameter>.Clone(param));
                        }
                        break;
                    default:
                        // Every other parameter is copied with the current row index. The copies
                        // keep pl independent of later changes to writeableParametes.
                        param.ArrayIndex = arrayIndex;
                        pl.Add(DeepCopy<LogEntryParameter>.Clone(param));
                        break;
                }
            }

            // The force flag is always false on this path. The answer is handled by
            // CheckDeviceSpecificDataWrite.
            this.AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode49.WriteDeviceSpecificData(pl, false));
        }

        /// <summary>
        /// Sends the device specific data volatile I ds read.
        /// </summary>
        private void SendDeviceSpecificDataVolatileIDsRead()
        {
            // Second step of the read chain. Its answer goes to
            // CheckDeviceSpecificDataVolatileIDsRead.
            this.AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode49.ReadDeviceSpecificDataVolatileIDs());
        }


        /// <summary>
        /// Extracts the parameters from log entry.
        /// </summary>
        /// <param name="logentry">The logentry.</param>
        /// <param name="bReadOnly">if set to <c>true</c> [b read only].</param>
        private void ExtractParametersFromLogEntry(LogEntry logentry, bool bReadOnly)
        {
            // Only DataParameter entries carry IDs. For each one, the value text becomes the
            // ShortName and is resolved to a ParaName through the data provider. The parameter
            // info returned by ChangeOrAddParameter is deep-copied before it is stored, so the
            // renaming in SendDeviceSpecificDataRead changes only this class's copy.
            foreach (var entry in logentry.Parameters.Where(p => p.ParameterType == ParameterType.DataParameter))
            {
                entry.ShortName = entry.ShortNameValue;
                entry.ID = this.dataProvider.Instance.GetParameterID(entry.ShortName);
                var parameterInfo = this.dataProvider.Instance.ChangeOrAddParameter(entry);
                // bReadOnly selects the target list. Both targets are only appended to, which is
                // why the read entry points clear the lists first.
                if (bReadOnly)
                {
                    this.readonlyParameters.Add(DeepCopy<LogEntryParameter>.Clone(parameterInfo));
                }
                else
                {
                    this.writeableParametes.Add(DeepCopy<LogEntryParameter>.Clone(parameterInfo));
                }
            }
        }

        /// <summary>
        /// Checks the device specific data I ds.
        /// </summary>
        /// <param name="logentry">The logentry.</param>
        private void CheckDeviceSpecificDataIDs(LogEntry logentry)
        {
            // Any answer other than Res_Ok ends the read chain silently here. No error event is
            // raised and no further request is sent.
            if (logentry.ProtocolType != ProtocolServiceType.Res_Ok)
            {
                return;
            }
            this.ExtractParametersFromLogEntry(logentry, bReadOnly: true);
            // The volatile IDs request is queued only after the read-only IDs are stored, because
            // SendDeviceSpecificDataRead later needs both lists filled.
            this.SendDeviceSpecificDataVolatileIDsRead();
        }

        /// <summary>
        /// Checks the device specific data read.
        /// </summary>
        /// <param name="logentry">The logentry.</param>
        private void CheckDeviceSpecificDataRead(LogEntry logentry)
        {
            if (logentry.ProtocolType == ProtocolServiceType.Req_Timeout_Ok || logentry.ProtocolType == ProtocolServiceType.Req_Parity_Error || logentry.ProtocolType == ProtocolServiceType.Req_CRC_Error)
            {
                // A failed data read is reported only as a communication error and is not passed
                // to CheckIdentifier.
                this.DeviceUniTimer_CommunicationErrorReceived(this, new StringEventArgs(logentry.ServiceName));
            }
            else
            {
                // This runs once per answered data read request. With All, up to four group
                // answers arrive, and each one raises DeviceIdentifierReceived.
                this.CheckIdentifier(logentry);
                if (this.DeviceIdentifierReceived != null)
                {
                    this.DeviceIdentifierReceived(this, new LogEntryEventArgs(logentry));
                }
            }
        }


        /// <summary>
        /// Checks the device specific data write.
        /// </summary>
        /// <param name="logentry">The logentry.</param>
        private void CheckDeviceSpecificDataWrite(LogEntry logentry)
        {
            // Collects one line per unconfirmed coded value. The text stays empty when everything
            // was confirmed or the check was skipped.
            String writeError = String.Empty;
            foreach (LogEntryParameter param in logentry.Parameters)
            {
                if (param.ParameterType == ParameterType.DataParameter)
                {
                    // Each DataParameter in the answer removes the first checkable parameter with
                    // the same ShortNameValue. When none matches, Remove(null) changes nothing.
                    LogEntryParameter param1 = checkableParameter.FirstOrDefault(p => p.ShortNameValue.Equals(param.ShortNameValue));
                    checkableParameter.Remove(param1);
                }
            }

            if (!this.isForced)
            {
                // Only coded values that stay unconfirmed are listed; other leftovers such as time
                // fields are ignored. Example: Value "Timer" with an integral CodedValue of 42
                // adds " - Timer(2A)" followed by CR LF.
                foreach (LogEntryParameter param in checkableParameter)
                {
                    if (param.ParameterType == ParameterType.CodedValue)
                    {
                        writeError += String.Format(" - {1}({0:X})", param.CodedValue, param.Value) + "\r\n";
                    }
                }

                if (WriteErrorReceived != null && !String.IsNullOrEmpty(writeError))
                {
                    WriteErrorReceived(this, new StringEventArgs(writeError));
                }
            }
            else
            {
                // A forced write skips the check once and resets the flag. writeError stays empty,
                // so WriteSucceedReceived is raised below.
                isForced = false;
            }

            // Success is raised whenever no error text was built. That covers forced writes and
            // writes with no unconfirmed coded values.
            if (WriteSucceedReceived != null && String.IsNullOrEmpty(writeError))
            {
                WriteSucceedReceived(this, new StringEventArgs(string.Empty));
            }

            // Only a list started by ExcecuteWriteList continues here. When nothing is pending,
            // the flags and lists are reset and a full read with All is queued before
            // DatasetWritingFinished is raised. Otherwise the next entry is sent with the stored
            // smart control setting.
            if (useSync)
            {
                if (this.serializedList.Count == 0)
                {
                    this.parameter = eReadParameter.All;
                    this.useSync = false;
                    this.readonlyParameters.Clear();
                    this.writeableParametes.Clear();
                    this.SendDeviceSpecificDataIDs();
                    this.OnDatasetWritingFinished();
                }
                else
                {
                    this.ExcecuteWriteList(this.serializedList, isSmartControl, true);
                }
            }
        }

        /// <summary>
        /// Checks the device specific data volatile I ds read.
        /// </summary>
        /// <param name="logentry">The logentry.</param>
        private void CheckDeviceSpecificDataVolatileIDsRead(LogEntry logentry)
        {
            // Non-Res_Ok answers stop the chain silently, as for the IDs answer. On success the
            // volatile IDs are appended to writeableParametes and the grouped data reads are sent.
            if (logentry.ProtocolType != ProtocolServiceType.Res_Ok)
            {
                return;
            }
            this.ExtractParametersFromLogEntry(logentry, bReadOnly: false);
            this.SendDeviceSpecificDataRead();
        }

        /// <summary>
        /// Checks the read errors.
        /// </summary>
        /// <param name="logentry">The logentry.</param>
        private void CheckReadErrors(LogEntry logentry)
        {
            // Communication errors are reported here, and since they are not Res_Ok, the check
            // below then ends the handler.
            if (logentry.ProtocolType == ProtocolServiceType.Req_Timeout_Ok || logentry.ProtocolType == ProtocolServiceType.Req_Parity_Error || logentry.ProtocolType == ProtocolServiceType.Req_CRC_Error)
            {
                this.DeviceUniTimer_CommunicationErrorReceived(this, new StringEventArgs(logentry.ServiceName));
            }

            if (logentry.ProtocolType != ProtocolServiceType.Res_Ok)
            {
                return;
            }

            List<LogEntryParameter> paras = new List<LogEntryParameter>();
            // The error count parameter, when present, is registered with the data provider
            // through ChangeOrAddParameter.
            LogEntryParameter para = logentry.Parameters.Find(
                   para1 => para1.ShortName == Translate.GetRes(() => Properties.Resource_ODX_Database.PAR_FehlerAnzahl));
            if (para != null)
            {
                paras.Add(this.dataProvider.Instance.ChangeOrAddParameter(para));
            }

            // A count of "0" while the provider still stores errors clears them and ends here
            // without any ErrorsReaded event. With "0" and nothing stored, processing goes on to
            // the checks below.
            if (para != null && para.Value.Equals("0") && this.dataProvider.Instance.GetErrors().Count > 0)
            {
                this.dataProvider.Instance.RemoveAllErrorEntries();
                return;
            }

            // Parameters are grouped by their name without array information. The loop below
            // treats position i in every group as one error.
            List<LogEntryParameter> errorCode = logentry.Parameters.FindAll(
                    para1 => para1.ShortNameWithoutArrayInformation == Translate.GetRes(() => Properties.Resource_ODX_Database.PAR_FehlerCode));
            List<LogEntryParameter> errorStatusToDiplay = logentry.Parameters.FindAll(
                    para1 => para1.ShortNameWithoutArrayInformation == Translate.GetRes(() => Properties.Resource_ODX_Database.PAR_FehlerStatusAktuell));
            List<LogEntryParameter> errorStatusSaved = logentry.Parameters.FindAll(
                    para1 => para1.ShortNameWithoutArrayInformation == Translate.GetRes(() => Properties.Resource_ODX_Database.PAR_FehlerStatusGespeichert));
            List<LogEntryParameter> errorStatusRoot = logentry.Parameters.FindAll(
                    para1 => para1.ShortNameWithoutArrayInformation == Translate.GetRes(() => Properties.Resource_ODX_Database.PAR_FehlerStatusUrsaechlich));
            List<LogEntryParameter> errorCount = logentry.Parameters.FindAll(
                    para1 => para1.ShortNameWithoutArrayInformation == Translate.GetRes(() => Properties.Resource_ODX_Database.PAR_FehlerZaehler));

            // Each group gets a fixed ParaName ID, set on the parameter objects of the answer
            // itself.
            errorCode.ForEach(para1 => para1.ID = ParaName.IKA_IGN_P_LAST_ERRORS_CURR);
            errorStatusToDiplay.ForEach(para1 => para1.ID = ParaName.IKA_IGN_P_LAST_ERRORS_RUNTIME_INT);
            errorStatusSaved.ForEach(para1 => para1.ID = ParaName.IKA_IGN_P_LAST_ERRORS_RUNTIME_NEW);
            errorStatusRoot.ForEach(para1 => para1.ID = ParaName.IKA_IGN_P_LAST_ERRORS_RUNTIME_SAVE);
            errorCount.ForEach(para1 => para1.ID = ParaName.IKA_IGN_P_LAST_ERRORS_RUNTIME_CNT);

            // Codes and counters must be equal in number. Otherwise no error is reported at all.
            if (errorCount.Count != errorCode.Count)
            {
                return;
            }

            // These three settings decide which status values accompany each error. They come from
            // the data provider, and Enabled is read on them without a null check.
            var errorStatusSavedParam = this.dataProvider.Instance.GetParameter(ParaName.IKA_IGN_P_LAST_ERRORS_RUNTIME_NEW);
            var errorStatusRalParam = this.dataProvider.Instance.GetParameter(ParaName.IKA_IGN_P_LAST_ERRORS_RUNTIME_INT);
            var errorStatusRootParam = this.dataProvider.Instance.GetParameter(ParaName.IKA_IGN_P_LAST_ERRORS_RUNTIME_SAVE);

            // A setting that is enabled with coded value 0 has its status name passed to
            // RemoveUnusedParameter. The root status is also passed when its setting is disabled.
            if (errorStatusSavedParam.Enabled && Convert.ToByte(errorStatusSavedParam.CodedValue) == (byte)0)
            {
                this.RemoveUnusedParameter(logentry, Translate.GetRes(() => Properties.Resource_ODX_Database.PAR_FehlerStatusGespeichert));
            }
            if (errorStatusRalParam.Enabled && Convert.ToByte(errorStatusRalParam.CodedValue) == (byte)0)
            {
                this.RemoveUnusedParameter(logentry, Translate.GetRes(() => Properties.Resource_ODX_Database.PAR_FehlerStatusAktuell));
            }
            if (!errorStatusRootParam.Enabled ||
                ((errorStatusRootParam.Enabled && Convert.ToByte(errorStatusRootParam.CodedValue) == (byte)0)))
            {
                this.RemoveUnusedParameter(logentry, Translate.GetRes(() => Properties.Resource_ODX_Database.PAR_FehlerStatusUrsaechlich));
            }

            for (int i = 0; i < errorCode.Count; i++)
            {
                var resp = new ErrorEntry
                {
                    ErrorCode = string.Format("{0:X2}h", errorCode[i].CodedValue),
                    ErrorCounter = Convert.ToInt32(errorCount[i].Value),
                    ErrorText = errorCode[i].Value
                };

                // Saved and current statuses follow the same rule: with the setting enabled they
                // are added only for coded value 1, and with it disabled they are always added.
                // The saved and current lists are indexed by i directly. Example: saved enabled
                // with 1, current enabled with 0 and root disabled gives saved[i] followed by
                // count[i].
                if(errorStatusSavedParam.Enabled)
                {
                    if (Convert.ToByte(errorStatusSavedParam.CodedValue) == (byte)1)
                    {
                        resp.ErrorStatus.Add(errorStatusSaved[i]);
                    }
                }
                else
                {
                    resp.ErrorStatus.Add(errorStatusSaved[i]); 
                }                

                if (errorStatusRalParam.Enabled)
                {
                    if (Convert.ToByte(errorStatusRalParam.CodedValue) == (byte)1)
                    {
                        resp.ErrorStatus.Add(errorStatusToDiplay[i]);
                    }
                }
                else
                {
                    resp.ErrorStatus.Add(errorStatusToDiplay[i]);
                }   

                // The root status needs an enabled setting with value 1, and unlike the other two
                // it is length-checked, so a shorter root list just leaves it out.
                if (errorStatusRootParam.Enabled && Convert.ToByte(errorStatusRootParam.CodedValue) == (byte)1)
                {
                    if (errorStatusRoot.Count > i)
                    {
                        resp.ErrorStatus.Add(errorStatusRoot[i]);
                    }
                }

                // The counter is always added last, after the statuses. One ErrorsReaded event is
                // raised per error.
                resp.ErrorStatus.Add(errorCount[i]);

                if (this.ErrorsReaded != null)
                {
                    this.ErrorsReaded(this, new ErrorEntryEventArgs(resp));
                }
            }
        }

        /// <summary>
        /// Checks the remove errors.
        /// </summary>
        /// <param name="logentry">The logentry.</param>
        private void CheckRemoveErrors(LogEntry logentry)
        {
            // Only communication errors are reported. A successful clear raises no event, and this
            // handler does not touch the error data kept by the data provider.
            if (logentry.ProtocolType == ProtocolServiceType.Req_Timeout_Ok || logentry.ProtocolType == ProtocolServiceType.Req_Parity_Error || logentry.ProtocolType == ProtocolServiceType.Req_CRC_Error)
            {
                this.DeviceUniTimer_CommunicationErrorReceived(this, new StringEventArgs(logentry.ServiceName));
            }
        }
        #endregion Check methods...
    }
}
