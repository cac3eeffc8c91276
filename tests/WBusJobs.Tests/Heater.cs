using System;
using System.Linq;
using System.Threading;
using Business.Entities;
using Business.MultiLanguage;
using Business.MultiLanguage.Properties;
using DataAccess.ASAMCommunication.Service;
using Protocol.WBUS;
using Protocol.WBUS.Properties;
using Stubs.Peer;

namespace WBusJobs.Tests
{
    /// <summary>
    /// The host's set-up for the jobs: job handler, bus layer on the ODX database and the serial
    /// driver, with the heater stand-in on a pseudo-terminal pair; communication started. One for
    /// all tests: the bus layer's log files stay open for the life of the process.
    /// </summary>
    public sealed class Heater
    {
        private static Heater instance;

        /// <summary>the set-up, with the telegrams the heater received so far forgotten</summary>
        public static Heater Instance
        {
            get
            {
                if (instance == null)
                    instance = new Heater();
                lock (instance.Device.Received)
                    instance.Device.Received.Clear();
                return instance;
            }
        }

        public PtyPair Pty = new PtyPair();
        public readonly WBusHeater Device;
        public readonly WBusJobHandler Handler;
        public readonly ASAMCommunication Communication;

        static Heater()
        {
            Translate.SetResource(Resource_ODX_Database.ResourceManager);
            Translate.SetAltResource(Resource_ODX_Translation.ResourceManager);
            Translate.SetCommonResource(Resource_CommonTranslation.ResourceManager);
            Translate.BuildDictionaries("de-DE");
            if (GlobalDataProvider.Instance.UserSettings == null)
                GlobalDataProvider.Instance.UserSettings = new UserSettings();
        }

        private Heater()
        {
            Device = new WBusHeater(Pty.PortB, new TimingDataList().Find(t => t.Name == DiagnosticDevice.CENTRONIC_CC).Address);
            Handler = new WBusJobHandler();
            Communication = new ASAMCommunication(Handler) { eProtocolType = ProtocolType.WBus };
            Communication.OpenODXDatabase(GlobalDataProvider.Instance.UserSettings.CommunicationSettings.DatabasePath, "StdRS232:" + Pty.PortA);
            Communication.SetTransmissionTimingData(DiagnosticDevice.CENTRONIC_CC);
            Communication.ActivateCommunication();
            EventHandler stop = (s, e) => Stop();
            AppDomain.CurrentDomain.DomainUnload += stop;
            AppDomain.CurrentDomain.ProcessExit += stop;
        }

        private void Stop()
        {
            lock (this)
            {
                if (Device == null || Pty == null)
                    return;
                Communication.DeactivateCommunication();
                Communication.Dispose();
                Device.Dispose();
                Pty.Dispose();
                Pty = null;
            }
        }

        public T Job<T>(JobID id) where T : class
        {
            return TelegramDataProvider.Instance.AddJob(id) as T;
        }

        /// <summary>whether the heater received the telegram (data bytes) since Instance was taken</summary>
        public bool Got(params byte[] telegram)
        {
            lock (Device.Received)
                return Device.Received.Exists(r => r.SequenceEqual(telegram));
        }

        public static bool WaitFor(Func<bool> condition, int ms = 15000)
        {
            for (int i = 0; i < ms / 100 && !condition(); i++)
                Thread.Sleep(100);
            return condition();
        }
    }
}
