/*
 * Reads a flash address range in block mode, first jumping into the flash loader unless already in
 * the bootloader, and raises DatasetReadFinished with the collected blocks. Execute either
 * subscribes to the loader events and calls JumpToFlashLoader, or starts block mode at once. Once
 * block mode starts, each read response stores its Daten parameter and advances
 * DatasetConfiguration until the block length is zero. Then block mode is ended, the baud rate
 * returns to 2400 and the data is reported. Finally the application is reset or the job stops.
 */
using System;
using System.Collections.Generic;
using Business.Entities;
using Business.MultiLanguage;
using Protocol.WBUS.Properties;
using Protocol.IPCU;

namespace Protocol.WBUS
{
    public class MemoryAccessBlockmodeReadFlashJob : BlockMode
    {
        /// <summary>
        /// Chains to the main constructor with no dataset and AlreadyInBootloaderMode false.
        /// </summary>
        public MemoryAccessBlockmodeReadFlashJob(JobID id)
            : this(null, false)
        {
            ID = id;
        }

        public bool AlreadyInBootloaderMode { get; set; }

        #region events
        public event EventHandler<DataSetEventArgs> DatasetReadFinished;

        private void OnDatasetReadFinished(List<FileContentTransferObject> dataset)
        {
            if (DatasetReadFinished != null)
                DatasetReadFinished(this, new DataSetEventArgs(dataset));
        }
        #endregion

        public MemoryAccessBlockmodeReadFlashJob(DataSetConfiguration dataset, bool alreadyInBootloader)
            : base(dataset)
        {
            IsOldBlockmode = false;
            AlreadyInBootloaderMode = alreadyInBootloader;

            var actions = new Dictionary<string, Action<LogEntry>>
            {
                {Translate.GetRes(() => Resource_ODX_Database.SERVICE_MAB_einleiten), CheckStartBlockMode},
                {Translate.GetRes(() => Resource_ODX_Database.SERVICE_MAB_FLASH_Read), CheckFlashRead},
                {Translate.GetRes(() => Resource_ODX_Database.SERVICE_MAB_beenden), CheckEndBlockMode},
            };

            Actions = actions;
        }

        public override void Execute()
        {
            base.Execute();

            if (!AlreadyInBootloaderMode)
            {
                LoaderActivated += MemoryAccessBlockmodeReadFlashJob_LoaderActivated;
                LoaderNotActivated += MemoryAccessBlockmodeReadFlashJob_LoaderNotActivated;
                JumpToFlashLoader();
            }
            else
            {
                // An ArgumentException from the StartBlockMode request is reported through
                // OnStartBlockmodeFailed and stops the job. The same handling appears in the
                // LoaderActivated handler.
                try
                {
                    AddLogEntryToServiceList(((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode48.StartBlockMode(DatasetConfiguration.Baudrate));
                }
                catch (ArgumentException)
                {
                    OnStartBlockmodeFailed();
                    StopJob(); 
                }
            }
        }

        void MemoryAccessBlockmodeReadFlashJob_LoaderNotActivated(object sender, EventArgs e)
        {
            StopJob();
        }

        void MemoryAccessBlockmodeReadFlashJob_LoaderActivated(object sender, EventArgs e)
        {
            try
            {
                AddLogEntryToServiceList(((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode48.StartBlockMode(DatasetConfiguration.Baudrate));
            }
            catch (ArgumentException)
            {
                OnStartBlockmodeFailed();
                StopJob();
            }
        }

        void MemoryAccessBlockmodeReadFlashJob_ApplicationNotReseted(object sender, EventArgs e)
        {
            StopJob();
        }

        void MemoryAccessBlockmodeReadFlashJob_ApplicationReseted(object sender, EventArgs e)
        {
            StopJob();
        }

        private void CheckEndBlockMode(LogEntry logEntry)
        {
            // Any response other than BlockmodeEnd stops the job without raising
            // DatasetReadFinished or restoring 2400 baud.
            if (logEntry.ProtocolType == ProtocolServiceType.BlockmodeEnd)
            {
                OnBaudrateChanged(Baudrate.b2400,IsOldBlockmode);
                OnDatasetReadFinished(DatasetConfiguration.ListOfData);
                if (!AlreadyInBootloaderMode)
                {
                    // The reset outcome handlers are subscribed only here, and both outcomes end
                    // in StopJob.
                    ApplicationReseted += MemoryAccessBlockmodeReadFlashJob_ApplicationReseted;
                    ApplicationNotReseted += MemoryAccessBlockmodeReadFlashJob_ApplicationNotReseted;
                    ResetApplication();
                }
                else
                    StopJob();
            }
            else StopJob();
        }

        private void CheckFlashRead(LogEntry logEntry)
        {
            // Only a response typed BlockmodeEnd is taken as read data here; any other type ends
            // block mode.
            if (ProtocolServiceType.BlockmodeEnd == logEntry.ProtocolType)
            {
                var par = logEntry.Parameters.Find(l => l.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_Daten));

                if (par != null) StoreData(par);
                // The next read is queued only while the advanced CurrentBlocklength is above
                // zero. When the step leaves it at zero, the else branch ends block mode and marks
                // the dataset finished.
                DatasetConfiguration++;

                if (DatasetConfiguration.CurrentBlocklength > 0)
                    AddLogEntryToServiceList(((WBusJobHandler) mJobHandler).WBUSServiceCollection.mode48.ReadFlash(DatasetConfiguration.CurrentAddress,DatasetConfiguration.CurrentBlocklength));
                else
                {
                    AddLogEntryToServiceList(((WBusJobHandler) mJobHandler).WBUSServiceCollection.mode48.EndBlockMode());
                    DatasetConfiguration.Finished(); 
                }
            }
            else AddLogEntryToServiceList(((WBusJobHandler) mJobHandler).WBUSServiceCollection.mode48.EndBlockMode());
        }

        private void CheckStartBlockMode(LogEntry logEntry)
        {
            // A failed start stops the job directly, skipping the end-block-mode and reset path.
            if (ProtocolServiceType.BlockmodeStart == logEntry.ProtocolType)
            {
                OnBaudrateChanged(DatasetConfiguration.Baudrate, IsOldBlockmode);
                AddLogEntryToServiceList(((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode48.ReadFlash(DatasetConfiguration.CurrentAddress, DatasetConfiguration.CurrentBlocklength));
            }
            else StopJob();
        }
    }
}
