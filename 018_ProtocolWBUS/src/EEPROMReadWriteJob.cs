/*
 * Reads and writes single EEPROM cells over W-Bus, keeping a one-byte checksum cell consistent
 * when the written address lies inside the configured checksum range. A write is a chain of
 * request and response steps. CellWrite reads the checksum cell (when the address is inside the
 * range) and then the target cell. CheckEEPROMLesen computes the adjusted checksum and sends the
 * writes, and CheckEEPROMSchreiben writes the target cell after the checksum cell and finally
 * reads the cell back. The state field tells each response handler which step a response answers,
 * while the address, value and checksum fields carry data between steps; an active security access
 * mode wraps the writes.
 */
using System;
using System.Collections.Generic;
using Business.Entities;
using Business.Jobs;
using Business.MultiLanguage;
using Protocol.WBUS.Properties;

namespace Protocol.WBUS
{
    public class EEPROMReadWriteJob : AbstractJob
    {
        /// <summary>
        /// Step of the read/write chain; response handlers switch on it to decide what to send
        /// next, so each request must be sent only after state has been set to the step it belongs
        /// to.
        /// </summary>
        private enum ReadWriteState 
        {
            NONE = 0,
            READCHECKSUMCELL = 1,
            READNORMALCELL = 2,
            WRITECHECKSUMCELL = 3,
            WRITENORMALCELL = 4,
            REFRESH = 5,
        }

        /// <summary>
        /// Set by CellWrite: Inside means the checksum cell must be rewritten before the target
        /// cell, Outside means only the target cell is written.
        /// </summary>
        private enum ChecksumRange : int
        {
            Inside,
            Outside
        }

        private ReadWriteState state = ReadWriteState.NONE;
        private ChecksumRange range = ChecksumRange.Inside;
        /// <summary>
        /// Target address and value of the pending write, stored by CellWrite and reused by every
        /// later step, including the final read-back.
        /// </summary>
        private ushort EEPROMAdress;
        private byte value;
        /// <summary>
        /// Checksum read from the checksum cell; only read, and newChecksum only written, when
        /// range is Inside.
        /// </summary>
        private byte oldChecksum;
        private byte newChecksum;
        private ISecurityAccessModeJob _samJob;
        private IdentifierJob _identifierJob;

        private WBusParameterDataProvider _dataProvider = new WBusParameterDataProvider();

        /// <summary>
        /// Wird ausgelöst, wenn ein EEPROM Wert gelesen wurde.
        /// </summary>
        public event EventHandler<IntEventArgs> ValueReceived;
        public event EventHandler<EventArgs> ErrorReceived;

        /// <summary>
        /// Assigning subscribes three handlers on the given job, so the value must not be null; the
        /// subscriptions are removed only in the deactivated and not-activated handlers, so each
        /// assignment adds another set.
        /// </summary>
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


        /// <summary>
        /// Runs after the final write has finished and the security mode is switched off:
        /// unsubscribes and reads the target cell back in REFRESH state, so CheckEEPROMLesen
        /// completes the job and reports the stored value.
        /// </summary>
        void _samJob_SAMDeactivated(object sender, EventArgs eventArgs)
        {
            _samJob.SAMActivated -= _samJob_SAMActivated;
            _samJob.SAMDeactivated -= _samJob_SAMDeactivated;
            _samJob.SAMNotActivated -= _samJob_SAMNotActivated;

            state = ReadWriteState.REFRESH;
            CellRead(EEPROMAdress);
        }

        /// <summary>
        /// Löst das ValueReceived-Event aus.
        /// </summary>
        /// <param name="value"></param>
        public void OnValueReceived(int value)
        {
            if (ValueReceived != null)
            {
                ValueReceived(this, new IntEventArgs(value));
            }
        }

        /// <summary>
        /// Löst das ErrorReceived-Event aus.
        /// </summary>
        public void OnErrorReceived()
        {
            if (ErrorReceived != null)
            {
                ErrorReceived(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Security mode could not be entered, so nothing has been written; the job is ended and
        /// the error is reported.
        /// </summary>
        void _samJob_SAMNotActivated(object sender, EventArgs eventArgs)
        {
            _samJob.SAMActivated -= _samJob_SAMActivated;
            _samJob.SAMDeactivated -= _samJob_SAMDeactivated;
            _samJob.SAMNotActivated -= _samJob_SAMNotActivated;

            ServiceList.JobInProgress = false;
            OnFeedback(Translate.GetRes(() => Business.MultiLanguage.Properties.Resource_CommonTranslation.IDS_SAM_NOTAVAILIBLE));
            OnErrorReceived();
        }

        /// <summary>
        /// Continues the chain at the point where CheckEEPROMLesen stopped to activate the security
        /// mode: first write of the checksum cell when inside the range, otherwise the target cell
        /// directly.
        /// </summary>
        void _samJob_SAMActivated(object sender, StringEventArgs eventArgs)
        {
            if (range == ChecksumRange.Inside)
            {
                state = ReadWriteState.WRITECHECKSUMCELL;
                AddLogEntryToServiceList(((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode33.EEPROMWrite((ushort)_dataProvider.Instance.DatasetConfigurationEOL.ChecksumAdress, newChecksum));
            }
            else
            {
                state = ReadWriteState.WRITENORMALCELL;
                AddLogEntryToServiceList(((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode33.EEPROMWrite(EEPROMAdress, value));
            }
        }

        /// <summary>
        /// Wird vom Auftraggeber mit einer neu gegebenen Job-Id ausgelöst.
        /// </summary>
        public EEPROMReadWriteJob(JobID id)
            : base(id)
        {
            // The identifier job is used later by Refresh to update the ECU number after a
            // completed write.
            _identifierJob = TelegramDataProvider.Instance.AddJob(JobID.Identifier) as IdentifierJob;
            // Die Action sagt, wie sie die aus dem Telegramm erhaltenen Logentries auswerten soll. 
            Dictionary<string, Action<LogEntry>> pActions = new Dictionary<string, Action<LogEntry>>();
            // Responses are routed by translated service name, so both handlers receive every
            // response of their service and must check state themselves.
            pActions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_EEPROM_lesen), CheckEEPROMLesen);
            pActions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_EEPROM_schreiben), CheckEEPROMSchreiben);
            Actions = pActions;
        }

        /// <summary>
        /// Performs required actions after a WBus response has arrived for a previously sent 
        /// EEPROM write command.
        /// </summary>
        /// <param name="logEntry">the log entry from the jobs log entry collection</param>
        private void CheckEEPROMSchreiben(LogEntry logEntry)
        {
            switch (logEntry.ProtocolType)
            {
                // A rejected write stops the chain; with an active security mode the job is ended
                // through Deactivate, and if that raises SAMDeactivated its handler still reads
                // the cell back.
                case (ProtocolServiceType.NEG):
                    state = ReadWriteState.NONE;
                    LogEntryParameter negResponse = logEntry.Parameters.Find(para => { return Translate.GetRes(() => Resource_ODX_Database.PAR_FehlerCode) == para.ShortName; });
                    if (negResponse != null)
                    {
                        OnFeedback(negResponse.Value);
                    }
                    if (SAMJob!=null && SAMJob.IsSAMModeActivate)
                    {
                        SAMJob.Deactivate();
                    }
                    else
                    {
                        ServiceList.JobInProgress = false;
                    }
                    OnErrorReceived();
                    break;
                case (ProtocolServiceType.PosRes):
                    // A positive write response either triggers the second write (checksum cell
                    // done, target cell next) or, after the target cell, ends with a read-back.
                    switch (state)
                    {
                        case ReadWriteState.WRITECHECKSUMCELL:
                            {
                                state = ReadWriteState.WRITENORMALCELL;
                                AddLogEntryToServiceList(((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode33.EEPROMWrite(EEPROMAdress, value));
                            }
                            break;
                        case ReadWriteState.WRITENORMALCELL:
                            // With security mode active, the read-back is left to the
                            // SAMDeactivated handler so that it happens only after the mode is
                            // off.
                            if (SAMJob!=null && SAMJob.IsSAMModeActivate)
                            {
                                SAMJob.Deactivate();
                            }
                            else
                            {
                                state = ReadWriteState.REFRESH;
                                CellRead(EEPROMAdress);
                            }
                            break;
                    }
                    // Sent for every positive write response, so with a checksum write this
                    // feedback appears twice.
                    OnFeedback(Translate.GetRes(() => Business.MultiLanguage.Properties.Resource_CommonTranslation.IDS_WRITING_OK));
                    break;
            }

        }

        private void Refresh()
        {
            // Requests the ECU number again, passing the currently active identifier, so
            // identifier data reflects the changed EEPROM.
            _identifierJob.GetIdentifier(IdentifierType.ECUNr, false, _dataProvider.Instance.GetActiveIdentifier(IdentifierType.ECUNr));
        }

        /// <summary>
        /// Performs required actions after a WBus response has arrived for a previously sent 
        /// EEPROM read command.
        /// </summary>
        /// <param name="logEntry">the log entry from the jobs log entry collection</param>
        private void CheckEEPROMLesen(LogEntry logEntry)
        {
            switch (logEntry.ProtocolType)
            {
                case (ProtocolServiceType.PosRes):
                    // Both data and address parameters must be present; otherwise the response is
                    // ignored and no state changes, leaving the job waiting.
                    LogEntryParameter Daten = logEntry.Parameters.Find(para => { return para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_Daten); });
                    LogEntryParameter Adresse = logEntry.Parameters.Find(para => { return para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_Adresse); });
                    bool sendFeedback = false;

                    if (Daten != null && Adresse != null)
                    {
                        switch (state)
                        {
                            // NONE means a plain CellRead issued from outside, so the read value
                            // is the result and the job ends.
                            case ReadWriteState.NONE:
                                ServiceList.JobInProgress = false;
                                sendFeedback = true;
                                break;
                            // Read-back after a write. State stays REFRESH afterwards, so later
                            // plain CellRead calls also take this branch until CellWrite or a
                            // negative write response changes it.
                            case ReadWriteState.REFRESH:
                                Refresh();
                                ServiceList.JobInProgress = false;
                                sendFeedback = true;
                                break;
                            // First read of an inside-range write: keep the current checksum, then
                            // read the target cell to learn its current value.
                            case ReadWriteState.READCHECKSUMCELL:
                                {
                                    oldChecksum = Convert.ToByte(Daten.Value);
                                    state = ReadWriteState.READNORMALCELL;
                                    CellRead(EEPROMAdress);
                                }
                                break;
                            case ReadWriteState.READNORMALCELL:
                                {
                                    // Current cell value and intended value give the checksum
                                    // delta; with security mode active the writes are sent by the
                                    // SAMActivated handler instead of here.
                                    CalculateNewChecksum(Convert.ToByte(Daten.Value), value);
                                    if (SAMJob != null && SAMJob.IsSAMModeActivate)
                                    {
                                        SAMJob.Activate("");
                                    }
                                    else
                                    {
                                        if (range == ChecksumRange.Inside)
                                        {
                                            state = ReadWriteState.WRITECHECKSUMCELL;
                                            AddLogEntryToServiceList(((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode33.EEPROMWrite((ushort)_dataProvider.Instance.DatasetConfigurationEOL.ChecksumAdress, newChecksum));
                                        }
                                        else
                                        {
                                            state = ReadWriteState.WRITENORMALCELL;
                                            AddLogEntryToServiceList(((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode33.EEPROMWrite(EEPROMAdress, value));
                                        }
                                    }
                                }
                                break;
                        }
                        if (sendFeedback)
                        {
                            OnValueReceived(Convert.ToInt32(Daten.Value));
                        }
                        // Sent for every positive read response with both parameters, including
                        // intermediate reads of a write.
                        OnFeedback(Translate.GetRes(() => Business.MultiLanguage.Properties.Resource_CommonTranslation.IDS_READING_OK));
                    }
                    break;
                case (ProtocolServiceType.NEG):
                    ServiceList.JobInProgress = false;
                    // Unlike the write handler, a negative read response leaves state as it is and
                    // translates the error code before reporting it.
                    LogEntryParameter negResponse = logEntry.Parameters.Find(para => { return Translate.GetRes(() => Resource_ODX_Database.PAR_FehlerCode) == para.ShortName; });
                    if (negResponse != null)
                    {
                        OnFeedback(Translate.TranslateString(negResponse.Value));
                    }
                    OnErrorReceived();
                    break;
            }
        }

        /// <summary>
        /// Shifts the stored checksum by the difference between new and old cell value, so the sum
        /// over the range keeps the same byte value. Byte casts wrap modulo 256 in the default
        /// unchecked context: oldChecksum 0x10, old 5, new 8 gives 0x13; oldChecksum 2, old 10, new
        /// 5 gives 2 - 5 = -3, stored as 253.
        /// </summary>
        private void CalculateNewChecksum(byte oldValue, byte newValue)
        {
            if (oldValue > newValue)
            {
                newChecksum = (byte)(oldChecksum - (oldValue - newValue));
            }
            else
            {
                newChecksum = (byte)(oldChecksum + (newValue - oldValue));
            }
        }

        /// <summary>
        /// No request is sent here; work starts only when CellRead or CellWrite is called.
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            // hier ist nichts zu tun
        }

        /// <summary>
        /// Liest einen Wert aus dem übergebenen EEPROM-Wert.
        /// </summary>
        /// <param name="address"></param>
        public void CellRead(ushort address)
        {
            // Only sends the request; the value arrives later through CheckEEPROMLesen, whose
            // behaviour depends on the current state.
            LogEntry logEntry = ((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode32.EEPROMRead(address);
            AddLogEntryToServiceList(logEntry);
        }

        public void CellWrite(ushort EEPROMAdress, byte value)
        {
            this.EEPROMAdress = EEPROMAdress;
            this.value = value;

            // Both range bounds are inclusive, so an address equal to the start or end address
            // counts as inside and also triggers a checksum update.
            if (_dataProvider.Instance.DatasetConfigurationEOL.ChecksumStartAdress <= EEPROMAdress && _dataProvider.Instance.DatasetConfigurationEOL.ChecksumEndAddress >= EEPROMAdress)
            {
                state = ReadWriteState.READCHECKSUMCELL;
                range = ChecksumRange.Inside;
                // For an inside-range write the checksum cell is read first, and the target cell
                // is read only after its response.
                CellRead(Convert.ToUInt16(_dataProvider.Instance.DatasetConfigurationEOL.ChecksumAdress));    
            }
            else
            {
                state = ReadWriteState.READNORMALCELL;
                range = ChecksumRange.Outside;
                CellRead(EEPROMAdress);    
            }
            
        }
    }
}
