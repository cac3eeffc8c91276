/*
 * Writes an EOL dataset to the heater in W-BUS memory-access block mode (mode 48) as a chain of
 * requests, each one sent from the handler of the previous answer. Execute can unlock the Security
 * Access Mode first. Block mode then starts at the dataset's baud rate, and blocks go out one by
 * one until the dataset runs out. A request-complete and the end of block mode follow, the baud
 * rate goes back to 2400, and SAM is locked again if it is on. Finish reports whether the
 * request-complete was acknowledged.
 */
using System;
using System.Collections.Generic;
using Business.Entities;
using Business.MultiLanguage;
using Business.MultiLanguage.Properties;
using Protocol.WBUS.Properties;

namespace Protocol.WBUS
{
    /// <summary>
    /// Memory-Access-Blockmode (mode 48) im Verbindung mit schreiben des EOL
    /// </summary>
    public class MemoryAccessBlockmodeWriteEOLJob : BlockMode, IWriteEOL
    {
        /// <summary>
        /// True from the acknowledged start of block mode until its end is answered. AbortJob uses
        /// it to decide whether the bus must be taken out of block mode or SAM only needs to be
        /// locked.
        /// </summary>
        private bool blockModeRunning;
        /// <summary>
        /// Set only by the request-complete answer. An error or timeout while writing ends block
        /// mode with this still false, so DatasetWriteFinished reports failure.
        /// </summary>
        private bool writeSuccessful;

        public event EventHandler<BoolEventArgs> DatasetWriteFinished;

        public MemoryAccessBlockmodeWriteEOLJob(JobID id)
        {
            ID = id;
            IsOldBlockmode = false;

            // Maps the translated service name of each answer to the handler that checks it and
            // sends the next request.
            Actions = new Dictionary<string, Action<LogEntry>>
            {
                {Translate.GetRes(() => Resource_ODX_Database.SERVICE_MAB_einleiten), CheckStartBlockMode},
                {Translate.GetRes(() => Resource_ODX_Database.SERVICE_MAB_EOL_Write), CheckEOLWrite},
                {Translate.GetRes(() => Resource_ODX_Database.SERVICE_MAB_RequestComplete), CheckRequestComplete},
                {Translate.GetRes(() => Resource_ODX_Database.SERVICE_MAB_beenden), CheckEndBlockMode},
            };
        }

        public override void Execute()
        {
            // Both flags are reset so that running the same job again does not report the previous
            // run's result.
            blockModeRunning = false;
            writeSuccessful = false;
            base.Execute();

            // With SAM on, block mode waits for OnSAMActivated; Activate is called here with an
            // empty id.
            if (SAMJob != null && SAMJob.IsSAMModeActivate)
            {
                SAMJob.Activate(string.Empty);
                return;
            }
            StartBlockMode();
        }

        public void AbortJob()
        {
            if (blockModeRunning)
            {
                // The end of block mode is answered through CheckEndBlockMode, which restores 2400
                // baud and finishes the job.
                AddLogEntryToServiceList(((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode48.EndBlockMode());
                DatasetConfiguration.Finished();
            }
            else if (SAMJob != null && SAMJob.IsSAMModeActivate)
            {
                SAMJob.Deactivate();
            }
        }

        protected override void OnSAMActivated()
        {
            base.OnSAMActivated();
            StartBlockMode();
        }

        protected override void OnSAMDeactivated()
        {
            base.OnSAMDeactivated();
            Finish();
        }

        protected override void OnSAMNotActivated()
        {
            base.OnSAMNotActivated();
            OnStartBlockmodeFailed(Translate.GetRes(() => Resource_CommonTranslation.IDS_SAM_NOTPOSSIBLE));
            Finish();
        }

        private void StartBlockMode()
        {
            // A false result means the request could not be queued. No answer will come, so the
            // job ends at once.
            if (!AddLogEntryToServiceList(((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode48.StartBlockMode(DatasetConfiguration.Baudrate)))
            {
                OnStartBlockmodeFailed();
                Finish();
            }
        }

        private void WriteBlock()
        {
            AddLogEntryToServiceList(((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode48.WriteEol((ushort)DatasetConfiguration.CurrentAddress, DatasetConfiguration.CurrentBlockLengthForWriting, DatasetConfiguration.CurrentDatabytesForWriting));
        }

        private void CheckStartBlockMode(LogEntry logEntry)
        {
            OnFeedback(Translate.GetRes(() => Resource_CommonTranslation.IDS_BLOCKMODE_START));
            switch (logEntry.ProtocolType)
            {
                case ProtocolServiceType.BlockmodeStart:
                    blockModeRunning = true;
                    // The baud-rate change is reported before the first block is written, since
                    // block mode runs at the dataset's rate.
                    OnBaudrateChanged(DatasetConfiguration.Baudrate, IsOldBlockmode);
                    WriteBlock();
                    break;
                case ProtocolServiceType.NAK:
                    OnStartBlockmodeFailedNAK();
                    Finish();
                    break;
                case ProtocolServiceType.Error:
                case ProtocolServiceType.TimeOut:
                    OnStartBlockmodeFailed();
                    Finish();
                    break;
            }
        }

        private void CheckEOLWrite(LogEntry logEntry)
        {
            OnFeedback(Translate.GetRes(() => Resource_CommonTranslation.IDS_READ_EOLWRITE));
            switch (logEntry.ProtocolType)
            {
                case ProtocolServiceType.Positive:
                    OnStepProgress();
                    // Advances the dataset to its next block; a block length of zero afterwards
                    // means all data were written. For example, a three-block dataset sends three
                    // writes, and the third positive answer leads to request-complete.
                    DatasetConfiguration++;
                    if (DatasetConfiguration.CurrentBlockLengthForWriting == 0)
                    {
                        AddLogEntryToServiceList(((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode48.RequestComplete());
                        DatasetConfiguration.Finished();
                    }
                    else
                    {
                        WriteBlock();
                    }
                    break;
                case ProtocolServiceType.Error:
                case ProtocolServiceType.TimeOut:
                    OnFeedback(Translate.GetRes(() => Resource_CommonTranslation.IDS_READ_ERROR));
                    // Block mode is left even on failure, and writeSuccessful stays false.
                    AddLogEntryToServiceList(((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode48.EndBlockMode());
                    break;
            }
        }

        private void CheckRequestComplete(LogEntry logEntry)
        {
            // Only a Positive answer counts as success; block mode is ended either way.
            writeSuccessful = logEntry.ProtocolType == ProtocolServiceType.Positive;
            AddLogEntryToServiceList(((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode48.EndBlockMode());
        }

        private void CheckEndBlockMode(LogEntry logEntry)
        {
            OnFeedback(Translate.GetRes(() => Resource_CommonTranslation.IDS_FINISH_MAB));
            blockModeRunning = false;
            // Back to 2400 baud before SAM is locked or the job finishes.
            OnBaudrateChanged(Baudrate.b2400, IsOldBlockmode);
            if (SAMJob != null && SAMJob.IsSAMModeActivate)
            {
                // Locking SAM ends the job later through OnSAMDeactivated.
                SAMJob.Deactivate();
                return;
            }
            Finish();
        }

        private void Finish()
        {
            JobInProgress = false;
            if (ServiceList != null)
                ServiceList.JobInProgress = false;
            if (DatasetWriteFinished != null)
                DatasetWriteFinished(this, new BoolEventArgs(writeSuccessful));
            base.StopJob();
        }
    }
}
