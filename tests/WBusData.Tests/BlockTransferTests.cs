/*
 * Drives block transfer mode (BTM) jobs on the simulated heater shared by the "Session"
 * collection, whose test classes do not run in parallel. The EOL test writes a six-byte dataset
 * into the EEPROM across the 0x100 boundary and reads back eight bytes around it. The flash test
 * writes an Intel-HEX image in the loader and reads it back. Each job is started with Execute, the
 * test waits for its finish event, and the heater's memory is compared with the data sent or
 * received.
 */
using System.Collections.Generic;
using System.Linq;
using Business.Entities;
using DataAccess.FileIO.Parser;
using Protocol.WBUS;
using Xunit;

namespace WBusData.Tests
{
    [Collection("Session")]
    public class BlockTransferTests
    {
        private readonly Session s;

        public BlockTransferTests(Session session)
        {
            s = session;
        }

        [Fact]
        public void EOL_BlockTransferMode_WritesAndReadsBackTheDataSetAcrossABank()
        {
            // IsMAB is turned off so that the EOL jobs from BlockmodeJobs run in block transfer
            // mode; BlockmodeTests turns it on for its memory-access run.
            GlobalDataProvider.Instance.UserSettings.CommunicationSettings.IsMAB = false;
            // The heater's EEPROM is swapped for 0x110 zero bytes and restored in finally, so
            // later tests see the original contents.
            byte[] eeprom = s.Heater.Eeprom;
            s.Heater.Eeprom = new byte[0x110];
            try
            {
                // Six bytes at 0xFD fill 0xFD to 0x102 (0xFD + 6 − 1), which crosses the 0x100
                // boundary.
                byte[] data = { 0x11, 0x22, 0x33, 0x44, 0x55, 0x66 };
                IWriteEOL write = BlockmodeJobs.GetWriteEOLJob();
                ((DataSetConfigurationEOL)((BlockMode)write).DatasetConfiguration).AddData(new List<FileContentTransferObject> { new FileContentTransferObject { Address = 0xFD, Data = data } }, 0xFF);
                bool? written = null;
                write.DatasetWriteFinished += (o, e) => written = e.Value;
                write.Execute();
                // The write counts as finished only once the job has reported a result and the
                // heater has left block mode.
                Assert.True(Session.WaitFor(() => written.HasValue && !s.Heater.InBlockMode));
                Assert.Equal(data, s.Heater.Eeprom.Skip(0xFD).Take(6));

                IReadEOL read = BlockmodeJobs.GetReadEOLJob();
                var readJob = (BlockMode)read;
                // The read covers 0xFC to 0x103, eight bytes that enclose the six just written
                // together with their neighbours.
                readJob.DatasetConfiguration = new DataSetConfigurationEOL(BlockmodeType.BTM) { StartAddress = 0xFC, CurrentAddress = 0xFC, EOLSize = 8 };
                int steps = 0;
                readJob.StepProgressed += (o, e) => steps++;
                List<FileContentTransferObject> dataset = null;
                read.DatasetReadFinished += (o, e) => dataset = e.Value;
                read.Execute();
                Assert.True(Session.WaitFor(() => dataset != null));
                Assert.Equal(s.Heater.Eeprom.Skip(0xFC).Take(8), dataset.OrderBy(d => d.Address).SelectMany(d => d.Data));
                // Eight progress steps for eight bytes means one step per byte in this mode.
                Assert.Equal(8, steps);
            }
            finally
            {
                s.Heater.Eeprom = eeprom;
            }
        }

        [Fact]
        public void Flash_BlockTransferMode_WritesAnImageAndReadsItBackAfterTheIdCheckInTheLoader()
        {
            // The image has two 16-byte records at 0x8100 and 0x8110 holding bytes 0 to 31,
            // followed by the end-of-file record.
            List<FileContentTransferObject> image = new IntelHexParser().Parse(
                ":10810000000102030405060708090A0B0C0D0E0FF7\n:10811000101112131415161718191A1B1C1D1E1FE7\n:00000001FF\n").ToList();
            var write = (BlockTransferModeWriteFlashJob)s.Handler.AddJob(JobID.BlockTransferModeWriteFlash);
            // The job is told the heater is already in the loader.
            write.AlreadyInBootloaderMode = true;
            // With BlockLength 16, the inclusive range 0x8100 to 0x811F (32 bytes) is sent in two
            // blocks.
            write.DatasetConfiguration = new DataSetConfigurationFlash(BlockmodeType.BTM, image) { BlockLength = 16, StartAddress = 0x8100, CurrentAddress = 0x8100, EndAddress = 0x811F, ListOfData = image };
            bool? written = null;
            write.DatasetWriteFinished += (o, e) => written = e.Value;
            write.Execute();
            Assert.True(Session.WaitFor(() => written.HasValue));
            Assert.True(written.Value);
            // Address 0x8100 lands at offset 0x100 of the heater's flash array.
            Assert.Equal(Enumerable.Range(0, 32).Select(i => (byte)i), s.Heater.Flash.Skip(0x100).Take(32));

            var read = (BlockTransferModeReadFlashJob)s.Handler.AddJob(JobID.BlockTransferModeReadFlash);
            read.AlreadyInBootloaderMode = true;
            read.DatasetConfiguration = new DataSetConfigurationFlash(BlockmodeType.BTM, null) { BlockLength = 16, StartAddress = 0x8100, CurrentAddress = 0x8100, EndAddress = 0x811F };
            List<FileContentTransferObject> dataset = null;
            read.DatasetReadFinished += (o, e) => dataset = e.Value;
            read.Execute();
            Assert.True(Session.WaitFor(() => dataset != null));
            Assert.Equal(s.Heater.Flash.Skip(0x100).Take(32), dataset.OrderBy(d => d.Address).SelectMany(d => d.Data));
            // The heater appends received requests on its own thread, so the list is locked while
            // it is searched for one starting 0x34 0x07.
            lock (s.Heater.Received)
                Assert.Contains(s.Heater.Received, r => r[0] == 0x34 && r[1] == 0x07);
        }
    }
}
