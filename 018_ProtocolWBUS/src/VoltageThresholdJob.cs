/*
 * Reads and writes voltage thresholds through the W-BUS job handler's mode53 read and mode54
 * calibration services, and reports results as feedback and events. A write call stores voltage,
 * time and direction. It then either sends the write at once or first asks the attached
 * security-access job to activate, and the SAMActivated handler sends the stored values. The
 * constructor maps translated service names to two reply handlers. A write reply gives feedback,
 * triggers a fresh read and releases security access, and a read reply is cut down to eight
 * threshold parameters, stored in the parameter data provider and announced as supported.
 */
namespace Protocol.WBUS
{
    using Business.Entities;
    using Business.Jobs;
    using Business.MultiLanguage;
    using Business.MultiLanguage.Properties;
    using Protocol.WBUS.Properties;
    using System;
    using System.Collections.Generic;

    public class VoltageThresholdJob : AbstractJob
    {
        /// <summary>
        /// Direction of the pending write: true selects VoltageUpCalibration and false selects
        /// VoltageDownCalibration, both here and in the SAMActivated handler.
        /// </summary>
        private bool _upOrDown;
        /// <summary>
        /// Pending voltage and time are kept so the SAMActivated handler can send the same values
        /// that the calibrate call received.
        /// </summary>
        private double _voltage;
        private byte _time;
        private ISecurityAccessModeJob _samJob;
        /// <summary>
        /// Each job creates its own provider object, and received threshold parameters are written
        /// through its Instance.
        /// </summary>
        private WBusParameterDataProvider _dataProvider = new WBusParameterDataProvider();

        public event EventHandler<StringEventArgs> ErrorReceived;

        /// <summary>
        /// Raised with false on a negative read reply, while VoltageThresholdSupported is raised
        /// with true on a positive one.
        /// </summary>
        public event EventHandler<BoolEventArgs> VoltageThresholdNotSupported;

        public event EventHandler<BoolEventArgs> VoltageThresholdSupported;

        public VoltageThresholdJob(JobID id)
            : base(id)
        {
            // Keys are translated service names, so Dictionary.Add throws if two of them translate
            // to the same text. Both write services share one reply handler, so undervoltage and
            // overvoltage writes are checked the same way.
            Dictionary<string, Action<LogEntry>> actions = new Dictionary<string, Action<LogEntry>>();
            actions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Spannungsschwellen_lesen), new Action<LogEntry>(CheckVoltageThreshold));
            actions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Unterspannungsschwelle_schreiben), new Action<LogEntry>(CheckCalibrateVoltageThreshold));
            actions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Ueberspannungsschwelle_schreiben), new Action<LogEntry>(CheckCalibrateVoltageThreshold));
            Actions = actions;
        }

        private void _samJob_SAMActivated(object sender, EventArgs e)
        {
            // Without a service list there is nowhere to queue the request, so activation sends
            // nothing.
            if (ServiceList == null)
                return;

            // Uses the values stored by the last calibrate call: CalibrateVoltageThresholdUp(15.5,
            // 10) with SAM active stores 15.5, 10 and true, so this sends
            // VoltageUpCalibration(15.5, 10).
            if (_upOrDown)
            {
                // mJobHandler must be a WBusJobHandler, otherwise the as-cast yields null and the
                // member access throws a NullReferenceException.
                AddLogEntryToServiceList((mJobHandler as WBusJobHandler).WBUSServiceCollection.mode54.VoltageUpCalibration(_voltage, _time));
            }
            else
            {
                AddLogEntryToServiceList((mJobHandler as WBusJobHandler).WBUSServiceCollection.mode54.VoltageDownCalibration(_voltage, _time));
            }
        }

        private void _samJob_SAMDeactivated(object sender, EventArgs e)
        {
            StopJobWithoutRemove();
        }

        private void _samJob_SAMNotActivated(object sender, EventArgs e)
        {
            // The same message goes to ErrorReceived subscribers and to the job's feedback before
            // the job stops, so no write is sent.
            this.OnErrorReceived(Translate.GetRes(() => Resource_CommonTranslation.IDS_SAM_NOTAVAILIBLE));
            OnFeedback(Translate.GetRes(() => Resource_CommonTranslation.IDS_SAM_NOTAVAILIBLE));

            StopJobWithoutRemove();
        }

        public void CalibrateVoltageThresholdDown(double voltageValue, byte time)
        {
            _voltage = voltageValue;
            _time = time;
            this._upOrDown = false;

            // With security access in use the write is deferred: Activate is called, and
            // _samJob_SAMActivated sends the stored values, while SAMNotActivated reports an error
            // and stops the job instead.
            if (SAMJob != null && this.SAMJob.IsSAMModeActivate)
            {
                SAMJob.Activate(String.Empty);
            }
            else
            {
                // Without security access the write goes out immediately, but only if a service
                // list exists; otherwise the call just stores the values.
                if (ServiceList != null)
                {
                    AddLogEntryToServiceList((mJobHandler as WBusJobHandler).WBUSServiceCollection.mode54.VoltageDownCalibration(voltageValue, _time));
                }
            }
        }

        public void CalibrateVoltageThresholdUp(double voltageValue, byte time)
        {
            _voltage = voltageValue;
            _time = time;
            this._upOrDown = true;

            // Same flow as CalibrateVoltageThresholdDown, with the direction flag set to true.
            if (SAMJob != null && this.SAMJob.IsSAMModeActivate)
            {
                SAMJob.Activate(String.Empty);
            }
            else
            {
                if (ServiceList != null)
                {
                    AddLogEntryToServiceList((mJobHandler as WBusJobHandler).WBUSServiceCollection.mode54.VoltageUpCalibration(voltageValue, _time));
                }
            }
        }

        private void CheckCalibrateVoltageThreshold(LogEntry logEntry)
        {
            // After a positive write reply the thresholds are read back through
            // ReadVoltageThreshold.
            if (ProtocolServiceType.PositiveResponse == logEntry.ProtocolType)
            {
                OnFeedback(Translate.GetRes(() => Resource_CommonTranslation.IDS_WRITING_OK));
                ReadVoltageThreshold();
            }
            else if (ProtocolServiceType.NegativeResponse == logEntry.ProtocolType)
            {
                // Only the error code parameter is shown, and a negative reply without it gives no
                // feedback. Other protocol types skip both branches.
                LogEntryParameter exceptionParameter = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_FehlerCode));

                if (exceptionParameter != null)
                {
                    OnFeedback(exceptionParameter.Value);
                }
            }

            // Runs for every reply type, whether positive, negative or other, so security access
            // is released after each write attempt.
            if (SAMJob != null && this.SAMJob.IsSAMModeActivate)
            {
                SAMJob.Deactivate();
            }
        }

        private void CheckVoltageThreshold(LogEntry logEntry)
        {
            if (logEntry.ProtocolType == ProtocolServiceType.PositiveResponse)
            {
                // Find returns the first parameter whose short name matches the translated name,
                // or null when none does.
                var undervoltageParameter = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_Unterspannungsschwelle));
                var undervoltageUpperParameter = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_Unterspannung_Maximalwert));
                var undervoltageLowerParameter = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_Unterspannung_Minimalwert));
                var undervoltageTimeFrameParameter = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_UnterspannungsschwelleZeitfenster));
                var overvoltageParameter = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_Überspannungsschwelle));
                var overvoltageMaxParameter = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_Ueberspannung_Maximalwert));
                var overvoltageMinParameter = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_Ueberspannung_Minimalwert));
                var overvoltageTimeFrameParameter = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_ÜberspannungsschwelleZeitfenster));

                // The entry's list is rebuilt from scratch: only these eight parameters are kept,
                // in this fixed order, and any not found are dropped. Each one kept is also passed
                // to the provider's ChangeOrAddParameter.
                logEntry.Parameters.Clear();

                if (undervoltageParameter != null)
                {
                    _dataProvider.Instance.ChangeOrAddParameter(undervoltageParameter);
                    logEntry.Parameters.Add(undervoltageParameter);
                }
                if (undervoltageUpperParameter != null)
                {
                    _dataProvider.Instance.ChangeOrAddParameter(undervoltageUpperParameter);
                    logEntry.Parameters.Add(undervoltageUpperParameter);
                }
                if (undervoltageLowerParameter != null)
                {
                    _dataProvider.Instance.ChangeOrAddParameter(undervoltageLowerParameter);
                    logEntry.Parameters.Add(undervoltageLowerParameter);
                }
                if (undervoltageTimeFrameParameter != null)
                {
                    _dataProvider.Instance.ChangeOrAddParameter(undervoltageTimeFrameParameter);
                    logEntry.Parameters.Add(undervoltageTimeFrameParameter);
                }
                if (overvoltageParameter != null)
                {
                    _dataProvider.Instance.ChangeOrAddParameter(overvoltageParameter);
                    logEntry.Parameters.Add(overvoltageParameter);
                }
                if (overvoltageMaxParameter != null)
                {
                    _dataProvider.Instance.ChangeOrAddParameter(overvoltageMaxParameter);
                    logEntry.Parameters.Add(overvoltageMaxParameter);
                }
                if (overvoltageMinParameter != null)
                {
                    _dataProvider.Instance.ChangeOrAddParameter(overvoltageMinParameter);
                    logEntry.Parameters.Add(overvoltageMinParameter);
                }
                if (overvoltageTimeFrameParameter != null)
                {
                    _dataProvider.Instance.ChangeOrAddParameter(overvoltageTimeFrameParameter);
                    logEntry.Parameters.Add(overvoltageTimeFrameParameter);
                }

                // Raised even when none of the eight parameters were found.
                OnVoltageThresholdSupported(true);
            }
            // Reply types other than positive and negative raise neither event.
            if (logEntry.ProtocolType == ProtocolServiceType.NegativeResponse)
            {
                OnVoltageThresholdNotSupported(false);
            }
        }

        public override bool IsPlayerCompatible(string service)
        {
            // Compared with the resource string directly rather than through Translate.GetRes as
            // in the constructor. Only the read service matches, so the write services return
            // false.
            if (service == Resource_ODX_Database.SERVICE_Spannungsschwellen_lesen)
                return true;
            else
                return false;
        }

        internal void ReadVoltageThreshold()
        {
            // Queues the mode53 read, whose service name the constructor maps to
            // CheckVoltageThreshold in Actions.
            AddLogEntryToServiceList((mJobHandler as WBusJobHandler).WBUSServiceCollection.mode53.ReadVoltageCalibration());
        }

        public override void StopJob()
        {
            base.StopJob();
        }

        private void OnErrorReceived(string error)
        {
            // With no subscribers the message is dropped here, and the caller sends the feedback
            // separately.
            if (this.ErrorReceived != null)
            {
                this.ErrorReceived(this, new StringEventArgs(error));
            }
        }

        private void OnVoltageThresholdNotSupported(bool value)
        {
            if (VoltageThresholdNotSupported != null)
            {
                this.VoltageThresholdNotSupported(this, new BoolEventArgs(value));
            }
        }

        private void OnVoltageThresholdSupported(bool value)
        {
            if (VoltageThresholdSupported != null)
            {
                this.VoltageThresholdSupported(this, new BoolEventArgs(value));
            }
        }

        public ISecurityAccessModeJob SAMJob
        {
            get
            {
                return _samJob;
            }
            set
            {
                // Each assignment adds the three handlers to the new job. A previously assigned
                // job keeps its handlers, and assigning the same job twice makes each handler run
                // twice per event. Null clears the reference without subscribing.
                _samJob = value;

                if (_samJob == null)
                    return;

                _samJob.SAMActivated += new EventHandler<StringEventArgs>(_samJob_SAMActivated);
                _samJob.SAMDeactivated += new EventHandler(_samJob_SAMDeactivated);
                _samJob.SAMNotActivated += new EventHandler(_samJob_SAMNotActivated);
            }
        }
    }
}
