/*
 * Drives a heater EOL data update over W-BUS and reports each outcome through events. Once
 * CheckWbusVersion runs, a fresh sub job is created. For version 41 or later, that sub job is
 * asked for the identifiers the heater offers, then for the required short names, and the filtered
 * answers go out through IdentifiersReceived. PerformUpdate stores the EOL data and tries to
 * activate SAM. On activation, a memory access block mode job writes the data and SAM is
 * deactivated before success is raised; otherwise a block transfer mode write runs and its finish
 * raises success. The useSam flag selects between these two finish paths.
 */
namespace Protocol.WBUS
{
    #region Includes
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Business.Entities;
    #endregion

    /// <summary>
    /// Updaterjob 
    /// </summary>
    public class WTT_UpdaterJob : DeviceWBus
    {
        #region member variables
        /// <summary>
        /// Set by PerformUpdate and cleared to null once SAM reports deactivated or not activated.
        /// WriteJob_JobFinished uses it only on the path where useSam is true.
        /// </summary>
        ISecurityAccessModeJob samJob;
        MemoryAccessBlockmodeWriteEOLJob mabWriteJob;
        BlockTransferModeWriteEOLJob btmWriteJob;
        /// <summary>
        /// Kept from PerformUpdate because the data set is built later, inside the SAM event
        /// handlers, not at the time of the call.
        /// </summary>
        IList<FileContentTransferObject> eolData;
        /// <summary>
        /// False until SAM activation succeeds. It decides whether a finished write deactivates SAM
        /// first or reports success directly.
        /// </summary>
        bool useSam;
        #endregion

        #region Events

        /// <summary>
        /// Indicates that wrong wbus version was received
        /// </summary>
        public event EventHandler WrongWBUSVersionReceived;

        /// <summary>
        /// Indicates that update has failed
        /// </summary>
        public event EventHandler UpdateHasFailed;
        /// <summary>
        /// Indicates that update has failed
        /// </summary>
        public event EventHandler<Business.Entities.StringEventArgs> UpdateHasFailedNAK;

        /// <summary>
        /// Indicates that update has succeeded
        /// </summary>
        public event EventHandler UpdateSuccess;

        /// <summary>
        /// Indicates that update has made progress
        /// </summary>
        public event EventHandler UpdateProgress;

        /// <summary>
        /// Indicates progress summary count
        /// </summary>
        public event EventHandler<ContainerEventArgs<int>> UpdateProgressCount;

        /// <summary>
        /// Indicates a feedback event
        /// </summary>
        public event EventHandler<StringEventArgs> UpdateFeedback;

        /// <summary>
        /// Indicates that the required identifiers were received
        /// </summary>
        public event EventHandler<ContainerEventArgs<Dictionary<ParaName, LogEntryParameter>>> IdentifiersReceived;
        #endregion

        #region Event Invocations
        /// <summary>
        /// Raises the UpdateHasFailed event
        /// </summary>
        private void OnUpdateHasFailed()
        {
            if (this.UpdateHasFailed != null)
            {
                this.UpdateHasFailed(this, new EventArgs());
            }
        }
        /// <summary>
        /// Raises the UpdateHasFailed event
        /// </summary>
        private void OnUpdateHasFailedNAK(StringEventArgs e)
        {
            if (this.UpdateHasFailedNAK != null)
            {
                this.UpdateHasFailedNAK(this, e);
            }
        }

        /// <summary>
        /// Raises the UpdateSuccess event
        /// </summary>
        private void OnUpdateSuccess()
        {
            if (this.UpdateSuccess != null)
            {
                this.UpdateSuccess(this, new EventArgs());
            }
        }

        /// <summary>
        /// Raises the UpdateProgress event
        /// </summary>
        private void OnUpdateProgress()
        {
            if (this.UpdateProgress != null)
            {
                this.UpdateProgress(this, new EventArgs());
            }
        }
 
        /// <summary>
        /// Raises the UpdateProgressCount event
        /// </summary>
        private void OnUpdateProgressCount(int count)
        {
            if (this.UpdateProgressCount != null)
            {
                this.UpdateProgressCount(this, new IntEventArgs(count));
            }
        }

        /// <summary>
        /// Raises the UpdateFeedback event
        /// </summary>
        private void OnUpdateFeedback(string message)
        {
            if (this.UpdateFeedback != null)
            {
                this.UpdateFeedback(this, new StringEventArgs(message));
            }
        }

        /// <summary>
        /// Raises the WrongWBUSVersionReceived event
        /// </summary>
        private void OnWrongWBUSVersionReceived()
        {
            if (this.WrongWBUSVersionReceived != null)
            {
                this.WrongWBUSVersionReceived(this, new EventArgs());
            }
        }

        #endregion
        #region Public Attributes
        /// <summary>
        /// An array of required identifiers
        /// </summary>
        public readonly ParaName[] RequiredIdentifiersIds = new ParaName[]
        {
            ParaName.WBT_DSPA_DigitalInputName1_HexByte_A_1,
            ParaName.WBT_DSPA_DigitalInputName2_HexByte_A_2,
            ParaName.WBT_DSPA_AnalogInputName1_HexByte_U_1with0_1V,
            ParaName.WBT_DSPA_AnalogInputName2_HexByte_U_2with0_1V,
            ParaName.WBT_DSPA_OutputName1_HexByte_U_1with50mV,
            ParaName.WBT_DSPA_OutputName2_HexByte_U_2with50mV,
            ParaName.WBT_DSPA_Temperature_8Bit_Signed_Subtract_40_degree
        };

        /// <summary>
        /// An array of required identifiers
        /// </summary>
        public readonly ParaName[] RequiredIdentifiers = new ParaName[]
        {
            ParaName.WBT_HardwareFamily,
            ParaName.WBT_HardwareVariant,
            ParaName.WBT_HardwareVersion,
            ParaName.WBT_BootloaderVersion,
            ParaName.WBT_FirmwareFamily,
            ParaName.WBT_FirmwareVariant,
            ParaName.WBT_FirmwareVersion,
        };
        #endregion

        #region Construction

        /// <summary>
        /// Standard constructor
        /// </summary>
        /// <param name="id">ID of the job</param>
        public WTT_UpdaterJob(JobID id)
            : base(id)
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Stops the job
        /// </summary>
        public override void StopJob()
        {
            // The sub job is stopped before the base job, so its communication ends first. A null
            // sub job, as before any version check, is skipped.
            if (this.SubWBusJob != null)
            {
                this.SubWBusJob.StopJob();
            }

            base.StopJob();
        }

        /// <summary>
        /// Executes the job
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            // sending the W-BUS version
            // this method has to start the W-BUS communication
            // if communication is possible this job has to call the methodes:
            // -CheckWbusVersion
            // -SendWBUSVersionHasFailed
            this.SendWBusVersion(false);
        }
        #endregion
        #region private Methods

        /// <summary>
        /// Called when [wbus version checked].
        /// </summary>
        /// <remarks>Because this is an asynchron method it could be require to add code for safe multithreading</remarks>
        protected override void CheckWbusVersion(LogEntry logEntry)
        {
            // Base handling runs first; WBusVersion is read only after it, in the event raised
            // below and in the version gate.
            base.CheckWbusVersion(logEntry);

            // A sub job left from an earlier check is stopped before CreateSubWBUSJob replaces it.
            // Only the new one keeps running and receives the identifier subscriptions.
            if (this.SubWBusJob != null)
            {
                this.SubWBusJob.StopJob();
            }

            this.CreateSubWBUSJob();
            
            // call the DiagnosticLayerChanged event to update on the gui.
            base.OnDiagnosticLayerChanged(this.WBusVersion);

            this.UpdaterWBUSJobWBUSVersionChecked();
        }

        /// <summary>
        /// Call when wbus version has been checked
        /// </summary>
        private void UpdaterWBUSJobWBUSVersionChecked()
        {
            // Versions below 41, for example 40, end here with WrongWBUSVersionReceived and no
            // identifier request. Versions 41 and above go on, and the sub job is then cast to
            // DeviceWBus41.
            if (this.WBusVersion < 41)
            {
                this.OnWrongWBUSVersionReceived();
                return;
            }

            // send identifier services
            DeviceWBus41 wbusJob = (DeviceWBus41)this.SubWBusJob;

            // Subscribed on the new sub job each time a version check runs, since the previous sub
            // job was stopped and replaced.
            wbusJob.IdentifierUpdated += new EventHandler<LogEntryEventArgs>(this.SubWbusJob_IdentiferUpdatedReceived);

            // Second step of the request: once the sub job reports which identifier IDs it has,
            // the short names of RequiredIdentifiersIds are requested. GetParameterShortName
            // throws for an unknown one, and that exception propagates out of this handler into
            // the code raising IdentifierIdsUpdated.
            wbusJob.IdentifierIdsUpdated += (sender, e) =>
            {
                wbusJob.SendIdentifier(IdentifierType.RequestByShortName, false,
                this.RequiredIdentifiersIds.Select(a => this.GetParameterShortName(a)).ToList());
            };

            // First step: ask which identifiers the heater offers. The handler above fires on the
            // answer.
            wbusJob.SendOfferedIdentifier(IdentifierType.RequestByShortName);
        }

        /// <summary>
        /// Gets the name of the parameter short.
        /// </summary>
        /// <param name="paraName">Name of the para.</param>
        /// <returns></returns>
        private string GetParameterShortName(ParaName paraName)
        {
            LogEntryParameter parameter = this.dataProvider.Instance.GetParameter(paraName);

            // A parameter that is missing, or whose short name is blank, stops the whole request
            // with an exception naming the ParaName rather than sending an empty name.
            if (parameter == null || string.IsNullOrWhiteSpace(parameter.ShortName))
            {
                throw new Exception("Missing Identifier: " + paraName.ToString());
            }
            return parameter.ShortName;
        }

        private void SubWbusJob_IdentiferUpdatedReceived(object sender, LogEntryEventArgs e)
        {
            if (this.IdentifiersReceived != null)
            {
                // Keeps only identifier-type parameters listed in RequiredIdentifiers, keyed by
                // ID. ToDictionary throws if one ID appears twice in the answer. The dictionary is
                // built only when a listener is attached.
                var _entries = e.Value.Parameters
                    .Where(a => a.ParameterType == ParameterType.Identifier && this.RequiredIdentifiers.Contains(a.ID))
                    .ToDictionary(a => a.ID, a => a);

                this.IdentifiersReceived(sender, new ContainerEventArgs<
                    Dictionary<ParaName, LogEntryParameter>>(_entries));
            }
        }

        /// <summary>
        /// Job start: Performs the update
        /// </summary>
        public void PerformUpdate(IList<FileContentTransferObject> eolData)
        {
            this.eolData = eolData;
            // Reset so that a previous run's SAM path does not decide how this run finishes.
            this.useSam = false;
            // activate SAM first
            this.samJob = TelegramDataProvider.Instance.AddJob(JobID.SecurityAccessMode) as ISecurityAccessModeJob;
            // All three outcomes are hooked before Activate, since any of them may follow the
            // call.
            this.samJob.SAMActivated += this.SamJob_Activated;
            this.samJob.SAMDeactivated += this.SamJob_Deactivated;
            this.samJob.SAMNotActivated += this.SamJob_NotActivated;
            this.samJob.Activate(string.Empty);
        }

        void SamJob_Activated(object sender, StringEventArgs e)
        {
            this.mabWriteJob = TelegramDataProvider.Instance.AddJob(JobID.MemoryAccessBlockmodeWriteEOL) as MemoryAccessBlockmodeWriteEOLJob;
            // SAM path: the data set is of type SingleDevice, while the block transfer fallback
            // uses KL15LP1 with the same EOL data.
            this.mabWriteJob.DatasetConfiguration = this.GetDatasetConfigurationEOL(BlockmodeType.SingleDevice);
            this.mabWriteJob.JobFinished += this.WriteJob_JobFinished;
            this.mabWriteJob.StartBlockModeFailed += this.WriteJob_StartBlockModeFailed;
            this.mabWriteJob.StartBlockModeFailedNAK += this.WriteJob_StartBlockModeFailed_NAK;
            this.mabWriteJob.StepProgressed += this.WriteJob_StepProgressed;
            this.mabWriteJob.Feedback += this.WriteJob_Feedback;
            // The count is the MaxProgressValue of the write job's data set. It is sent once
            // before that job starts, so listeners can scale the UpdateProgress steps that follow.
            this.OnUpdateProgressCount(this.mabWriteJob.DatasetConfiguration.MaxProgressValue);
            // Set before Execute, so that when the write finishes, WriteJob_JobFinished
            // deactivates SAM. Success is then raised from SamJob_Deactivated instead of at once.
            this.useSam = true;
            this.mabWriteJob.Execute();
        }

        /// <summary>
        /// Unhooking JobFinished on the failing job stops a later finish from that job from
        /// reporting success after failure has been raised.
        /// </summary>
        void WriteJob_StartBlockModeFailed(object sender, StringEventArgs e)
        {
            ((BlockMode)sender).JobFinished -= this.WriteJob_JobFinished;
            this.OnUpdateHasFailed();
        }

        /// <summary>
        /// Same as above, but the NAK variant passes the failing job's event arguments on to
        /// UpdateHasFailedNAK.
        /// </summary>
        void WriteJob_StartBlockModeFailed_NAK(object sender, StringEventArgs e)
        {
            ((BlockMode)sender).JobFinished -= this.WriteJob_JobFinished;
            this.OnUpdateHasFailedNAK(e);
        }

        DataSetConfigurationEOL GetDatasetConfigurationEOL(BlockmodeType type)
        {
            var dataSetConfigurationEOL = new DataSetConfigurationEOL(type);
            // A fresh data set is built on each call from a copy of the stored list, passed with
            // the fixed argument 0xff. It then takes the baud rate from the user's communication
            // settings.
            dataSetConfigurationEOL.AddData(this.eolData.ToList(), 0xff);
            dataSetConfigurationEOL.Baudrate = GlobalDataProvider.Instance.UserSettings.CommunicationSettings.Baudrate;

            return dataSetConfigurationEOL;
        }

        void SamJob_Deactivated(object sender, EventArgs e)
        {
            // All three SAM handlers are removed and the reference dropped, so a later SAM event
            // does not re-enter this job; only then is success raised.
            this.samJob.SAMActivated -= this.SamJob_Activated;
            this.samJob.SAMDeactivated -= this.SamJob_Deactivated;
            this.samJob.SAMNotActivated -= this.SamJob_NotActivated;
            this.samJob = null;
            this.OnUpdateSuccess();
        }

        void SamJob_NotActivated(object sender, EventArgs e)
        {
            this.samJob.SAMActivated -= this.SamJob_Activated;
            this.samJob.SAMDeactivated -= this.SamJob_Deactivated;
            this.samJob.SAMNotActivated -= this.SamJob_NotActivated;
            this.samJob = null;

            // Fallback when SAM cannot be activated: the same EOL data is written with block
            // transfer mode instead. useSam stays false, so this write's finish reports success
            // directly.
            this.btmWriteJob = TelegramDataProvider.Instance.AddJob(JobID.BlockTransferModeWriteEOL) as BlockTransferModeWriteEOLJob;
            this.btmWriteJob.DatasetConfiguration = this.GetDatasetConfigurationEOL(BlockmodeType.KL15LP1);
            this.btmWriteJob.JobFinished += this.WriteJob_JobFinished;
            this.btmWriteJob.StartBlockModeFailed += this.WriteJob_StartBlockModeFailed;
            this.btmWriteJob.StartBlockModeFailedNAK += this.WriteJob_StartBlockModeFailed_NAK;
            this.btmWriteJob.StepProgressed += this.WriteJob_StepProgressed;
            this.btmWriteJob.Feedback += this.WriteJob_Feedback;
            this.OnUpdateProgressCount(this.btmWriteJob.DatasetConfiguration.MaxProgressValue);
            this.btmWriteJob.Execute();
        }

        void WriteJob_JobFinished(object sender, EventArgs e)
        {
            // samJob is still set here on the SAM path, because only SamJob_Deactivated clears it.
            // Success follows from that handler.
            if (this.useSam)
            {
                this.samJob.Deactivate();
            }
            else
            {
                this.OnUpdateSuccess();
            }

        }

        void WriteJob_StepProgressed(object sender, EventArgs e)
        {
            // Each progressed step of either write job is forwarded as one UpdateProgress, and
            // feedback text is forwarded as UpdateFeedback.
            this.OnUpdateProgress();
        }

        void WriteJob_Feedback(object sender, StringEventArgs e)
        {
            this.OnUpdateFeedback(e.Value);
        }
        #endregion
    }
}
