using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using Crypto;
using DataAccess.Dongle;
using Xunit;

namespace Foundation.Tests
{
    public class DongleTests
    {
        // Under Mono, WMI (System.Management) is not implemented: SetDongleData fails while it subscribes to the
        // USB plug events, before its own check. The check and the plug/unplug re-check are reached here through
        // the handler those WMI watchers call, with the dongle libraries answered by the stand-ins in stubs/.
        [Fact]
        public void DongleCheckAnswersAbsentAtStartAndOnUsbPlug()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            DongleWrapper.IsApplicationInDongleMode = true;
            Dongle dongle = DongleWrapper.Instance;
            dongle.SetApplicationPath(dir);
            var matrix = new MatrixDongleInformation("user", 1234, "key", new short[] { 1, 2, 3 });
            byte[] standInHash = SHA256.Create().ComputeHash(File.ReadAllBytes(Path.Combine(dir, Environment.Is64BitProcess ? HaspDongle.DllFileName64 : HaspDongle.DllFileName)));
            var hasp = new HaspDongleInformation { ModuleId = 1, RefKey = new byte[4], VerKey = new byte[4], DllHash = standInHash, DllHash64 = standInHash };

            Assert.Throws<NotImplementedException>(() => dongle.SetDongleData(matrix, hasp));
            Assert.False(dongle.IsDongleCurrentPresent);
            Assert.False(dongle.IsHaspDongleCurrentPresent);

            int changes = 0;
            dongle.DongleStateChanged += (s, e) => changes++;
            dongle.AddDongleInformation(matrix);
            typeof(Dongle).GetField("haspDongleInformation", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(dongle, hasp);
            MethodInfo usbStateChanged = typeof(Dongle).GetMethod("UsbStateChanged", BindingFlags.NonPublic | BindingFlags.Instance);
            usbStateChanged.Invoke(dongle, new object[] { null, EventArgs.Empty });
            Assert.False(dongle.IsDongleCurrentPresent);
            Assert.False(dongle.IsHaspDongleCurrentPresent);
            Assert.Equal(0, changes);
        }

        [Fact]
        public void EncryptReportsDongleNotFound()
        {
            byte[] block = { 1, 2, 3, 4, 5, 6, 7, 8 };
            Assert.Equal(CryptoLib.CryptoLibStatus.DongleNichtGefunden, CryptoLib.CryptoLib_Encrypt(block, new byte[16]));
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 }, block);
        }
    }
}
