/*
 * Drives the flash loader and the memory access blockmode flash and RAM jobs on the simulated
 * heater shared by the "Session" collection. The tests enter the loader and reset back to the
 * application, write and blank-check flash ranges, read flash, and write RAM with and without
 * entering the loader. A final test checks that under SAM the loader is not entered. The heater's
 * loader state persists between tests, so most tests set InFlashLoader before starting. Jobs
 * obtained from the handler are live shared instances, so tests that change a job's flags or
 * handlers undo them in finally.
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
    public class FlashTests
    {
        // a small flash image in Intel-HEX: 40 bytes from 8200h
        private const string Image = ":108200005A61686F767D848B9299A0A7AEB5BCC386\n:10821000CAD1D8DFE6EDF4FB020910171E252C3376\n:088220003A41484F565D646BC2\n:00000001FF\n";

        private readonly Session s;

        public FlashTests(Session session)
        {
            s = session;
        }

        /// <summary>
        /// Gives a block-mode job a security-access job taken from TelegramDataProvider.Instance.
        /// Because of the `as` cast, SAMJob stays null if the returned job is not an
        /// ISecurityAccessModeJob.
        /// </summary>
        private static T WithSAM<T>(T job) where T : BlockMode
        {
            job.SAMJob = TelegramDataProvider.Instance.AddJob(JobID.SecurityAccessModeJob) as ISecurityAccessModeJob;
            return job;
        }

        [Fact]
        public void EntryFlashLoad_JumpsIntoTheLoaderAndReadsVersionAndName()
        {
            // The heater starts outside the loader, so the job itself has to make the jump.
            s.Heater.InFlashLoader = false;
            var entry = (EntryFlashLoadJob)s.Handler.AddJob(JobID.EntryFlashLoad);
            // Both read flags are set so the version and name events are raised.
            entry.ReadWbusVersion = entry.ReadDeviceName = true;
            int version = 0;
            string name = null;
            bool activated = false;
            entry.WbusVersionChanged += (o, e) => version = e.Value;
            entry.DeviceNameChanged += (o, e) => name = e.Value;
            entry.LoaderActivated += (o, e) => activated = true;
            entry.Execute();
            Assert.True(Session.WaitFor(() => activated));
            Assert.True(s.Heater.InFlashLoader);
            // The loader reports version 40, the same number the 4.0 session uses.
            Assert.Equal(40, version);
            Assert.Equal(s.Heater.DeviceName, name.Trim());
        }

        [Fact]
        public void ResetFlashload_ResetsBackToTheApplication()
        {
            // The heater starts in the loader, so the reset has something to leave.
            s.Heater.InFlashLoader = true;
            var reset = (ResetFlashloadJob)s.Handler.AddJob(JobID.ResetFlashloadJob);
            bool reseted = false;
            reset.FlashloadReseted += (o, e) => reseted = true;
            reset.Execute();
            Assert.True(Session.WaitFor(() => reseted));
            Assert.False(s.Heater.InFlashLoader);
        }

        [Fact]
        public void ResetFlashload_ReadingTheDeviceName_ReportsTheResetOnceAfterTheName()
        {
            s.Heater.InFlashLoader = true;
            var reset = (ResetFlashloadJob)s.Handler.AddJob(JobID.ResetFlashloadJob);
            var events = new List<string>();
            // Both handlers append under one lock, so the list records the order in which the
            // events arrive.
            System.EventHandler onReseted = (o, e) => { lock (events) events.Add("reset"); };
            System.EventHandler<StringEventArgs> onName = (o, e) => { lock (events) events.Add("name"); };
            reset.FlashloadReseted += onReseted;
            reset.DeviceNameChanged += onName;
            reset.ReadDeviceName = true;
            try
            {
                reset.Execute();
                // The test waits until the name has arrived and "reset" is the latest event. The
                // exact sequence then proves the reset was reported once and after the name.
                Assert.True(Session.WaitFor(() => { lock (events) return events.Contains("name") && events.Last() == "reset"; }));
                lock (events)
                    Assert.Equal(new[] { "name", "reset" }, events);
            }
            finally
            {
                // AddJob hands back the same live job for the same ID, so the flag and both
                // handlers are undone here to keep them out of later tests.
                reset.ReadDeviceName = false;
                reset.FlashloadReseted -= onReseted;
                reset.DeviceNameChanged -= onName;
            }
        }

        [Fact]
        public void Flash_MemoryAccessBlockmode_ReadsARangeThroughTheLoader()
        {
            // Twenty marker bytes 0x80 to 0x93 fill flash offset 0x300 to 0x313.
            for (int i = 0; i < 20; i++)
                s.Heater.Flash[0x300 + i] = (byte)(0x80 + i);
            // Without AlreadyInBootloaderMode, the job enters the loader itself, reads the range
            // and then resets to the application.
            var read = WithSAM((MemoryAccessBlockmodeReadFlashJob)s.Handler.AddJob(JobID.MemoryAccessBlockmodeReadFlash));
            uint start = s.Heater.FlashStart + 0x300;
            // The end address is inclusive: start + 19 gives 20 bytes.
            read.DatasetConfiguration = new DataSetConfigurationFlash(BlockmodeType.MAB, null) { StartAddress = start, CurrentAddress = start, EndAddress = start + 19 };
            bool loader = false, reseted = false;
            // The loader state is captured at the moment LoaderActivated fires, which proves the
            // loader was entered even though the heater has left it by the end.
            read.LoaderActivated += (o, e) => loader = s.Heater.InFlashLoader;
            read.ApplicationReseted += (o, e) => reseted = true;
            List<FileContentTransferObject> dataset = null;
            read.DatasetReadFinished += (o, e) => dataset = e.Value;
            read.Execute();
            // ApplicationReseted is the event waited for, and by then the dataset has been
            // delivered.
            Assert.True(Session.WaitFor(() => reseted));
            Assert.True(loader);
            Assert.False(s.Heater.InFlashLoader);
            Assert.Equal(s.Heater.Flash.Skip(0x300).Take(20), dataset.OrderBy(d => d.Address).SelectMany(d => d.Data));
        }

        [Fact]
        public void Flash_MemoryAccessBlockmode_WritesAnIntelHexImage()
        {
            // The target is pre-filled with 0x11 so the written image is visible.
            for (int i = 0; i < 40; i++)
                s.Heater.Flash[0x200 + i] = 0x11;
            List<FileContentTransferObject> image = new IntelHexParser().Parse(Image).ToList();
            // The job comes from the BlockmodeJobs factory, and its DatasetConfiguration is
            // adjusted in place.
            MemoryAccessBlockmodeWriteFlashJob write = BlockmodeJobs.GetMemoryAccessBlockmodeWriteFlashJob();
            write.AlreadyInBootloaderMode = true;
            DataSetConfiguration flash = write.DatasetConfiguration;
            flash.ListOfData = image;
            // The start and end are pinned to the image, 0x8200 to 0x8227 inclusive, which is 40
            // bytes.
            flash.StartAddress = flash.MinStartAddress = flash.CurrentAddress = 0x8200;
            flash.EndAddress = flash.MaxEndAddress = 0x8227;
            bool? written = null;
            write.DatasetWriteFinished += (o, e) => written = e.Value;
            write.Execute();
            Assert.True(Session.WaitFor(() => written.HasValue));
            Assert.True(written.Value);
            // Records from 0x8200 on, concatenated, must match flash offset 0x200 onwards.
            Assert.Equal(image.Where(r => r.Address >= 0x8200).SelectMany(r => r.Data), s.Heater.Flash.Skip(0x200).Take(40));
        }

        [Fact]
        public void Flash_BlankCheck_ReportsANonBlankRangeAsNotErased()
        {
            // One zero byte inside 0x400 to 0x43F makes the range non-blank.
            s.Heater.Flash[0x420] = 0x00;
            var check = (MemoryAccessBlockmodeEraseFlashJob)s.Handler.AddJob(JobID.MemoryAccessBlockmodeEraseFlash);
            check.AlreadyInBootloaderMode = true;
            // Only a blank check is run, so the result must be false and the zero byte must
            // survive untouched.
            check.OnlyBlankCheck = true;
            check.DatasetConfiguration = new DataSetConfigurationFlash(BlockmodeType.MAB, null) { StartAddress = s.Heater.FlashStart + 0x400, EndAddress = s.Heater.FlashStart + 0x43F };
            bool? erased = null;
            check.EraseFinished += (o, e) => erased = e.Value;
            check.Execute();
            Assert.True(Session.WaitFor(() => erased.HasValue));
            Assert.False(erased.Value);
            Assert.Equal(0x00, s.Heater.Flash[0x420]);
        }

        [Fact]
        public void RAM_MemoryAccessBlockmode_WritesABlockThroughTheLoader()
        {
            // Twenty bytes 0xC0 to 0xD3 for RAM 0x200 to 0x213, one single-byte record per
            // address.
            byte[] data = Enumerable.Range(0, 20).Select(i => (byte)(0xC0 + i)).ToArray();
            var write = WithSAM((MemoryAccessBlockmodeWriteRAMJob)s.Handler.AddJob(JobID.MemoryAccessBlockmodeWriteRAM));
            write.DatasetConfiguration = new DataSetConfiguration(BlockmodeType.MAB) { StartAddress = 0x200, CurrentAddress = 0x200, EndAddress = 0x213 };
            write.DatasetConfiguration.ListOfData.AddRange(data.Select((b, i) => new FileContentTransferObject { Address = (uint)(0x200 + i), Data = new[] { b } }));
            bool reseted = false;
            write.ApplicationReseted += (o, e) => reseted = true;
            write.Execute();
            // The job finishes by resetting to the application, so the heater must be out of the
            // loader afterwards.
            Assert.True(Session.WaitFor(() => reseted));
            Assert.Equal(data, s.Heater.Ram.Skip(0x200).Take(20));
            Assert.False(s.Heater.InFlashLoader);
        }

        [Fact]
        public void RAM_MemoryAccessBlockmode_AlreadyInTheLoader_WritesTheBlockAndStaysThere()
        {
            byte[] data = Enumerable.Range(0, 20).Select(i => (byte)(0x40 + i)).ToArray();
            // Both the heater and the job start in the loader, and the heater must still be there
            // once the block is written.
            s.Heater.InFlashLoader = true;
            var write = WithSAM((MemoryAccessBlockmodeWriteRAMJob)s.Handler.AddJob(JobID.MemoryAccessBlockmodeWriteRAM));
            write.AlreadyInBootloaderMode = true;
            write.DatasetConfiguration = new DataSetConfiguration(BlockmodeType.MAB) { StartAddress = 0x300, CurrentAddress = 0x300, EndAddress = 0x313 };
            write.DatasetConfiguration.ListOfData.AddRange(data.Select((b, i) => new FileContentTransferObject { Address = (uint)(0x300 + i), Data = new[] { b } }));
            try
            {
                write.Execute();
                // No finish event is subscribed, so the test waits on the heater's RAM contents
                // and the end of block mode instead.
                Assert.True(Session.WaitFor(() => s.Heater.Ram.Skip(0x300).Take(20).SequenceEqual(data) && !s.Heater.InBlockMode));
                Assert.True(s.Heater.InFlashLoader);
            }
            finally
            {
                // The shared job and the heater are returned to their out-of-loader state for
                // later tests.
                write.AlreadyInBootloaderMode = false;
                s.Heater.InFlashLoader = false;
            }
        }

        [Fact]
        public void Flash_MemoryAccessBlockmode_UnderSAMWithoutDongle_TheLoaderIsNotEntered()
        {
            var settings = GlobalDataProvider.Instance.UserSettings.CommunicationSettings;
            s.Heater.InFlashLoader = false;
            // A marker byte at offset 0x200 shows whether any flash was written.
            s.Heater.Flash[0x200] = 0x22;
            MemoryAccessBlockmodeWriteFlashJob write = BlockmodeJobs.GetMemoryAccessBlockmodeWriteFlashJob();
            write.DatasetConfiguration.ListOfData = new IntelHexParser().Parse(Image).ToList();
            bool refused = false;
            write.FlashLoaderNotActivated += (o, e) => refused = true;
            // SAM is switched on just before Execute and off again in finally, so other tests keep
            // running without it.
            settings.IsSAM = true;
            try
            {
                write.Execute();
                Assert.True(Session.WaitFor(() => refused));
            }
            finally
            {
                settings.IsSAM = false;
            }
            // These asserts run after SAM is off: the heater never entered the loader and the
            // marker is unchanged.
            Assert.False(s.Heater.InFlashLoader);
            Assert.Equal(0x22, s.Heater.Flash[0x200]);
        }
    }
}
