/*
 * Runs a repeating IPCU cycle over the W-BUS job handler: each round sends a wake-up, and once the
 * wake-up is acknowledged it sends the request chosen for that round. That request is a settings
 * read unless a PWM, LIN or default write is pending. Responses reach the handlers registered in
 * Actions; each handler raises its event, waits, and calls SendState to start the next round, so
 * the job keeps polling until StopJob. The public write methods only record the request in
 * ipcuSettings, sendState and a was* flag, and the next round picks it up. The read handler parses
 * mode, voltages, duty cycle, frequency and part number into an IPCUStatus and decides whether it
 * is an error.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Business.Entities;
using Business.Jobs;
using Protocol.WBUS;
using Protocol.WBUS.Properties;
using Business.MultiLanguage;

namespace Protocol.IPCU
{
    public class WTT_IPCUJob : AbstractJob
    {
        /// <summary>
        /// Request chosen by SendState for the current round; CheckWakeUp runs it once the wake-up
        /// is acknowledged.
        /// </summary>
        private Action ipcuRequest;
        /// <summary>
        /// Values from the last WriteIPCUSettings or WriteLINSettings call, read by the matching
        /// Send method when its round comes.
        /// </summary>
        private IPCUStatus ipcuSettings;
        private eSendState sendState;
        /// <summary>
        /// The was* flags keep a requested write alive: CheckReadSettings and the write handlers
        /// reset sendState to ReadSettings before calling SendState, which would otherwise drop a
        /// write requested while a round was in flight.
        /// </summary>
        private bool wasLIN;
        private bool wasPWM;
        /// <summary>
        /// Set by StopJob and consumed by the next SendState, which then sends nothing and clears
        /// it so a later Execute can start again.
        /// </summary>
        private bool stopIt;
        private bool wasDefault;

        public EventHandler<IPCUStatus> ReadSettingsChecked { get; set; }
        public EventHandler<BoolEventArgs> WriteSettingsChecked { get; set; }
        public EventHandler WakeUpChecked { get; set; }

        public WTT_IPCUJob(JobID id)
            : base(id)
        {
            // Keys are the translated service names; two services translating to the same text
            // would make Add throw.
            Actions = new Dictionary<string, Action<LogEntry>>();
            Actions.Add(Translate.GetRes<string>(() => Resource_ODX_Database.SERVICE_Einstellungen_lesen), CheckReadSettings);
            Actions.Add(Translate.GetRes<string>(() => Resource_ODX_Database.SERVICE_WakeUp), CheckWakeUp);
            Actions.Add(Translate.GetRes<string>(() => Resource_ODX_Database.SERVICE_Einstellungen_PWM_schreiben), CheckWriteIPCUSettings);
            Actions.Add(Translate.GetRes<string>(() => Resource_ODX_Database.SERVICE_Einstellungen_LIN_schreiben), CheckWriteLINSettings);

            sendState = eSendState.ReadSettings;
        }

        public override void StopJob()
        {
            stopIt = true;
            base.StopJob();
        }

        public override void Execute()
        {
            sendState = eSendState.ReadSettings;
            SendState();
        }

        private void SendState()
        {
            if (stopIt)
            {
                stopIt = false;
                return;
            }

            // Flags are applied in the order LIN, PWM, default, so the later one wins. For
            // example, with wasLIN and wasDefault both set, the defaults are sent and both flags
            // are cleared.
            if (wasLIN)
            {
                sendState = eSendState.WriteLINSetting;
                wasLIN = false;
            }

            if (wasPWM)
            {
                sendState = eSendState.WritePWMSetting;
                wasPWM = false;
            }

            if (wasDefault)
            {
                sendState = eSendState.DefaultSetting;
                wasDefault = false;
            }

            switch (sendState)
            {
                case eSendState.DefaultSetting:
                    ipcuRequest = () => SendWriteIPCUDefaults();
                    break;
                case eSendState.ReadSettings:
                    ipcuRequest = () => SendReadSettings();
                    break;
                case eSendState.WritePWMSetting:
                    ipcuRequest = () => SendWriteIPCUSettings();
                    break;
                case eSendState.WriteLINSetting:
                    ipcuRequest = () => SendWriteLINSettings();
                    break;
                default:
                    ipcuRequest = () => SendReadSettings();
                    break;
            }

            // The chosen request is not sent here; it runs only after CheckWakeUp sees the wake-up
            // acknowledged.
            SendWakeup();
        }

        private void SendWakeup()
        {
            var logEntry = ((WBusJobHandler)mJobHandler).IPCUServiceCollection.WakeUp();
            AddLogEntryToServiceList(logEntry);
        }

        private void SendReadSettings()
        {
            var logEntry = ((WBusJobHandler)mJobHandler).IPCUServiceCollection.ReadSettings();
            AddLogEntryToServiceList(logEntry);
        }

        public void WriteIPCUSettings(int dutycycle, int frequency, float voltage, Function operationMode)
        {
            // Nothing is sent now; the write goes out on the next round. wasLIN is left set, but
            // SendState applies wasPWM after it, so PWM still wins.
            ipcuSettings = new IPCUStatus(false, operationMode, dutycycle, voltage, frequency);
            sendState = eSendState.WritePWMSetting;
            wasPWM = true;
        }

        public void WriteLINSettings(float fanVoltage)
        {
            ipcuSettings = new IPCUStatus(true, fanVoltage);
            sendState = eSendState.WriteLINSetting;
            wasLIN = true;
            // Clearing wasPWM keeps an earlier pending PWM write from overriding this LIN write in
            // SendState.
            wasPWM = false;
        }

        private void SendWriteLINSettings()
        {
            var logEntry = ((WBusJobHandler)mJobHandler).IPCUServiceCollection.WriteLINSettings(ipcuSettings.FanVoltage);
            AddLogEntryToServiceList(logEntry);
            // Resetting to ReadSettings makes the following round a read unless a new write flag
            // is set.
            sendState = eSendState.ReadSettings;
        }

        private void SendWriteIPCUSettings()
        {
            float? voltage = new Nullable<float>();
            // A voltage of zero or less is sent as null. For example, 0 gives null and 12.5 gives
            // 12.5.
            if (ipcuSettings.Voltage > 0)
            {
                voltage = new Nullable<float>(ipcuSettings.Voltage);
            }

            var logEntry = ((WBusJobHandler)mJobHandler).IPCUServiceCollection.WriteIPCUSettings(ipcuSettings.DutyCycle, ipcuSettings.Frequency, voltage, ipcuSettings.OperationMode);
            AddLogEntryToServiceList(logEntry);
            sendState = eSendState.ReadSettings;
        }

        public void WriteIPCUDefaults()
        {
            sendState = eSendState.DefaultSetting;
            wasDefault = true;
        }

        private void SendWriteIPCUDefaults()
        {
            // Fixed values go in the duty cycle, frequency and voltage positions used by
            // SendWriteIPCUSettings, with PWM mode; ipcuSettings is not touched.
            var logEntry = ((WBusJobHandler)mJobHandler).IPCUServiceCollection.WriteIPCUSettings(30, 400, 8, Function.PWM);
            AddLogEntryToServiceList(logEntry);
            sendState = eSendState.ReadSettings;
        }

        private void CheckWakeUp(LogEntry logEntry)
        {
            if (logEntry.ProtocolType == ProtocolServiceType.P_ACK)
            {
                // The request runs before WakeUpChecked is raised. Any protocol type other than
                // P_ACK or P_NAK sends nothing further, so the cycle stops there.
                ipcuRequest();
                if (WakeUpChecked != null)
                    WakeUpChecked(this, new EventArgs());
            }

            if (logEntry.ProtocolType == ProtocolServiceType.P_NAK)
            {
                // On P_NAK only the wake-up is retried, every 500 ms, and the pending request is
                // kept.
                System.Threading.Thread.Sleep(500);
                SendWakeup();
            }
        }

        private void CheckReadSettings(LogEntry logEntry)
        {
            var ipcuStatus = new IPCUStatus();
            // Setting ReadSettings first means that, without a was* flag, the next round is
            // another read.
            sendState = eSendState.ReadSettings;

            if (logEntry.ProtocolType == ProtocolServiceType.P_NAK)
            {
                // A refused read raises a communication error instead of ReadSettingsChecked and
                // retries after 1250 ms.
                logEntry.Message = "P_NAK";
                OnCommunicationErrorReceived(this, logEntry);
                System.Threading.Thread.Sleep(1250);
                SendState();
                return;
            }

            try
            {
                // A missing mode parameter makes the ID assignment throw, which the catch turns
                // into IsError. The ID assignments change the parameters inside the log entry
                // itself.
                var paraTestStand = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes<string>(() => Resource_ODX_Database.PAR_Betriebsmodus));
                paraTestStand.ID = ParaName.Prueflingskennung;
                if (paraTestStand.ShortNameValue.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_LIN)))
                {
                    ipcuStatus.OperationMode = Function.Lin;
                    var paraFanVoltage = logEntry.Parameters.Find(para => para.ShortName.Contains(Translate.GetRes<string>(() => Resource_ODX_Database.PAR_GeblaeseSpannung)));
                    paraFanVoltage.ID = ParaName.GeblaeseSpannungSoll;
                    ipcuStatus.FanVoltage = float.Parse(paraFanVoltage.ShortNameValue);
                }
                else if (paraTestStand.ShortNameValue.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_PWM_HighSide)))
                {
                    ipcuStatus.OperationMode = Function.PWM;
                    var paraVoltage = logEntry.Parameters.Find(para => para.ShortName.Contains(Translate.GetRes<string>(() => Resource_ODX_Database.PAR_PWM_Spannung)));
                    paraVoltage.ID = ParaName.PWM_Spannung;
                    ipcuStatus.Voltage = float.Parse(paraVoltage.ShortNameValue);
                }
                else if (paraTestStand.ShortNameValue.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_PWM_LowSide)))
                {
                    // A mode value matching none of the three leaves OperationMode as created by
                    // new IPCUStatus().
                    ipcuStatus.OperationMode = Function.Default;
                }
                var paraIpcuPartNumber = logEntry.Parameters.Find(para => para.ShortName.Contains(Translate.GetRes<string>(() => Resource_ODX_Database.PAR_Teilenummer)));
                var paraBuildInIndex = logEntry.Parameters.Find(para => para.ShortName.Contains(Translate.GetRes<string>(() => Resource_ODX_Database.PAR_Aenderungsindex)));

                if (paraIpcuPartNumber != null && paraIpcuPartNumber.ShortNameValue.Equals("5012019"))
                {
                    // PartNr. 5012019 entspricht IPCU 2.4
                    ipcuStatus.IsIpcu24 = true;
                }
                else
                {
                    ipcuStatus.IsIpcu24 = false;
                }

                if (ipcuStatus.OperationMode != Function.Lin)
                {
                    var paraDutyCycle = logEntry.Parameters.Find(para => para.ShortName.Contains(Translate.GetRes<string>(() => Resource_ODX_Database.PAR_PWM_DutyCycle)));
                    var paraFrequency = logEntry.Parameters.Find(para => para.ShortName.Contains(Translate.GetRes<string>(() => Resource_ODX_Database.PAR_PWM_Frequenz)));
                    paraDutyCycle.ID = ParaName.PWM_DutyCycle;
                    paraFrequency.ID = ParaName.PWM_Freqenz;
                    // Empty values leave DutyCycle or Frequency unchanged, but a missing parameter
                    // throws and ends as IsError.
                    if (paraDutyCycle.ShortNameValue.Length > 0) { ipcuStatus.DutyCycle = int.Parse(paraDutyCycle.ShortNameValue); }
                    if (paraFrequency.ShortNameValue.Length > 0) { ipcuStatus.Frequency = int.Parse(paraFrequency.ShortNameValue); }
                }

                // For a non-2.4 unit with both part number and change index, the change index
                // parameter is removed from the entry. The part number value is then replaced by
                // what GetStringWithDeliminator returns for both parameters with an empty
                // delimiter, and IsLin records this.
                if (paraIpcuPartNumber != null && paraBuildInIndex != null && !ipcuStatus.IsIpcu24)
                {
                    string partnum = this.GetStringWithDeliminator(new List<LogEntryParameter>() { paraIpcuPartNumber, paraBuildInIndex }, String.Empty);
                    logEntry.Parameters.Remove(paraBuildInIndex);
                    paraIpcuPartNumber.ShortNameValue = partnum;
                    paraIpcuPartNumber.ID = ParaName.IPCU_PartNo;
                    ipcuStatus.IsLin = true;
                }
                else
                {
                    ipcuStatus.IsLin = false;
                }

                if (ipcuStatus.OperationMode == Function.Lin || ipcuStatus.OperationMode == Function.PWM || ipcuStatus.OperationMode == Function.Default)
                {

                    if (ipcuStatus.OperationMode == Function.Lin)
                    {
                        // Ceiling treats any positive fraction as set: 0.3 V gives 1 and no error,
                        // while 0 or -0.5 gives 0 and an error. Default mode reads no voltage, so
                        // only a zero duty cycle marks it as an error.
                        ipcuStatus.IsError = (Math.Ceiling(ipcuStatus.FanVoltage) == 0) ? true : false;
                    }
                    else if (ipcuStatus.OperationMode == Function.PWM)
                    {
                        ipcuStatus.IsError = (Math.Ceiling(ipcuStatus.Voltage) == 0) ? true : false;
                    }
                    else
                    {
                        ipcuStatus.IsError = (ipcuStatus.DutyCycle == 0) ? true : false;
                    }
                }
                else
                {
                    ipcuStatus.IsError = true;
                }
            }
            catch
            {
                // Any exception while parsing, such as a missing parameter or a value that
                // float.Parse or int.Parse rejects, marks the status as an error.
                ipcuStatus.IsError = true;
            }
            finally
            {
                // The finally runs after success or error, so a status is reported and SendState
                // is called either way; the P_NAK path returned before the try.
                System.Threading.Thread.Sleep(1250);
                OnReadSettingsChecked(ipcuStatus);
                SendState();
            }
        }

        private void OnReadSettingsChecked(IPCUStatus ipcuStatus)
        {
            if (ReadSettingsChecked != null)
                ReadSettingsChecked(this, ipcuStatus);
        }

        private void OnWriteSettingsChecked(bool succeeded)
        {
            if (WriteSettingsChecked != null)
                WriteSettingsChecked(this, new BoolEventArgs(succeeded));
        }

        private void CheckWriteIPCUSettings(LogEntry logEntry)
        {
            // Success is judged only by P_ACK; whatever the answer, the next round is a read after
            // 1250 ms unless a write flag is set.
            OnWriteSettingsChecked(logEntry.ProtocolType == ProtocolServiceType.P_ACK);
            sendState = eSendState.ReadSettings;
            System.Threading.Thread.Sleep(1250);
            SendState();
        }

        private void CheckWriteLINSettings(LogEntry logEntry)
        {
            // LIN write responses are handled exactly like PWM ones and reported through the same
            // WriteSettingsChecked event.
            OnWriteSettingsChecked(logEntry.ProtocolType == ProtocolServiceType.P_ACK);
            sendState = eSendState.ReadSettings;
            System.Threading.Thread.Sleep(1250);
            SendState();
        }
    }
}
