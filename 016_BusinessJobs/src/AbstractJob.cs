/*
 * Base class for diagnostic jobs. A job queues log entries into the service list it reaches
 * through its attached JobHandler, and the handler later passes each answer back to
 * InterpreteService. Protocol errors and information are raised as events, and for non-direct
 * entries the referenced request is repeated. Responses and receptions are dispatched by service
 * short name to the delegates in Actions. A handler must be attached through mJobHandler before
 * queueing or Execute, because both reach the service list through it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Business.Entities;
using PelteNix.ODXData;
using ODXConstraints = PelteNix.ODXData.ODXConstraints;

namespace Business.Jobs
{
    public abstract class AbstractJob : IAbstractJob
    {
        /// <summary>
        /// Looks up parameter IDs by short name for received entries in PerformAction; each job
        /// makes its own instance in the parameterless constructor.
        /// </summary>
        ParameterDataProvider _dataProvider;

        public JobID ID { get; set; }
        public Guid JobGUID { get; private set; }
        /// <summary>
        /// Decides whether entries sent with the Direct interval still reach the Actions; this base
        /// answer is false, so here direct entries never run an action.
        /// </summary>
        public virtual bool IsPlayerCompatible(string service)
        {
            return false;
        }

        protected AbstractJob(JobID id):this()
        {
            ID = id;
        }

        protected AbstractJob()
        {
            ChildJob = false;
            JobInProgress = false;
            JobGUID = Guid.NewGuid();
            _dataProvider = new ParameterDataProvider();
        }

        JobHandler _jobHandler;
        public event EventHandler<EventArgs> JobHandlerAdded;

        public bool JobInProgress { get; set; }
        /// <summary>
        /// Maps a service short name to the code run when that service's answer arrives; while it
        /// is null, every answer is ignored.
        /// </summary>
        protected Dictionary<string, Action<LogEntry>> Actions { get; set; }
        

        public JobHandler mJobHandler
        {
            get
            {
                return _jobHandler;
            }
            // Raises JobHandlerAdded only when the reference actually changes, including when
            // RemoveJob sets it to null.
            set 
            {
                if (_jobHandler == value)
                    return;
                _jobHandler = value;
                if (JobHandlerAdded != null)
                    JobHandlerAdded(this, new EventArgs());
            }
        }

        public event EventHandler<BaudrateEventArgs> BaudrateChanged;
        public event EventHandler<IntEventArgs> DiagnosticLayerChanged;
        public event EventHandler<DiagnosticServiceEventArgs> DiagnosticServiceReadyToSent;
        public event EventHandler<TelegrammFreeInputEventArgs> TelegrammFreeInputReadyToSent;
        public event EventHandler<StringEventArgs> Feedback;
        public event EventHandler<StringEventArgs> ServiceFeedback;
        public event EventHandler<StringEventArgs> FeedbackSpecial;
        public event EventHandler<EventArgs> JobFinished;
        public event EventHandler<StringEventArgs> CommunicationErrorReceived;
        public event EventHandler<StringEventArgs> ProtocolErrorReceived;
        public bool ChildJob { get; set; }

        /// <summary>
        /// With mJobHandler null, the property access itself throws. Entries are queued as one
        /// range under the given GUID, without any availability check.
        /// </summary>
        protected void AddLogEntryRangeToServiceList(List<LogEntry> logEntryList , Guid jobGUID )
        {
            if (this.mJobHandler.ServiceList != null)
                this.mJobHandler.ServiceList.AddServiceRange(logEntryList ,jobGUID);
            else
                throw new NullReferenceException("Servicelist not intialised!");
        }

        protected void AddLogEntryRangeToServiceList(List<LogEntry> logEntryList)
        {
            AddLogEntryRangeToServiceList(logEntryList, JobGUID);
        }

        /// <summary>
        /// Queues the entry only if the handler knows its short name; COMMUNICATION_START,
        /// ACC_SAVEDATA and a free telegram (JOB_KILL_CLIENT_COM) bypass that check. Any other
        /// unknown service is dropped silently. The answer finds this job by its GUID.
        /// </summary>
        protected void AddLogEntryToServiceList(LogEntry logEntry , JobID jobID )
        {
            if (this.mJobHandler.ServiceList != null)
            {
                if(this.mJobHandler.DiagServiceAvailible(logEntry.ShortName) || jobID == JobID.COMMUNICATION_START || jobID == JobID.ACC_SAVEDATA || jobID == JobID.JOB_KILL_CLIENT_COM)
                {
                    logEntry.JobID = jobID;
                    this.ServiceList.AddService(logEntry, JobGUID);
                }
            }
            else
                throw new NullReferenceException("Servicelist not intialised!");
        }
        /// <summary>
        /// Same check without the bypass; the entry is stamped with this job's ID, and the result
        /// is returned so the caller learns whether the entry was dropped.
        /// </summary>
        protected bool AddLogEntryToServiceList(LogEntry logEntry , Guid jobGUID)
        {
            if (this.mJobHandler.ServiceList != null)
            {
                bool result = this.mJobHandler.DiagServiceAvailible(logEntry.ShortName);
                if (result)
                {
                    logEntry.JobID = this.ID;
                    this.ServiceList.AddService(logEntry , jobGUID);
                }
                return result;
            }
            else
                throw new NullReferenceException("Servicelist not intialised!");
        }

        protected bool AddLogEntryToServiceList(LogEntry logEntry)
        {
            return AddLogEntryToServiceList(logEntry, JobGUID);
        }

        /// <summary>
        /// Null while no handler is attached, so Execute and InterpreteService need the job to be
        /// added first.
        /// </summary>
        public DeviceServiceList ServiceList
        {
            get
            {
                if (this.mJobHandler != null)
                    return this.mJobHandler.ServiceList;
                return null;
            }
        }


        /// <summary>
        /// The list flag is shared by all of the handler's jobs; StopJobWithoutRemove clears it
        /// again for non-child jobs.
        /// </summary>
        public virtual void Execute()
        {
            this.JobInProgress = true;
            ServiceList.JobInProgress = true;
        }

        public event EventHandler InitComplete;

        public virtual void OnInitComplete()
        {
            if (InitComplete != null)
                InitComplete(this, new EventArgs());
        }

        internal void InterpreteService(LogEntry logEntry)
        {
            if (logEntry == null)
                throw new NullReferenceException("Kein LogEntry übergeben");
            // Only protocol errors, protocol information, responses, receptions and negative answers
            // do anything; requests, error responses and sends are ignored here.
            switch (logEntry.ProtocolType)
            {
                case ProtocolServiceType.PROTOCOL_ERROR:
                    // The message goes to CommunicationErrorReceived; then, unless the entry was
                    // sent Direct, the entry it refers to is queued again through
                    // RepeatLastService.
                    this.OnCommunicationErrorReceived(this, logEntry);
                    if (logEntry.SendIntervall != ServiceSendIntervall.Direct)
                        this.ServiceList.RepeatLastService(logEntry.ReferenceLogEntry);
                    break;
                case ProtocolServiceType.PROTOCOL_INFORMATION:
                    this.OnProtocolErrorReceived(this, new StringEventArgs(logEntry.Message));
                    if (logEntry.SendIntervall != ServiceSendIntervall.Direct)
                        this.ServiceList.RepeatLastService(logEntry.ReferenceLogEntry);
                    break;
                case ProtocolServiceType.RESPONSE:
                case ProtocolServiceType.RECEIVE:
                case ProtocolServiceType.NegativeResponse:
                    this.ServiceList.ResetRepeatCount();
                    PerformAction(logEntry,true);
                    break;
                case ProtocolServiceType.REQUEST:
                    break;
                case ProtocolServiceType.ERROR_RESPONSE:
                    break;
                case ProtocolServiceType.SEND:
                    break;
            }
        }

        /// <summary>
        /// Nothing happens when Actions is null or has no entry for the service short name.
        /// </summary>
        private void PerformAction(LogEntry logEntry , bool bRX = false)
        {
            if (Actions != null)
            {
                Action<LogEntry> action;
                if (!Actions.TryGetValue(logEntry.ServiceShortName, out action))
                    return;
                // Non-direct entries always pass; Direct entries pass only when IsPlayerCompatible
                // accepts the service name.
                if ((logEntry.SendIntervall != ServiceSendIntervall.Direct) || (logEntry.SendIntervall == ServiceSendIntervall.Direct && IsPlayerCompatible(logEntry.ServiceShortName)))
                {
                    // Parameter IDs are filled in only for RECEIVE entries; RESPONSE entries reach
                    // the action without IDs being assigned here.
                    if (logEntry.ProtocolType == ProtocolServiceType.RECEIVE)
                    {
                        if (bRX)
                        {
                            logEntry.Parameters.ForEach(p => 
                            {
                                p.ID = _dataProvider.Instance.GetParameterID(p.ShortName);
                            });
                        }
                    }
                    action(logEntry);
                }
            }
        }

        /// <summary>
        /// Writes a dash for each parameter that is not VALID, and with coded set writes two-digit
        /// uppercase hex. For example, values 5 and 7 with ';' give "5;7", and coded 10 and 255
        /// give "0A;FF". An empty list gives an empty string.
        /// </summary>
        public string GetStringWithDeliminator(List<LogEntryParameter> arg, string deliminator, bool coded = false)
        {
            string result = string.Empty;
            if (arg.Count == 0)
                return result;
            List<string> listOfStrings = new List<string>();
            arg.ForEach((para) => 
            {
                if (para.OdxValidity != ODXConstraints.Validity.VALID)
                    listOfStrings.Add("-");
                else if(coded)
                    listOfStrings.Add(string.Format("{0:X2}",para.CodedValue));
                else
                    listOfStrings.Add(para.Value); 
            });
            result = string.Join(deliminator, listOfStrings);


            return result;
        }

        /// <summary>
        /// Matches by substring, so "Temp" also removes "TempOut"; the matches are collected first
        /// so the list is not changed while it is being searched.
        /// </summary>
        protected void RemoveUnusedParameter(LogEntry logEntry, string parameterName)
        {
            List<LogEntryParameter> listOfParameter;
            listOfParameter = logEntry.Parameters.FindAll(p => p.ShortName.Contains(parameterName));

            if (listOfParameter != null)
                listOfParameter.ForEach( para => logEntry.Parameters.Remove(para));
        }

        /// <summary>
        /// Child jobs leave the shared in-progress flag untouched, and the job's own JobInProgress
        /// is never reset here.
        /// </summary>
        public virtual void StopJobWithoutRemove()
        {
            if (this.ChildJob == false)
                if (this.ServiceList != null)
                    ServiceList.JobInProgress = false;
        }

        public virtual void StopJob()
        {
            StopJobWithoutRemove();
            OnJobFinished();
        }


        /// <summary>
        /// Packs two decimal digits per byte, with the first digit in the high nibble. A lone last
        /// digit gets 0xF in its low nibble, and unused bytes stay 0xFF. At most howManyBytes*2
        /// digits fit. For example, 12345 with 3 bytes gives 12 34 5F, and 12 gives 12 FF FF.
        /// </summary>
        protected byte[] ConvertBigIntToBcd(long numberToConvert, int howManyBytes)
        {
            byte[] bcd = new byte[howManyBytes];
            string workString = numberToConvert.ToString();
            string tempString = string.Empty;
            for (int i = 0; i < howManyBytes; i++)
            {
                bcd[i] = 0xFF;
            }
            for (int i = 0; i < workString.Length; i++)
            {
                tempString += workString[i].ToString();
                if ((i == (workString.Length - 1)) && (i % 2 == 0))
                {
                    bcd[i / 2] = 0xF;
                    bcd[i / 2] |= (byte)((int.Parse(tempString) % 10) << 0x04);
                }
                if (i % 2 != 0)
                {
                    int bcdtemp = int.Parse(tempString);
                    bcd[(i - 1) / 2] = (byte)(bcdtemp % 10);
                    bcd[(i - 1) / 2] |= (byte)((bcdtemp / 10) << 4);
                    tempString = string.Empty;
                }
            }
            return bcd;
        }

        protected void OnBaudrateChanged(Baudrate baudrate , bool oldBlockmode)
        {

            if (BaudrateChanged != null)
                BaudrateChanged(this, new BaudrateEventArgs(new BaudrateContainer{ Baudrate = (int)baudrate , IsOldBlockMode = oldBlockmode}));
        }

        protected void OnDiagnosticLayerChanged(int wbusVersion)
        {
            if (DiagnosticLayerChanged != null)
                DiagnosticLayerChanged(this, new IntEventArgs(wbusVersion));
        }

        protected void OnDiagnosticServiceReadyToSent(LogEntry logEntry)
        {
            if (DiagnosticServiceReadyToSent != null)
                DiagnosticServiceReadyToSent(this, new DiagnosticServiceEventArgs(logEntry));
        }

        protected void OnTelegrammFreeInputReadyToSend(LogEntry entry)
        {
            if (TelegrammFreeInputReadyToSent != null)
                TelegrammFreeInputReadyToSent(this, new TelegrammFreeInputEventArgs(entry));
        }

        protected void OnCommunicationErrorReceived(object sender,LogEntry entry)
        {
            if (CommunicationErrorReceived != null)
                CommunicationErrorReceived(sender, new StringEventArgs(entry.Message));
        }

        public void OnProtocolErrorReceived(object sender, StringEventArgs entry)
        {
            if (ProtocolErrorReceived != null)
                ProtocolErrorReceived(sender, entry);
        }

        protected void OnFeedbackSpecial(string p)
        {
            if (FeedbackSpecial != null)
                FeedbackSpecial(this, new StringEventArgs(p));
        }

        public void OnServiceFeedback(string p)
        {
            if (ServiceFeedback != null)
                ServiceFeedback(this, new StringEventArgs(p));
        }

        public void OnFeedback(string p)
        {
            if (Feedback != null)
                Feedback(this, new StringEventArgs(p));
        }

        protected void OnJobFinished()
        {
            if (JobFinished != null)
                JobFinished(this, new EventArgs());
        }


        public virtual void OnServiceChanged()
        {
        }
    }
}
