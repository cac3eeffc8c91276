using System;
using System.Collections.Generic;
using Protocol.WBUS;
using Protocol.WBUS.Properties;
using Business.Entities;

using Business.MultiLanguage;
using Business.MultiLanguage.Properties;

namespace Protocol.WBUS
{
    
    /// <summary>
    /// Block-Transfer-Mode im Verbindung mit schreiben des EOL
    /// </summary>
    public class BlockTransferModeWriteEOLJob : BlockMode, IWriteEOL
    {
        /// <summary>
        /// Konstruktor des BlockTransferModeWriteEOLJob-Jobs
        /// </summary>
        /// <param name="id">ID des Jobs</param>
        public BlockTransferModeWriteEOLJob(JobID id)
            : base()
        {
            this.ID = id;
            this.IsOldBlockmode = true;
            Dictionary<string, Action<LogEntry>> jobActions = new Dictionary<string, Action<LogEntry>>();
            jobActions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_BTFM_einleiten, false), this.CheckStartBlockMode);
            jobActions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_BTFM_EEPROM_schreiben, false), this.CheckEOLWrite);
            jobActions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_BTFM_Speicherbankwechsel, false), this.CheckSwitchbank);
            jobActions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_BTFM_beenden, false), this.CheckEndBlockMode);
            this.Actions = jobActions;
        }

        /// <summary>
        /// Startet den Job
        /// <para></para>
        /// Die Methode schickt das Kommando zuer Aktivierung des Blockmodus zum Steuergerät. Der Modus wird aber nicht beim Senden aktiviert,
        /// sondern erst, wenn das Steuergerät eine positive Antwort auf dieses Kommando geschickt hat.
        /// </summary>
        public override void Execute()
        {
            base.Execute();


            if (this.SAMJob != null && this.SAMJob.IsSAMModeActivate)
            {
                this.SAMJob.Activate(string.Empty);
            }
            else
            {
                //wenn blockmodeonly, dann blockmode starten, da nicht aus app heraus angesteuert
                try
                {
                    if (!this.AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode34.StartBlockMode(this.DatasetConfiguration.Baudrate, this.DatasetConfiguration.CurrentBank)))
                    {
                        this.OnStartBlockmodeFailed();
                        this.StopJob();
                    }
                }
                catch (Exception)
                {
                    this.OnStartBlockmodeFailed();
                    this.StopJob();
                }
            }                        
        }

        protected override void OnSAMActivated()
        {
            base.OnSAMActivated();
            try
            {
                
                if (!this.AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode34.StartBlockMode(this.DatasetConfiguration.Baudrate, this.DatasetConfiguration.CurrentBank)))
                {
                    this.OnStartBlockmodeFailed();
                    this.StopJob();
                }
            }
            catch (Exception)
            {
                //fehler beim starten vom blockmode, host kann noch nicht angesprochen werden da steuergerät noch nicht online,
                //beim nächsten versuch gehts dann hoffentlich, bzw wird nächster versuch ans steuergerät von der seite verwaltet 
                //die diesen Job aktiviert
            }
        }

        protected override void OnSAMDeactivated()
        {
            base.OnSAMDeactivated();
            this.StopJob();
        }

        protected override void OnSAMNotActivated()
        {
            base.OnSAMNotActivated();
            this.StopJob();
        }

        /// <summary>
        /// Ereignis welches auslöst wenn der Datensatz geschrieben wurde
        /// </summary>
        public event EventHandler<BoolEventArgs> DatasetWriteFinished;

        public void AbortJob()
        {
            this.OnFeedback(Translate.GetRes(() => Resource_CommonTranslation.IDS_FINISH_BTFM, false));
            //Blockmodus beenden
            this.AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode34.EndBlockMode());
            this.DatasetConfiguration.Finished();
        }

        /// <summary>
        /// Methode welche aufgerufen wird wenn die Speicherbank gewechselt wurde
        /// </summary>
        /// <param name="logEntry">Logeintrag der Antwort vom steuergerät</param>
        private void CheckSwitchbank(LogEntry logEntry)
        {
            if (ProtocolServiceType.positiveResponse == logEntry.ProtocolType)
            {
                this.AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode34.WriteEOL(this.DatasetConfiguration.CurrentAddressLowLowByte, this.DatasetConfiguration.CurrentDatabytesForWriting[0]), this.JobGUID);
            } //Speicherbank wurde nicht gewechselt
            else if (ProtocolServiceType.negativeResponse == logEntry.ProtocolType)
            {
                this.AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode34.EndBlockMode(), this.JobGUID);
            }
        }

        /// <summary>
        /// Methode welche aufgerufen wird wenn der BTMF-Mode beendet wurde
        /// </summary>
        /// <param name="logEntry">Logeintrag der Antwort vom steuergerät</param>
        private void CheckEndBlockMode(LogEntry logEntry)
        {
            this.OnFeedback(Translate.GetRes(() => Resource_CommonTranslation.IDS_FINISH_BTFM, false));
            if (ProtocolServiceType.positiveResponse == logEntry.ProtocolType)
            {
                //Schreiben fertig
                this.OnBaudrateChanged(Baudrate.Baudrate_2400, this.IsOldBlockmode);
                if (this.SAMJob != null && this.SAMJob.IsSAMModeActivate)
                {
                    this.SAMJob.Deactivate();
                }
                this.StopJob();
            }
        }

        /// <summary>
        /// Methode welche aufgerufen wird wenn ein EEPROM-Wert geschrieben wurde
        /// </summary>
        /// <param name="logEntry">Logeintrag der Antwort vom steuergerät</param>
        private void CheckEOLWrite(LogEntry logEntry)
        {
            this.OnFeedback(Translate.GetRes(() => Resource_CommonTranslation.IDS_READ_EOLWRITE, false));
            this.OnStepProgress();
            
            if (ProtocolServiceType.negativeResponse == logEntry.ProtocolType || ProtocolServiceType.NAK == logEntry.ProtocolType)
            {
                this.AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode34.EndBlockMode(), this.JobGUID);
                this.DatasetConfiguration.Finished();

                if (this.DatasetWriteFinished != null)
                {
                    this.DatasetWriteFinished(this, new BoolEventArgs(false));
                }
                return;
            }

            if (this.DatasetConfiguration.EndAddress - this.DatasetConfiguration.CurrentAddress <= 0)
            {
                this.AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode34.EndBlockMode(), this.JobGUID);
                this.DatasetConfiguration.Finished();

                if (this.DatasetWriteFinished != null)
                {
                    this.DatasetWriteFinished(this, new BoolEventArgs(true));
                }
            }
            else
            {
                byte tempBank = this.DatasetConfiguration.CurrentBank;
                this.DatasetConfiguration++;
                if (tempBank != this.DatasetConfiguration.CurrentBank)
                {
                    this.AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode34.SwitchBank(this.DatasetConfiguration.CurrentBank), this.JobGUID);
                }
                else
                {
                    this.AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode34.WriteEOL(this.DatasetConfiguration.CurrentAddressLowLowByte, this.DatasetConfiguration.CurrentDatabytesForWriting[0]));
                }
            }
        }

        /// <summary>
        /// Methode welche aufgerufen wird wenn der BTMF-Mode aktiviert wurde
        /// </summary>
        /// <param name="logEntry">Logeintrag der Antwort vom steuergerät</param>
        private void CheckStartBlockMode(LogEntry logEntry)
        {
            this.OnFeedback(Translate.GetRes(() => Resource_CommonTranslation.IDS_BLOCKMODE_START, false));
            if (logEntry.ProtocolType == ProtocolServiceType.positiveResponse)
            {
                this.OnBaudrateChanged(this.DatasetConfiguration.Baudrate, this.IsOldBlockmode);
                this.AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode34.WriteEOL(this.DatasetConfiguration.CurrentAddressLowLowByte, this.DatasetConfiguration.CurrentDatabytesForWriting[0]));
            }
            else if (logEntry.ProtocolType == ProtocolServiceType.negativeResponse)
            {                
                this.OnStartBlockmodeFailed();
                if (this.SAMJob != null && this.SAMJob.IsSAMModeActivate)
                {
                    this.SAMJob.Deactivate();
                }
                this.StopJob();
            }
            else if (logEntry.ProtocolType == ProtocolServiceType.NAK)
            {                
                this.OnStartBlockmodeFailedNAK();
                if (this.SAMJob != null && this.SAMJob.IsSAMModeActivate)
                {
                    this.SAMJob.Deactivate();
                }
                
                this.StopJob();
            }
        }
    }
}
