using System;
using System.Collections.Generic;
using Business.Entities;
using Business.Jobs;
using Protocol.WBUS;
using Protocol.WBUS.Properties;

using Business.MultiLanguage;
using Business.MultiLanguage.Properties;

namespace Protocol.WBUS
{
    /// <summary>
    /// Block-Übertragungs-Mode
    /// </summary>
    public class BlockTransferModeReadEOLJob : BlockMode, IReadEOL
    {
        #region == protected Property ==

        protected bool isJobAborted { get; set; }
        #endregion

        public BlockTransferModeReadEOLJob() { }

        /// <summary>
        /// Konstruktor des BlockTransferModeReadEOL-Jobs
        /// </summary>
        /// <param name="id">ID des Jobs</param>
        public BlockTransferModeReadEOLJob(JobID id)
            : base()
        {
            this.ID = id;
            this.IsOldBlockmode = true;

            Dictionary<string, Action<LogEntry>> jobActions = new Dictionary<string, Action<LogEntry>>();
            jobActions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_BTFM_einleiten, false), this.CheckStartBlockMode);
            jobActions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_BTFM_EEPROM_lesen, false), this.CheckEOLRead);
            jobActions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_BTFM_Speicherbankwechsel, false), this.CheckSwitchbank);
            jobActions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_BTFM_beenden, false), this.CheckEndBlockMode);
            this.Actions = jobActions;
        }

        /// <summary>
        /// Startet den Job
        /// </summary>
        public override void Execute()
        {
            this.isJobAborted = false;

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
                        base.StopJob();
                    }
                }
                catch (ArgumentException)
                {
                    this.OnStartBlockmodeFailed();
                    base.StopJob();
                }
            }
        }

        /// <summary>
        /// Ereignis welches anzeigt das der Datensatz zur vollständigen Verfügung steht
        /// </summary>
        public event EventHandler<DataSetEventArgs> DatasetReadFinished;

        /// <summary>
        /// löst das Ereignis <see cref="DatasetReadFinished"/> aus
        /// </summary>
        /// <param name="dataset">Datenset welches ausgelesen wurde</param>
        private void OnDatasetReadFinished(List<FileContentTransferObject> dataset)
        {
            if (this.DatasetReadFinished != null)
            {
                this.DatasetReadFinished(this, new DataSetEventArgs(dataset));
            }
        }

        /// <summary>
        /// Stoppt den Job
        /// je nach zustand wird der Job abgebrochen oder beendet
        /// </summary>
        public override void StopJob()
        {
            if (this.JobInProgress)
            {
                //Der Job ist noch in Arbeit aber unterbrochen
                this.StopJobCalledManual = true;
                this.AbortJob();
            }
            else
            {
                //Job ohne unterbrcehn beenden
                base.StopJob();
            }
        }

        public void AbortJob()
        {
            this.isJobAborted = true;
            //Blockmodus beenden
            this.AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode34.EndBlockMode());

            this.DatasetConfiguration.Finished();
        }

        /// <summary>
        /// Methode wird aufgerufen wenn der Job durch den SAMJob aktiviert wird
        /// </summary>
        protected override void OnSAMActivated()
        {
            base.OnSAMActivated();
            try
            {
                if (!this.AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode34.StartBlockMode(this.DatasetConfiguration.Baudrate, this.DatasetConfiguration.CurrentBank)))
                {
                    this.OnStartBlockmodeFailed();
                    base.StopJob();
                }
            }
            catch (Exception)
            {
                //fehler beim starten vom blockmode, host kann noch nicht angesprochen werden da steuergerät noch nicht online,
                //beim nächsten versuch gehts dann hoffentlich, bzw wird nächster versuch ans steuergerät von der seite verwaltet 
                //die diesen Job aktiviert
            }
        }

        /// <summary>
        /// Methode wird aufgerufen wenn der Job durch den SAMJob deaktiviert wird
        /// </summary>
        protected override void OnSAMDeactivated()
        {
            base.OnSAMDeactivated();
            this.JobInProgress = false;
            this.ServiceList.JobInProgress = false;
            if (this.StopJobCalledManual)
            {
                this.StopJob();
            }
            else
            {
                base.StopJob();
            }
        }

        /// <summary>
        /// Methode welche aufgerufen wird wenn der Job nicht durch den SAM Job aktiviert werden konnte.
        /// Steuergerät schickt keine Antwort
        /// </summary>
        protected override void OnSAMNotActivated()
        {
            base.OnSAMNotActivated();
            this.JobInProgress = false;
            this.ServiceList.JobInProgress = false;
            this.OnStartBlockmodeFailed(Translate.GetRes(() => Resource_CommonTranslation.IDS_SAM_NOTPOSSIBLE, false));
            if (this.StopJobCalledManual)
            {
                this.StopJob();
            }
            else
            {
                base.StopJob();
            }
        }

        /// <summary>
        /// Methode welche aufgerufen wird wenn die Speicherbank gewechselt wurde
        /// </summary>
        /// <param name="logEntry">Logeintrag der Antwort vom steuergerät</param>
        private void CheckSwitchbank(LogEntry logEntry)
        {
            if (ProtocolServiceType.positiveResponse == logEntry.ProtocolType)
            {
                //Speicherbank wurde gewechselt, EEPROM soll weiter gelesen werden

                this.DatasetConfiguration++;
                this.AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode34.ReadEOL(this.DatasetConfiguration.CurrentAddressLowLowByte), this.JobGUID);
            }//Speicherbank wurde nicht gewechselt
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
                //Lesen fertig der EOL-Inhalt kann abgerufen werden
                this.OnBaudrateChanged(Baudrate.Baudrate_2400, this.IsOldBlockmode);
                if (this.SAMJob != null && this.SAMJob.IsSAMModeActivate)
                {
                    this.SAMJob.Deactivate();
                }
                if (!this.isJobAborted)
                {
                    this.OnDatasetReadFinished(this.DatasetConfiguration.ListOfData);
                }
                base.StopJob();                
            }
        }

        /// <summary>
        /// Methode welche aufgerufen wird wenn der ReadEOL-Mode aktiviert wurde
        /// </summary>
        /// <param name="logEntry">Logeintrag der Antwort vom steuergerät</param>
        private void CheckEOLRead(LogEntry logEntry)
        {
            this.OnFeedback(Translate.GetRes(() => Resource_CommonTranslation.IDS_READ_EOLDATA, false));
            this.OnStepProgress();
            LogEntryParameter dataParameter = logEntry.Parameters.Find(l => l.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_Daten, false));
            if (dataParameter != null)
            {
                this.StoreData(dataParameter, true);
            }

            if (this.DatasetConfiguration.EndAddress - this.DatasetConfiguration.CurrentAddress > 0)
            {
                //Nur zum speicherbank wechseln, wenn am ende der speicherbank wechsel notwendig ist
                LogEntryParameter adresseParameter = logEntry.Parameters.Find(p => p.ShortName == Resource_ODX_Database.PAR_Adresse);

                if ((adresseParameter != null) && (adresseParameter.PhysicalType == PhysicalType.Hex) &&
                   ((uint)adresseParameter.CodedValue == 255))
                {
                    this.OnFeedback(Translate.GetRes(() => Resource_CommonTranslation.IDS_BANK_CHANGE, false));
                    this.AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode34.SwitchBank((byte)(this.DatasetConfiguration.CurrentBank + 1)), this.JobGUID);

                    return;
                }
            }

            if (this.DatasetConfiguration.EndAddress - this.DatasetConfiguration.CurrentAddress <= 0)
            {
                this.OnFeedback(Translate.GetRes(() => Resource_CommonTranslation.IDS_FINISH_MAB, false));
                this.AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode34.EndBlockMode(), this.JobGUID);
                this.DatasetConfiguration.Finished();                
            }
            else
            {
                this.DatasetConfiguration++;
                if (!isJobAborted)
                {
                    //Lesen starten, weil 
                    //  nicht auf speicher bankwechsel überprüft wird
                    //  speicher bankwechsel bereits vollzogen wurde
                    this.AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode34.ReadEOL(this.DatasetConfiguration.CurrentAddressLowLowByte), this.JobGUID);
                }
            }
        }

        /// <summary>
        /// Methode welche aufgerufen wird wenn der Blockmode(BTMF) gestartet wurde
        /// </summary>
        /// <param name="logEntry">Logeintrag der Antwort vom steuergerät</param>
        private void CheckStartBlockMode(LogEntry logEntry)
        {
            this.OnFeedback(Translate.GetRes(() => Resource_CommonTranslation.IDS_BLOCKMODE_START, false));
            if (logEntry.ProtocolType == ProtocolServiceType.positiveResponse)
            {
                this.OnBaudrateChanged(this.DatasetConfiguration.Baudrate, this.IsOldBlockmode);
                this.AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode34.ReadEOL(this.DatasetConfiguration.CurrentAddressLowLowByte));
            }
            else if (logEntry.ProtocolType == ProtocolServiceType.negativeResponse)
            {
                this.JobInProgress = false;
                this.ServiceList.JobInProgress = false;
                this.OnStartBlockmodeFailed();
                if (this.StopJobCalledManual)
                {
                    this.StopJob();
                }
                else
                {
                    base.StopJob();
                }
            }
        }
    }
}
