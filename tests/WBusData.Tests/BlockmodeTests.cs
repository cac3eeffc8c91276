/*
 * Drives memory access blockmode (MAB) jobs on the simulated heater shared by the "Session"
 * collection. The tests write an EOL dataset to the EEPROM and read it back, read a RAM block in
 * the loader, and erase a flash range. Each job reports through a finish event that the test waits
 * for. Afterwards the heater must be out of block mode.
 */
using System.Collections.Generic;
using System.Linq;
using Business.Entities;
using Protocol.WBUS;
using Xunit;

namespace WBusData.Tests
{
    [Collection("Session")]
    public class BlockmodeTests
    {
        private readonly Session s;

        public BlockmodeTests(Session session)
        {
            s = session;
        }

        /// <summary>
        /// The global communication settings that select between the EOL block modes.
        /// </summary>
        private static CommunicationUserSettings Settings
        {
            get { return GlobalDataProvider.Instance.UserSettings.CommunicationSettings; }
        }

        [Fact]
        public void EOL_MemoryAccessBlockmode_WritesAndReadsBackTheDataSet()
        {
            // This is left set after the test; BlockTransferTests sets it back to false itself.
            Settings.IsMAB = true;
            // Forty bytes, each 0xA0 XOR its index (0xA0, 0xA1, …), so any misplaced byte shows.
            byte[] data = Enumerable.Range(0, 40).Select(i => (byte)(0xA0 ^ i)).ToArray();

            IWriteEOL write = BlockmodeJobs.GetWriteEOLJob();
            var writeJob = (BlockMode)write;
            ((DataSetConfigurationEOL)writeJob.DatasetConfiguration).AddData(new List<FileContentTransferObject> { new FileContentTransferObject { Address = 0x10, Data = data } }, 0xFF);
            bool? written = null;
            write.DatasetWriteFinished += (o, e) => written = e.Value;
            write.Execute();
            Assert.True(Session.WaitFor(() => written.HasValue));
            Assert.True(written.Value);
            Assert.Equal(data, s.Heater.Eeprom.Skip(0x10).Take(40));
            Assert.False(s.Heater.InBlockMode);

            IReadEOL read = BlockmodeJobs.GetReadEOLJob();
            var readJob = (BlockMode)read;
            ((DataSetConfigurationEOL)readJob.DatasetConfiguration).EOLSize = 64;
            int steps = 0;
            readJob.StepProgressed += (o, e) => steps++;
            List<FileContentTransferObject> dataset = null;
            read.DatasetReadFinished += (o, e) => dataset = e.Value;
            read.Execute();
            Assert.True(Session.WaitFor(() => dataset != null));
            Assert.Equal(s.Heater.Eeprom.Take(64), dataset.OrderBy(d => d.Address).SelectMany(d => d.Data));
            // The 64 bytes come back in four progress steps, against one step per byte in the
            // block transfer test.
            Assert.Equal(4, steps);
        }

        [Fact]
        public void RAM_MemoryAccessBlockmode_ReadsABlockInTheLoader()
        {
            // Twenty-four marker bytes 0x30 to 0x47 fill RAM 0x118 to 0x12F, the job's inclusive
            // range (0x118 + 23).
            for (int i = 0; i < 24; i++)
                s.Heater.Ram[0x118 + i] = (byte)(0x30 + i);
            var read = (MemoryAccessBlockmodeReadRAMJob)s.Handler.AddJob(JobID.MemoryAccessBlockmodeReadRAM);
            read.AlreadyInBootloaderMode = true;
            read.DatasetConfiguration = new DataSetConfiguration(BlockmodeType.MAB) { StartAddress = 0x118, CurrentAddress = 0x118, EndAddress = 0x12F };
            List<FileContentTransferObject> dataset = null;
            read.DatasetReadFinished += (o, e) => dataset = e.Value;
            read.Execute();
            Assert.True(Session.WaitFor(() => dataset != null));
            Assert.Equal(s.Heater.Ram.Skip(0x118).Take(24), dataset.OrderBy(d => d.Address).SelectMany(d => d.Data));
            Assert.False(s.Heater.InBlockMode);
        }

        [Fact]
        public void Flash_MemoryAccessBlockmode_ErasesAndBlankChecksARangeInTheLoader()
        {
            // The range is first filled with values other than 0xFF, so the erase is visible.
            for (int i = 0; i < 0x40; i++)
                s.Heater.Flash[0x100 + i] = (byte)i;
            var erase = (MemoryAccessBlockmodeEraseFlashJob)s.Handler.AddJob(JobID.MemoryAccessBlockmodeEraseFlash);
            erase.AlreadyInBootloaderMode = true;
            // Job addresses are absolute (FlashStart plus offset), while the heater's flash array
            // is indexed by offset. The range 0x100 to 0x13F inclusive is 0x40 bytes.
            erase.DatasetConfiguration = new DataSetConfigurationFlash(BlockmodeType.MAB, null) { StartAddress = s.Heater.FlashStart + 0x100, EndAddress = s.Heater.FlashStart + 0x13F };
            bool? erased = null;
            erase.EraseFinished += (o, e) => erased = e.Value;
            erase.Execute();
            Assert.True(Session.WaitFor(() => erased.HasValue));
            Assert.True(erased.Value);
            // Every erased byte must read 0xFF.
            Assert.All(s.Heater.Flash.Skip(0x100).Take(0x40), b => Assert.Equal(0xFF, b));
        }
    }
}
