/*
 * Reads a block of device RAM over W-BUS memory-access block mode and hands the collected data to
 * subscribers. Execute either first asks the base class to jump to the flash loader or, if the
 * device is already in the bootloader, starts block mode at once. After that the job is driven by
 * responses: the Actions table sends each service's log entry to its handler, and each handler
 * queues the next request. The chain runs start block mode, then repeated RAM reads that advance
 * DatasetConfiguration block by block, then end block mode. A positive end raises
 * DatasetReadFinished, but only when every block was read, and then the application is reset or
 * the job is stopped.
 */
using System;
using System.Collections.Generic;
using Business.Entities;
using Business.MultiLanguage;
using Protocol.WBUS.Properties;

namespace Protocol.WBUS
{
    public class MemoryAccessBlockmodeReadRAMJob : BlockMode
    {
        /// <summary>
        /// Chains to the main constructor with no dataset and alreadyInBootloader false, so Execute
        /// on such a job always goes through JumpToFlashLoader first.
        /// </summary>
        public MemoryAccessBlockmodeReadRAMJob(JobID id)
            : this(null, false)
        {
            ID = id;
        }

        public MemoryAccessBlockmodeReadRAMJob(DataSetConfiguration dataset, bool alreadyInBootloader)
            : base(dataset)
        {
            IsOldBlockmode = false;
            AlreadyInBootloaderMode = alreadyInBootloader;

             // Keys are translated service names and values are the handlers for that service's
             // response entry, so the keys must match the names the mode48 services produce.
             var tempActions = new Dictionary<string, Action<LogEntry>>();
            tempActions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_MAB_einleiten), CheckStartBlockMode);
            tempActions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_MAB_RAM_Read), CheckRAMRead);
            tempActions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_MAB_beenden), CheckEndBlockMode);
            Actions = tempActions;
        }

        public bool AlreadyInBootloaderMode { get; set; }

        /// <summary>
        /// Set only when the last block was read successfully and cleared when a read fails;
        /// CheckEndBlockMode reads it to decide whether to publish the data.
        /// </summary>
        private bool mReadCompleted;

        public event EventHandler<DataSetEventArgs> DatasetReadFinished;

        private void OnDatasetReadFinished(List<FileContentTransferObject> dataset)
        {
            if (DatasetReadFinished != null)
            {
                DatasetReadFinished(this, new DataSetEventArgs(dataset));
            }
        }

        public override void Execute()
        {
            base.Execute();

            if (!AlreadyInBootloaderMode)
            {
                // Loader outcome handlers: success continues with block mode, failure ends the
                // job.
                LoaderActivated += new EventHandler(MemoryAccessBlockmodeReadRAMJob_LoaderActivated);
                LoaderNotActivated += new EventHandler(MemoryAccessBlockmodeReadRAMJob_LoaderNotActivated);

                JumpToFlashLoader();
            }
            else
            {
                // service Memory access Block mode
                LogEntry startBlockMode = ((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode48.StartBlockMode(DatasetConfiguration.Baudrate);
                AddLogEntryToServiceList(startBlockMode);
            }
        }

        private void MemoryAccessBlockmodeReadRAMJob_LoaderNotActivated(object sender, EventArgs e)
        {
            StopJob();
        }

        private void MemoryAccessBlockmodeReadRAMJob_LoaderActivated(object sender, EventArgs e)
        {
            LogEntry startBlockMode = ((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode48.StartBlockMode(DatasetConfiguration.Baudrate);
            AddLogEntryToServiceList(startBlockMode);

        }

        private void MemoryAccessBlockmodeReadRAMJob_ApplicationNotReseted(object sender, EventArgs e)
        {
            StopJob();
        }

        private void MemoryAccessBlockmodeReadRAMJob_ApplicationReseted(object sender, EventArgs e)
        {
            StopJob();
        }

        private void CheckEndBlockMode(LogEntry logEntry)
        {
            if (logEntry.ProtocolType == ProtocolServiceType.Positive)
            {
                // A failed read also ends block mode, so without this flag a partial ListOfData
                // would be reported as finished.
                if (mReadCompleted)
                {
                    OnDatasetReadFinished(DatasetConfiguration.ListOfData);
                }
                // Only a job that entered the loader itself resets the application afterwards; a
                // job that started inside the bootloader simply stops.
                if (!AlreadyInBootloaderMode)
                {
                    ApplicationReseted += new EventHandler(MemoryAccessBlockmodeReadRAMJob_ApplicationReseted);
                    ApplicationNotReseted += new EventHandler(MemoryAccessBlockmodeReadRAMJob_ApplicationNotReseted);
                    ResetApplication();
                }
                else
                {
                    StopJob();
                }
            }
        }

        private void CheckRAMRead(LogEntry logEntry)
        {
            if (ProtocolServiceType.Positive == logEntry.ProtocolType)
            {
                // The payload is stored only when the response carries the data parameter; the
                // address still advances if that parameter is missing.
                LogEntryParameter foundPar = logEntry.Parameters.Find(l => l.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_Daten));
                if (foundPar != null)
                {
                    StoreData(foundPar);
                }

                // Advances to the next block. A CurrentBlocklength of zero or less then means
                // nothing is left, so for example after the last block the next step is
                // EndBlockMode instead of another ReadRam.
                DatasetConfiguration++;
                if (DatasetConfiguration.CurrentBlocklength <= 0)
                {
                    mReadCompleted = true;
                    LogEntry endBlockMode = ((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode48.EndBlockMode();
                    AddLogEntryToServiceList(endBlockMode);
                    DatasetConfiguration.Finished();
                }
                else
                {
                    LogEntry ramRead = ((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode48.ReadRam(DatasetConfiguration.CurrentAddress, DatasetConfiguration.CurrentBlocklength);
                    AddLogEntryToServiceList(ramRead);
                }
            }
            else
            {
                // Any non-positive read response gives up on the rest of the range but still
                // closes block mode cleanly.
                mReadCompleted = false;
                LogEntry endBlockMode = ((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode48.EndBlockMode();
                AddLogEntryToServiceList(endBlockMode);
            }
        }

        private void CheckStartBlockMode(LogEntry logEntry)
        {
            if (ProtocolServiceType.Positive == logEntry.ProtocolType)
            {
                // The baudrate change is reported before the first ReadRam is sent.
                OnBaudrateChanged(DatasetConfiguration.Baudrate, IsOldBlockmode);
                
                LogEntry ramRead = ((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode48.ReadRam(DatasetConfiguration.CurrentAddress, DatasetConfiguration.CurrentBlocklength);
                AddLogEntryToServiceList(ramRead);
            }
            else
            {
                StopJob();
            }
        }
    }
}
