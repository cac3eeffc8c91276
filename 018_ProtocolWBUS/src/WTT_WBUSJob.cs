/*
 * Runs W-BUS initialization for a device. Execute sends the version request, and CheckWbusVersion
 * then creates the sub job, reports the diagnostic layer and, unless the request came from a user
 * action, starts the init sequence. Versions below 40 are rejected through
 * WrongWBUSVersionReceived; versions of 40 and higher queue identifier, coding, calibration,
 * checksum and error services on a DeviceWBus40 or DeviceWBus41 sub job. Sub job events are passed
 * on through this job's own events, and the InitializationSucceeded flag, set on InitComplete,
 * stops protocol errors from being passed on.
 */
using System;
using Business.Entities;
using Business.MultiLanguage;

namespace Protocol.WBUS
{
    public class WTT_WBUSJob : DeviceWBus
    {
        public event EventHandler WrongWBUSVersionReceived;
        public event EventHandler<BoolEventArgs> VoltageThresholdNotSupported;
        public event EventHandler<BoolEventArgs> VoltageThresholdSupported;
        public event EventHandler<StringEventArgs> ProtocolErrorOnInitReceived;

        public WTT_WBUSJob(JobID id)
            : base(id)
        {
        }

        public WTT_WBUSJob()
        {
        }

        protected override void CheckWbusVersion(LogEntry logEntry)
        {
            base.CheckWbusVersion(logEntry);
            CreateSubWBUSJob();
            OnDiagnosticLayerChanged(WBusVersion);
            mJobHandler.LastServiceForInit = Translate.GetRes(() => Properties.Resource_ODX_Database.SERVICE_Status_Betriebsdaten_lesen);
            // A version request made by the user only updates the version and the sub job; the
            // init sequence runs only for other send intervals.
            if (logEntry.SendIntervall == ServiceSendIntervall.UserAction)
            {
                return;
            }
            WTT_WBUSJob_WBUSVersionChecked();
        }

        private void WTT_WBUSJob_WBUSVersionChecked()
        {
            // Versions below 40 get no init services, only the WrongWBUSVersionReceived event.
            if (WBusVersion < 40)
            {
                OnWrongWBUSVersionReceived(this, new EventArgs());
                return;
            }

            switch (WBusVersion)
            {
                case 40:
                    // For version 40 the services are queued only if the sub job really is a
                    // DeviceWBus40.
                    var wbusV40 = SubWBusJob as DeviceWBus40;
                    mJobHandler.LastServiceForInit = Translate.GetRes(() => Properties.Resource_ODX_Database.SERVICE_Status_Betriebsdaten_lesen);
                    mJobHandler.LastServiceForInitCount = 2;

                    if (wbusV40 != null)
                    {
                        wbusV40.VoltageThresholdNotSupported += wbusJob_VoltageThresholdNotSupported;
                        wbusV40.VoltageThresholdSupported += wbusJob_VoltageThresholdSupported;
                        wbusV40.ProtocolErrorReceived += WbusJob_ProtocolErrorReceived;
                        wbusV40.InitComplete += WbusJob_InitComplete;

                        // Version 40 queues the offered device identifier before the tester
                        // identifier.
                        wbusV40.SendOfferedIdentifier(IdentifierType.Tester);
                        wbusV40.SendOfferedIdentifier(IdentifierType.Device);
                        wbusV40.SendIdentifier(IdentifierType.Tester);
                        wbusV40.SendDeviceCoding();
                        wbusV40.SendVoltageCalibration();
                        wbusV40.SendCO2Calibration();
                        wbusV40.SendEOLChecksumData();
                        wbusV40.SendReadError(true);
                        wbusV40.SendIdentifier(IdentifierType.Device, true); // muss letzter WBUS-Service im Init-Vorgang sein
                    }

                    break;
                default:
                    // Every version above 40 is handled as DeviceWBus41.
                    var wbusV41 = SubWBusJob as DeviceWBus41;
                    mJobHandler.LastServiceForInit = Translate.GetRes(() => Properties.Resource_ODX_Database.SERVICE_Status_Betriebsdaten_lesen);
                    mJobHandler.LastServiceForInitCount = 2;

                    wbusV41.VoltageThresholdNotSupported += wbusJob_VoltageThresholdNotSupported;
                    wbusV41.VoltageThresholdSupported += wbusJob_VoltageThresholdSupported;
                    wbusV41.ProtocolErrorReceived += WbusJob_ProtocolErrorReceived;
                    wbusV41.InitComplete += WbusJob_InitComplete;

                    // Here the tester identifier is sent before the offered device identifier, and
                    // component test unit calibration is added.
                    wbusV41.SendOfferedIdentifier(IdentifierType.Tester);
                    wbusV41.SendIdentifier(IdentifierType.Tester);
                    wbusV41.SendOfferedIdentifier(IdentifierType.Device);
                    wbusV41.SendDeviceCoding();
                    wbusV41.SendVoltageCalibration();
                    wbusV41.SendCO2Calibration();
                    wbusV41.SendEOLChecksumData();
                    wbusV41.SendComponentTestUnitCalibration();
                    wbusV41.SendReadError(true);
                    wbusV41.SendIdentifier(IdentifierType.Device, true); // muss letzter WBUS-Service im Init-Vorgang sein
                    break;
            }
        }

        private void WbusJob_InitComplete(object sender, EventArgs e)
        {
            // From this point on, protocol errors are no longer passed on as init errors.
            InitializationSucceeded = true;
        }

        private void WbusJob_ProtocolErrorReceived(object sender, StringEventArgs e)
        {
            // Errors that arrive after the sub job reported InitComplete are dropped; only errors
            // during init reach ProtocolErrorOnInitReceived.
            if (InitializationSucceeded)
            {
                return;
            }
            if (ProtocolErrorOnInitReceived != null)
            {
                ProtocolErrorOnInitReceived(sender, e);
            }      
        }

        private void wbusJob_VoltageThresholdNotSupported(object sender, BoolEventArgs e)
        {
            if (VoltageThresholdNotSupported != null)
            {
                VoltageThresholdNotSupported(sender, e);
            }
        }

        private void wbusJob_VoltageThresholdSupported(object sender, BoolEventArgs e)
        {
            if (VoltageThresholdSupported != null)
            {
                VoltageThresholdSupported(sender, e);
            }
        }

        private void OnWrongWBUSVersionReceived(object sender, EventArgs e)
        {
            if (WrongWBUSVersionReceived != null)
            {
                WrongWBUSVersionReceived(sender, e);
            }
        }

        public override void StopJob()
        {
            if (SubWBusJob != null)
            {
                // The sub job is stopped before this job; it stays null until CreateSubWBUSJob has
                // run.
                SubWBusJob.StopJob();
            }
            base.StopJob();
        }

        public override void Execute()
        {
            base.Execute();
            // The version request is sent only after base setup; all further initialization
            // depends on the version handled in CheckWbusVersion.
            SendWBusVersion();
        }
    }
}
