/*
 * The host's set-up of the W-BUS jobs as the program joins them, compiled into each W-BUS test
 * project: the translations, the global settings, the heater stand-in on a pseudo-terminal pair, the
 * job handler and the bus layer on the ODX database and the serial driver. The bus layer's ODX system
 * holds its log files for the life of the process, so a test project opens one.
 */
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

namespace Tests
{
    public class WBusHost : IDisposable
    {
        public PtyPair Pty = new PtyPair();
        public readonly WBusHeater Heater;
        public readonly WBusJobHandler Handler;
        public readonly ASAMCommunication Communication;

        public WBusHost()
        {
            SetUp();
            Heater = new WBusHeater(Pty.PortB, new TimingDataList().Find(t => t.Name == DiagnosticDevice.CENTRONIC_CC).Address);
            Handler = new WBusJobHandler();
            Communication = new ASAMCommunication(Handler) { eProtocolType = ProtocolType.WBus };
            Communication.OpenODXDatabase(GlobalDataProvider.Instance.UserSettings.CommunicationSettings.DatabasePath, "StdRS232:" + Pty.PortA);
            Communication.SetTransmissionTimingData(DiagnosticDevice.CENTRONIC_CC);
        }

        /// <summary>the translations and the global settings, as the program sets them up first</summary>
        public static void SetUp()
        {
            Environment.CurrentDirectory = Path.GetTempPath(); // the ODX system's log files
            Translate.SetResource(Resource_ODX_Database.ResourceManager);
            Translate.SetAltResource(Resource_ODX_Translation.ResourceManager);
            Translate.SetCommonResource(Resource_CommonTranslation.ResourceManager);
            Translate.BuildDictionaries("de-DE");
            if (GlobalDataProvider.Instance.UserSettings == null)
                GlobalDataProvider.Instance.UserSettings = new UserSettings();
        }

        /// <summary>a W-BUS session job, run until its initialisation completes or the heater's version is refused</summary>
        public static WTT_WBUSJob RunSession(out bool wrongVersion)
        {
            var job = (WTT_WBUSJob)TelegramDataProvider.Instance.AddJob(JobID.WTT_WBUS);
            var done = new ManualResetEvent(false);
            bool wrong = false;
            job.WrongWBUSVersionReceived += (s, e) => { wrong = true; done.Set(); };
            job.InitComplete += (s, e) => done.Set();
            job.Execute();
            done.WaitOne(60000);
            wrongVersion = wrong;
            return job;
        }

        public void Dispose()
        {
            lock (this)
            {
                if (Pty == null)
                    return;
                Communication.DeactivateCommunication();
                Communication.Dispose();
                Heater.Dispose();
                Pty.Dispose();
                Pty = null;
            }
        }

        public static bool WaitFor(Func<bool> condition, int ms = 30000)
        {
            for (int i = 0; i < ms / 100 && !condition(); i++)
                Thread.Sleep(100);
            return condition();
        }
    }
}
