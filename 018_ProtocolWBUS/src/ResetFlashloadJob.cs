/*
 * Resets the flashload of a W-BUS device and, when asked, follows the reset with a read of the
 * W-BUS version and then the device name, raising an event with each result. Execute queues the
 * reset request, and each response is handled by the method registered for its translated service
 * name. On success a handler either queues the next request or raises FlashloadReseted. The order
 * is reset, then version if ReadWbusVersion is set, then name if ReadDeviceName is set, so both
 * flags should be set before Execute.
 */
using System;
using System.Collections.Generic;
using Business.Entities;
using System.Linq;
using System.Linq.Expressions;
using Business.MultiLanguage;
using Protocol.WBUS.Properties;

namespace Protocol.WBUS
{
    public class ResetFlashloadJob : DeviceWBus
    {
        /// <summary>
        /// When true, a successful reset is followed by a version read before anything else.
        /// </summary>
        public bool ReadWbusVersion { get; set; }

        /// <summary>
        /// When true, the device name is read after the reset, or after the version read if that is
        /// also enabled.
        /// </summary>
        public bool ReadDeviceName { get; set; }

        public event EventHandler FlashloadReseted;

        public event EventHandler FlashloadNotReseted;

        public event EventHandler<StringEventArgs> DeviceNameChanged;

        public event EventHandler<IntEventArgs> WbusVersionChanged;

        public ResetFlashloadJob(JobID id)
            : base(id)
        {
            // Maps the translated names of the reset, version-read and device-ID-read services to
            // their handlers; the keys come from Translate.GetRes, so they follow the active
            // language resources.
            var dict = new Dictionary<string, Action<LogEntry>>();
            dict.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Reset), this.CheckReset);
            dict.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_WBusVersion_lesen), CheckWbusVersion);
            dict.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Heizgeraet_Kennung_lesen), this.CheckDeviceName);
            this.Actions = dict;
        }

        private void CheckReset(LogEntry logEntry)
        {
            // Only positive or negative responses act here; any other ProtocolType leaves the job
            // waiting and raises no event.
            if (logEntry.ProtocolType == ProtocolServiceType.PositiveResponse)
            {
                // weiter machen
                if (ReadWbusVersion)
                {
                    this.SendWBusVersion(false);
                }
                else if (ReadDeviceName)
                {
                    SendDeviceName();
                }
                else
                {
                    this.OnReseted();
                }
            }
            else if (logEntry.ProtocolType == ProtocolServiceType.NegativeResponse)
            {
                this.OnNotReseted();
            }
        }

        private void SendDeviceName()
        {
            LogEntry entryToSend = (this.mJobHandler as WBusJobHandler).WBUSServiceCollection.mode51.DeviceName();

            AddLogEntryToServiceList(entryToSend);
        }

        protected override void CheckWbusVersion(LogEntry logEntry)
        {
            // The base handler runs first, and the event below then reports whatever WBusVersion
            // holds after it.
            base.CheckWbusVersion(logEntry);
            if (logEntry.ProtocolType == ProtocolServiceType.PositiveResponse)
            {
                if (WbusVersionChanged != null)
                {
                    WbusVersionChanged(this, new IntEventArgs(this.WBusVersion));
                }

                if (this.ReadDeviceName)
                {
                    this.SendDeviceName();
                }
                else
                {
                    this.OnReseted();
                }
            }
            else
            {
                // Any response that is not positive, negative or otherwise, ends the job without
                // raising either reset event.
                this.StopJob(false);
            }
        }

        protected void CheckDeviceName(LogEntry logEntry)
        {
            if (logEntry.ProtocolType == ProtocolServiceType.PositiveResponse)
            {
                if (this.DeviceNameChanged != null)
                {
                    // The name is the value of the parameter whose short name matches the
                    // translated device-ID parameter name.
                    this.DeviceNameChanged(this, new StringEventArgs(logEntry.Parameters.Find(p => p.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_Heizgeraetekennung)).Value));
                }

                this.OnReseted();
            }

            // StopJob runs for every response, so the job ends after this step whether or not the
            // read succeeded; on failure no event is raised.
            this.StopJob(false);
        }

        private void OnNotReseted()
        {
            if (this.FlashloadNotReseted != null)
            {
                this.FlashloadNotReseted(this, new EventArgs());
            }
        }

        private void OnReseted()
        {
            if (this.FlashloadReseted != null)
            {
                this.FlashloadReseted(this, new EventArgs());
            }
        }

        public override void Execute()
        {
            WBusJobHandler wbusJobHandler = this.mJobHandler as WBusJobHandler;
            // The reset request from the mode42 group starts the chain, and nothing else happens
            // until its response reaches CheckReset.
            LogEntry entry = wbusJobHandler.WBUSServiceCollection.mode42.Reset();
            this.AddLogEntryToServiceList(entry);
        }
    }
}
