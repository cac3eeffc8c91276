/*
 * Runs a W-BUS device job that reads the bus version and heater identification, and hands further
 * work to a version-specific sub job. The constructor maps two translated service names to
 * handlers. CheckWbusVersion turns the major and minor parts of a reply into an integer
 * WBusVersion, stores a combined version parameter and raises WBUSVersionChecked. CreateSubWBUSJob
 * then uses that version, capped at the highest eWBusVersion, to add a matching job and relays
 * that job's InitComplete and ServiceFeedback events. StopJob detaches from and stops the sub job
 * before clearing the service list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Business.Entities;
using Business.Jobs;
using Business.MultiLanguage;

namespace Protocol.WBUS
{
    public class DeviceWBus : AbstractJob
    {
        /// <summary>
        /// Backing field for SAMJob; the setter subscribes this job to its activation events.
        /// </summary>
        private ISecurityAccessModeJob samJob;

        private event EventHandler<IntEventArgs> _wBUSVersionChecked;

        public int WBusVersion { get; set; }
        public bool InitializationSucceeded { get; set; }
        public DeviceWBus SubWBusJob { get; set; }
        protected WBusParameterDataProvider dataProvider { get; set; }
        public ISecurityAccessModeJob SAMJob
        {
            get { return samJob; }
            set
            {
                // The value must not be null, because the setter subscribes to its three events
                // straight away.
                samJob = value;
                samJob.SAMActivated += new EventHandler<StringEventArgs>(_samJob_SAMActivated);
                samJob.SAMDeactivated += new EventHandler(_samJob_SAMDeactivated);
                samJob.SAMNotActivated += new EventHandler(_samJob_SAMNotActivated);
            }
        }

        /// <summary>
        /// The default does nothing; derived jobs override it to react when security access mode
        /// could not be activated.
        /// </summary>
        protected virtual void OnSAMNotActivated()
        {
            //Override this method to control what should be done when SAM is not activated.
        }

        protected virtual void OnSAMDeactivated()
        {
            OnFeedback(Translate.GetRes<string>(() => Business.MultiLanguage.Properties.Resource_CommonTranslation.IDS_SAMDEACTIVATED));
        }

        protected virtual void OnSAMActivated()
        {
            OnFeedback(Translate.GetRes<string>(() => Business.MultiLanguage.Properties.Resource_CommonTranslation.IDS_SAMACTIVATED));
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
            OnSAMActivated();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so dataProvider and Actions already exist
        /// when the ID is set.
        /// </summary>
        public DeviceWBus(JobID id)
        : this()
        {
            InitializationSucceeded = false;
            this.ID = id;
        }

        public override bool IsPlayerCompatible(string service)
        {
            return true;
        }

        public DeviceWBus()
        {
            WBusVersion = 0;
            dataProvider = new WBusParameterDataProvider();

            // Keys are the translated service names, so matching depends on the current
            // translation; two names that translate to the same text would make Dictionary.Add
            // throw.
            var actions = new Dictionary<string, Action<LogEntry>>();
            actions.Add(Translate.GetRes<string>(() => Properties.Resource_ODX_Database.SERVICE_WBusVersion_lesen), CheckWbusVersion);
            actions.Add(Translate.GetRes<string>(() => Properties.Resource_ODX_Database.SERVICE_Heizgeraet_Kennung_lesen), CheckDeviceName);
            Actions = actions;
        }

        /// <summary>
        /// Unsubscribes from the sub job before stopping it, so events it raises while stopping are
        /// not relayed as this job's own.
        /// </summary>
        public override void StopJob()
        {
            if (SubWBusJob != null)
            {
                SubWBusJob.InitComplete -= new EventHandler(SubWBusJob_InitComplete);
                SubWBusJob.ServiceFeedback -= new EventHandler<StringEventArgs>(SubWBusJob_ServiceFeedback);
                SubWBusJob.StopJob();
            }
            ServiceList.RemoveAllSevices();
            ServiceList.ResetRepeatCount();
            base.StopJob();
        }

        /// <summary>
        /// stops the job
        /// </summary>
        /// <param name="clearServiceList">if true: clears the service list</param>
        public void StopJob(bool clearServiceList)
        {
            // True runs the full stop, including the sub job and the service queue; false stops
            // only the base job, leaving the queued services and any sub job in place.
            if (clearServiceList)
            {
                StopJob();
            }
            else
            {
                base.StopJob();
            }
        }

        public override void Execute()
        {
        }

        /// <summary>
        /// Occurs when the wbus version is checked.
        /// </summary>
        public event EventHandler<IntEventArgs> WBUSVersionChecked
        {
            // The backing delegate stays null until the first handler is added.
            add { _wBUSVersionChecked = (EventHandler<IntEventArgs>)Delegate.Combine(_wBUSVersionChecked, value); }
            remove { _wBUSVersionChecked = (EventHandler<IntEventArgs>)Delegate.Remove(_wBUSVersionChecked, value); }
        }

        private void OnWBUSVersionChecked(int wbusVersion)
        {
            if (_wBUSVersionChecked != null)
            {
                _wBUSVersionChecked(this, new IntEventArgs(wbusVersion));
            }
        }

        protected void CreateSubWBUSJob()
        {
            // Caps the version at the highest eWBusVersion value; for example, if that value were
            // 40, a reported 45 would become 40.
            WBusVersion = WBusVersion > (int)LatestWBusVersion ? (int)LatestWBusVersion : WBusVersion;
            JobID id;
            // Builds a name such as "DeviceWBus39" and parses it as a JobID; if no such member
            // exists, no sub job is added and SubWBusJob keeps its earlier value.
            if (Enum.TryParse(String.Format("DeviceWBus{0}", WBusVersion), out id))
            {
                // The "as" cast gives null when the added job is not a DeviceWBus.
                SubWBusJob = TelegramDataProvider.Instance.AddJob(id) as DeviceWBus;
                if (SubWBusJob == null)
                    return; // the UniTimer (W-BUS 3.9) has a job of its own, no W-BUS device job
                SubWBusJob.InitComplete += new EventHandler(SubWBusJob_InitComplete);
                SubWBusJob.ServiceFeedback += new EventHandler<StringEventArgs>(SubWBusJob_ServiceFeedback);
            }
        }

        protected virtual void CheckWbusVersion(Business.Entities.LogEntry logEntry)
        {
            if (logEntry.ProtocolType == ProtocolServiceType.WBus)
            {
                LogEntryParameter minorParameter = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes<string>(() => Properties.Resource_ODX_Database.PAR_WBusMinor));
                LogEntryParameter majorParameter = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes<string>(() => Properties.Resource_ODX_Database.PAR_WBusMajor));

                // Returns without changing WBusVersion or raising the event when either part is
                // missing or the device is not CENTRONIC_CC.
                if (minorParameter == null || majorParameter == null || logEntry.DeviceType != DiagnosticDevice.CENTRONIC_CC)
                    return;

                //Add WBusVersion Parameter
                var wBusVersionParameter = new LogEntryParameter(ParaName.ParameterCC_WBusVersion, String.Format("{0}.{1}", majorParameter.ShortNameValue, minorParameter.ShortNameValue))
                {
                    ParameterType = ParameterType.Identifier,
                    CodedValue = base.ConvertBigIntToBcd(Convert.ToInt32(majorParameter.ShortNameValue + minorParameter.ShortNameValue), 1)[0]
                };

                // The combined parameter's CodedValue is the first byte of ConvertBigIntToBcd
                // applied to the concatenated major and minor strings.
                dataProvider.Instance.ChangeOrAddParameter(wBusVersionParameter);
                // Replaces the entry's parameters with the single combined version parameter, so
                // later readers of this entry see only that parameter.
                logEntry.Parameters.Clear();
                logEntry.Parameters.Add(wBusVersionParameter);

                // Concatenates the parts as digits: major "3" and minor "9" give 39 and display
                // "3.9", while minor "10" would give 310; non-numeric text makes Convert.ToInt16
                // throw.
                WBusVersion = Convert.ToInt16(String.Format("{0}{1}", majorParameter.ShortNameValue, minorParameter.ShortNameValue));
            }
            else
            {
                // A reply that is not W-BUS resets the version to 0, and the event is still raised
                // with 0.
                WBusVersion = 0;
            }

            OnWBUSVersionChecked(WBusVersion);
        }

        protected void SubWBusJob_ServiceFeedback(object sender, StringEventArgs e)
        {
            // Re-raises the sub job's feedback as this job's own.
            OnServiceFeedback(e.Value);
        }
        protected void SubWBusJob_InitComplete(object sender, EventArgs e)
        {
            OnInitComplete();
        }

        /// <summary>
        /// Occurs when the device name is checked.
        /// </summary>
        public event EventHandler<StringEventArgs> DeviceNameChecked;
        /// <summary>
        /// Invokes the DeviceNameChecked event.
        /// </summary>
        /// <param name="deviceName">Name of the device.</param>
        private void OnDeviceNameChecked(string deviceName)
        {
            if (DeviceNameChecked != null)
            {
                DeviceNameChecked(this, new StringEventArgs(deviceName));
            }
        }

        /// <summary>
        /// Checks the device name.
        /// </summary>
        /// <param name="logEntry">The log entry.</param>
        private void CheckDeviceName(Business.Entities.LogEntry logEntry)
        {
            // Entries without parameters are ignored and raise no event.
            if (logEntry.Parameters == null)
                return;

            LogEntryParameter deviceNameParameter = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes<string>(() => Properties.Resource_ODX_Database.PAR_Heizgeraetekennung));
            // Replies without the heater identification parameter raise no event.
            if (deviceNameParameter == null)
                return;

            //Add DeviceName Parameter

            dataProvider.Instance.ChangeOrAddParameter(deviceNameParameter);

            OnDeviceNameChecked(deviceNameParameter.ShortNameValue);
        }

        /// <summary>
        /// Sends the w bus version telegram.
        /// </summary>
        /// <param name="cyclic">if set to <c>true</c> [cyclic].</param>
        public void SendWBusVersion(bool cyclic = false)
        {
            // mJobHandler must be a WBusJobHandler; otherwise the cast yields null and this line
            // throws.
            LogEntry logEntry = (mJobHandler as WBusJobHandler).WBUSServiceCollection.mode51.WBusVersion();
            // Without the flag, the entry keeps whatever send interval the service collection gave
            // it.
            if (cyclic)
                logEntry.SendIntervall = ServiceSendIntervall.Cyclic;
            AddLogEntryToServiceList(logEntry);
        }

        /// <summary>
        /// Sends the device name telegram.
        /// </summary>
        /// <param name="cyclic">if set to <c>true</c> [cyclic].</param>
        public void SendDeviceName(bool cyclic = false)
        {
            LogEntry logEntry = (mJobHandler as WBusJobHandler).WBUSServiceCollection.mode51.DeviceName();
            if (cyclic)
                logEntry.SendIntervall = ServiceSendIntervall.Cyclic;
            AddLogEntryToServiceList(logEntry);
        }

        /// <summary>
        /// Recomputed on each access by reading all eWBusVersion values and taking the largest;
        /// CreateSubWBUSJob uses it as the cap.
        /// </summary>
        public static eWBusVersion LatestWBusVersion
        {
            get
            {
                Array values = System.Enum.GetValues(typeof(Business.Entities.eWBusVersion));
                IEnumerable<eWBusVersion> eValues = values.Cast<Business.Entities.eWBusVersion>();
                return eValues.Max();
            }   
        }
    }
}
