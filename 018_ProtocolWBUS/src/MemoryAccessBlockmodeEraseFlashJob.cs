/*
 * Erases a flash address range in block mode and reports whether a blank check of that range
 * passed. Execute either jumps to the flash loader and waits for LoaderActivated, or starts block
 * mode at once when already in the bootloader. Each later request is queued by the handler
 * registered in Actions for the previous response. The chain runs: start block mode, erase or
 * blank check only, blank check with retries, end block mode, then EraseFinished. An application
 * reset follows when the job entered the loader itself; otherwise StopJob is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Business.Entities;
using Business.MultiLanguage;
using Protocol.WBUS.Properties;
using Protocol.IPCU;

namespace Protocol.WBUS
{
    public class MemoryAccessBlockmodeEraseFlashJob : BlockMode
    {
        public bool AlreadyInBootloaderMode { get; set; }
        public bool OnlyBlankCheck { get; set; }

        /// <summary>
        /// Set only when a blank check result lacks "Fehler"; OnEraseFinished reads it and clears
        /// it.
        /// </summary>
        private bool EraseSuccessful;
        /// <summary>
        /// Counts repeated blank checks after failing results and is compared against
        /// maxBlankCheckRetries in CheckBlankCheck.
        /// </summary>
        private uint blankCheckRetries;
        private const uint maxBlankCheckRetries = 10;

        /// <summary>
        /// Chains to the main constructor with no dataset and the bootloader flag false, so Execute
        /// jumps to the flash loader unless AlreadyInBootloaderMode is set later.
        /// </summary>
        public MemoryAccessBlockmodeEraseFlashJob(JobID id)
            : this(null, false)
        {
            ID = id;
        }

        /// <summary>
        /// Gemeinsame Blockmodedaten mit allen erben von diesem Job
        /// </summary>
        /// <param name="dataset">Blockmodedaten die im jeweiligen Job ausgeführt werden sollen</param>
        /// <param name="alreadyInBootloader">Information darüber, ob SGBD bereits im Bootloader sitzt oder aus dem HX-Mode gelockt</param>
        public MemoryAccessBlockmodeEraseFlashJob(DataSetConfiguration dataset, bool alreadyInBootloader)
            : base(dataset)
        {
            IsOldBlockmode = false;
            OnlyBlankCheck = false;
            AlreadyInBootloaderMode = alreadyInBootloader;

            // The keys are the translated service names of the start, end, blank-check and erase
            // requests, each paired with the handler for that service's responses.
            var actions = new Dictionary<string, Action<LogEntry>>
                              {
                                  {Translate.GetRes(() => Resource_ODX_Database.SERVICE_MAB_einleiten), CheckStartBlockMode},
                                  {Translate.GetRes(() => Resource_ODX_Database.SERVICE_MAB_beenden), CheckEndBlockMode},
                                  {Translate.GetRes(() => Resource_ODX_Database.SERVICE_MAB_FLASH_BlankCheck), CheckBlankCheck},
                                  {Translate.GetRes(() => Resource_ODX_Database.SERVICE_MAB_FLASH_Erase), CheckErase},
                              };

            Actions = actions;
        }

        public event EventHandler<BoolEventArgs> EraseFinished;

        /// <summary>
        /// Raises EraseFinished with the current result, then clears EraseSuccessful so a later run
        /// starts from false.
        /// </summary>
        private void OnEraseFinished()
        {
            if(EraseFinished != null)
            {
                EraseFinished(this, new BoolEventArgs(EraseSuccessful));
            }

            EraseSuccessful = false;
        }

        private void CheckErase(LogEntry logEntry)
        {
            switch (logEntry.ProtocolType)
            {
                case ProtocolServiceType.Flash_Erase:
                    // An acknowledged erase is followed by a blank check of the same StartAddress
                    // to EndAddress range.
                    AddLogEntryToServiceList(((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode48.FlashBlankCheck(DatasetConfiguration.StartAddress, DatasetConfiguration.EndAddress));
                    break;
                case ProtocolServiceType.Flash_erased:
                // Erase completion or an error skips the blank check and closes block mode without
                // setting EraseSuccessful.
                case ProtocolServiceType.Error:
                    AddLogEntryToServiceList(((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode48.EndBlockMode());
                    break;
            }
        }

        private void CheckBlankCheck(LogEntry logEntry)
        {
            switch (logEntry.ProtocolType)
            {
                case ProtocolServiceType.Flash_BlankCheck:
                    // Without an Ergebnis parameter, nothing is queued here.
                    var par = logEntry.Parameters.Find(p => p.ShortName == "Ergebnis");
                    if(par != null)
                    {
                        // A result containing "Fehler" is retried while the counter is below 10.
                        // With retries at 0 through 9 a new blank check is sent, so there are at
                        // most 10 repeats. The eleventh failure falls through and ends block mode
                        // with EraseSuccessful false.
                        if (par.ShortNameValue.Contains("Fehler") && blankCheckRetries < maxBlankCheckRetries )
                        {
                            AddLogEntryToServiceList(((WBusJobHandler) mJobHandler).WBUSServiceCollection.mode48.FlashBlankCheck(DatasetConfiguration.StartAddress,DatasetConfiguration.EndAddress));
                            blankCheckRetries++;
                            break;
                        }

                        if(!par.ShortNameValue.Contains("Fehler"))
                            EraseSuccessful = true;

                        AddLogEntryToServiceList(((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode48.EndBlockMode());
                    }
                    break;
                // These types end block mode without changing EraseSuccessful.
                case ProtocolServiceType.FlashBlankCheck_OK:
                case ProtocolServiceType.Error:
                    AddLogEntryToServiceList(((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode48.EndBlockMode());
                    break;
            }
        }

        private void CheckStartBlockMode(LogEntry logEntry)
        {
            switch (logEntry.ProtocolType)
                {
                    case ProtocolServiceType.BlockmodeStart:
                        // The link switches to the dataset baud rate once block mode is confirmed,
                        // before the erase or blank check request is queued.
                        OnBaudrateChanged(DatasetConfiguration.Baudrate, IsOldBlockmode);
                        // OnlyBlankCheck skips erasing, and CheckBlankCheck then decides
                        // EraseSuccessful from the blank check result alone.
                        if (OnlyBlankCheck)
                            AddLogEntryToServiceList(((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode48.FlashBlankCheck(DatasetConfiguration.StartAddress, DatasetConfiguration.EndAddress));
                        else
                            AddLogEntryToServiceList(((WBusJobHandler) mJobHandler).WBUSServiceCollection.mode48.FlashErase(DatasetConfiguration.StartAddress, DatasetConfiguration.EndAddress));
                        break;
                    // A failed block mode start stops the job without raising EraseFinished.
                    case ProtocolServiceType.Error:
                        StopJob();
                        break;
                }
        }

        public void CheckEndBlockMode(LogEntry logEntry)
        {
            // Any response type other than BlockmodeEnd is ignored here.
            if(logEntry.ProtocolType != ProtocolServiceType.BlockmodeEnd)
                return;

            // The link returns to 2400 baud before the result is reported, because block mode has
            // ended.
            OnBaudrateChanged(Baudrate.b2400,IsOldBlockmode);
            OnEraseFinished();
            // A job that jumped into the loader itself resets the application and stops on either
            // reset outcome. A job started in the bootloader stops at once.
            if (!AlreadyInBootloaderMode)
            {
                ApplicationReseted += MemoryAccessBlockmodeEraseFlashJob_ApplicationReseted;
                ApplicationNotReseted += MemoryAccessBlockmodeEraseFlashJob_ApplicationNotReseted;
                ResetApplication();
            }
            else
                StopJob();
        }

        public override void Execute()
        {
            base.Execute();

            // Handlers are subscribed before JumpToFlashLoader so its outcome events reach them;
            // LoaderActivated then queues StartBlockMode.
            if (!AlreadyInBootloaderMode)
            {
                LoaderActivated += MemoryAccessBlockmodeEraseFlashJob_LoaderActivated;
                LoaderNotActivated += MemoryAccessBlockmodeEraseFlashJob_LoaderNotActivated;
                JumpToFlashLoader();
            }
            else
                AddLogEntryToServiceList(((WBusJobHandler) mJobHandler).WBUSServiceCollection.mode48.StartBlockMode(DatasetConfiguration.Baudrate));
        }

        void MemoryAccessBlockmodeEraseFlashJob_LoaderNotActivated(object sender, EventArgs e)
        {
            StopJob();
        }

        void MemoryAccessBlockmodeEraseFlashJob_LoaderActivated(object sender, EventArgs e)
        {
            AddLogEntryToServiceList(((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode48.StartBlockMode(DatasetConfiguration.Baudrate));
        }

        void MemoryAccessBlockmodeEraseFlashJob_ApplicationNotReseted(object sender, EventArgs e)
        {
            StopJob();
        }

        void MemoryAccessBlockmodeEraseFlashJob_ApplicationReseted(object sender, EventArgs e)
        {
            StopJob();
        }
    }
}
