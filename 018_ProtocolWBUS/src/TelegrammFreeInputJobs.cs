/*
 * Sends a free-form telegram built from caller-supplied sequence parameters and reports the reply
 * through DataReceived or ErrorReceived. SendFreeTelegram builds one LogEntry named after the job
 * and queues it, and the reply is handled by CheckReceivedResult, the single Actions entry
 * registered under that same name. A security-access job (SAM) can wrap the exchange. When that
 * job reports activation for this job's Name, the stored telegram is sent. After a positive
 * non-cyclic response, access is deactivated, and the deactivation callback raises DataReceived
 * with the last received entry. The last sent and last received entries are kept in fields so
 * these callbacks can reuse them.
 */
using System;
using System.Collections.Generic;
using Business.Jobs;
using Business.Entities;
using Business.MultiLanguage;
using Business.MultiLanguage.Properties;
using System.Linq.Expressions;

namespace Protocol.WBUS
{
    public class TelegrammFreeInputJobs : AbstractJob
    {
        public event EventHandler<LogEntryEventArgs> DataReceived;
        public event EventHandler<StringEventArgs> ErrorReceived;
        /// <summary>
        /// Security-access job whose activation event triggers sending and whose deactivation event
        /// replays the last result.
        /// </summary>
        private ISecurityAccessModeJob _samJob;
        private bool _useSam;
        /// <summary>
        /// Tracks whether security access is currently active; CheckReceivedResult clears it after
        /// deactivating.
        /// </summary>
        private bool _samActive;
        private string name;
        /// <summary>
        /// Last telegram built by SendFreeTelegram; while it is null, SendTelegram does nothing and
        /// SetLogEntryInterpretation throws.
        /// </summary>
        private LogEntry logEntry;
        /// <summary>
        /// Last positive response, kept so OnSAMDeactivated can raise DataReceived with it.
        /// </summary>
        private LogEntry recLogEntry;
        /// <summary>
        /// Backing field for Cycle; while true, a positive response does not deactivate security
        /// access.
        /// </summary>
        private bool _cycle;

        public bool UseSam
        {
            get { return _useSam; }
            set { _useSam = value; }
        }

        public bool SamActive
        {
            get { return _samActive; }
            set { _samActive = value; }
        }

        public ISecurityAccessModeJob SamJob
        {
            get { return _samJob; }
            set 
            {
                // remove possible added references
                if (_samJob != null)
                {
                    _samJob.SAMActivated -= _samJob_SAMActivated;
                    _samJob.SAMDeactivated -= _samJob_SAMDeactivated;
                    _samJob.SAMNotActivated -= _samJob_SAMNotActivated;
                }

                _samJob = value; 

                // remove possible added references
                _samJob.SAMActivated -= _samJob_SAMActivated;
                _samJob.SAMDeactivated -= _samJob_SAMDeactivated;
                _samJob.SAMNotActivated -= _samJob_SAMNotActivated;

                // add job to events
                _samJob.SAMActivated += _samJob_SAMActivated;
                _samJob.SAMDeactivated += _samJob_SAMDeactivated;
                _samJob.SAMNotActivated += _samJob_SAMNotActivated;
            }
        }

        protected virtual void OnSAMNotActivated()
        {
            OnFeedback(Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_SAM_NOTAVAILIBLE, false));
        }

        /// <summary>
        /// DataReceived is raised with the stored response before the feedback text; recLogEntry is
        /// null if no positive response has arrived yet.
        /// </summary>
        protected virtual void OnSAMDeactivated()
        {
            OnDataReceived(recLogEntry);
            OnFeedback(Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_SAMDEACTIVATED, false));
        }

        protected virtual void OnSAMActivated()
        {
            // The telegram goes out only once access is granted, and the feedback follows the
            // send.
            SendTelegram();
            OnFeedback(Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_SAMACTIVATED, false));
        }

        void _samJob_SAMNotActivated(object sender, EventArgs e)
        {
            OnSAMNotActivated();
        }

        void _samJob_SAMDeactivated(object sender, EventArgs e)
        {
            OnSAMDeactivated();
        }

        void _samJob_SAMActivated(object sender, StringEventArgs e)
        {
            // Only an activation whose value equals this job's Name triggers a send; all others
            // are ignored.
            if(e.Value.Equals(Name))
            {
                OnSAMActivated();
            }
        }

        private void OnErrorReceived(string error)
        {
            if (this.ErrorReceived != null)
            {
                this.ErrorReceived(this, new StringEventArgs(error));
            }
        }

        private void OnDataReceived(LogEntry offset)
        {
            if (this.DataReceived != null)
            {
                this.DataReceived(this, new LogEntryEventArgs(offset));
            }
        }

        public string Name
        {
            get { return name; }
            set
            {
                name = value;
            }
        }

        public TelegrammFreeInputJobs(JobID id)
            : base(id)
        {
            name = "Telegramm free input";

            // Name becomes the translated free-telegram label and serves as the single Actions
            // key, which SendFreeTelegram also writes into each telegram's short names.
            Name = Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_FREE_TELEGRAM_INPUT);
            Dictionary<string, Action<LogEntry>> actions = new Dictionary<string, Action<LogEntry>>()
            {
                { Name , this.CheckReceivedResult }
            };
            this.Actions = actions;
        }

        public void CheckReceivedResult(LogEntry log)
        {
            if (log.ProtocolType == ProtocolServiceType.PositiveResponse)
            {
                // deaktivate sam
                if ((this.SamJob != null) && (this.UseSam) && (this.Cycle == false) && (this.SamActive == true))
                {
                    this.SamJob.Deactivate();
                    this.SamActive = false;
                }

                // Kept for OnSAMDeactivated, which raises DataReceived with this entry.
                recLogEntry = log;

                OnDataReceived(log);
            }
            else if (log.ProtocolType == ProtocolServiceType.NegativeResponse)
            {
                OnErrorReceived(log.Message);
            }
        }

        public void SendFreeTelegram(DiagnosticDevice source, DiagnosticDevice device, SequenceParameter param, bool response)
        {
            logEntry = new LogEntry(param, response);
            logEntry.SourceType = source;
            logEntry.DeviceType = device;
            // Single send interval, so the telegram is sent once rather than repeated.
            logEntry.SendIntervall = ServiceSendIntervall.Single;
            // Both short names are set to Name, the key under which CheckReceivedResult is
            // registered in Actions.
            logEntry.ServiceShortName = logEntry.ShortName = Name;   
            
            this.SendTelegram();
        }

        private void SendTelegram()
        {
            if ((this.ServiceList != null) && (logEntry != null))
            {
                // Skipped without notice when there is no service list or nothing has been built
                // yet.
                AddLogEntryToServiceList(logEntry, JobID.JOB_KILL_CLIENT_COM);
            }
        }

        public void SetLogEntryInterpretation(ServiceInterpretation interpreter)
        {
            // Must be called after SendFreeTelegram, because only that method creates logEntry.
            if (logEntry == null)
                throw new Exception("Logentry null");

            logEntry.Interpretation = interpreter;
        }

        public override void StopJob()
        {
            base.StopJob();
        }

        public bool Cycle
        {
            get { return _cycle; }
            set { _cycle = value; }
        }
    }
}
