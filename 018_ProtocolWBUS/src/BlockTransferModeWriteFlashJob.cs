using System;
using System.Collections.Generic;
using Protocol.WBUS;
using Protocol.WBUS.Properties;
using Business.Entities;

using Business.MultiLanguage;

namespace Protocol.WBUS
{
    /// <summary>
    /// Mit dem Job wird der Blockmodus gestartet und der Flash-Inhalt geschrieben
    /// </summary>
    public class BlockTransferModeWriteFlashJob : BlockMode
    {
        private bool WriteSuccessful = false;

        /// <summary>
        /// Konstruktor des BlockTransferModeWriteFlashJob-Jobs
        /// </summary>
        /// <param name="id">ID des Jobs</param>
        public BlockTransferModeWriteFlashJob(JobID id)
            : base()
        {
            this.ID = id;
            this.IsOldBlockmode = true;
            Dictionary<string, Action<LogEntry>> jobActions = new Dictionary<string, Action<LogEntry>>();
            jobActions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_BTFM_einleiten, false), this.CheckStartBlockMode);
            jobActions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_BTFM_BlockWrite, false), this.CheckFlashWrite);
            jobActions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_BTFM_beenden, false), this.CheckEndBlockMode);
            this.Actions = jobActions;
        }

        /// <summary>
        /// Ereignis welches anzeigt das der Datensatz geschrieben wurde
        /// </summary>
        public event EventHandler<BoolEventArgs> DatasetWriteFinished;

        /// <summary>
        /// löst das Ereignis <see cref="DatasetWriteFinished"/> aus
        /// </summary>
        private void OnDatasetWriteFinished()
        {
            if (this.DatasetWriteFinished != null)
            {
                this.DatasetWriteFinished(this, new BoolEventArgs(this.WriteSuccessful));
            }
            this.WriteSuccessful = false;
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
            if (!AlreadyInBootloaderMode)
            {
                this.LoaderActivated += new EventHandler(this.BlockTransferModeWriteFlashJob_LoaderActivated);
                this.LoaderNotActivated += new EventHandler(this.BlockTransferModeWriteFlashJob_LoaderNotActivated);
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


        private void BlockTransferModeWriteFlashJob_LoaderNotActivated(object sender, EventArgs e)
        {
            base.StopJob();
        }


        private void BlockTransferModeWriteFlashJob_LoaderActivated(object sender, EventArgs e)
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

        public bool AlreadyInBootloaderMode { get; set; }

        /// <summary>
        /// Methode welche aufgerufen wird wenn der BTMF-Mode beendet wurde
        /// </summary>
        /// <param name="logEntry">Logeintrag der Antwort vom steuergerät</param>
        private void CheckEndBlockMode(LogEntry logEntry)
        {
            this.OnDatasetWriteFinished();
            if (logEntry.ProtocolType == ProtocolServiceType.positiveResponse)
            {
                if (!this.AlreadyInBootloaderMode)
                {
                    this.ApplicationReseted += new EventHandler(this.BlockTransferModeWriteFlashJob_ApplicationReseted);
                    this.ApplicationNotReseted += new EventHandler(this.BlockTransferModeWriteFlashJob_ApplicationNotReseted);
                    //reset application only when not in bootloader mode
                    this.ResetApplication();
                }
                else
                {
                    this.StopJob();
                }
            }
        }


        private void BlockTransferModeWriteFlashJob_ApplicationNotReseted(object sender, EventArgs e)
        {
            this.StopJob();
        }


        private void BlockTransferModeWriteFlashJob_ApplicationReseted(object sender, EventArgs e)
        {
            this.StopJob();
        }

        /// <summary>
        /// Methode welche aufgerufen wird wenn ein Flash-Block geschrieben wurde
        /// </summary>
        /// <param name="logEntry">Logeintrag der Antwort vom steuergerät</param>
        private void CheckFlashWrite(LogEntry logEntry)
        {
            if (logEntry.ProtocolType == ProtocolServiceType.positiveResponse)
            {
                this.DatasetConfiguration++;

                if (this.DatasetConfiguration.CurrentAddress > this.DatasetConfiguration.EndAddress)
                {
                    this.WriteSuccessful = true;
                    this.AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode34.EndBlockMode());
                    this.DatasetConfiguration.Finished();
                }
                else
                {
                    this.AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode34.WriteFLASH(this.DatasetConfiguration.CurrentAddressHighLowLowHighByte, this.DatasetConfiguration.CurrentDatabytesForWriting));
                }
            }
            else
            {
                this.WriteSuccessful = false;
                this.AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode34.EndBlockMode());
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
                this.AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode34.WriteFLASH(this.DatasetConfiguration.CurrentAddressHighLowLowHighByte, this.DatasetConfiguration.CurrentDatabytesForWriting));
            }
            else if (ProtocolServiceType.negativeResponse == logEntry.ProtocolType)
            {
                this.StopJob();
            }
        }
    }
}
