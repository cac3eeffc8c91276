/*
 * Creates and registers the block-mode EOL read and write jobs and the MAB flash-write job through
 * TelegramDataProvider. The EOL getters choose between the MAB and BTM job variants from the IsMAB
 * communication setting. Each getter gives the job a dataset configuration for the chosen
 * block-mode type, then attaches a security access mode job through AddSAM, so callers receive
 * jobs that are already configured.
 */
using Business.Entities;


namespace Protocol.WBUS
{
    public class BlockmodeJobs
    {
        /// <summary>
        /// Registers a separate SecurityAccessModeJob and stores it on the given job; every getter
        /// calls this last, after the dataset configuration is set.
        /// </summary>
        private static void AddSAM(BlockMode job)
        {
            var secJob = TelegramDataProvider.Instance.AddJob(JobID.SecurityAccessModeJob) as ISecurityAccessModeJob;
            job.SAMJob = secJob;
        }

        public static IWriteEOL GetWriteEOLJob()
        {
            BlockMode job;
            // Only a true IsMAB picks the MemoryAccessBlockmode job; any other value falls to the
            // BlockTransferMode job. The as cast yields null if AddJob returns another type, and
            // the next assignment would then throw.
            if (GlobalDataProvider.Instance.UserSettings.CommunicationSettings.IsMAB == true)
            {
                job = TelegramDataProvider.Instance.AddJob(JobID.MemoryAccessBlockmodeWriteEOLJob) as MemoryAccessBlockmodeWriteEOLJob;
                job.DatasetConfiguration = new DataSetConfigurationEOL(BlockmodeType.MAB);
            }
            else
            {
                job = TelegramDataProvider.Instance.AddJob(JobID.BlockTransferModeWriteEOLJob) as BlockTransferModeWriteEOLJob;
                job.DatasetConfiguration = new DataSetConfigurationEOL(BlockmodeType.BTM);
            }
            AddSAM(job);
            return job as IWriteEOL;
        }

        public static IReadEOL GetReadEOLJob()
        {
            BlockMode job;
            if (GlobalDataProvider.Instance.UserSettings.CommunicationSettings.IsMAB == true)
            {
                job = TelegramDataProvider.Instance.AddJob(JobID.MemoryAccessBlockmodeReadEOLJob) as MemoryAccessBlockmodeReadEOLJob;
                job.DatasetConfiguration = new DataSetConfigurationEOL(BlockmodeType.MAB);
            }
            else
            {
                job = TelegramDataProvider.Instance.AddJob(JobID.BlockTransferModeReadEOLJob) as BlockTransferModeReadEOLJob;
                job.DatasetConfiguration = new DataSetConfigurationEOL(BlockmodeType.BTM);
            }
            AddSAM(job);

            return job as IReadEOL;
        }

        public static MemoryAccessBlockmodeWriteFlashJob GetMemoryAccessBlockmodeWriteFlashJob()
        {
            // Unlike the EOL getters, the flash getter removes the registered flash job before
            // adding it again.
            TelegramDataProvider.Instance.RemoveJob(JobID.MemoryAccessBlockmodeWriteFlashJob);
            var job = TelegramDataProvider.Instance.AddJob(JobID.MemoryAccessBlockmodeWriteFlashJob) as MemoryAccessBlockmodeWriteFlashJob;
            job.DatasetConfiguration = new DataSetConfigurationFlash(BlockmodeType.MAB, null);

            AddSAM(job);
            return job;
        }
    }
}
