/*
 * Reads EOL data from the device block by block in block mode and hands the collected data to
 * DatasetReadFinished subscribers. Execute starts block mode directly, or, when SAM mode is active
 * or IsIPDRead is set, activates SAM first and starts block mode from OnSAMActivated. Each ReadEol
 * response stores its Daten parameter and advances DatasetConfiguration until the block length
 * reaches zero, and then block mode is ended. The end handler either deactivates SAM, whose
 * callback reports the data, or reports the data itself. A StopJob call during a run sets
 * StopJobCalledManual and lets AbortJob close block mode or SAM.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Business.Entities;
using Business.MultiLanguage;
using Business.MultiLanguage.Properties;
using Protocol.WBUS.Properties;
using Protocol.IPCU;

namespace Protocol.WBUS
{
    public class MemoryAccessBlockmodeReadEOLJob : BlockMode, IReadEOL
    {
        /// <summary>
        /// True once StartBlockMode is about to be queued; AbortJob uses it to choose between
        /// ending block mode and deactivating SAM.
        /// </summary>
        private bool blockModeRunning;

        private event EventHandler<DataSetEventArgs> _datasetReadFinished;

        public event EventHandler<DataSetEventArgs> DatasetReadFinished
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // The synchronized add skips a handler already in the invocation list, so repeated
                // subscriptions with the same method and target fire once.
                if (_datasetReadFinished == null || !_datasetReadFinished.GetInvocationList().Contains(value))
                    _datasetReadFinished += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _datasetReadFinished -= value;
            }
        }

        private void OnDatasetReadFinished(List<FileContentTransferObject> dataset)
        {
            if (_datasetReadFinished != null)
                _datasetReadFinished(this, new DataSetEventArgs(dataset));
        }

        public MemoryAccessBlockmodeReadEOLJob(JobID id)
        {
            ID = id;
            IsOldBlockmode = false;
            // When IsIPDRead is true, Execute takes the SAM path just as it does for active SAM
            // mode.
            IsIPDRead = false;

            var actions = new Dictionary<string, Action<LogEntry>>
            {
                {Translate.GetRes(() => Resource_ODX_Database.SERVICE_MAB_einleiten), CheckStartBlockMode},
                {Translate.GetRes(() => Resource_ODX_Database.SERVICE_MAB_EOL_Read), CheckEOLRead},
                {Translate.GetRes(() => Resource_ODX_Database.SERVICE_MAB_beenden), CheckEndBlockMode},
            };

            Actions = actions;
        }

        public override void Execute()
        {
            // Reset before base.Execute, so AbortJob does not treat a SAM-path or failed start as
            // a running block mode.
            blockModeRunning = false;

            base.Execute();

            if (SAMJob != null)
            {
                // On the SAM path no request is sent here; OnSAMActivated or OnSAMNotActivated
                // continues the job.
                if (SAMJob.IsSAMModeActivate || IsIPDRead)
                {
                    SAMJob.Activate(""); 
                    return;
                }
            }
            try
            {
                blockModeRunning = true;
                AddLogEntryToServiceList(((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode48.StartBlockMode(DatasetConfiguration.Baudrate));
            }
            catch (ArgumentException)
            {
                // An ArgumentException from the StartBlockMode request reports the failure and
                // goes straight to base.StopJob, bypassing the AbortJob path of the override.
                OnStartBlockmodeFailed();
                base.StopJob(); 
            }
        }

        public override void StopJob()
        {
            // While the job runs, the stop works through the handlers: the flag stops them from
            // queuing further reads, and AbortJob closes the active session. Otherwise the base
            // stop runs directly.
            if (JobInProgress)
            {
                StopJobCalledManual = true;
                AbortJob();
            }
            else
                base.StopJob(); 
        }

        public void AbortJob()
        {
            if (blockModeRunning)
            {
                AddLogEntryToServiceList(((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode48.EndBlockMode());
                DatasetConfiguration.Finished();
            }
            else
            {
                if (SAMJob != null)
                {
                    if (SAMJob.IsSAMModeActivate || IsIPDRead) SAMJob.Deactivate();
                }
            }
        }

        protected override void OnSAMActivated()
        {
            base.OnSAMActivated();
            blockModeRunning = true;

            AddLogEntryToServiceList(((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode48.StartBlockMode(DatasetConfiguration.Baudrate));
        }

        protected override void OnSAMDeactivated()
        {
            base.OnSAMDeactivated();
            // JobInProgress is cleared first, so the StopJob call below takes the base.StopJob
            // branch instead of re-entering AbortJob.
            JobInProgress = false;
            ServiceList.JobInProgress = false; 

            OnDatasetReadFinished(DatasetConfiguration.ListOfData);
            if (StopJobCalledManual) 
            {
                StopJob();
                return;
            }
            base.StopJob();
        }

        protected override void OnSAMNotActivated()
        {
            base.OnSAMNotActivated();
            // The order matches OnSAMDeactivated: flags are cleared before any StopJob, and the
            // failure is reported with the SAM-not-possible text instead of data.
            JobInProgress = false;
            ServiceList.JobInProgress = false;

            OnStartBlockmodeFailed(Translate.GetRes(() => Resource_CommonTranslation.IDS_SAM_NOTPOSSIBLE));
            if (StopJobCalledManual) 
            {
                StopJob();
                return;
            }
            base.StopJob();
        }

        private void CheckEndBlockMode(LogEntry logEntry)
        {
            OnFeedback(Translate.GetRes(() => Resource_CommonTranslation.IDS_FINISH_MAB));

            switch (logEntry.ProtocolType)
            {
                // An error response is handled like a normal end: the baud rate returns to 2400
                // and the data read so far is reported.
                case ProtocolServiceType.BlockmodeEnd:
                case ProtocolServiceType.Error:
                        OnBaudrateChanged(Baudrate.b2400, IsOldBlockmode);

                        if (SAMJob != null)
                        {
                            // With SAM in use, reporting and stopping wait for OnSAMDeactivated.
                            if (SAMJob.IsSAMModeActivate || IsIPDRead)
                            {
                                SAMJob.Deactivate();
                                return;
                            }
                        }

                        OnDatasetReadFinished(DatasetConfiguration.ListOfData);
                        base.StopJob();
                        break;
            }
        }

        private void CheckEOLRead(LogEntry logEntry)
        {
            OnFeedback(Translate.GetRes(() => Resource_CommonTranslation.IDS_READ_EOLDATA));
        
            switch (logEntry.ProtocolType)
            {
                case (ProtocolServiceType.EOL_Read):
                    OnStepProgress();
                    var par = logEntry.Parameters.Find(l => l.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_Daten));

                    if (par != null)
                    {
                        StoreData(par);
                    }

                    // The increment moves to the next block. A CurrentBlocklength of zero after
                    // this step marks the end of the data.
                    DatasetConfiguration++;

                    // After a manual stop no further read is queued, because AbortJob already
                    // queued EndBlockMode while block mode was running.
                    if (StopJobCalledManual)
                        return;

                    if (DatasetConfiguration.CurrentBlocklength > 0)
                        AddLogEntryToServiceList(((WBusJobHandler) mJobHandler).WBUSServiceCollection.mode48.ReadEol(DatasetConfiguration.CurrentAddressLowHighLowLowByte,DatasetConfiguration.CurrentBlocklength));
                    else
                    {
                        AddLogEntryToServiceList(((WBusJobHandler) mJobHandler).WBUSServiceCollection.mode48.EndBlockMode());
                        DatasetConfiguration.Finished(); 
                        OnFeedback(Translate.GetRes(() => Resource_CommonTranslation.IDS_FINISH_MAB));
                    }
                    break;
                case ProtocolServiceType.Error:
                    // A read error closes block mode, and CheckEndBlockMode then reports whatever
                    // has been stored so far.
                    OnFeedback(Translate.GetRes(() => Resource_CommonTranslation.IDS_READ_ERROR));
                    AddLogEntryToServiceList(((WBusJobHandler) mJobHandler).WBUSServiceCollection.mode48.EndBlockMode());
                    break;
            }
        }

        private void CheckStartBlockMode(LogEntry logEntry)
        {
            OnFeedback(Translate.GetRes(() =>Resource_CommonTranslation.IDS_BLOCKMODE_START));

            switch (logEntry.ProtocolType)
            {
                case ProtocolServiceType.BlockmodeStart:
                    OnBaudrateChanged(DatasetConfiguration.Baudrate, IsOldBlockmode);

                    // A manual stop during the start keeps the new baud rate but sends no read;
                    // the EndBlockMode queued by AbortJob finishes the session.
                    if (StopJobCalledManual)
                        return;

                    AddLogEntryToServiceList(((WBusJobHandler) mJobHandler).WBUSServiceCollection.mode48.ReadEol(DatasetConfiguration.CurrentAddressLowHighLowLowByte,DatasetConfiguration.CurrentBlocklength));

                    break;
                case ProtocolServiceType.Error:
                    // Flags are cleared first so the StopJob call below ends in base.StopJob, as
                    // in the SAM callbacks.
                    JobInProgress = false;
                    ServiceList.JobInProgress = false; 

                    OnStartBlockmodeFailed();
                    if (StopJobCalledManual)
                    {
                        StopJob();
                        return;
                    }
                    base.StopJob();
                    break;
            }
        }
    }
}
