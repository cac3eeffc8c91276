using System;
using System.Linq;
using Business.Entities;
using Protocol.WBUS;
using Tests;

namespace WBusJobs.Tests
{
    /// <summary>
    /// The host's set-up with communication started; one for all tests, stopped when the process ends.
    /// </summary>
    public sealed class Heater : WBusHost
    {
        private static Heater instance;

        /// <summary>the set-up, with the telegrams the heater received so far forgotten</summary>
        public static Heater Instance
        {
            get
            {
                if (instance == null)
                    instance = new Heater();
                lock (instance.Heater.Received)
                    instance.Heater.Received.Clear();
                return instance;
            }
        }

        private Heater()
        {
            Communication.ActivateCommunication();
            EventHandler stop = (s, e) => Dispose();
            AppDomain.CurrentDomain.DomainUnload += stop;
            AppDomain.CurrentDomain.ProcessExit += stop;
        }

        public T Job<T>(JobID id) where T : class
        {
            return TelegramDataProvider.Instance.AddJob(id) as T;
        }

        /// <summary>whether the heater received the telegram (data bytes) since Instance was taken</summary>
        public bool Got(params byte[] telegram)
        {
            lock (Heater.Received)
                return Heater.Received.Exists(r => r.SequenceEqual(telegram));
        }
    }
}
