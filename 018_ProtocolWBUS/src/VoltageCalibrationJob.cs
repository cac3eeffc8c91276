/*
 * Asks a W-BUS device to calibrate its voltage measurement against a given value and reports the
 * result. CalibrateVoltage queues the mode42 request. The response goes to CheckCalibrateVoltage,
 * registered under the translated calibration service name. On success it raises OffsetReceived
 * with the correction offset plus a success feedback text; on failure it raises ErrorReceived with
 * the error code's value text.
 */
using System;
using System.Collections.Generic;
using Business.Entities;
using Business.Jobs;
using System.Linq.Expressions;
using Business.MultiLanguage;
using Business.MultiLanguage.Properties;
using Protocol.WBUS.Properties;

namespace Protocol.WBUS
{
    public class VoltageCalibrationJob : AbstractJob
    {
        public event EventHandler<DoubleEventArgs> OffsetReceived;

        public event EventHandler<StringEventArgs> ErrorReceived;

        private void OnErrorReceived(string error)
        {
            if (ErrorReceived != null)
            {
                ErrorReceived(this, new StringEventArgs(error));
            }
        }

        private void OnOffsetReceived(double offset)
        {
            if (OffsetReceived != null)
            {
                OffsetReceived(this, new DoubleEventArgs(offset));
            }
        }

        public VoltageCalibrationJob(JobID id)
            : base(id)
        {
            Dictionary<string, Action<LogEntry>> dict = new Dictionary<string, Action<LogEntry>>();
            dict.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Spannung_einmessen), this.CheckCalibrateVoltage);
            this.Actions = dict;
        }

        private void CheckCalibrateVoltage(LogEntry logEntry)
        {
            switch (logEntry.ProtocolType)
            {
                case ProtocolServiceType.PositiveResponse:
                    // The offset comes from the parameter named by the translated
                    // correction-offset key; if the response lacks it, neither the event nor the
                    // feedback is raised.
                    LogEntryParameter para = logEntry.Parameters.Find(p => p.ShortName == Translate.GetRes<string>(() => Resource_ODX_Database.PAR_KorrekturOffset, false));
                    if (para != null)
                    {
                        double dOffset = Convert.ToDouble(para.Value);
                        this.OnOffsetReceived(dOffset);
                        this.OnFeedback(Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_WRITING_OK, false));
                    }
                    break;
                case ProtocolServiceType.NegativeResponse:
                    LogEntryParameter errorCode = logEntry.Parameters.Find(p => p.ShortName == Translate.GetRes<string>(() => Resource_ODX_Database.PAR_FehlerCode, false));
                    if (errorCode != null)
                    {
                        // Listeners receive ShortNameValue, not Value, as the error text.
                        OnErrorReceived(errorCode.ShortNameValue);
                    }
                    break;
            }
        }

        public void CalibrateVoltage(double voltageValue)
        {
            // Without a service list the call does nothing: no request is sent and no event is
            // raised.
            if (this.ServiceList != null)
            {
                WBusJobHandler wJobHanler = this.mJobHandler as WBusJobHandler;
                // voltageValue is passed directly into the mode42 request, and no range check is
                // made here.
                LogEntry entryToSend = wJobHanler.WBUSServiceCollection.mode42.VoltageCalibration(voltageValue);

                this.AddLogEntryToServiceList(entryToSend);
            }
        }
    }
}
