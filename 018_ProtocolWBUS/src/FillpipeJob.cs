/*
 * Runs the fill-pipe routine: FillPipe and CancelFillPipe queue mode42 and mode43 requests, and
 * the two registered handlers turn each response into localized feedback through OnFeedback plus a
 * PipingStatus flag. Any response other than ANSWER counts as failure. Both request methods throw
 * NullReferenceException when ServiceList is null or the job handler is not a WBusJobHandler.
 */
using System;
using System.Collections.Generic;
using Business.Jobs;
using Business.Entities;
using Business.MultiLanguage;
using Business.MultiLanguage.Properties;
using Protocol.WBUS.Properties;

namespace Protocol.WBUS
{
    public class FillpipeJob : AbstractJob
    {
        public event EventHandler<BoolEventArgs> PipingStatus;

        public FillpipeJob(JobID id)
            : base(id)
        {
            Dictionary<string, Action<LogEntry>> tmpActionDic = new Dictionary<string, Action<LogEntry>>();
            tmpActionDic.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Leitungsbefuellung), CheckFillPipe);
            tmpActionDic.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Routine_aufrechterhalten), CheckCancelFillPipe);
            
            Actions = tmpActionDic;
        }

        private void OnPipingStatus(bool status)
        {
            if (PipingStatus != null) PipingStatus(this, new BoolEventArgs(status));
        }

        /// <summary>
        /// The fill duration is read from logEntry.ReferenceLogEntry, not from the answer itself. A
        /// value of "0" reports IDS_FILLPIPE_STOP and any other value IDS_FILLPIPE_OK. PipingStatus
        /// is true for every ANSWER, even when no duration parameter is found and no feedback text
        /// is sent.
        /// </summary>
        private void CheckFillPipe(LogEntry logEntry)
        {
            if (ProtocolServiceType.ANSWER == logEntry.ProtocolType)
            {
                LogEntryParameter logEntryPara = logEntry.ReferenceLogEntry.Parameters.Find(
                    delegate(LogEntryParameter p)
                    {
                        return p.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_Befülldauer);
                    }
                );

                if (logEntryPara != null)
                {
                    string result = logEntryPara.Value == "0" ? Translate.GetRes(() => Resource_CommonTranslation.IDS_FILLPIPE_STOP) : Translate.GetRes(() => Resource_CommonTranslation.IDS_FILLPIPE_OK);

                    OnFeedback(result);
                }

                OnPipingStatus(true);
            }
            else
            {
                OnFeedback(Translate.GetRes(() => Resource_CommonTranslation.IDS_FILLPIPE_NOTOK));

                OnPipingStatus(false);
            }
        }

        /// <summary>
        /// Any answer to this service is reported with the stop text, the same text CheckFillPipe
        /// uses for a zero duration.
        /// </summary>
        private void CheckCancelFillPipe(LogEntry logEntry)
        {
            if (ProtocolServiceType.ANSWER == logEntry.ProtocolType)
            {
                OnFeedback(Translate.GetRes(() => Resource_CommonTranslation.IDS_FILLPIPE_STOP));

                OnPipingStatus(true);
            }
            else
            {
                OnFeedback(Translate.GetRes(() => Resource_CommonTranslation.IDS_FILLPIPE_NOTOK));

                OnPipingStatus(false);
            }
        }

        /// <summary>
        /// timevalue is passed unchanged to mode42.FillPipe; unlike the error job, a missing
        /// ServiceList throws here instead of returning.
        /// </summary>
        public void FillPipe(byte timevalue)
        {
            if (ServiceList != null && mJobHandler is WBusJobHandler)
            {
                AddLogEntryToServiceList(((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode42.FillPipe(timevalue));
            }
            else throw new NullReferenceException("ServiceList FillpipeJob oder JobHandler");
        }

        public void CancelFillPipe()
        {
            if (ServiceList != null && mJobHandler is WBusJobHandler)
            {
                AddLogEntryToServiceList(((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode43.RoutineHoldOn(false));
            }
            else throw new NullReferenceException("ServiceList FillpipeJob oder JobHandler");
        }
    }
}
