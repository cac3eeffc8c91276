using System;
using System.Collections.Generic;
using Business.Entities;
using Protocol.WBUS;
using Protocol.WBUS.Properties;

using Business.MultiLanguage;

namespace Protocol.WBUS
{
    /// <summary>
    /// Mit dem Job wird der Blockmodus gestartet und der Flash ausgelesen.
    /// </summary>
    public class BlockTransferModeReadFlashJob : BlockMode
    {
        private bool _afterIDCheck;
        /// <summary>
        /// Konstruktor des BlockTransferModeReadFlashJob-Jobs
        /// </summary>
        /// <param name="id">ID des Jobs</param>
        public BlockTransferModeReadFlashJob(JobID id)
            : base()
        {
            this.ID = id;
            this.IsOldBlockmode = true;

            Dictionary<string, Action<LogEntry>> jobActions = new Dictionary<string, Action<LogEntry>>();
            jobActions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_BTFM_einleiten, false), this.CheckStartBlockMode);
            jobActions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_BTFM_BlockRead, false), this.CheckFlashRead);
            jobActions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_BTFM_IdCheck, false), this.CheckIDCheck);
            jobActions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_BTFM_beenden, false), this.CheckEndBlockMode);
            this.Actions = jobActions;
        }

        /// <summary>
        /// Konstruktor des BlockTransferModeReadFlashJob-Jobs
        /// </summary>
        public BlockTransferModeReadFlashJob(DataSetConfiguration datasetConfiguration,
                                             bool alreadyInBootloader)
            : base(datasetConfiguration)
        {
            this.AlreadyInBootloaderMode = alreadyInBootloader;
        }

        public bool AlreadyInBootloaderMode { get; set; }

        /// <summary>
        /// Startet den Job
        /// <para></para>
        /// Die Methode schickt das Kommando zuer Aktivierung des Blockmodus zum Steuergerät. Der Modus wird aber nicht beim Senden aktiviert,
        /// sondern erst, wenn das Steuergerät eine positive Antwort auf dieses Kommando geschickt hat.
        /// </summary>
        public override void Execute()
        {
            base.Execute();
            if (!AlreadyInBootloaderMode)
            {
                this.LoaderActivated += new System.EventHandler(this.BlockTransferModeReadFlashJob_LoaderActivated);
                this.LoaderNotActivated += new System.EventHandler(this.BlockTransferModeReadFlashJob_LoaderNotActivated);
                this.JumpToFlashLoader();
            }
            else
            {
                try
                {
                    this.AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode34.StartBlockMode(this.DatasetConfiguration.Baudrate, this.DatasetConfiguration.CurrentBank));
                }
                catch (ArgumentException)
                {
                    this.OnStartBlockmodeFailed();
                    this.StopJob();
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


        private void BlockTransferModeReadFlashJob_ApplicationNotReseted(object sender, EventArgs e)
        {
            this.StopJob();
        }

        private void BlockTransferModeReadFlashJob_ApplicationReseted(object sender, EventArgs e)
        {
            this.StopJob();
        }

        private void BlockTransferModeReadFlashJob_LoaderActivated(object sender, EventArgs e)
        {
            try
            {
                this.AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode34.StartBlockMode(this.DatasetConfiguration.Baudrate, this.DatasetConfiguration.CurrentBank));
            }
            catch (ArgumentException)
            {
                this.OnStartBlockmodeFailed();
                this.StopJob();
            }
        }

        private void BlockTransferModeReadFlashJob_LoaderNotActivated(object sender, EventArgs e)
        {
            base.StopJob();
        }

        /// <summary>
        /// Methode welche aufgerufen wird wenn der Blockmode(BTMF) beendet wurde
        /// </summary>
        /// <param name="logEntry">Logeintrag der Antwort vom steuergerät</param>
        private void CheckEndBlockMode(LogEntry logEntry)
        {
            if (ProtocolServiceType.positiveResponse == logEntry.ProtocolType)
            {
                //Lesen fertig der Flash-Inhalt kann abgerufen werden
                this.OnBaudrateChanged(Baudrate.Baudrate_2400, this.IsOldBlockmode);
                if (this._afterIDCheck)
                {
                    this.AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode34.StartBlockMode(this.DatasetConfiguration.Baudrate, this.DatasetConfiguration.CurrentBank));
                }
                else
                {
                    this.OnDatasetReadFinished(this.DatasetConfiguration.ListOfData);
                    if (!AlreadyInBootloaderMode)
                    {
                        this.ApplicationReseted += new System.EventHandler(this.BlockTransferModeReadFlashJob_ApplicationReseted);
                        this.ApplicationNotReseted += new System.EventHandler(this.BlockTransferModeReadFlashJob_ApplicationNotReseted);
                        //reset application only when not in bootloader mode
                        this.ResetApplication();
                    }
                    else
                    {
                        this.StopJob();
                    }
                }
            }
        }

        /// <summary>
        /// Methode welche aufgerufen wird wenn der ReadFlash-Mode aktiviert wurde
        /// </summary>
        /// <param name="logEntry">Logeintrag der Antwort vom steuergerät</param>
        private void CheckFlashRead(LogEntry logEntry)
        {
            if (logEntry.ProtocolType == ProtocolServiceType.positiveResponse)
            {
                LogEntryParameter dataParameter = logEntry.Parameters.Find(l => l.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_Daten, false));
                if (dataParameter != null)
                {
                    this.StoreData(dataParameter, false);
                }

                this.DatasetConfiguration++;

                if (this.DatasetConfiguration.CurrentAddress > this.DatasetConfiguration.EndAddress)
                {
                    this.AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode34.EndBlockMode());
                    this.DatasetConfiguration.Finished();
                }
                else
                {
                    this.AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode34.ReadFLASH(this.DatasetConfiguration.CurrentAddressHighLowLowHighByte));
                }
            }
        }

        /// <summary>
        /// Methode welche aufgerufen wird wenn der ReadID-Mode aktiviert wurde
        /// </summary>
        /// <param name="logEntry">Logeintrag der Antwort vom steuergerät</param>
        private void CheckIDCheck(LogEntry logEntry)
        {
            if (ProtocolServiceType.positiveResponse == logEntry.ProtocolType)
            {
                LogEntryParameter ergebnis = logEntry.Parameters.Find(para => para.ShortName == "Ergebnis");

                if (ergebnis != null)
                {
                    if (ergebnis.ShortNameValue == "Zugriffsverletzung")
                    {
                        this.StopJob();
                    }
                    else if (ergebnis.ShortNameValue == "OK")
                    {
                        this._afterIDCheck = true;
                        this.AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode34.EndBlockMode());
                    }
                }
            }
            else
            {
                this.StopJob();
            }
        }

        /// <summary>
        /// Methode welche aufgerufen wird wenn der BTMF-Mode aktiviert wurde
        /// </summary>
        /// <param name="logEntry">Logeintrag der Antwort vom steuergerät</param>
        private void CheckStartBlockMode(LogEntry logEntry)
        {
            if (logEntry.ProtocolType == ProtocolServiceType.positiveResponse)
            {
                this.OnBaudrateChanged(this.DatasetConfiguration.Baudrate, this.IsOldBlockmode);

                if (this._afterIDCheck)
                {
                    this.AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode34.ReadFLASH(this.DatasetConfiguration.CurrentAddressHighLowLowHighByte));
                    this._afterIDCheck = false;
                }
                else
                {
                    //Blockmodus wurde eingeleitet, zuerst den ID-Check durchführen
                    byte[] idCheckData = new byte[] { 0, 0, 0, 0, 0, 0, 0 };
                    this.AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode34.IDCheck(idCheckData));
                }
            }
            else if (logEntry.ProtocolType == ProtocolServiceType.negativeResponse)
            {
                this.StopJob();
            }
        }
    }
}
