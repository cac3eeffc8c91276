/*
 * Writes the configured data into device RAM block by block over W-BUS memory-access block mode.
 * Execute either jumps to the flash loader through the base class or starts block mode directly
 * when already in the bootloader. Each positive response handler in Actions queues the next step:
 * a positive start sends the first WriteRam, each positive write advances DatasetConfiguration and
 * sends the next block, and when no length remains the job ends block mode. A positive end then
 * resets the application or stops the job; unlike the read and flash jobs, no result event is
 * raised.
 */
using System;
using System.Collections.Generic;
using Business.Entities;
using Business.MultiLanguage;
using Protocol.WBUS.Properties;

namespace Protocol.WBUS
{
    public class MemoryAccessBlockmodeWriteRAMJob : BlockMode
    {
        /// <summary>
        /// Passes no dataset and alreadyInBootloader false, so Execute goes through
        /// JumpToFlashLoader.
        /// </summary>
        public MemoryAccessBlockmodeWriteRAMJob(JobID id)
            : this(null, false)
        {
            ID = id;
        }

        public MemoryAccessBlockmodeWriteRAMJob(DataSetConfiguration datasetConfiguration, bool alreadyInBootloader)
            : base(datasetConfiguration)
        {
            IsOldBlockmode = false;
            AlreadyInBootloaderMode = alreadyInBootloader;

            // Maps the translated service names to their response handlers; only these three
            // services drive the job.
            var tempActions = new Dictionary<string, Action<LogEntry>>();
            tempActions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_MAB_einleiten), CheckStartBlockMode);
            tempActions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_MAB_RAM_Write), CheckRAMWrite);
            tempActions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_MAB_beenden), CheckEndBlockMode);
            Actions = tempActions;
        }

        private void CheckEndBlockMode(LogEntry logEntry)
        {
            if (logEntry.ProtocolType == ProtocolServiceType.Positive)
            {
                // The application is reset only when this job made the loader jump itself.
                if (!AlreadyInBootloaderMode)
                {
                    ApplicationReseted += new EventHandler(MemoryAccessBlockmodeWriteRAMJob_ApplicationReseted);
                    ApplicationNotReseted += new EventHandler(MemoryAccessBlockmodeWriteRAMJob_ApplicationNotReseted);
                    ResetApplication();
                }
                else
                {
                    StopJob();
                }
            }
        }

        private void CheckRAMWrite(LogEntry logEntry)
        {
            if (logEntry.ProtocolType == ProtocolServiceType.Positive)
            {
                // Moves to the next block. A CurrentBlocklength of zero or less then ends block
                // mode; otherwise the new address, length and bytes are written.
                DatasetConfiguration++;
                // Only positive write responses are acted on here.
                if (DatasetConfiguration.CurrentBlocklength <= 0)
                {
                    LogEntry endBlockMode = ((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode48.EndBlockMode();
                    AddLogEntryToServiceList(endBlockMode);
                }
                else
                {
                    LogEntry flashWrite = ((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode48.WriteRam(DatasetConfiguration.CurrentAddress, DatasetConfiguration.CurrentBlocklength, DatasetConfiguration.CurrentDatabytesForWriting);
                    AddLogEntryToServiceList(flashWrite);
                }
            }
        }

        private void CheckStartBlockMode(LogEntry logEntry)
        {
            if (logEntry.ProtocolType == ProtocolServiceType.Positive)
            {
                // The first block is written right after the baudrate change is reported, using
                // the configuration's current position.
                OnBaudrateChanged(DatasetConfiguration.Baudrate, IsOldBlockmode);
                LogEntry flashWrite = ((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode48.WriteRam(DatasetConfiguration.CurrentAddress, DatasetConfiguration.CurrentBlocklength, DatasetConfiguration.CurrentDatabytesForWriting);
                AddLogEntryToServiceList(flashWrite);
            }
        }

        public bool AlreadyInBootloaderMode { get; set; }

        public override void Execute()
        {
            base.Execute();
            // Loader outcome handlers are attached before the jump so that its result is received.
            if (!AlreadyInBootloaderMode)
            {
                LoaderActivated += new EventHandler(MemoryAccessBlockmodeWriteRAMJob_LoaderActivated);
                LoaderNotActivated += new EventHandler(MemoryAccessBlockmodeWriteRAMJob_LoaderNotActivated);

                JumpToFlashLoader();
            }
            else
            {
                LogEntry startBlockMode = ((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode48.StartBlockMode((Baudrate)DatasetConfiguration.Baudrate);
                AddLogEntryToServiceList(startBlockMode);
            }
        }

        private void MemoryAccessBlockmodeWriteRAMJob_LoaderActivated(object sender, EventArgs e)
        {
            LogEntry startBlockMode = ((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode48.StartBlockMode((Baudrate)DatasetConfiguration.Baudrate);
            AddLogEntryToServiceList(startBlockMode);
        }

        /// <summary>
        /// A failed loader jump ends the job without any block-mode request.
        /// </summary>
        private void MemoryAccessBlockmodeWriteRAMJob_LoaderNotActivated(object sender, EventArgs e)
        {
            StopJob();
        }

        private void MemoryAccessBlockmodeWriteRAMJob_ApplicationNotReseted(object sender, EventArgs e)
        {
            StopJob();
        }

        private void MemoryAccessBlockmodeWriteRAMJob_ApplicationReseted(object sender, EventArgs e)
        {
            StopJob();
        }
    }
}
