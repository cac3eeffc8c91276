/*
 * Drives CO2 calibration of a W-BUS device as a job. The constructor registers one handler per CO2
 * service in the base class's Actions dictionary, keyed by the translated service name. Each
 * handler receives a response LogEntry, branches on positive or negative response, raises the
 * matching event and sends feedback text. The public methods build a mode57 request and queue it
 * with AddLogEntryToServiceList, and the reply reaches the handler for that service. Read results
 * go into the parameter data provider, and many failures raise NotReadyForCalibration, which can
 * also stop the job.
 */
using System;
using System.Collections.Generic;
using Business.Entities;
using Business.Jobs;
using Business.MultiLanguage;
using Business.MultiLanguage.Properties;
using Protocol.WBUS.Properties;
using LogEntry = Business.Entities.LogEntry;

namespace Protocol.WBUS
{
    public class CO2CalibrationJob : AbstractJob
    {
        /// <summary>
        /// Holds the CO2 upper limit, lower limit and setting taken from a positive read response;
        /// see CheckCO2Read.
        /// </summary>
        private WBusParameterDataProvider _dataProvider;

        public event EventHandler<StringEventArgs> NotReadyForCalibration;
        public event EventHandler ReadyForCalibration;
        public event EventHandler<EventArgs> CO2FactorReceived;
        public event EventHandler<BoolEventArgs> CO2WarmCalibrationDeviceState;
        public event EventHandler CO2WarmCalibrationAborted;
        public event EventHandler CO2WarmCalibrationStarted;
        public event EventHandler<ErrorEventArgs> CO2Error;

        /// <summary>
        /// The job is stopped only inside the subscriber check, so with no NotReadyForCalibration
        /// handler attached neither the event nor StopJob happens.
        /// </summary>
        private void OnNotReadyForCalibration(string error)
        {
            if (NotReadyForCalibration != null)
            {
                NotReadyForCalibration(this, new StringEventArgs(error));
                StopJob();
            }
        }

        private void OnCO2FactorReceived()
        {
            if (CO2FactorReceived != null)
            {
                CO2FactorReceived(this, new EventArgs());
            }
        }

        private void OnReadyForCalibration()
        {
            if (ReadyForCalibration != null)
            {
                ReadyForCalibration(this, new EventArgs());
            }
        }

        private void OnCO2Error(string title, string message)
        {
            if (CO2Error != null)
            {
                CO2Error(this, new ErrorEventArgs(title, message));
            }
        }

        /// <summary>
        /// Keys are the translated service names, so Dictionary.Add throws ArgumentException if two
        /// of these services translate to the same text.
        /// </summary>
        public CO2CalibrationJob(JobID id) : base(id)
        {
            _dataProvider = new WBusParameterDataProvider();

            Dictionary<string, Action<LogEntry>> actions = new Dictionary<string, Action<LogEntry>>();
            actions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_CO2_Einstellung_lesen), CheckCO2Read);
            actions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_CO2_Kalteinstellung_Brennluftgeblaese), CheckCO2ColdCalibration);
            actions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_CO2_Warmeinstellung_Brennluftgeblaese), CheckCO2WarmCalibration);
            actions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_CO2_Warmeinstellung_starten), CheckCO2WarmStart);
            actions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_CO2_Warmeinstellung_Status_lesen), CheckCO2WarmStatus);
            actions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_CO2_Warmeinstellung_beenden), CheckCO2WarmEnd);
            actions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_CO2_Einstellung_abbrechen), CheckCO2Abort);
            Actions = actions;
        }

        /// <summary>
        /// Only the CO2 read service is reported as compatible, and every other service returns
        /// false; the comparison uses the raw resource value, not the translated one.
        /// </summary>
        public override bool IsPlayerCompatible(string service)
        {
            if (service == Resource_ODX_Database.SERVICE_CO2_Einstellung_lesen)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Handles the abort reply. Positive gives a confirmation text, negative queues a
        /// warm-finish request and then reports the error code, and any other response type is
        /// ignored.
        /// </summary>
        private void CheckCO2Abort(LogEntry logEntry)
        {
            if (ProtocolServiceType.PositiveResponse == logEntry.ProtocolType)
            {
                OnFeedback(Translate.GetRes(() => Resource_CommonTranslation.IDS_CO2_CANCEL_OK));
            }

            else if (ProtocolServiceType.NegativeResponse == logEntry.ProtocolType)
            {
                FinishCO2WarmCalibration(true);
                // List.Find returns null when no parameter carries the error-code short name, and
                // then no feedback is sent.
                var parameter = logEntry.Parameters.Find(para => Resource_ODX_Database.PAR_FehlerCode == para.ShortName);
                if (parameter != null)
                {
                    OnFeedback(parameter.Value);
                }
            }
        }

        /// <summary>
        /// Handles the reply to ending warm calibration: confirmation on positive, the error-code
        /// value on negative, nothing for other types.
        /// </summary>
        private void CheckCO2WarmEnd(LogEntry logEntry)
        {
            if (ProtocolServiceType.PositiveResponse == logEntry.ProtocolType)
            {
                OnFeedback(Translate.GetRes(() => Resource_CommonTranslation.IDS_CO2_FINISH_OK));
            }

            else if (ProtocolServiceType.NegativeResponse == logEntry.ProtocolType)
            {
                var parameter = logEntry.Parameters.Find(para => Resource_ODX_Database.PAR_FehlerCode == para.ShortName);
                if (parameter != null)
                {
                    OnFeedback(parameter.Value);
                }
            }
        }

        /// <summary>
        /// Maps the warm-calibration status value to events: not yet reached gives
        /// DeviceState(false), reached gives DeviceState(true), aborted gives
        /// CO2WarmCalibrationAborted.
        /// </summary>
        private void CheckCO2WarmStatus(LogEntry logEntry)
        {
            if (ProtocolServiceType.PositiveResponse == logEntry.ProtocolType)
            {
                var parameter = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_Status));

                if (parameter.ShortNameValue == Translate.GetRes(() => Resource_ODX_Database.VALUE_CO2_erforderlicher_Zustand_noch_nicht_erreicht))
                {
                    string test = Translate.TranslateRes(() => Resource_ODX_Database.VALUE_CO2_erforderlicher_Zustand_noch_nicht_erreicht);
                    string test2 = Translate.TranslateRes(() => Resource_ODX_Database.VALUE_CO2_erforderlicher_Zustand_noch_nicht_erreicht);

                    OnCO2WarmCalibrationDeviceState(false);
                }
                else if (parameter.ShortNameValue == Translate.GetRes(() => Resource_ODX_Database.VALUE_CO2_erforderlicher_Zustand_erreicht))
                {
                    OnCO2WarmCalibrationDeviceState(true);
                }
                else if (parameter.ShortNameValue == Translate.GetRes(() => Resource_ODX_Database.VALUE_CO2_Warmeinstellung_wurde_abgebrochen))
                {
                    OnCO2WarmCalibrationAborted();
                }
                
                // Runs after whichever branch matched, or when none did, so the raw status value
                // is always shown on a positive reply.
                OnFeedback(parameter.Value);

                // Compares against the untranslated resource with Equals, unlike the branches
                // above; on a match the job is ended through OnNotReadyForCalibration.
                if (parameter.ShortNameValue.Equals(Resource_ODX_Database.VALUE_CO2_VorgangAbgebochen))
                {
                    OnNotReadyForCalibration(parameter.Value);
                }
            }

            else if (ProtocolServiceType.NegativeResponse == logEntry.ProtocolType)
            {
                // A negative status reply always ends in NotReadyForCalibration, with the
                // error-code value if present, otherwise the generic not-ready text.
                var parameter = logEntry.Parameters.Find(para => Resource_ODX_Database.PAR_FehlerCode == para.ShortName);
                if (parameter != null)
                {
                    OnFeedback(parameter.Value);
                    OnNotReadyForCalibration(parameter.Value);
                }
                else
                {
                    OnNotReadyForCalibration(Translate.GetRes(() => Resource_CommonTranslation.IDS_NOTREADY));
                }
            }
        }

        private void OnCO2WarmCalibrationAborted()
        {
            if (CO2WarmCalibrationAborted == null) return;
            CO2WarmCalibrationAborted(this, new EventArgs());
        }

        private void OnCO2WarmCalibrationDeviceState(bool p)
        {
            if (CO2WarmCalibrationDeviceState == null) return;
            CO2WarmCalibrationDeviceState(this, new BoolEventArgs(p));
        }

        /// <summary>
        /// The else branch takes every non-positive response type, not only negative ones, so any
        /// such reply leads to NotReadyForCalibration.
        /// </summary>
        private void CheckCO2WarmStart(LogEntry logEntry)
        {
            if (ProtocolServiceType.PositiveResponse == logEntry.ProtocolType)
            {
                OnFeedback(Translate.GetRes(() => Resource_CommonTranslation.IDS_CO2WARM_STARTED));
                OnCO2WarmCalibrationStarted();
            }

            else  
            {
                var parameter = logEntry.Parameters.Find(para => Resource_ODX_Database.PAR_FehlerCode == para.ShortName);
                if (parameter != null)
                {
                    OnFeedback(parameter.Value);
                    OnNotReadyForCalibration(parameter.Value);
                }
                else
                {
                    OnNotReadyForCalibration(Translate.GetRes(() => Resource_CommonTranslation.IDS_NOTREADY));
                }
            }
        }

        private void OnCO2WarmCalibrationStarted()
        {
            if (CO2WarmCalibrationStarted == null) return;
            CO2WarmCalibrationStarted(this, new EventArgs());
        }

        /// <summary>
        /// Handles the reply to writing a warm calibration factor. ReadyForCalibration is raised
        /// before the "values changed" feedback, so subscribers see the event first.
        /// </summary>
        private void CheckCO2WarmCalibration(LogEntry logEntry)
        {
            if (ProtocolServiceType.PositiveResponse == logEntry.ProtocolType)
            {
                OnReadyForCalibration();
                OnFeedback(Translate.GetRes(() => Resource_CommonTranslation.IDS_CO2VALUES_CHANGED));
            }

            else if (ProtocolServiceType.NegativeResponse == logEntry.ProtocolType)
            {
                var parameter = logEntry.Parameters.Find(para => Resource_ODX_Database.PAR_FehlerCode == para.ShortName);
                if (parameter != null)
                {
                    OnFeedback(parameter.Value);
                    OnNotReadyForCalibration(parameter.Value);
                }
                else
                {
                    OnNotReadyForCalibration(Translate.GetRes(() => Resource_CommonTranslation.IDS_NOTREADY));
                }
            }
        }

        /// <summary>
        /// Same handling as the warm variant, applied to the reply to a cold calibration factor
        /// write.
        /// </summary>
        private void CheckCO2ColdCalibration(LogEntry logEntry)
        {
            if (ProtocolServiceType.PositiveResponse == logEntry.ProtocolType)
            {
                OnReadyForCalibration();
                OnFeedback(Translate.GetRes(() => Resource_CommonTranslation.IDS_CO2VALUES_CHANGED));
            }

            else if (ProtocolServiceType.NegativeResponse == logEntry.ProtocolType)
            {
                var parameter = logEntry.Parameters.Find(para => Resource_ODX_Database.PAR_FehlerCode == para.ShortName);
                if (parameter != null)
                {
                    OnFeedback(parameter.Value);
                    OnNotReadyForCalibration(parameter.Value);
                }
                else
                {
                    OnNotReadyForCalibration(Translate.GetRes(() => Resource_CommonTranslation.IDS_NOTREADY));
                }
            }
        }

        /// <summary>
        /// Stores each of the three CO2 parameters found in a positive read reply in the data
        /// provider, replacing or adding by parameter.
        /// </summary>
        private void CheckCO2Read(LogEntry logEntry)
        {
            if (ProtocolServiceType.PositiveResponse == logEntry.ProtocolType)
            {
                var parameter = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_CO2_Grenzwert_oben));

                if( parameter != null)
                {
                    _dataProvider.Instance.ChangeOrAddParameter(parameter);
                }               
                
                parameter = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_CO2_Grenzwert_unten));

                if (parameter != null)
                {
                    _dataProvider.Instance.ChangeOrAddParameter(parameter);
                }

                parameter = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_CO2Einstellung));

                if (parameter != null)
                {
                    _dataProvider.Instance.ChangeOrAddParameter(parameter);
                }

               // Raised even when none of the three parameters was found, so subscribers read
               // whatever the data provider already holds.
               OnCO2FactorReceived();
            }
            else if (ProtocolServiceType.NegativeResponse == logEntry.ProtocolType)
            {
                // Unlike the other handlers, this lookup translates the error-code short name
                // before comparing.
                var parameter = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_FehlerCode));
                if (parameter != null)
                {
                    OnNotReadyForCalibration(parameter.Value);
                }
                else
                {
                    OnNotReadyForCalibration(Translate.GetRes(() => Resource_CommonTranslation.IDS_NOTREADY));
                }
            }            
        }

        /// <summary>
        /// Empty: the job does nothing on its own, and every request is started by calling one of
        /// the public methods below.
        /// </summary>
        public override void Execute()
        {
        }

        /// <summary>
        /// Ends cold calibration by writing a cold factor of 0 through the same request as
        /// WriteCO2CalibrationFactor.
        /// </summary>
        public void FinishCO2Calibration()
        {
            // Each request method casts mJobHandler to WBusJobHandler to reach the mode57 services
            // and queues the built entry, and the reply returns through the Actions handler for
            // that service.
            AddLogEntryToServiceList((mJobHandler as WBusJobHandler).WBUSServiceCollection.mode57.ColdCalibration(0));
        }

        /// <summary>
        /// With true, sends the warm-finish request. With false, writes a warm factor of 0 instead,
        /// as WriteCO2WarmCalibrationFactor(0) would.
        /// </summary>
        public void FinishCO2WarmCalibration(bool newCO2)
        {
            if (newCO2)
            {
                AddLogEntryToServiceList((mJobHandler as WBusJobHandler).WBUSServiceCollection.mode57.WarmCalibrationFinish());
            }
            else
            {
                AddLogEntryToServiceList((mJobHandler as WBusJobHandler).WBUSServiceCollection.mode57.WarmCalibration(0));
            }
        }

        public void StartCO2WarmCalibration()
        {
            // A positive reply raises CO2WarmCalibrationStarted in CheckCO2WarmStart. Progress is
            // then polled with ReadCO2CalibrationStatus.
            AddLogEntryToServiceList((mJobHandler as WBusJobHandler).WBUSServiceCollection.mode57.WarmCalibrationStart());
        }

        /// <summary>
        /// The byte is passed through unchanged, so the factor is limited to 0–255.
        /// </summary>
        public void WriteCO2WarmCalibrationFactor(byte value)
        {
            AddLogEntryToServiceList((mJobHandler as WBusJobHandler).WBUSServiceCollection.mode57.WarmCalibration(value));
        }

        /// <summary>
        /// The byte is passed through unchanged, so the factor is limited to 0–255, and 0 is the
        /// value FinishCO2Calibration sends.
        /// </summary>
        public void WriteCO2CalibrationFactor(byte value)
        {
            AddLogEntryToServiceList((mJobHandler as WBusJobHandler).WBUSServiceCollection.mode57.ColdCalibration(value));
        }

        public void ReadCO2Calibration()
        {
            // The reply fills the data provider and raises CO2FactorReceived, or
            // NotReadyForCalibration on a negative response.
            AddLogEntryToServiceList((mJobHandler as WBusJobHandler).WBUSServiceCollection.mode57.Co2CalibrationRead());
        }

        public void AbortCO2Calibration()
        {
            // A negative reply to this request makes CheckCO2Abort queue a warm-finish request.
            AddLogEntryToServiceList((mJobHandler as WBusJobHandler).WBUSServiceCollection.mode57.Co2CalibrationAbort());
        }
      
        public void ReadCO2CalibrationStatus()
        {
            // The reply drives the device-state, aborted and not-ready events in
            // CheckCO2WarmStatus.
            AddLogEntryToServiceList((mJobHandler as WBusJobHandler).WBUSServiceCollection.mode57.WarmCalibrationStatus());
        }       
    }
}
