using System;
using Business.Jobs;
using Business.Entities;

namespace Protocol.WBUS
{
    /// <summary>
    /// Updater job for all WBUS versions 3.1, 3.2, 3.3 and 4.1
    /// </summary>
    public class Updater_WBUSJob : DeviceWBus
    {
        /// <summary>
        /// Init
        /// </summary>
        /// <param name="id"></param>
        public Updater_WBUSJob(JobID id)
            : base(id)
        {
        }

        /// <summary>
        /// Override for stoping communication
        /// </summary>
        public override void StopJob()
        {
            if (this.SubWBusJob != null)
            {
                this.SubWBusJob.StopJob();
            }
            base.StopJob();
        }

        /// <summary>
        /// Execution
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            this.WBUSVersionChecked += new EventHandler<IntEventArgs>(Updater_WBUSJob_WBUSVersionChecked);
            this.SendWBusVersion(false);
        }

        /// <summary>
        /// Subroutine for different WBUS versions
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Updater_WBUSJob_WBUSVersionChecked(object sender, IntEventArgs e)
        {
            this.CreateSubWBUSJob();

            switch (this.WBusVersion)
            {
                case 31:
                {
                    Protocol.WBUS.DeviceWBus31 wBus31 = this.SubWBusJob as Protocol.WBUS.DeviceWBus31;

                    if (wBus31 == null) return;

                    wBus31.SendEOLIdentnumber();
                    wBus31.SendHardSoftwareVersion();
                    wBus31.SendDeviceIdentNumber();
                    wBus31.SendDeviceName(false);

                    // WBUS version is only queried to check for broadcast. So after this communication
                    // even point of Updater WBUS Job should be generated
                    this.WBUSVersionChecked -= new EventHandler<IntEventArgs>(this.Updater_WBUSJob_WBUSVersionChecked);

                    wBus31.SendWBusVersion(false);
                    break;
                }
                case 33:
                {
                    Protocol.WBUS.DeviceWBus33 wBus33 = this.SubWBusJob as Protocol.WBUS.DeviceWBus33;

                    if (wBus33 == null) return;

                    wBus33.SendEOLIdentnumber();
                    wBus33.SendHardSoftwareVersion();
                    wBus33.SendDeviceIdentNumber();
                    wBus33.SendDeviceName(false);

                    // WBUS version is only queried to check for broadcast. So after this communication
                    // even point of Updater WBUS Job should be generated
                    this.WBUSVersionChecked -= new EventHandler<IntEventArgs>(this.Updater_WBUSJob_WBUSVersionChecked);

                    wBus33.SendWBusVersion(false);
                    break;
                }
                case 41:
                {
                    Protocol.WBUS.DeviceWBus41 wBus41 = this.SubWBusJob as Protocol.WBUS.DeviceWBus41;
                    
                    if (wBus41 == null) return;
                    
                    wBus41.SendEOLIdentnumber();
                    wBus41.SendHardSoftwareVersion();
                    wBus41.SendDeviceIdentNumber();
                    wBus41.SendDeviceName(false);
                    wBus41.SendSoftwareIdentnumber();
                    
                    // WBUS version is only queried to check for broadcast. So after this communication
                    // even point of Updater WBUS Job should be generated
                    this.WBUSVersionChecked -= new EventHandler<IntEventArgs>(this.Updater_WBUSJob_WBUSVersionChecked);

                    wBus41.SendWBusVersion(false);
                    break;
                }
            }
        }
    }
}
