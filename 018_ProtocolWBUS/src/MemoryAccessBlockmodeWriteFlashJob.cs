/*
 * Writes a dataset into device flash over W-BUS memory-access block mode and reports whether the
 * device confirmed the write as complete. After the loader jump or a direct start, each response
 * handler in Actions queues the next service. The sequence is start block mode, erase the range
 * from MinStartAddress to MaxEndAddress, a timed blank check with retries, block-by-block flash
 * writes, a request-complete query with retries, end block mode, and an application reset.
 * WriteSuccessful is shared between CheckRequestComplete, which sets it, and StopJob, which
 * reports it through DatasetWriteFinished and then clears it. Failures at each stage raise their
 * own error event, and most of them close block mode first.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Timers;
using Business.Entities;
using Business.MultiLanguage;
using Protocol.WBUS.Properties;
using Timer = System.Timers.Timer;

namespace Protocol.WBUS
{
    public class MemoryAccessBlockmodeWriteFlashJob : BlockMode
    {
        /// <summary>
        /// Retry limit shared by the blank check and the request-complete query; with 3, each can
        /// be sent up to four times in all, counting the first attempt.
        /// </summary>
        int maxRetries;
        /// <summary>
        /// Delay in milliseconds between a positive erase and the first blank check.
        /// </summary>
        double checkBlankTimerTimeout;
        /// <summary>
        /// Result reported by DatasetWriteFinished; true only after a "FLASH-Daten komplett" status
        /// and reset to false after each report.
        /// </summary>
        bool WriteSuccessful;
        int requestCompleteRetryCount;
        int blankCheckRetryCount;

        /// <summary>
        /// The job always starts with AlreadyInBootloaderMode false; callers set the property
        /// before Execute to skip the loader jump.
        /// </summary>
        public MemoryAccessBlockmodeWriteFlashJob(JobID id)
        {
            maxRetries = 3;
            checkBlankTimerTimeout = 3000;
            ID = id;

            AlreadyInBootloaderMode = false;
            var tempActions = new Dictionary<string, Action<LogEntry>>();
            tempActions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_MAB_einleiten), CheckStartBlockMode);
            tempActions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_MAB_FLASH_Write), CheckFlashWrite);
            tempActions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_MAB_RequestComplete), CheckRequestComplete);
            tempActions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_MAB_beenden), CheckEndBlockMode);
            tempActions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_MAB_FLASH_BlankCheck), CheckBlankCheck);
            tempActions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_MAB_FLASH_Erase), CheckErase);
            Actions = tempActions;
        }

        public event EventHandler<BoolEventArgs> DatasetWriteFinished;
        public event EventHandler FlashLoaderNotActivated;

        public event EventHandler EndBlockModeError;
        public event EventHandler EraseError;
        public event EventHandler BlankCheckError;
        public event EventHandler StartBlockModeError;
        public event EventHandler FlashWriteError;

        /// <summary>
        /// Called from StopJob, so every stop path that goes through the override reports a result,
        /// false unless the completion status was seen.
        /// </summary>
        private void OnDatasetWriteFinished()
        {
            if (DatasetWriteFinished != null)
            {
                DatasetWriteFinished(this, new BoolEventArgs(WriteSuccessful));
            }
            WriteSuccessful = false;
        }

        private void OnLoaderNotActivated()
        {
            if (FlashLoaderNotActivated != null)
            {
                FlashLoaderNotActivated(this, new EventArgs());
            }
        }

        public bool AlreadyInBootloaderMode { get; set; }

        private void CheckEndBlockMode(LogEntry logEntry)
        {
            switch (logEntry.ProtocolType)
            {
                case ProtocolServiceType.Positive:
                    // Returns to 2400 baud before the reset, because block mode had switched to
                    // the dataset baudrate.
                    OnBaudrateChanged(Baudrate.BR2400, IsOldBlockmode);

                    // Both reset outcomes end in StopJob, which raises DatasetWriteFinished.
                    ApplicationReseted += new EventHandler(MemoryAccessBlockmodeWriteFlashJob_ApplicationReseted);
                    ApplicationNotReseted += new EventHandler(MemoryAccessBlockmodeWriteFlashJob_ApplicationNotReseted);
                    ResetApplication();
                    break;

                case ProtocolServiceType.TimeOut:
                case ProtocolServiceType.ERR:
                    EndBlockModeError?.Invoke(this, new EventArgs());
                    break;
            }
        }

        private void CheckErase(LogEntry logEntry)
        {
            switch (logEntry.ProtocolType)
            {
                case ProtocolServiceType.Positive:

                    // Each erase starts a fresh retry budget for the blank check.
                    blankCheckRetryCount = 0;
                    // Delay needed! otherwise flash check error
                    var checkBlankTimer = new Timer(checkBlankTimerTimeout);
                    // AutoReset false makes this one-shot; System.Timers.Timer raises Elapsed on a
                    // thread-pool thread, so the blank check request is queued from there.
                    checkBlankTimer.Elapsed += new ElapsedEventHandler(CheckBlankTimer_ElapsedEventHandler);
                    checkBlankTimer.AutoReset = false;
                    checkBlankTimer.Start();
                    break;

                case ProtocolServiceType.TimeOut:
                case ProtocolServiceType.ERR:
                    var endBlockMode = ((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode48.EndBlockMode();
                    AddLogEntryToServiceList(endBlockMode);
                    EraseError?.Invoke(this, new EventArgs());

                    break;
            }
        }

        /// <summary>
        /// Checks the whole erased range, not just the first block.
        /// </summary>
        private void CheckBlankTimer_ElapsedEventHandler(object sender, ElapsedEventArgs e)
        {
            var blankCheck = ((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode48.FlashBlankCheck(DatasetConfiguration.MinStartAddress, DatasetConfiguration.MaxEndAddress);
            AddLogEntryToServiceList(blankCheck);
        }

        private void CheckBlankCheck(LogEntry logEntry)
        {
            switch (logEntry.ProtocolType)
            {
                case ProtocolServiceType.Positive:
                    // Only a response with an "Ergebnis" parameter moves the sequence on; without
                    // it the positive case queues nothing.
                    LogEntryParameter resPar = logEntry.Parameters.Find(par => par.ShortName == ("Ergebnis"));
                    if (resPar != null)
                    {
                        if (!resPar.ShortNameValue.Contains("Fehler"))
                        {
                            // The first write uses StartAddress and BlockLength; later writes use
                            // the advancing CurrentAddress and CurrentBlockLengthForWriting in
                            // CheckFlashWrite.
                            var flashWrite = ((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode48.WriteFlash(DatasetConfiguration.StartAddress, DatasetConfiguration.BlockLength, DatasetConfiguration.CurrentDatabytesForWriting);
                            AddLogEntryToServiceList(flashWrite);
                        }
                        else if (blankCheckRetryCount < maxRetries)
                        {
                            blankCheckRetryCount++;
                            var blankCheck = ((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode48.FlashBlankCheck(DatasetConfiguration.MinStartAddress, DatasetConfiguration.MaxEndAddress);
                            AddLogEntryToServiceList(blankCheck);
                        }
                        else
                        {
                            var endBlock = ((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode48.EndBlockMode();
                            AddLogEntryToServiceList(endBlock);
                            BlankCheckError?.Invoke(this, new EventArgs());
                        }
                    }
                    break;
                case ProtocolServiceType.ERR:
                case ProtocolServiceType.TimeOut:
                    var endBlockMode = ((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode48.EndBlockMode();
                    AddLogEntryToServiceList(endBlockMode);
                    BlankCheckError?.Invoke(this, new EventArgs());

                    break;
            }
        }

        private void CheckRequestComplete(LogEntry logEntry)
        {
            switch (logEntry.ProtocolType)
            {
                case ProtocolServiceType.Positive:
                    // The "Status" text decides success; if the parameter is absent,
                    // WriteSuccessful keeps its previous value and block mode is ended anyway.
                    LogEntryParameter resPar = logEntry.Parameters.Find(par => par.ShortName == ("Status"));
                    if (resPar != null)
                    {
                        if (resPar.ShortNameValue.Contains("FLASH-Daten komplett"))
                        {
                            WriteSuccessful = true;
                        }
                        else
                        {
                            WriteSuccessful = false;
                        }
                    }
                    var endBlockMode = ((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode48.EndBlockMode();
                    AddLogEntryToServiceList(endBlockMode);

                    break;
                case ProtocolServiceType.ERR:
                case ProtocolServiceType.TimeOut:
                    // An error or timeout is retried rather than treated as a failed write.
                    RequestComplete(false);
                    break;
            }
        }

        private void RequestComplete(bool startNew)
        {
            // startNew resets the retry count so that each write sequence gets the full three
            // retries.
            if (startNew)
            {
                requestCompleteRetryCount = 0;
                var requestComplete = ((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode48.RequestComplete();
                AddLogEntryToServiceList(requestComplete);
            }
            else
            {
                if (requestCompleteRetryCount < maxRetries)
                {
                    requestCompleteRetryCount++;

                    // Blocks the calling thread for the base-class wait before each retry.
                    Thread.Sleep(WaitcycleForMabComplete);
                    var requestComplete = ((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode48.RequestComplete();
                    AddLogEntryToServiceList(requestComplete);
                }
                else
                {
                    // After the retries run out, block mode is closed without setting
                    // WriteSuccessful, so the result reported later stays false.
                    var endBlockMode = ((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode48.EndBlockMode();
                    AddLogEntryToServiceList(endBlockMode);
                }
            }
        }

        private void MemoryAccessBlockmodeWriteFlashJob_ApplicationNotReseted(object sender, EventArgs e)
        {
            StopJob();
        }

        private void MemoryAccessBlockmodeWriteFlashJob_ApplicationReseted(object sender, EventArgs e)
        {
            StopJob();
        }

        private void CheckFlashWrite(LogEntry logEntry)
        {
            switch (logEntry.ProtocolType)
            {
                case ProtocolServiceType.Positive:
                    if (logEntry.ProtocolType == ProtocolServiceType.Positive)
                    {
                        // Advances to the next block; a CurrentBlockLengthForWriting of zero means
                        // every block has been sent.
                        DatasetConfiguration++;
                        if (DatasetConfiguration.CurrentBlockLengthForWriting == 0)
                        {
                            // The completion query is queued before the configuration is marked
                            // finished.
                            RequestComplete(true);
                            DatasetConfiguration.Finished();
                        }
                        else
                        {
                            var flashWrite = ((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode48.WriteFlash(DatasetConfiguration.CurrentAddress, DatasetConfiguration.CurrentBlockLengthForWriting, DatasetConfiguration.CurrentDatabytesForWriting);
                            AddLogEntryToServiceList(flashWrite);
                        }
                    }
                    break;

                case ProtocolServiceType.ERR:
                case ProtocolServiceType.TimeOut:

                    // Unlike the erase and blank-check failures, this path raises its event
                    // without sending EndBlockMode.
                    FlashWriteError?.Invoke(this, new EventArgs());
                    break;
            }
        }

        private void CheckStartBlockMode(LogEntry logEntry)
        {
            switch (logEntry.ProtocolType)
            {
                case ProtocolServiceType.Positive:
                    // The baudrate switch is reported before the erase request is sent.
                    OnBaudrateChanged(DatasetConfiguration.Baudrate, IsOldBlockmode);
                    var flashErase = ((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode48.FlashErase(DatasetConfiguration.MinStartAddress, DatasetConfiguration.MaxEndAddress);
                    AddLogEntryToServiceList(flashErase);
                    break;

                case ProtocolServiceType.ERR:
                case ProtocolServiceType.TimeOut:
                    
                    // StopJob runs first, so DatasetWriteFinished (false) is raised before
                    // StartBlockModeError.
                    StopJob();
                    StartBlockModeError?.Invoke(this, new EventArgs());
                    break;
            }
        }

        public override void Execute()
        {
            base.Execute();
            if (!AlreadyInBootloaderMode)
            {
                LoaderActivated += new EventHandler(MemoryAccessBlockmodeWriteFlashJob_LoaderActivated);
                LoaderNotActivated += new EventHandler(MemoryAccessBlockmodeWriteFlashJob_LoaderNotActivated);

                JumpToFlashLoader();
            }
            else
            {
                // start block mode by setting baudrate
                LogEntry startBlockMode = ((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode48.StartBlockMode((Baudrate)DatasetConfiguration.Baudrate);
                AddLogEntryToServiceList(startBlockMode);
            }
        }

        private void MemoryAccessBlockmodeWriteFlashJob_LoaderNotActivated(object sender, EventArgs e)
        {
            // Calls base.StopJob rather than the override, so DatasetWriteFinished is not raised
            // here and FlashLoaderNotActivated is raised instead.
            base.StopJob();
            OnLoaderNotActivated();
        }

        private void MemoryAccessBlockmodeWriteFlashJob_LoaderActivated(object sender, EventArgs e)
        {
            LogEntry startBlockMode = ((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode48.StartBlockMode((Baudrate)DatasetConfiguration.Baudrate);
            AddLogEntryToServiceList(startBlockMode);
        }

        /// <summary>
        /// Every stop through this override also publishes the write result and clears
        /// WriteSuccessful.
        /// </summary>
        public override void StopJob()
        {
            base.StopJob();
            OnDatasetWriteFinished();
        }
    }
}
