/*
 * Handles the error services of a WBUS device job: the constructor maps four translated service
 * names to handler methods, and each handler reacts to a LogEntry according to its ProtocolType.
 * Error reads turn the answer's parallel parameter arrays into ErrorEntry objects kept by the data
 * provider, and each newly added entry can trigger a queued request for its extended data. That
 * extended answer is matched back to the stored entry by its hex code string, and its identifier
 * bytes are resolved through IdentifierJob before ExtendedErrorInformationLoaded is raised. The
 * public request methods build log entries from the job handler's mode56 services and queue them,
 * returning quietly while ServiceList is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Business.Entities;
using Business.Jobs;
using Business.MultiLanguage;
using Protocol.WBUS.Properties;

namespace Protocol.WBUS
{
    public class ErrorJobs : AbstractJob
    {
        /// <summary>
        /// Set once by the constructor; when false, CheckReadError stores new errors without
        /// queuing the follow-up request for their extended information.
        /// </summary>
        private bool AutoloadExtendedErrorInformation;

        /// <summary>
        /// These events are raised through the protected On methods below; ErrorRemoved and
        /// HeaterUnlocked carry the strings "TRUE" or "FALSE" rather than a bool, and ErrorReceived
        /// carries a message text.
        /// </summary>
        public event EventHandler<LogEntryEventArgs> DataReceived;
        public event EventHandler<StringEventArgs> ErrorReceived;
        public event EventHandler<StringEventArgs> ErrorRemoved;
        public event EventHandler<StringEventArgs> HeaterUnlocked;
        public event EventHandler<ErrorEntryEventArgs> ExtendedErrorInformationLoaded;

        /// <summary>
        /// Resolved in the constructor from TelegramDataProvider; CheckErrorReadResult uses it to
        /// fill in values for the extra parameters of an extended error answer.
        /// </summary>
        public IdentifierJob IdentifierJob { get; set; }

        /// <summary>
        /// Its Instance member holds the stored error entries and the parameters that switch each
        /// error status on or off; every handler here reads or writes error state through it.
        /// </summary>
        private WBusParameterDataProvider dataProvider;

        /// <summary>
        /// Raises the event only when there is a subscriber; every On method in this class follows
        /// the same null check.
        /// </summary>
        protected void OnExtendedErrorInformationLoaded(ErrorEntry errorEntry)
        {
            if (ExtendedErrorInformationLoaded != null) ExtendedErrorInformationLoaded(this, new ErrorEntryEventArgs(errorEntry));
        }

        protected void OnErrorRemoved(string error)
        {
            if (ErrorRemoved != null) ErrorRemoved(this, new StringEventArgs(error));
        }

        protected void OnErrorReceived(string error)
        {
            if (ErrorReceived != null) ErrorReceived(this, new StringEventArgs(error));
        }

        /// <summary>
        /// Returns true for any service value, so this job accepts every service.
        /// </summary>
        public override bool IsPlayerCompatible(string service)
        {
            return true;
        }

        protected void OnDataReceived(LogEntry offset)
        {
            if (DataReceived != null) DataReceived(this, new LogEntryEventArgs(offset));
        }

        protected void OnHeaterUnlocked(string result)
        {
            if (HeaterUnlocked != null) HeaterUnlocked(this, new StringEventArgs(result));
        }
        

        /// <summary>
        /// Fehlerjob
        /// </summary>
        public ErrorJobs(JobID id, bool autoloadExtendedErrorInformation = true)
            : base(id)
        {
            // Created once per job; the handlers reach error storage and the status switches
            // through its Instance member.
            dataProvider = new WBusParameterDataProvider();
            

            // Keys are the service names in the current language, each mapped to the handler for
            // that service's log entries; two services whose names translate to the same text
            // would make Dictionary.Add throw.
            Dictionary<string, Action<LogEntry>> tmpActionDic = new Dictionary<string, Action<LogEntry>>();
            tmpActionDic.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Fehler_lesen), CheckReadError);
            tmpActionDic.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Fehler_erweiterteUmgebungsdaten_lesen), CheckErrorReadResult);
            tmpActionDic.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Fehler_loeschen), CheckErrorDeletedResult);
            tmpActionDic.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Heizgeraet_entriegeln), CheckHeaterInterlockResult);
           
            Actions = tmpActionDic;

            // The job returned by AddJob is cast to IdentifierJob here, so CheckErrorReadResult
            // can use it later.
            IdentifierJob = TelegramDataProvider.Instance.AddJob(JobID.GetKennung) as IdentifierJob;
            
            AutoloadExtendedErrorInformation = autoloadExtendedErrorInformation;
        }

        /// <summary>
        /// Handles the answer to SERVICE_Fehler_lesen: ERR, EXCEPTIONRESPONSE and TIMEOUT become an
        /// ErrorReceived message, and an ANSWER either clears the stored errors or turns the
        /// answer's parameter arrays into ErrorEntry objects. Other protocol types, such as
        /// NEGATIVE_RESPONSE, are ignored.
        /// </summary>
        protected virtual void CheckReadError(LogEntry logEntry)
        {
            if (logEntry.ProtocolType == ProtocolServiceType.ERR
                || logEntry.ProtocolType == ProtocolServiceType.EXCEPTIONRESPONSE
                || logEntry.ProtocolType == ProtocolServiceType.TIMEOUT)
            {
                OnErrorReceived("Communication error");
            }
            else if (logEntry.ProtocolType == ProtocolServiceType.ANSWER)
            {
                List<LogEntryParameter> errorCounterList = new List<LogEntryParameter>();
                // The count is a single parameter, so it is matched on its full short name, unlike
                // the array fields below.
                LogEntryParameter errorCount = logEntry.Parameters.Find(
                    delegate(LogEntryParameter para)
                    {
                        return para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_FehlerAnzahl);
                    }
                );

                if (errorCount != null)
                {
                    // The count is passed to the provider before either branch runs, whichever one
                    // follows.
                    errorCounterList.Add(dataProvider.Instance.ChangeOrAddParameter(errorCount));
                }

                // The stored list is cleared only when the device reports a count of exactly "0"
                // and something is stored; a count of "0" with nothing stored falls into the else
                // branch, where the answer is parsed as usual.
                if (errorCount != null && errorCount.Value.Equals("0") && dataProvider.Instance.GetErrors().Count > 0)
                {
                    dataProvider.Instance.RemoveAllErrorEntries();

                    OnErrorRemoved("TRUE");
                }
                else
                {
                    // Array elements share a base name, so each field is collected by its short
                    // name without array information; element i of every list belongs to the same
                    // error.
                    List<LogEntryParameter> errorCodeList = logEntry.Parameters.FindAll(
                        delegate(LogEntryParameter para)
                        {
                            return para.ShortNameWithoutArrayInformation == Translate.GetRes(() => Resource_ODX_Database.PAR_FehlerCode);
                        }
                    );

                    List<LogEntryParameter> errorStatusActuallList = logEntry.Parameters.FindAll(
                        delegate(LogEntryParameter para)
                        {
                            return para.ShortNameWithoutArrayInformation == Translate.GetRes(() => Resource_ODX_Database.PAR_FehlerStatusAktuell);
                        }
                    );

                    List<LogEntryParameter> errorStatusSafedList = logEntry.Parameters.FindAll(
                        delegate(LogEntryParameter para)
                        {
                            return para.ShortNameWithoutArrayInformation == Translate.GetRes(() => Resource_ODX_Database.PAR_FehlerStatusGespeichert);
                        }
                    );

                    List<LogEntryParameter> errorStatusReasonList = logEntry.Parameters.FindAll(
                        delegate(LogEntryParameter para)
                        {
                            return para.ShortNameWithoutArrayInformation == Translate.GetRes(() => Resource_ODX_Database.PAR_FehlerStatusUrsaechlich);
                        }
                    );

                    List<LogEntryParameter> errorCounterList2 = logEntry.Parameters.FindAll(
                        delegate(LogEntryParameter para)
                        {
                            return para.ShortNameWithoutArrayInformation == Translate.GetRes(() => Resource_ODX_Database.PAR_FehlerZaehler);
                        }
                    );

                    // Fixed IDs give each field an identity that does not depend on the translated
                    // short name.
                    errorCodeList.ForEach(
                        delegate(LogEntryParameter para)
                        {
                            para.ID = ParaName.PAR_ID_FEHLERCODE;
                        }
                    );

                    errorStatusActuallList.ForEach(
                        delegate(LogEntryParameter para)
                        {
                            para.ID = ParaName.PAR_ID_FEHLERSTATUSAKTUELL;
                        }
                    );

                    errorStatusSafedList.ForEach(
                        delegate(LogEntryParameter para)
                        {
                            para.ID = ParaName.PAR_ID_FEHLERSTATUSGESPEICHERT;
                        }
                    );

                    errorStatusReasonList.ForEach(
                        delegate(LogEntryParameter para)
                        {
                            para.ID = ParaName.PAR_ID_FEHLERSTATUSURSAECHLICH;
                        }
                    );

                    errorCounterList2.ForEach(
                        delegate(LogEntryParameter para)
                        {
                            para.ID = ParaName.PAR_ID_FEHLERZAEHLER;
                        }
                    );

                    // Code and counter lists are indexed together below, so if their lengths
                    // differ the answer is dropped without storing any entry, though the IDs
                    // assigned above stay on the parameters.
                    if (errorCounterList2.Count != errorCodeList.Count) return;

                    // These provider parameters act as switches: Enabled together with a
                    // CodedValue of 0 or 1 decides whether the matching status is included.
                    LogEntryParameter errorSafedParameeter = dataProvider.Instance.GetParameter(ParaName.PAR_ID_FEHLERSTATUSGESPEICHERT);
                    LogEntryParameter errorActualParameeter = dataProvider.Instance.GetParameter(ParaName.PAR_ID_FEHLERSTATUSAKTUELL);
                    LogEntryParameter errorReasonParameeter = dataProvider.Instance.GetParameter(ParaName.PAR_ID_FEHLERSTATUSURSAECHLICH);

                    // A status that is enabled with coded value 0 is handed, with the log entry,
                    // to RemoveUnusedParameter.
                    if (errorSafedParameeter.Enabled && Convert.ToByte(errorSafedParameeter.CodedValue) == 0)
                        RemoveUnusedParameter(logEntry, Translate.GetRes(() => Resource_ODX_Database.PAR_FehlerStatusGespeichert));

                    if (errorActualParameeter.Enabled && Convert.ToByte(errorActualParameeter.CodedValue) == 0)
                        RemoveUnusedParameter(logEntry, Translate.GetRes(() => Resource_ODX_Database.PAR_FehlerStatusAktuell));

                    // Unlike the two statuses above, the reason status is also handed over when
                    // its switch is disabled, so it escapes that call only when enabled with a
                    // nonzero coded value.
                    if (!errorReasonParameeter.Enabled || (errorReasonParameeter.Enabled && Convert.ToByte(errorReasonParameeter.CodedValue) == 0))
                        RemoveUnusedParameter(logEntry, Translate.GetRes(() => Resource_ODX_Database.PAR_FehlerStatusUrsaechlich));

                    for (int i = 0; i < errorCodeList.Count; i++)
                    {
                        // ErrorCode is the coded value as two hex digits plus "h", so an integral
                        // coded value of 26 gives "1Ah". CheckErrorReadResult builds the same
                        // string to look the entry up again, so both formats must stay identical.
                        ErrorEntry tmpErrorCode = new ErrorEntry
                        {
                            ErrorCode = string.Format("{0:X2}h", errorCodeList[i].CodedValue),
                            ErrorCounter = Convert.ToInt32(errorCounterList2[i].Value),
                            ErrorText = errorCodeList[i].Value
                        };

                        // A disabled switch always includes the status, and an enabled one
                        // includes it only at coded value 1, so 0 or any other value leaves it
                        // out; the actual status below follows the same rule.
                        if (errorSafedParameeter.Enabled)
                        {
                            if (Convert.ToByte(errorSafedParameeter.CodedValue) == 1)
                                tmpErrorCode.ErrorStatus.Add(errorStatusSafedList[i]);
                        }
                        else
                            tmpErrorCode.ErrorStatus.Add(errorStatusSafedList[i]);

                        if (errorActualParameeter.Enabled)
                        {
                            if (Convert.ToByte(errorActualParameeter.CodedValue) == 1)
                                tmpErrorCode.ErrorStatus.Add(errorStatusActuallList[i]);
                        }
                        else
                            tmpErrorCode.ErrorStatus.Add(errorStatusActuallList[i]);

                        // The reason status is added only when enabled with coded value 1, and
                        // only if the answer carried a reason element for this index, since that
                        // list can be shorter.
                        if (errorReasonParameeter.Enabled)
                        {
                            if (Convert.ToByte(errorReasonParameeter.CodedValue) == 1 && errorStatusReasonList.Count > i)
                                tmpErrorCode.ErrorStatus.Add(errorStatusReasonList[i]);
                        }

                        // The counter is always the last status item of an entry.
                        tmpErrorCode.ErrorStatus.Add(errorCounterList2[i]);

                        // AddErrorEntry runs first for every error. The extended-information
                        // request is queued only when it returns true, autoloading is on and the
                        // entry's SendIntervall is not SINGLE.
                        if (dataProvider.Instance.AddErrorEntry(tmpErrorCode) && AutoloadExtendedErrorInformation && logEntry.SendIntervall != ServiceSendIntervall.SINGLE)
                        {
                            GetAdvancedErrorinformations(tmpErrorCode.ErrorCode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles SERVICE_Fehler_loeschen: an ANSWER clears the stored errors and reports "TRUE",
        /// while NEGATIVE_RESPONSE or TIMEOUT report "FALSE"; ERR, EXCEPTIONRESPONSE and other
        /// types raise nothing.
        /// </summary>
        protected void CheckErrorDeletedResult(LogEntry log)
        {
            if (log.ProtocolType == ProtocolServiceType.ANSWER)
            {
                dataProvider.Instance.RemoveAllErrorEntries();

                OnErrorRemoved("TRUE");
            }
            else if (log.ProtocolType == ProtocolServiceType.NEGATIVE_RESPONSE)
            {
                OnErrorRemoved("FALSE");
            }
            else if (log.ProtocolType == ProtocolServiceType.TIMEOUT)
            {
                OnErrorRemoved("FALSE");
            }
        }

        /// <summary>
        /// Handles the extended environment data answer for one error. The answer's parameters are
        /// split into the error array fields and the remaining identifier bytes, the log entry is
        /// rebuilt from them, and once resolved the identifier bytes are attached to the stored
        /// ErrorEntry with the same code.
        /// </summary>
        protected void CheckErrorReadResult(LogEntry log)
        {
            if (log.ProtocolType == ProtocolServiceType.ANSWER)
            {
                // Matching uses EndsWith, so any short name ending in the field name counts, and
                // Find takes the first such parameter.
                LogEntryParameter errorCode = log.Parameters.Find(
                        delegate(LogEntryParameter para)
                        {
                            return para.ShortName.EndsWith(Translate.GetRes(() => Resource_ODX_Database.PAR_FehlerCode));
                        }
                    );

                if (errorCode != null)
                {
                    errorCode.ID = dataProvider.Instance.GetParameterID(errorCode.ShortName);
                    // Uses the same "{0:X2}h" format as ErrorEntry.ErrorCode in CheckReadError,
                    // which lets GetError below find the entry created there.
                    string error = string.Format("{0:X2}h", errorCode.CodedValue);

                    // identByteParameters and arrayParaData use opposite conditions, so every
                    // parameter ends up in exactly one of the two lists.
                    List<LogEntryParameter> identByteParameters = log.Parameters.FindAll(
                        delegate(LogEntryParameter para)
                        {
                            return !para.ShortName.EndsWith(Translate.GetRes(() => Resource_ODX_Database.PAR_FehlerCode)) &&
                                !para.ShortName.EndsWith(Translate.GetRes(() => Resource_ODX_Database.PAR_FehlerStatusAktuell)) &&
                                !para.ShortName.EndsWith(Translate.GetRes(() => Resource_ODX_Database.PAR_FehlerStatusGespeichert)) &&
                                !para.ShortName.EndsWith(Translate.GetRes(() => Resource_ODX_Database.PAR_FehlerStatusUrsaechlich)) &&
                                !para.ShortName.EndsWith(Translate.GetRes(() => Resource_ODX_Database.PAR_FehlerZaehler));
                        }
                    );

                    List<LogEntryParameter> arrayParaData = log.Parameters.FindAll(
                         delegate(LogEntryParameter para)
                         {
                             return para.ShortName.EndsWith(Translate.GetRes(() => Resource_ODX_Database.PAR_FehlerCode)) ||
                                 para.ShortName.EndsWith(Translate.GetRes(() => Resource_ODX_Database.PAR_FehlerStatusAktuell)) ||
                                 para.ShortName.EndsWith(Translate.GetRes(() => Resource_ODX_Database.PAR_FehlerStatusGespeichert)) ||
                                 para.ShortName.EndsWith(Translate.GetRes(() => Resource_ODX_Database.PAR_FehlerStatusUrsaechlich)) ||
                                 para.ShortName.EndsWith(Translate.GetRes(() => Resource_ODX_Database.PAR_FehlerZaehler));
                         }
                     );

                    arrayParaData.ForEach(delegate(LogEntryParameter para)
                    {
                        para.ID = dataProvider.Instance.GetParameterID(para.ShortName);
                    });

                    identByteParameters.ForEach(delegate(LogEntryParameter para)
                    {
                        para.IdentifierType = IdentifierType.WBUS_META;
                    });

                    // Clearing and re-adding puts the error fields first; the identifier bytes are
                    // appended only after they are resolved below.
                    log.Parameters.Clear();
                    log.Parameters.AddRange(arrayParaData);

                    LogEntryParameter errorSafedParameeter = dataProvider.Instance.GetParameter(ParaName.PAR_ID_FEHLERSTATUSGESPEICHERT);
                    LogEntryParameter errorActualParameeter = dataProvider.Instance.GetParameter(ParaName.PAR_ID_FEHLERSTATUSAKTUELL);
                    LogEntryParameter errorReasonParameeter = dataProvider.Instance.GetParameter(ParaName.PAR_ID_FEHLERSTATUSURSAECHLICH);

                    if (errorSafedParameeter.Enabled && Convert.ToByte(errorSafedParameeter.CodedValue) == 0)
                        RemoveUnusedParameter(log, Translate.GetRes(() => Resource_ODX_Database.PAR_FehlerStatusGespeichert));

                    if (errorActualParameeter.Enabled && Convert.ToByte(errorActualParameeter.CodedValue) == 0)
                        RemoveUnusedParameter(log, Translate.GetRes(() => Resource_ODX_Database.PAR_FehlerStatusAktuell));

                    if (!errorReasonParameeter.Enabled || (errorReasonParameeter.Enabled && Convert.ToByte(errorReasonParameeter.CodedValue) == 0))
                        RemoveUnusedParameter(log, Translate.GetRes(() => Resource_ODX_Database.PAR_FehlerStatusUrsaechlich));

                    // The list is replaced by what IdentifierJob returns, and that returned list
                    // is both appended to the log entry and attached to the stored error.
                    identByteParameters = IdentifierJob.GetIdentifierWithValues(identByteParameters);

                    log.Parameters.AddRange(identByteParameters);

                    ErrorEntry tmpErrorCode = dataProvider.Instance.GetError(error);

                    // When no stored entry has this code, the method ends without an event, but
                    // the log entry has already been rebuilt.
                    if (tmpErrorCode == null) return;

                    tmpErrorCode.Parameters.AddRange(identByteParameters);

                    OnExtendedErrorInformationLoaded(tmpErrorCode);
                }
            }
            else if (log.ProtocolType == ProtocolServiceType.ERR ||
                log.ProtocolType == ProtocolServiceType.EXCEPTIONRESPONSE ||
                log.ProtocolType == ProtocolServiceType.TIMEOUT)
            {
                OnErrorReceived("Communication error");
            }
        }

        /// <summary>
        /// Maps the unlock answer to HeaterUnlocked: ANSWER gives "TRUE", any of the four failure
        /// types gives "FALSE", and other types raise nothing.
        /// </summary>
        protected void CheckHeaterInterlockResult(LogEntry log)
        {
            if (log.ProtocolType == ProtocolServiceType.ANSWER)
            {
                OnHeaterUnlocked("TRUE");
            }
            else if (log.ProtocolType == ProtocolServiceType.NEGATIVE_RESPONSE ||
                log.ProtocolType == ProtocolServiceType.ERR ||
                log.ProtocolType == ProtocolServiceType.EXCEPTIONRESPONSE ||
                log.ProtocolType == ProtocolServiceType.TIMEOUT)
            {
                OnHeaterUnlocked("FALSE");
            }
        }

        /// <summary>
        /// Queues the mode56 extended-data request for one code. Like the other request methods it
        /// does nothing when ServiceList is null, and mJobHandler must be a WBusJobHandler for the
        /// member access to succeed.
        /// </summary>
        public virtual void GetAdvancedErrorinformations(string errorCode)
        {
            if (ServiceList == null) return;

            AddLogEntryToServiceList((mJobHandler as WBusJobHandler).WBUSServiceCollection.mode56.AdvancedErrorValues(errorCode));
        }

        /// <summary>
        /// With cyclic set, the request is marked STARTUP; CheckReadError compares SendIntervall
        /// against SINGLE before autoloading extended data.
        /// </summary>
        public void ReadErrors(bool cyclic)
        {
            if (ServiceList == null) return;

            LogEntry log = (mJobHandler as WBusJobHandler).WBUSServiceCollection.mode56.ReadErrors();
            if (cyclic) log.SendIntervall = ServiceSendIntervall.STARTUP;
            AddLogEntryToServiceList(log);
        }

        public void RemoveError()
        {
            if (ServiceList == null) return;
            
            AddLogEntryToServiceList((mJobHandler as WBusJobHandler).WBUSServiceCollection.mode56.RemoveErrors());

        }

        /// <summary>
        /// Queues the mode56 HeaterInterlock request; nothing is queued while ServiceList is null.
        /// </summary>
        public void HeaterInterlock()
        {
            if (ServiceList == null) return;

            AddLogEntryToServiceList((mJobHandler as WBusJobHandler).WBUSServiceCollection.mode56.HeaterInterlock());
        }
    }
}
