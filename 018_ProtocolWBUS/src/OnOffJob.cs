/*
 * Sends on, off and mode commands for a heater over the WBUS service collection and reacts to the
 * device's replies. Each command builds a log entry and queues it through
 * AddLogEntryToServiceList. The Actions map built in the constructor sends each reply, by its
 * service name, to CheckOnOff, CheckModeAndTemp or CheckRefreshCommand. A positive reply to one of
 * certain on-orders stores that order in currentOnOrder and enables a 10-second timer. The timer
 * keeps sending a refresh command for that order until a refresh reply reports it finished or
 * aborted, or until Off is called. EMV and mode 0x29 commands are held in CurrentLogEntry and sent
 * only once a security access job reports activation, or straight away when no such job is
 * returned.
 */
using Business.Entities;
using Business.Jobs;
using System;
using System.Collections.Generic;
using System.Timers;


using Business.MultiLanguage;
using Protocol.WBUS.Properties;

namespace Protocol.WBUS
{
    public class OnOffJob : AbstractJob, IDisposable
    {
        /// <summary>
        /// Orders that On(OrdersWithTime, bool) sends with a running-time byte; each one goes to
        /// its own service mode.
        /// </summary>
        public enum OrdersWithTime { NonDominant, PreHeat, Cool, SupHeat, UPFA, SetTemp, EMV }
        /// <summary>
        /// Orders that the other On overload sends with a plain on/off flag instead of a time.
        /// </summary>
        public enum OrdersWithOnOff { Boost, Save }

        /// <summary>
        /// Passed to SAMJob.Activate as the name of the requesting job.
        /// </summary>
        private string Name;
        /// <summary>
        /// Set when security access is requested for a held command. The reply handlers clear it
        /// and call Deactivate, so access is ended only once per request.
        /// </summary>
        private bool isSamActive;
        private ISecurityAccessModeJob _samJob;
        public ISecurityAccessModeJob SAMJob
        {
            get
            {
                return _samJob;
            }
            set
            {
                // Detaches the handlers from the previous job so that it no longer reaches this
                // instance.
                if (_samJob != null)
                {
                    _samJob.SAMActivated -= _samJob_SAMActivated;
                    _samJob.SAMDeactivated -= _samJob_SAMDeactivated;
                    _samJob.SAMNotActivated -= _samJob_SAMNotActivated;
                }
                _samJob = value;
                if (_samJob == null)
                    return;
                // Removing the handlers before adding them leaves one subscription per event, even
                // when the same instance is assigned again.
                _samJob.SAMActivated -= _samJob_SAMActivated;
                _samJob.SAMDeactivated -= _samJob_SAMDeactivated;
                _samJob.SAMNotActivated -= _samJob_SAMNotActivated;

                _samJob.SAMActivated += _samJob_SAMActivated;
                _samJob.SAMDeactivated += _samJob_SAMDeactivated;
                _samJob.SAMNotActivated += _samJob_SAMNotActivated;
            }
        }

        /// <summary>
        /// Clears JobInProgress once access ends. The handler removes itself, so it runs for a
        /// single deactivation per subscription.
        /// </summary>
        private void _samJob_SAMDeactivated(object sender, EventArgs e)
        {
            ServiceList.JobInProgress = false;
            _samJob.SAMDeactivated -= _samJob_SAMDeactivated;
        }

        /// <summary>
        /// The held EMV or mode command is queued only here, after access is granted; until then it
        /// waits in CurrentLogEntry.
        /// </summary>
        private void _samJob_SAMActivated(object sender, StringEventArgs e)
        {
            if (CurrentLogEntry != null)
                AddLogEntryToServiceList(CurrentLogEntry);
            _samJob.SAMActivated -=  _samJob_SAMActivated;
        }

        /// <summary>
        /// Only detaches itself; the held command is not queued on this path.
        /// </summary>
        private void _samJob_SAMNotActivated(object sender, EventArgs e)
        {
            _samJob.SAMNotActivated -= _samJob_SAMNotActivated;
        }


        /// <summary>
        /// Running time sent when EOLTime is false. The constructor sets it to 59, and EOLTime true
        /// sends 0 instead.
        /// </summary>
        private Byte DefaultOnTime { get; set; }
        /// <summary>
        /// Raised with the order name for every positive reply handled by CheckOnOff or
        /// CheckModeAndTemp.
        /// </summary>
        public event EventHandler<StringEventArgs> RXReceived;
        /// <summary>
        /// isNak is true for a negative reply and false when a refresh reply reports that the
        /// running order is finished or aborted.
        /// </summary>
        public event EventHandler<OnOffEventArgs> NAKReceived;

        public void OnRxReceived(string order)
        {
            RXReceived?.Invoke(this, new StringEventArgs(order));
        }

        /// <summary>
        /// Fires every 10 seconds while enabled, because System.Timers.Timer repeats by default.
        /// Elapsed runs on a thread-pool thread.
        /// </summary>
        private readonly Timer _refreshTimer;
        public void Dispose()
        {
            _refreshTimer.Dispose();
        }
        public void OnNakReceived(string order, bool isNak)
        {
            NAKReceived?.Invoke(this, new OnOffEventArgs(order, isNak));
        }

        public OnOffJob(JobID id) : base(id)
        {
            Name = "OnOffJob";
            _refreshTimer = new Timer();
            DefaultOnTime = 59;

            _refreshTimer.Interval = TimeSpan.FromSeconds(10).TotalMilliseconds;
            _refreshTimer.Elapsed += RefreshTimerOnElapsed;

            // Each key is a translated service name, and its value handles replies with that name.
            // All simple on/off orders share CheckOnOff, the keep-alive service uses
            // CheckRefreshCommand and the temperature-and-mode service uses CheckModeAndTemp.
            Dictionary<string, Action<LogEntry>> actions = new Dictionary<string, Action<LogEntry>>
            {
                {Translate.GetRes(() => Resource_ODX_Database.SERVICE_AUS, false), CheckOnOff },
                {Translate.GetRes(() => Resource_ODX_Database.SERVICE_Boostbetrieb, false), CheckOnOff },
                {Translate.GetRes(() => Resource_ODX_Database.SERVICE_EIN_Kaltstart, false), CheckOnOff },
                {Translate.GetRes(() => Resource_ODX_Database.SERVICE_EIN_Lueften, false), CheckOnOff },
                {Translate.GetRes(() => Resource_ODX_Database.SERVICE_EIN_EMV, false), CheckOnOff },
                {Translate.GetRes(() => Resource_ODX_Database.SERVICE_EIN_nichtDominant, false), CheckOnOff },
                {Translate.GetRes(() => Resource_ODX_Database.SERVICE_EIN_Standheizen, false), CheckOnOff },
                {Translate.GetRes(() => Resource_ODX_Database.SERVICE_Sparbetrieb, false), CheckOnOff },
                {Translate.GetRes(() => Resource_ODX_Database.SERVICE_EIN_Zuheizen, false), CheckOnOff },
                {Translate.GetRes(() => Resource_ODX_Database.SERVICE_EIN_Temperatur, false), CheckOnOff },
                {Translate.GetRes(() => Resource_ODX_Database.SERVICE_EIN_Umwaelzpumpe, false), CheckOnOff },
                {Translate.GetRes(() => Resource_ODX_Database.SERVICE_Kommando_aufrechterhalten, false), CheckRefreshCommand },
                {Translate.GetRes(() => Resource_ODX_Database.SERVICE_EIN_TemperaturUndMode, false), CheckModeAndTemp }
            };
            Actions = actions;
        }

        /// <summary>
        /// A positive reply records the order, notifies RXReceived, ends any pending security
        /// access and starts the refresh timer. A negative reply raises NAKReceived with isNak true
        /// and also ends the access.
        /// </summary>
        private void CheckModeAndTemp(LogEntry logEntry)
        {
            switch (logEntry.ProtocolType)
            {
                case ProtocolServiceType.PositiveReply:
                    {
                        currentOnOrder = logEntry.ShortName;
                        OnRxReceived(logEntry.ShortName);
                        if (logEntry.ShortName.Equals(Translate.GetRes(() => Resource_ODX_Database.SERVICE_EIN_TemperaturUndMode, false)))
                        {
                            if (isSamActive)
                            {
                                isSamActive = false;
                                SAMJob.Deactivate();
                            }
                            try
                            {
                                // The timer is enabled from a task. This catch only covers
                                // starting the task; an exception thrown inside the task is not
                                // caught here.
                                CultureTask.StartNew(() => { _refreshTimer.Enabled = true; });
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine(ex);
                            }
                        }
                    }
                    break;

                case ProtocolServiceType.NegativeReply:
                    OnNakReceived(logEntry.ShortName, true);
                    if (isSamActive)
                    {
                        isSamActive = false;
                        SAMJob.Deactivate();
                    }
                    break;
            }
        }

        /// <summary>
        /// Only a positive reply whose Ergebnis value is beendet or abgebrochen stops the timer.
        /// Any other value leaves the refresh cycle running.
        /// </summary>
        private void CheckRefreshCommand(LogEntry logEntry)
        {
            if (ProtocolServiceType.PositiveReply != logEntry.ProtocolType)
                return;

            LogEntryParameter parameter = logEntry.Parameters.Find(p => p.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_Ergebnis, false));
            if (parameter == null)
                return;

            if (parameter.ShortNameValue.Equals(Translate.GetRes(() => Resource_ODX_Database.VALUE_beendet, false))
                        || parameter.ShortNameValue.Equals(Translate.GetRes(() => Resource_ODX_Database.VALUE_abgebrochen, false)))
            {
                _refreshTimer.Enabled = false;
                // Reports the stored order, not the refresh service name, with isNak false, so
                // listeners learn which order ended.
                OnNakReceived(currentOnOrder, false);
            }
        }

        /// <summary>
        /// Maps currentOnOrder to a refresh subfunction byte; for example, the Standheizen order
        /// gives 0x21 and TemperaturUndMode gives 0x2A. Any other order leaves 0x00. The positive
        /// reply that enables the timer sets currentOnOrder first, so it is filled by the first
        /// tick.
        /// </summary>
        private void RefreshTimerOnElapsed(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            Byte subfunction = 0x00;
            if (currentOnOrder.Equals(Translate.GetRes(() => Resource_ODX_Database.SERVICE_EIN_nichtDominant, false)))
            {
                subfunction = 0x20;
            }
            else if (currentOnOrder.Equals(Translate.GetRes(() => Resource_ODX_Database.SERVICE_EIN_Standheizen, false)))
            {
                subfunction = 0x21;
            }
            else if (currentOnOrder.Equals(Translate.GetRes(() => Resource_ODX_Database.SERVICE_EIN_Lueften, false)))
            {
                subfunction = 0x22;
            }
            else if (currentOnOrder.Equals(Translate.GetRes(() => Resource_ODX_Database.SERVICE_EIN_Zuheizen, false)))
            {
                subfunction = 0x23;
            }
            else if (currentOnOrder.Equals(Translate.GetRes(() => Resource_ODX_Database.SERVICE_EIN_Umwaelzpumpe, false)))
            {
                subfunction = 0x24;
            }
            else if (currentOnOrder.Equals(Translate.GetRes(() => Resource_ODX_Database.SERVICE_EIN_TemperaturUndMode, false)))
            {
                subfunction = 0x2A;
            }
            AddLogEntryToServiceList((mJobHandler as WBusJobHandler).WBUSServiceCollection.mode44.RefreshCommand(subfunction, true));
        }

        /// <summary>
        /// Name of the last order that got a positive reply; the timer and CheckRefreshCommand read
        /// it.
        /// </summary>
        private string currentOnOrder { get; set; }

        /// <summary>
        /// A positive reply always records the order and raises RXReceived. Only the five timed
        /// on-orders listed start the refresh timer; replies for off, boost, save, cold start, EMV
        /// and temperature are recorded without a refresh. Both reply kinds end any pending
        /// security access.
        /// </summary>
        private void CheckOnOff(LogEntry logEntry)
        {
            switch (logEntry.ProtocolType)
            {
                case ProtocolServiceType.PositiveReply:
                    {
                        currentOnOrder = logEntry.ShortName;
                        OnRxReceived(logEntry.ShortName);
                        if (logEntry.ShortName.Equals(Translate.GetRes(() => Resource_ODX_Database.SERVICE_EIN_nichtDominant, false)) ||
                            logEntry.ShortName.Equals(Translate.GetRes(() => Resource_ODX_Database.SERVICE_EIN_Standheizen, false)) ||
                            logEntry.ShortName.Equals(Translate.GetRes(() => Resource_ODX_Database.SERVICE_EIN_Lueften, false)) ||
                            logEntry.ShortName.Equals(Translate.GetRes(() => Resource_ODX_Database.SERVICE_EIN_Zuheizen, false)) ||
                            logEntry.ShortName.Equals(Translate.GetRes(() => Resource_ODX_Database.SERVICE_EIN_Umwaelzpumpe, false)))
                        {
                            try
                            {
                                CultureTask.StartNew(() => { _refreshTimer.Enabled = true; });
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine(ex);
                            }
                        }
                        if (isSamActive)
                        {
                            isSamActive = false;
                            SAMJob.Deactivate();
                        }
                    }
                    break;

                case ProtocolServiceType.NegativeReply:
                    OnNakReceived(logEntry.ShortName, true);
                    if (isSamActive)
                    {
                        isSamActive = false;
                        SAMJob.Deactivate();
                    }
                    break;
            }
        }

        /// <summary>
        /// Queues the off command and disables the refresh timer so that no further refresh
        /// commands are sent for the old order.
        /// </summary>
        public void Off()
        {
            AddLogEntryToServiceList((mJobHandler as WBusJobHandler).WBUSServiceCollection.mode10.Off());
            _refreshTimer.Enabled = false;
        }

        /// <summary>
        /// The command waiting for security access. It is queued by the SAMActivated handler, or
        /// directly when AddJob returns no access job.
        /// </summary>
        private LogEntry CurrentLogEntry { get; set; }
        /// <summary>
        /// EOLTime true sends 0 as the running time, otherwise DefaultOnTime is sent; for example,
        /// PreHeat with false queues a mode21 command with 59. Only EMV goes through security
        /// access.
        /// </summary>
        public void On(OrdersWithTime order, bool EOLTime)
        {
            switch (order)
            {
                case OrdersWithTime.NonDominant:
                    AddLogEntryToServiceList((mJobHandler as WBusJobHandler).WBUSServiceCollection.mode20.OnNonDominant((Byte)(EOLTime ? 0 : DefaultOnTime)));
                    break;
                case OrdersWithTime.PreHeat:
                    AddLogEntryToServiceList((mJobHandler as WBusJobHandler).WBUSServiceCollection.mode21.OnPreheat((Byte)(EOLTime ? 0 : DefaultOnTime)));
                    break;
                case OrdersWithTime.Cool:
                    AddLogEntryToServiceList((mJobHandler as WBusJobHandler).WBUSServiceCollection.mode22.OnCool((Byte)(EOLTime ? 0 : DefaultOnTime)));
                    break;
                case OrdersWithTime.SupHeat:
                    AddLogEntryToServiceList((mJobHandler as WBusJobHandler).WBUSServiceCollection.mode23.OnSupheat((Byte)(EOLTime ? 0 : DefaultOnTime)));
                    break;
                case OrdersWithTime.UPFA:
                    AddLogEntryToServiceList((mJobHandler as WBusJobHandler).WBUSServiceCollection.mode24.OnUPFA((Byte)(EOLTime ? 0 : DefaultOnTime)));
                    break;
                case OrdersWithTime.EMV:
                    {
                        CurrentLogEntry = (mJobHandler as WBusJobHandler).WBUSServiceCollection.mode29.OnEMV((Byte)(EOLTime ? 0 : DefaultOnTime));
                        // Assigning SAMJob subscribes the handlers before Activate is called, so
                        // the activation event can reach _samJob_SAMActivated. A result that is
                        // not an ISecurityAccessModeJob becomes null, and the command is then
                        // queued without access.
                        SAMJob = TelegramDataProvider.Instance.AddJob(JobID.SecurityAccessMode) as ISecurityAccessModeJob;
                        if (SAMJob != null)
                        {
                            isSamActive = true;
                            SAMJob.Activate(Name);
                        }
                        else
                        {
                            AddLogEntryToServiceList(CurrentLogEntry);
                        }
                    }
                    break;
            }
        }

        public void On(OrdersWithOnOff order, bool onOff)
        {
            switch (order)
            {
                case OrdersWithOnOff.Boost:
                    AddLogEntryToServiceList((mJobHandler as WBusJobHandler).WBUSServiceCollection.mode25.OnBoost(onOff));
                    break;
                case OrdersWithOnOff.Save:
                    AddLogEntryToServiceList((mJobHandler as WBusJobHandler).WBUSServiceCollection.mode26.OnSave(onOff));
                    break;
            }
        }

        /// <summary>
        /// Uses the same running-time rule as On; temp is passed through unchanged.
        /// </summary>
        public void OnTemp(bool EOLTime, byte temp)
        {
            AddLogEntryToServiceList((mJobHandler as WBusJobHandler).WBUSServiceCollection.mode27.OnTempuratureSet((Byte)(EOLTime ? 0 : DefaultOnTime), temp));
        }

        public void OnCold()
        {
            AddLogEntryToServiceList((mJobHandler as WBusJobHandler).WBUSServiceCollection.mode28.OnStartCold());
        }

        /// <summary>
        /// Left empty; commands are started by the public methods, and replies arrive through the
        /// Actions handlers.
        /// </summary>
        public override void Execute()
        {
        }

        /// <summary>
        /// Only mode 0x29 waits for security access, like EMV; every other mode is queued at once.
        /// All three bytes are passed through unchanged.
        /// </summary>
        public void TempAndMode(byte mode, byte duration, byte temperature)
        {
            if (mode == 0x29)
            {
                CurrentLogEntry = (mJobHandler as WBusJobHandler).WBUSServiceCollection.mode2A.OnTemperaturAndMode(mode, duration, temperature);
                SAMJob = TelegramDataProvider.Instance.AddJob(JobID.SecurityAccessMode) as ISecurityAccessModeJob;
                if (SAMJob != null)
                {
                    isSamActive = true;
                    SAMJob.Activate(Name);
                }
                else
                {
                    AddLogEntryToServiceList(CurrentLogEntry);
                }
            }
            else
            {
                AddLogEntryToServiceList((mJobHandler as WBusJobHandler).WBUSServiceCollection.mode2A.OnTemperaturAndMode(mode, duration, temperature));
            }
        }
    }
}
