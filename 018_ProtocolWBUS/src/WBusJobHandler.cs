/*
 * Creates and registers the job objects for W-BUS communication. The constructor builds the W-BUS
 * service list and fills the IPCU service list with service, parameter and value names taken from
 * the ODX database resources. AddJob first looks in ListOfCurrentJobs for a matching job and
 * returns it if found. Otherwise it maps the JobID to a concrete job class, links the new job back
 * to this handler, subscribes to its finish, baud rate and diagnostic layer events, and appends it
 * to the list. IDs with no case here are passed on unchanged to the base handler's AddJob.
 */
namespace Protocol.WBUS
{
    using System;

    using Business.Entities;
    using Business.Jobs;
    using Business.MultiLanguage;
    using Protocol.IPCU;

    /// <summary>
    /// JobHandler for W-BUS communication
    /// </summary>
    public class WBusJobHandler : JobHandler
    {
        #region Properties
     
        /// <summary>
        /// Service list of the Class
        /// </summary>
        public ServiceListWBUS WBUSServiceCollection { get; private set; }

        /// <summary>
        /// Service list of the Class
        /// </summary>
        public ServiceListIPCU IPCUServiceCollection { get; private set; }
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public WBusJobHandler()
        {
            // init service list
            this.WBUSServiceCollection = new ServiceListWBUS();
            // The IPCU names are set one by one right after the list is created. Each name is the
            // result of Translate.GetResxNameByValue for the matching Resource_ODX_Database
            // string, looked up once here in the constructor.
            this.IPCUServiceCollection = new ServiceListIPCU();
            this.IPCUServiceCollection.ServiceWakeUp = Translate.GetResxNameByValue(Properties.Resource_ODX_Database.SERVICE_WakeUp);
            this.IPCUServiceCollection.ServiceReadSettings = Translate.GetResxNameByValue(Properties.Resource_ODX_Database.SERVICE_Einstellungen_lesen);
            this.IPCUServiceCollection.ServiceWriteLinSettings = Translate.GetResxNameByValue(Properties.Resource_ODX_Database.SERVICE_Einstellungen_LIN_schreiben);
            this.IPCUServiceCollection.ParFanVoltage = Translate.GetResxNameByValue(Properties.Resource_ODX_Database.PAR_GeblaeseSpannung);
            this.IPCUServiceCollection.ValueLin = Translate.GetResxNameByValue(Properties.Resource_ODX_Database.VALUE_LIN);
            this.IPCUServiceCollection.ValuePwmHigh = Translate.GetResxNameByValue(Properties.Resource_ODX_Database.VALUE_PWM_HighSide);
            this.IPCUServiceCollection.ValuePwmLow = Translate.GetResxNameByValue(Properties.Resource_ODX_Database.VALUE_PWM_LowSide);
            this.IPCUServiceCollection.ServiceWritePWMSettings = Translate.GetResxNameByValue(Properties.Resource_ODX_Database.SERVICE_Einstellungen_PWM_schreiben);
            this.IPCUServiceCollection.ParPwmDutyCycle = Translate.GetResxNameByValue(Properties.Resource_ODX_Database.PAR_PWM_DutyCycle);
            this.IPCUServiceCollection.ParPwmFrequenz = Translate.GetResxNameByValue(Properties.Resource_ODX_Database.PAR_PWM_Frequenz);
            this.IPCUServiceCollection.ParPwmMode = Translate.GetResxNameByValue(Properties.Resource_ODX_Database.PAR_Betriebsmodus);
            this.IPCUServiceCollection.ParPwmVoltage = Translate.GetResxNameByValue(Properties.Resource_ODX_Database.PAR_PWM_Spannung);
        }
        #endregion
        #region Public methods
        /// <summary>
        /// Adds a new job to the joblist
        /// </summary>
        /// <param name="id">ID of the Job</param>
        /// <returns>A reference to the ned job or a reference to already existing job</returns>
        public override AbstractJob AddJob(JobID id)
        {
            // Lookup for reuse: a job whose ID equals the requested one is returned as it is.
            // Repeated requests for the same JobID therefore share one instance and one set of
            // event subscriptions, instead of adding new jobs to the list.
            AbstractJob listResult = this.ListOfCurrentJobs.Find(j => j.ID.Equals(id) || j.GetType().Equals(id.GetType()));

            // we have to look if this job already exists in the list
            if (listResult != null)
            {
                // The log records the reused job's type name, the requested ID, the reused job's
                // JobGUID and the current list length. The list itself is not changed on this
                // path.
                GlobalDataProvider.Instance.AddLogMessage(this, LoggingCategory.JobManagement, string.Format("Job \"{0}\" (GUID: {1}) schon vorhanden. Es wird der Job mit der GUID: {2} verwendet. Anzahl: {3}", listResult.GetType().Name, id, listResult.JobGUID, this.ListOfCurrentJobs.Count));
                return listResult;
            }
            else
            {
                // Each case only constructs the job; the shared wiring after the switch runs for
                // every case that breaks out of it. C# does not allow falling through between
                // cases, so one request never runs two constructors.
                switch (id)
                {
                    case JobID.BlockTransferModeReadEOL:
                        // Block transfer mode and memory access block mode jobs come in read and
                        // write variants, and each JobID here maps to exactly one class.
                        listResult = new BlockTransferModeReadEOLJob(id);
                        break;
                    case JobID.BlockTransferModeReadFlash:
                        listResult = new BlockTransferModeReadFlashJob(id);
                        break;
                    case JobID.BlockTransferModeWriteEOL:
                        listResult = new BlockTransferModeWriteEOLJob(id);
                        break;
                    case JobID.BlockTransferModeWriteFlash:
                        listResult = new BlockTransferModeWriteFlashJob(id);
                        break;
                    case JobID.CO2Calibration:
                        listResult = new CO2CalibrationJob(id);
                        break;
                    case JobID.ComponentTest:
                        listResult = new ComponentTestJob(id);
                        break;
                    // Each numbered DeviceWBus JobID gets its own class up to DeviceWBus43.
                    // DeviceWBus39 is the exception, handled further down with DeviceUniTimer.
                    case JobID.DeviceWBus:
                        listResult = new DeviceWBus(id);
                        break;
                    case JobID.DeviceWBus31:
                        listResult = new DeviceWBus31(id);
                        break;
                    case JobID.DeviceWBus33:
                        listResult = new DeviceWBus33(id);
                        break;
                    case JobID.DeviceWBus35:
                        listResult = new DeviceWBus35(id);
                        break;
                    case JobID.DeviceWBus40:
                        listResult = new DeviceWBus40(id);
                        break;
                    case JobID.DeviceWBus41:
                        listResult = new DeviceWBus41(id);
                        break;
                    case JobID.DeviceWBus42:
                        listResult = new DeviceWBus42(id);
                        break;
                    case JobID.DeviceWBus43:
                        listResult = new DeviceWBus43(id);
                        break;
                    case JobID.EEPROMReadWrite:
                        listResult = new EEPROMReadWriteJob(id);
                        break;
                    case JobID.EntryFlashLoad:
                        listResult = new EntryFlashLoadJob(id);
                        break;
                    case JobID.ErrorJobs:
                        // ErrorJobs is the only case here that passes a second constructor
                        // argument, the literal true.
                        listResult = new ErrorJobs(id, true);
                        break;
                    case JobID.FillpipeJob:
                        listResult = new FillpipeJob(id);
                        break;
                    case JobID.Flasher_WBUS:
                        listResult = new Flasher_WBUSJob(id);
                        break;
                    case JobID.GlowplugCalibration:
                        listResult = new GlowplugCalibrationJob(id);
                        break;
                    case JobID.Identifier:
                        listResult = new IdentifierJob(id);
                        break;


                    case JobID.MemoryAccessBlockmodeEraseFlash:
                        listResult = new MemoryAccessBlockmodeEraseFlashJob(id);
                        break;

                    case JobID.MemoryAccessBlockmodeReadEOL:
                        listResult = new MemoryAccessBlockmodeReadEOLJob(id);
                        break;
                    case JobID.MemoryAccessBlockmodeReadFlash:
                        listResult = new MemoryAccessBlockmodeReadFlashJob(id);
                        break;
                    case JobID.MemoryAccessBlockmodeReadRAM:
                        listResult = new MemoryAccessBlockmodeReadRAMJob(id);
                        break;
                    case JobID.MemoryAccessBlockmodeWriteEOL:
                        listResult = new MemoryAccessBlockmodeWriteEOLJob(id);
                        break;
                    case JobID.MemoryAccessBlockmodeWriteFlash:
                        listResult = new MemoryAccessBlockmodeWriteFlashJob(id);
                        break;
                    case JobID.MemoryAccessBlockmodeWriteRAM:
                        listResult = new MemoryAccessBlockmodeWriteRAMJob(id);
                        break;
                    case JobID.OnOffJob:
                        listResult=new OnOffJob(id);
                        break;
                    case JobID.Player:
                        listResult = new PlayerJob(id);
                        break;
                    case JobID.ReadHistoryData:
                        listResult = new ReadHistoryDataJob(id);
                        break;
                    case JobID.ResetFlashloadJob:
                        listResult = new ResetFlashloadJob(id);
                        break;
                    case JobID.SecurityAccessMode:
                        listResult = new SecurityAccessModeJob(id);
                        break;
                    case JobID.TelegrammFreeInput:
                        listResult = new TelegrammFreeInputJobs(id);
                        break;
                    case JobID.UpdateHeater:
                        // JobID.UpdateHeater is served by WTT_UpdaterJob, whose class name differs
                        // from the JobID, so searching for the ID name alone will not find it.
                        listResult = new WTT_UpdaterJob(id);
                        break;
                    case JobID.Updater_WBUS:
                        listResult = new Updater_WBUSJob(id);
                        break;
                    case JobID.VoltageCalibration:
                        listResult = new VoltageCalibrationJob(id);
                        break;
                    case JobID.VoltageThreshold:
                        listResult = new VoltageThresholdJob(id);
                        break;
                    case JobID.WTT_WBUS:
                        // create new job (session based)
                        listResult = new WTT_WBUSJob(id);
                        break;
                    case JobID.WTT_Telestart:
                        // create new job
                        listResult = new WTT_TelestartJob { ID = id };
                        break;
                    case JobID.DeviceWBus39:
                        // DeviceWBus39 maps to DeviceUniTimer and DeviceWBusIPCU to WTT_IPCUJob,
                        // again with class names unlike their IDs.
                        listResult = new DeviceUniTimer(id);
                        break;
                    case JobID.DeviceWBusIPCU:
                        listResult = new WTT_IPCUJob(id);
                        break;
                    case JobID.HeaterTestRun:
                        listResult = new HeaterTestRun(id);
                        break;

                    default:
                        // Any JobID without a case here is handed to the base handler and its
                        // result returned at once. The wiring, list insertion and logging below do
                        // not run in this method for such IDs.
                        return base.AddJob(id);
                }
                #region invariant operations

                // Back-reference so the job can reach the handler that created it. It is set
                // before the job is listed or used.
                listResult.mJobHandler = this;
                // check new job for events        
                listResult.JobFinished += this.JobJobFinished;
                listResult.BaudrateChanged += this.JobBaudrateChanged;
                listResult.DiagnosticLayerChanged += this.JobDiagnosticLayerChanged;
                // Adding the job to the list is what makes later AddJob calls with the same ID
                // return this instance instead of building another.
                this.ListOfCurrentJobs.Add(listResult);

                // Logs the type name, the ID and the list length, which now includes the new job:
                // a list that was empty before the call logs a count of 1.
                GlobalDataProvider.Instance.AddLogMessage(this, LoggingCategory.JobManagement, string.Format("Job \"{0}\" (GUID: {1}) hinzugefügt.Anzahl: {2}", listResult.GetType().Name, listResult.ID, this.ListOfCurrentJobs.Count));
                #endregion invariant operations
            }
            // Reached only for newly built jobs; the reuse path and the base path return earlier.
            return listResult;
        }

        #endregion

    }
}
