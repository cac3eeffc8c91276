/*
 * Reads history records one ID at a time by chaining requests. CreateHistoryDataServices requests
 * ID 1 and starts recording a History session. Each reply that CheckHistoryData handles queues the
 * request for the next ID, until IDs 1 to 25 have been requested; the next reply then stops the
 * recording and the job. Positive replies carrying certain history values have their split fields
 * merged into readable values. The reply is then reported through OnFeedback and passed to
 * AddShortValue subscribers.
 */
using Business.Entities;
using Business.Jobs;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Business.MultiLanguage;
using Business.MultiLanguage.Properties;
using Protocol.WBUS.Properties;

namespace Protocol.WBUS
{
    public class ReadHistoryDataJob : AbstractJob
    {
        /// <summary>
        /// The next history ID to request. It is set to 1 at start and increments after each
        /// request is queued.
        /// </summary>
        private int _serviceCounter;
        /// <summary>
        /// Raised for each positive reply that has a Historywert parameter, after any merging of
        /// its values.
        /// </summary>
        public event EventHandler<ContainerEventArgs<LogEntry>> AddShortValue;

        /// <summary>
        /// Supplies parameter IDs for the merged values built in CheckHistoryData.
        /// </summary>
        private ParameterDataProvider parameterDataProvider;

        public ReadHistoryDataJob(JobID id) : base(id)
        {
            Dictionary<string, Action<LogEntry>> actions = new Dictionary<string, Action<LogEntry>>
            {
                { Translate.GetRes(() => Resource_ODX_Database.SERVICE_Historydaten_lesen, false), CheckHistoryData },
            };
            Actions = actions;
            parameterDataProvider = new ParameterDataProvider();
        }

        private void CheckHistoryData(LogEntry logEntry)
        {
            try
            {
                if (ProtocolServiceType.PositiveReply == logEntry.ProtocolType)
                {
                    // Historywert names the history value that the reply holds. Without it, a
                    // positive reply is reported as "NAK Received".
                    LogEntryParameter shortValue = logEntry.Parameters.Find(p => p.ShortName == Resource_ODX_Database.PAR_Historywert);

                    List<LogEntryParameter> newParameters = null;

                    if (shortValue != null)
                    {
                        if (shortValue.ShortNameValue == Translate.GetRes(() => Resource_ODX_Database.VALUE_History_ID05, false) || shortValue.ShortNameValue == Translate.GetRes(() => Resource_ODX_Database.VALUE_History_ID06, false))
                        {
                            // Minutes and seconds arrive as parallel arrays, and the n-th entries
                            // of each are joined as "m:s"; for example, 12 and 30 give "12:30".
                            // When the counts differ, the list stays empty.
                            List<LogEntryParameter> minute = logEntry.Parameters.FindAll(param => Resource_ODX_Database.PAR_Minuten == param.ShortNameWithoutArrayInformation);
                            List<LogEntryParameter> second = logEntry.Parameters.FindAll(param => Resource_ODX_Database.PAR_Sekunden == param.ShortNameWithoutArrayInformation);

                            newParameters = new List<LogEntryParameter>();
                            if (minute.Count == second.Count)
                            {
                                for (int i = 0; i < minute.Count; i++)
                                {
                                    LogEntryParameter newParameter = new LogEntryParameter(parameterDataProvider.Instance.GetParameterID(shortValue.ShortNameValue), shortValue.ShortNameValue, $"{minute[i].Value}:{second[i].Value}");
                                    newParameter.UnitOfMeasurementShortName = $"{Translate.TranslateString(Translate.GetRes(() => Resource_ODX_Database.UNIT_Minute, false))}:{Translate.TranslateString(Translate.GetRes(() => Resource_ODX_Database.UNIT_Sekunde, false))}";
                                    newParameters.Add(newParameter);
                                }
                            }
                        }
                        else if (shortValue.ShortNameValue == Translate.GetRes(() => Resource_ODX_Database.VALUE_History_ID23, false))
                        {
                            // Year, month and day entries are joined in the same way as "y/m/d";
                            // all three counts must match, or the list stays empty.
                            List<LogEntryParameter> year = logEntry.Parameters.FindAll(param => Resource_ODX_Database.PAR_Jahr == param.ShortNameWithoutArrayInformation);
                            List<LogEntryParameter> month = logEntry.Parameters.FindAll(param => Resource_ODX_Database.PAR_Monat == param.ShortNameWithoutArrayInformation);
                            List<LogEntryParameter> day = logEntry.Parameters.FindAll(param => Resource_ODX_Database.PAR_Tag == param.ShortNameWithoutArrayInformation);


                            newParameters = new List<LogEntryParameter>();
                            if (year.Count == month.Count && month.Count == day.Count)
                            {
                                for (int i = 0; i < year.Count; i++)
                                {
                                    LogEntryParameter newParameter = new LogEntryParameter(parameterDataProvider.Instance.GetParameterID(shortValue.ShortNameValue), shortValue.ShortNameValue, $"{year[i].Value}/{month[i].Value}/{day[i].Value}");
                                    newParameter.UnitOfMeasurementShortName = $"{Translate.TranslateString(Translate.GetRes(() => Resource_ODX_Database.UNIT_Jahr, false))}/{Translate.TranslateString(Translate.GetRes(() => Resource_ODX_Database.UNIT_Monat, false))}/{Translate.TranslateString(Translate.GetRes(() => Resource_ODX_Database.UNIT_Tag, false))}";
                                    newParameters.Add(newParameter);
                                }
                            }
                        }

                        // Feedback is the received text followed by the raw value of Historywert.
                        string FeedbackResult = Translate.GetRes(() => Resource_CommonTranslation.IDS_TEXT_RECEIVED, false);

                        FeedbackResult += shortValue.Value;
                        OnFeedback(FeedbackResult);

                        if (newParameters != null)
                        {
                            // The original parameters are replaced by Historywert followed by the
                            // merged values, so the split fields no longer appear. When the counts
                            // differed, only Historywert remains.
                            newParameters.Insert(0, shortValue);
                            logEntry.Parameters = newParameters;
                        }

                        if (AddShortValue != null)
                        {
                            ContainerEventArgs<LogEntry> eventArgs = new ContainerEventArgs<LogEntry>(logEntry);
                            AddShortValue(this, eventArgs);
                        }
                    }
                    else
                    {
                        OnFeedback("NAK Received");
                    }
                }
            }
            catch (Exception aie)
            {
                // Errors are only traced. The finally block still queues the next request, so one
                // bad reply does not end the chain.
                Trace.TraceError(aie.Message);
            }
            finally
            {
                // Runs for every reply, positive, negative or failed. For example, the start sends
                // ID 1 and the counter becomes 2. Each reply then sends the next ID, up to 25,
                // which leaves the counter at 26. The reply after that finds 26 > 25, stops the
                // History recording and calls StopJob.
                if (ServiceList != null)
                {
                    if (_serviceCounter > 25)
                    {
                        ServiceList.StopRecordingBySession(SessionTyp.History);
                        StopJob();
                    }
                    else
                    {
                        AddLogEntryToServiceList((mJobHandler as WBusJobHandler).WBUSServiceCollection.mode56.Historiedata(_serviceCounter++.ToString()));
                    }
                }
                else
                {
                    // Throws after the reply has been handled when there is no service list to
                    // send the next request to.
                    throw new NullReferenceException("ReadHistoryDataJob ServiceList");
                }
            }
        }

        /// <summary>
        /// Execute runs first, then the counter is set. ID "1" is queued, leaving the counter at 2,
        /// and recording starts afterwards; with no service list it throws instead.
        /// </summary>
        public void CreateHistoryDataServices()
        {
            Execute();
            _serviceCounter = 1;
            if (ServiceList != null)
            {
                AddLogEntryToServiceList((mJobHandler as WBusJobHandler).WBUSServiceCollection.mode56.Historiedata(_serviceCounter++.ToString()));
                ServiceList.StartRecordingBySession(SessionTyp.History);
            }
            else
            {
                throw new NullReferenceException("ReadHistoryDataJob ServiceList");
            }
        }
    }
}
