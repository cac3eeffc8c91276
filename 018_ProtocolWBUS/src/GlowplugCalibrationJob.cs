/*
 * Calibrates a glow plug: CalibrateGlowplug scales a voltage by 1000 and queues a mode42 request,
 * and the single registered handler reads the answer. An ANSWER yields the correction offset,
 * scaled the same way, through OffsetReceived followed by success feedback, while a
 * NEGATIVE_RESPONSE yields the error code's text through ErrorReceived.
 */
using System;
using System.Collections.Generic;
using Business.Jobs;
using Business.Entities;
using Protocol.WBUS.Properties;
using Business.MultiLanguage;
using Business.MultiLanguage.Properties;

namespace Protocol.WBUS
{
    public class GlowplugCalibrationJob : AbstractJob
    {
        public event EventHandler<IntEventArgs> OffsetReceived;
        public event EventHandler<StringEventArgs> ErrorReceived;
       
        public GlowplugCalibrationJob(JobID id)
            : base(id)
        {
            Dictionary<string, Action<LogEntry>> tmpActionDic = new Dictionary<string, Action<LogEntry>>();
            tmpActionDic.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Gluehstift_einmessen), CheckCalibrateGlowplug);
            
            Actions = tmpActionDic;
        }

        /// <summary>
        /// Response types other than ANSWER and NEGATIVE_RESPONSE are ignored, so a timeout raises
        /// no event here.
        /// </summary>
        private void CheckCalibrateGlowplug(LogEntry logEntry)
        {
            switch (logEntry.ProtocolType)
            {
                case ProtocolServiceType.ANSWER:

                    LogEntryParameter  offsetParameter = logEntry.Parameters.Find(
                                       delegate(LogEntryParameter para)
                                       {
                                           return para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_KorrekturOffset);
                                       }
                                   );

                    if (offsetParameter != null)
                    {
                        double offsetInmV;

                        short offsetInmV2;

                        // The parsed value is scaled by 1000, so "0.042" gives 42 under a culture
                        // with a dot separator. Convert.ToInt16 rounds to the nearest integer and
                        // throws OverflowException beyond the short range. An unparsable value is
                        // reported as 0.
                        if(double.TryParse(offsetParameter.Value, out offsetInmV))
                        {
                            offsetInmV2 = Convert.ToInt16(offsetInmV * 1000);
                        }
                        else
                        {
                            offsetInmV2 = 0;
                        }

                        OnOffsetReceived(offsetInmV2);
                    }
                    break;
                case ProtocolServiceType.NEGATIVE_RESPONSE:
                    LogEntryParameter exceptionResponseErrorCode = logEntry.Parameters.Find(
                                       delegate(LogEntryParameter para)
                                       {
                                           return para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_FehlerCode);
                                       }
                                   );

                    // The ShortNameValue of the error code parameter is passed on as the error
                    // text; nothing is raised when the answer lacks that parameter.
                    if (exceptionResponseErrorCode != null)
                    {
                        OnErrorReceived(exceptionResponseErrorCode.ShortNameValue);
                    }
                    break;
            }
        }

        public void CalibrateGlowplug(double voltageValue)
        {
            // The value is scaled by 1000 and truncated by the cast, so 1.2345 becomes 1234.
            ushort tmpVoltageValue = (ushort)(voltageValue * 1000);

            if (ServiceList != null)
            {
                AddLogEntryToServiceList((mJobHandler as WBusJobHandler).WBUSServiceCollection.mode42.GlowplugCalibration(tmpVoltageValue));
            }
            else
            {
                // A missing ServiceList is reported through ErrorReceived instead of an exception.
                OnErrorReceived("Null Referenz - ServiceList");
            }
        }

        private void OnErrorReceived(string error)
        {
            if (ErrorReceived != null) ErrorReceived(this, new StringEventArgs(error));
        }

        private void OnOffsetReceived(short offset)
        {
            // Success feedback is sent only when something subscribes to OffsetReceived.
            if (OffsetReceived != null)
            {
                OffsetReceived(this, new IntEventArgs(offset));
                OnFeedback(Translate.GetRes(() => Resource_CommonTranslation.IDS_PROGRAMMING_SUCCEEDED));
            }
        }
    }
}
