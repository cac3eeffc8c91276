using System;
using System.IO;
using System.Threading;
using Business.Entities;
using Business.MultiLanguage;
using Business.MultiLanguage.Properties;
using DataAccess.ASAMCommunication.Service;
using Protocol.WBUS;
using Protocol.WBUS.Properties;
using Stubs.Peer;

namespace WBusData.Tests
{
    /// <summary>
    /// The W-BUS jobs as the host joins them: job handler, bus layer, ODX database, serial driver and
    /// the heater stand-in on a pseudo-terminal pair, opened once for the tests that share it.
    /// </summary>
    public sealed class Session : IDisposable
    {

        public readonly PtyPair Pty = new PtyPair();
        public readonly WBusHeater Heater;
        public readonly WBusJobHandler Handler;
        public readonly ASAMCommunication Communication;
        public readonly WTT_WBUSJob WBus;

        public Session()
        {
            Environment.CurrentDirectory = Path.GetTempPath(); // the ODX system's log files
            Translate.SetResource(Resource_ODX_Database.ResourceManager);
            Translate.SetAltResource(Resource_ODX_Translation.ResourceManager);
            Translate.SetCommonResource(Resource_CommonTranslation.ResourceManager);
            Translate.BuildDictionaries("de-DE");
            if (GlobalDataProvider.Instance.UserSettings == null)
                GlobalDataProvider.Instance.UserSettings = new UserSettings();
            Heater = new WBusHeater(Pty.PortB, new TimingDataList().Find(t => t.Name == DiagnosticDevice.CENTRONIC_CC).Address);
            Handler = new WBusJobHandler();
            Communication = new ASAMCommunication(Handler) { eProtocolType = ProtocolType.WBus };
            Communication.OpenODXDatabase(GlobalDataProvider.Instance.UserSettings.CommunicationSettings.DatabasePath, "StdRS232:" + Pty.PortA);
            Communication.SetTransmissionTimingData(DiagnosticDevice.CENTRONIC_CC);
            Communication.ActivateCommunication();
            WBus = (WTT_WBUSJob)TelegramDataProvider.Instance.AddJob(JobID.WTT_WBUS);
            var done = new ManualResetEvent(false);
            WBus.InitComplete += (s, e) => done.Set();
            WBus.Execute();
            done.WaitOne(60000);
        }

        public void Dispose()
        {
            Communication.DeactivateCommunication();
            Communication.Dispose();
            Heater.Dispose();
            Pty.Dispose();
        }

        public static bool WaitFor(Func<bool> condition, int ms = 30000)
        {
            for (int i = 0; i < ms / 100 && !condition(); i++)
                Thread.Sleep(100);
            return condition();
        }
    }
}
