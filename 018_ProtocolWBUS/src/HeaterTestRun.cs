/*
 * Runs a heater test through a security access mode job and keeps it alive with periodic hold-on
 * requests. RunHeatingTest gets an S42 access job, hooks its events and activates it under this
 * job's Name. Once activation is confirmed, the test-run request is queued. The positive or
 * negative reply arrives through the Actions handlers, which may start a repeating timer, release
 * the access job and raise the outcome events. StopHeatingTest ends the timer and sends a final
 * hold-on request with false.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Timers;
using Business.Entities;
using Business.Jobs;
using Business.MultiLanguage;
using Business.MultiLanguage.Properties;
using Protocol.WBUS.Properties;
using Thread = System.Threading.Thread;

namespace Protocol.WBUS
{
    /// <summary>
    /// HeaterTestRun Class
    /// </summary>
    public class HeaterTestRun : AbstractJob
    {
        #region Fields
        private ISecurityAccessModeJob _samJob;

        #endregion

        #region Properties

        /// <summary>
        /// Set by RunHeatingTest; it goes into the test-run request and also scales the hold-on
        /// timer interval.
        /// </summary>
        private int RefreshInformation
        { get; set; }

        private bool StopTest
        { get; set; }

        /// <summary>
        /// Set before the access job is deactivated after a negative reply, so the deactivation
        /// callback can tell a failed start from a normal release.
        /// </summary>
        private bool StartFailed
        { get; set; }

        /// <summary>
        /// Created only after a positive reply when RefreshInformation is above zero; otherwise it
        /// stays null.
        /// </summary>
        private System.Timers.Timer TimeCounter { get; set; }

        #endregion

        #region Events

        public event EventHandler<StringEventArgs> RefreshReceived;

        public event EventHandler<StringEventArgs> TestStarted;

        public event EventHandler<StringEventArgs> TestStopped;

        /// <summary>
        /// Raised only when the access job deactivates while StartFailed is true.
        /// </summary>
        public event EventHandler TestNotStarted;

        public event EventHandler<StringEventArgs> ErrorReceived;

        #endregion

        public readonly string Name;

        #region Constructors
        /// <summary>
        /// Init Method Class
        /// </summary>
        /// <param name="id">Job id</param>
        public HeaterTestRun(JobID id)
            : base(id)
        {
            // Translated once at construction; it is the key passed to SAMJob.Activate and
            // compared in the activation callback.
            Name = Translate.GetRes(() => Resource_ODX_Database.SERVICE_Heizgeraet_Testlauf);

            // Maps translated service names to the handlers that inspect matching log entries, so
            // the keys follow the language active when the job is created.
            Actions = new Dictionary<string, Action<LogEntry>>
                          {
                              {Translate.GetRes(() => Resource_ODX_Database.SERVICE_Heizgeraet_Testlauf), CheckHeaterTestrun},
                              {Translate.GetRes(() => Resource_ODX_Database.SERVICE_Routine_aufrechterhalten), CheckHoldOn},
                          };
        }
        #endregion

        public override void StopJob()
        {
            base.StopJob();
        }

        /// <summary>
        /// The security access mode job.
        /// </summary>
        public ISecurityAccessModeJob SAMJob
        {
            get { return _samJob; }
            set
            {
                // Handlers are taken off the previous access job so that it no longer drives this
                // job.
                if (_samJob != null)
                {
                    _samJob.SAMActivated -= _samJob_SAMActivated;
                    _samJob.SAMDeactivated -= _samJob_SAMDeactivated;
                    _samJob.SAMNotActivated -= _samJob_SAMNotActivated;
                }
                _samJob = value;
                if (_samJob == null)
                {
                    return;
                }
                // Removing before adding leaves each handler attached at most once, even when the
                // same instance is assigned again; removing a handler that is not attached does
                // nothing.
                _samJob.SAMActivated -= _samJob_SAMActivated;
                _samJob.SAMDeactivated -= _samJob_SAMDeactivated;
                _samJob.SAMNotActivated -= _samJob_SAMNotActivated;
                _samJob.SAMActivated += _samJob_SAMActivated;
                _samJob.SAMDeactivated += _samJob_SAMDeactivated;
                _samJob.SAMNotActivated += _samJob_SAMNotActivated;
            }
        }

        protected virtual void OnSAMNotActivated()
        {
            OnFeedback(Translate.GetRes(() => Resource_CommonTranslation.IDS_SAM_NOTAVAILIBLE));

            // Without access the test cannot run, so the job is stopped after the message.
            StopJob();
        }

        protected virtual void OnSAMDeactivated()
        {
            if(StartFailed)
            { 
                OnTestNotStarted();
            }
        }

        protected virtual void OnSAMActivated()
        {
            OnFeedback(Translate.GetRes(() => Resource_CommonTranslation.IDS_SAMACTIVATED));
            // If the request cannot be queued, access is released at once; StartFailed is still
            // false, so no TestNotStarted follows.
            if (!AddLogEntryToServiceList((mJobHandler as WBusJobHandler).WBUSServiceCollection.mode42.HeaterTestRun(RefreshInformation)))
            {
                SAMJob.Deactivate();
            }
                                      
        }

        void _samJob_SAMNotActivated(object sender, EventArgs e)
        {
            OnSAMNotActivated();

            // Each callback detaches itself after its first call; assigning SAMJob again attaches
            // them anew.
            _samJob.SAMNotActivated -= _samJob_SAMNotActivated;
        }

        void _samJob_SAMDeactivated(object sender, EventArgs e)
        {
            OnSAMDeactivated();

            _samJob.SAMDeactivated -= _samJob_SAMDeactivated;
        }

        void _samJob_SAMActivated(object sender, StringEventArgs e)
        {
            // Activation notices carrying another name are ignored, yet the handler is still
            // detached below.
            if (e.Value.Equals(Name))
            {
                OnSAMActivated();
            }

            _samJob.SAMActivated -= _samJob_SAMActivated;
        }

        public void RunHeatingTest(int refreshInformation)
        {
            // A fresh access job is fetched on every run, and the setter moves the event handlers
            // onto it.
            SAMJob = TelegramDataProvider.Instance.AddJob(JobID.S42) as ISecurityAccessModeJob;

            RefreshInformation = refreshInformation;
            StopTest = false;
            StartFailed = false;
            // The access job is assigned before this check, so its handlers are attached even when
            // the error path is taken.
            if (ServiceList != null)
            {
                if (SAMJob != null)
                {
                    SAMJob.Activate(Name);
                }
                else
                {
                    OnFeedback(Translate.GetRes(() => Resource_CommonTranslation.IDS_SAM_NOTUSED));
                }
            }
            else
            {
                OnErrorReceived(Translate.GetRes(() => Resource_CommonTranslation.IDS_ERROR_OCCURRED));
            }
        }

        private void TimeCounter_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Elapsed runs on a thread-pool thread that does not carry the user's culture, so the
            // configured language is applied before the request is built.
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GlobalDataProvider.Instance.UserSettings.GlobalSettings.Language);
            AddLogEntryToServiceList((mJobHandler as WBusJobHandler).WBUSServiceCollection.mode43.RoutineHoldOn(true));
        }

        public void StopHeatingTest()
        {
            DisableTimer();
            // The false hold-on request is sent whether or not a timer was running.
            AddLogEntryToServiceList((mJobHandler as WBusJobHandler).WBUSServiceCollection.mode43.RoutineHoldOn(false));
            OnTestStopped(Translate.GetRes(() => Resource_CommonTranslation.IDS_HEATERTESTRUN_STOPPED));
        }

        private void DisableTimer()
        { 
            if (TimeCounter == null)
            {
                return;
            }
            // A timer that exists but is already disabled is left in place, not set to null.
            if (TimeCounter.Enabled)
            {
                StopTest = true;
                TimeCounter.Stop();
                TimeCounter.Enabled = false;
                TimeCounter = null;
            }
        }
        #region CheckingMethods
        private void CheckHeaterTestrun(LogEntry entry)
        {
            // Any of the three negative response codes counts as a failed start.
            if (entry.ProtocolType == ProtocolServiceType.IDS_NRC33 || entry.ProtocolType == ProtocolServiceType.IDS_NRC35 || entry.ProtocolType == ProtocolServiceType.IDS_NRC36)
            {
                StartFailed = true;
                SAMJob.Deactivate();

                // The second parameter holds the error text when present; otherwise the error
                // event gets an empty string.
                if (entry.Parameters.Count >= 2)
                {
                    OnErrorReceived(entry.Parameters[1].Value);
                }
                else
                {
                    OnErrorReceived(string.Empty);
                }
            }
            // A positive reply starts the test.
            if(entry.ProtocolType == ProtocolServiceType.IDS_S42)
            {
                if (RefreshInformation > 0)
                {
                    // The interval is RefreshInformation times 900 ms; for example, 10 gives 9000
                    // ms. AutoReset makes the hold-on request repeat at that rate until
                    // DisableTimer runs.
                    TimeCounter = new System.Timers.Timer(RefreshInformation * 900);
                    TimeCounter.Elapsed += TimeCounter_Elapsed;
                    TimeCounter.AutoReset = true;
                    TimeCounter.Enabled = true;
                    TimeCounter.Start();
                }
                // Access is released once the test is running, and that deactivation raises no
                // TestNotStarted because StartFailed is false.
                SAMJob.Deactivate();
                OnTestStarted(Translate.GetRes(() => Resource_CommonTranslation.IDS_HEATERTESTRUN_STARTED));
            }
            
        }

        private void CheckHoldOn(LogEntry entry)
        {
            if(entry.ProtocolType == ProtocolServiceType.IDS_S42)
            {
                if (entry.Parameters[0].Value == "0")
                {
                    
                }
                else
                {

                }
            }
           
        }
        #endregion


        /// <summary>
        /// Each raiser checks for subscribers before invoking, so raising with no listeners does
        /// nothing.
        /// </summary>
        private void OnErrorReceived(string message)
        {
            if (ErrorReceived != null)
            {
                ErrorReceived(this, new StringEventArgs(message));
            }
        }
        private void OnRefreshReceived(string message)
        {
            if (RefreshReceived != null)
            {
                RefreshReceived(this, new StringEventArgs(message));
            }
        }
        private void OnTestStarted(string message)
        {
            if (TestStarted != null)
            {
                TestStarted(this, new StringEventArgs(message));
            }
        }
        private void OnTestStopped(string message)
        {
            if (TestStopped != null)
            {
                TestStopped(this, new StringEventArgs(message));
            }
        }
        private void OnTestNotStarted()
        {
            if (TestNotStarted != null)
            {
                TestNotStarted(this, new EventArgs());
            }
        }
    }
}
