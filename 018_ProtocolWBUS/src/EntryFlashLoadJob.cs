using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Business.Entities;
using Business.MultiLanguage;
using Protocol.WBUS.Properties;

namespace Protocol.WBUS
{
    /// <summary>
    /// Job that starts the flashloader in target ECU and determines the device name. 
    /// How is defined by some properties
    /// By default only "jump to flashloader" is performed, 
    /// If property "ReadWbusVersion" is set additionally the WBus version is read, 
    /// If property "ReadDeviceName" is set additionally the device name is read.
    /// </summary>
    public class EntryFlashLoadJob : DeviceWBus
    {
        private ISecurityAccessModeJob _samJob;


        public bool ReadWbusVersion { get; set; }
        public bool ReadDeviceName { get; set; }

        public event EventHandler<StringEventArgs> DeviceNameChanged;
        public event EventHandler<IntEventArgs> WbusVersionChanged;

        /// <summary>
        /// The parameter will delay the start of the jump to flashloader by the milliseconds
        /// configured here.
        /// </summary>
        public int Delay { get; internal set; }

        public ISecurityAccessModeJob SAMJob
        {
            get
            {
                return _samJob;
            }
            set
            {
                _samJob = value;
                _samJob.SAMActivated += _samJob_SAMActivated;
                _samJob.SAMDeactivated += _samJob_SAMDeactivated;
                _samJob.SAMNotActivated += _samJob_SAMNotActivated;
            }
        }

        void _samJob_SAMActivated(object sender, StringEventArgs e)
        {
            AddLogEntryToServiceList(((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode42.JumpToFlashloader());
        }

        void _samJob_SAMDeactivated(object sender, EventArgs e)
        {
            OnJumpedNotToLoader();
            StopJob(false);
        }

        void _samJob_SAMNotActivated(object sender, EventArgs e)
        {
            OnJumpedNotToLoader();
            StopJob(false);

        }

        /// <summary>
        /// Der Manager ruft den Konstruktor des Heizgeräte-Bus-Service, gibt einen Auftag als Zeiger auf eine Service-Collection und legt die Klasse nachNotifier
        /// dem Schema im Manager an. Notifier -> Service -> ServiceCollection-> ...
        /// </summary>
        /// <param name="id">Id des neuen Service</param>
        public EntryFlashLoadJob(JobID id)
            : base(id)
        {
            // die Action sagt, wie sie die ausm Telegramm erhaltenen Logentries auswerten soll. 
            Dictionary<string, Action<LogEntry>> pActions = new Dictionary<string, Action<LogEntry>>();
            pActions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_AussprungInFlashloader), CheckJumpToLoader);
            pActions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_WBusVersion_lesen), CheckWbusVersion);
            pActions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Heizgeraet_Kennung_lesen), CheckDeviceName);
            Actions = pActions;
        }

        private void CheckJumpToLoader(LogEntry logEntry)
        {
            if (ProtocolServiceType.PosRes == logEntry.ProtocolType)
            {
                if (Delay > 0)
                {
                    System.Threading.Thread.Sleep(Delay);
                }

                if (ReadWbusVersion)
                {
                    SendWBusVersion(false);
                }
                else if (ReadDeviceName)
                {
                    SendDeviceName(false);
                }
                else
                {
                    OnJumpedToLoader();
                    StopJob(false);
                }
            }
            else if (ProtocolServiceType.NEG == logEntry.ProtocolType)
            {
                OnJumpedNotToLoader();
                StopJob(false);  
            }
        }

        /// <summary>
        /// Performs required actions after a WBus response has arrived for a previously sent 
        /// command to read the WBus version from the heater.
        /// </summary>
        /// <param name="logEntry">the log entry from the jobs log entry collection</param>
        protected override void CheckWbusVersion(LogEntry logEntry)
        {
            base.CheckWbusVersion(logEntry);

            if (logEntry.ProtocolType == ProtocolServiceType.PosRes)
            {
                if (WbusVersionChanged != null)
                {
                    WbusVersionChanged(this, new IntEventArgs(WBusVersion));
                }
                if (ReadDeviceName)
                {
                    SendDeviceName(false);
                }
                else
                {
                    OnJumpedToLoader();
                    StopJob(false);  
                }
            }
            else
            {
                StopJob(false);
            }
        }

        protected void CheckDeviceName(LogEntry logEntry)
        {
            if (logEntry.ProtocolType == ProtocolServiceType.PosRes)
            {
                if (DeviceNameChanged != null)
                {
                    DeviceNameChanged(this, new StringEventArgs(logEntry.Parameters.Find(p => p.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_Heizgeraetekennung)).Value));
                }
                OnJumpedToLoader();
            }
            StopJob(false);  
        }

        private void OnJumpedToLoader()
        {
            if (LoaderActivated != null)
            {
                LoaderActivated(this, new EventArgs());
            }
        }

        private void OnJumpedNotToLoader()
        {
            if (LoaderNotActivated != null)
            {
                LoaderNotActivated(this, new EventArgs());
            }
        }

        private void EntryFlashLoadJob_SAMNotActivated(object sender, EventArgs e)
        {
        }

        private void EntryFlashLoadJob_SAMActivated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Fires after target ECU is in flashloader mode.
        /// </summary>
        public event EventHandler<EventArgs> LoaderActivated;

        /// <summary>
        /// Fires after target ECU rejects the job hich lets it start in flashloader mode.
        /// </summary>
        public event EventHandler<EventArgs> LoaderNotActivated;

        /// <summary>
        /// Startet den Sprung in den Flashloader, bei aktivem Security-Access-Modus über dessen Aktivierung.
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            if (_samJob!=null && _samJob.IsSAMModeActivate)
            {
                try
                {
                    _samJob.Activate("");
                }
                catch (ArgumentException)
                {
                    OnJumpedNotToLoader();
                }
            }
            else
            {
                AddLogEntryToServiceList(((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode42.JumpToFlashloader());
            }
        }


    }
}
