/*
 * Detects a hardware key dongle and reports when it appears or disappears. DongleWrapper hands out
 * one shared Dongle. In dongle mode, SetDongleData registers an expected key, starts two WMI
 * watchers on USB controller device creation and deletion, and runs a first probe. Each probe
 * opens the native API, scans four ports for dongles, reads data with each registered user code
 * and compares it with the expected key. The USB handlers re-probe and raise DongleStateChanged
 * only when the result differs from the stored state, and RemoveEventHander tears the watchers
 * down.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Management;
using System.Timers;

namespace DataAccess.MatrixDongle
{
    /// <summary>
    /// Event data for DongleStateChanged. IsDongle is true when a probe after a USB arrival found a
    /// matching key, and false when a probe after a removal found none.
    /// </summary>
    public class DongleEventArgs : EventArgs
    {
        public bool IsDongle { get; set; }

        public DongleEventArgs(bool isDongle)
        {
            this.IsDongle = isDongle;
        }
    }

    /// <summary>
    /// One expected key. UsercodeValue is passed to the native read, and DongleKeyValue holds the
    /// values that read must return; its length sets how many values are read and compared.
    /// </summary>
    public class DongleInformation
    {
        public string DongleKeyName { get; private set; }

        public short[] DongleKeyValue { get; private set; }

        public string UsercodeName { get; private set; }

        public int UsercodeValue { get; private set; }

        public DongleInformation(string UsercodeName, int UsercodeValue, string DongleKeyName, short[] DongleKeyValue)
        {
            this.DongleKeyName = DongleKeyName;
            this.DongleKeyValue = DongleKeyValue;
            this.UsercodeName = UsercodeName;
            this.UsercodeValue = UsercodeValue;
        }
    }
    /// <summary>
    /// Static access point that creates a single Dongle on the first use of Instance.
    /// </summary>
    public class DongleWrapper
    {
        private static Dongle _dongle;

        public static bool IsApplicationInDongleMode { get; set; }

        private DongleWrapper()
        {
        }

        public static Dongle Instance
        {
            get
            {
                // The mode flag is copied only when the Dongle is created. Setting
                // DongleWrapper.IsApplicationInDongleMode after the first Instance call does not
                // reach the existing object, so it must be set before.
                return _dongle ?? (_dongle = new Dongle { IsApplicationInDongleMode = DongleWrapper.IsApplicationInDongleMode });
            }
        }
    }

    public class Dongle : IMatrixDongle
    {
        #region Variable
        /// <summary>
        /// Last known presence. The USB handlers compare each new probe against it to decide
        /// whether to raise the event.
        /// </summary>
        private bool isDonglePresentAttribute;

        /// <summary>
        /// Receives the data read from a dongle. KeyCompare checks its first DongleKeyValue.Length
        /// entries.
        /// </summary>
        private int[] dataInAttribute = new int[256];

        private short donglePortAttribute;

        /// <summary>
        /// Candidate keys, tried in insertion order for every dongle found.
        /// </summary>
        private List<DongleInformation> dongleInformationListAttribute = new List<DongleInformation>();

        private string dongleKeyAttribute = string.Empty;

        private Hashtable dongleKeyListAttribute = new Hashtable();

        private Timer LPTtimer = new Timer(10000);

        private ManagementEventWatcher managementEventWatcherInsert;

        private ManagementEventWatcher managementEventWatcherRemove;

        private string userCodeKeyAttribute = string.Empty;

        private Hashtable userCodeListAttribute = new Hashtable();
        #endregion
        #region Constructor

        internal Dongle()
        {
        }
        #endregion

        /// <summary>
        /// Does nothing unless this instance's IsApplicationInDongleMode is true. Otherwise it
        /// starts both USB watchers, adds the key and probes once, so IsDongleCurrentPresent is set
        /// without waiting for a USB event; no event is raised for this first result.
        /// </summary>
        public void SetDongleData(DongleInformation dongleInformation)
        {
            if (IsApplicationInDongleMode == false)
            {
                return;
            }

            this.AddInsertUSBHandler();
            this.AddRemoveUSBHandler();
            dongleInformationListAttribute.Add(dongleInformation);

            this.IsDongleCurrentPresent = IsDonglePresent();
        }
        #region IMatrixDongle Members

        public event EventHandler<DongleEventArgs> DongleStateChanged;

        public string DongleKey
        {
            get { return this.dongleKeyAttribute; }
        }

        public bool IsDongleCurrentPresent
        {
            get { return isDonglePresentAttribute; }
            private set { isDonglePresentAttribute = value; }
        }

        public string UserCode
        {
            get { return this.userCodeKeyAttribute; }
        }

        public bool IsApplicationInDongleMode { get; set; }

        #endregion

        /// <summary>
        /// Adds a key without starting watchers or probing. The key takes part from the next probe
        /// on.
        /// </summary>
        public void AddDongleInformation(DongleInformation dongleinformation)
        {
            this.dongleInformationListAttribute.Add(dongleinformation);
        }

        /// <summary>
        /// Watches __InstanceCreationEvent for Win32_USBControllerDevice, polled every 3 seconds,
        /// so any USB arrival triggers USBAdded. A failure while building or starting is swallowed,
        /// and a watcher already built is stopped, which leaves arrivals unwatched.
        /// </summary>
        private void AddInsertUSBHandler()
        {
            ManagementScope managementScope = new ManagementScope(@"root\CIMV2");
            managementScope.Options.EnablePrivileges = true;

            try
            {
                WqlEventQuery eventQuery = new WqlEventQuery();
                eventQuery.EventClassName = "__InstanceCreationEvent";
                eventQuery.WithinInterval = new TimeSpan(0, 0, 3);
                eventQuery.Condition = @"TargetInstance ISA 'Win32_USBControllerdevice'";

                managementEventWatcherInsert = new ManagementEventWatcher(managementScope, eventQuery);
                managementEventWatcherInsert.EventArrived += new EventArrivedEventHandler(this.USBAdded);

                Console.WriteLine("AddInsertUSBHandler");

                managementEventWatcherInsert.Start();
            }
            catch (Exception)
            {
                if (managementEventWatcherInsert != null)
                {
                    managementEventWatcherInsert.Stop();
                }
            }
        }

        /// <summary>
        /// Same as the insert watcher but for __InstanceDeletionEvent, polled every second and
        /// feeding USBRemoved. A failure is written to the console and swallowed.
        /// </summary>
        private void AddRemoveUSBHandler()
        {
            ManagementScope managementScope = new ManagementScope(@"root\CIMV2");
            managementScope.Options.EnablePrivileges = true;

            try
            {
                WqlEventQuery eventQuery = new WqlEventQuery();
                eventQuery.EventClassName = "__InstanceDeletionEvent";
                eventQuery.WithinInterval = new TimeSpan(0, 0, 1);
                eventQuery.Condition = @"TargetInstance ISA 'Win32_USBControllerdevice'";

                managementEventWatcherRemove = new ManagementEventWatcher(managementScope, eventQuery);
                managementEventWatcherRemove.EventArrived += new EventArrivedEventHandler(this.USBRemoved);

                managementEventWatcherRemove.Start();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                if (managementEventWatcherRemove != null)
                {
                    managementEventWatcherRemove.Stop();
                }
            }
        }

        /// <summary>
        /// Returns true as soon as any registered key matches any dongle on the ports 85, 1, 2 and
        /// 3, tried in that order. Example: with keys A and B, port 85 reporting 0 dongles and port
        /// 1 reporting 2, the reads go dongle 1 with A, dongle 1 with B, then dongle 2 with A. If
        /// that last read matches, all three loops stop and the result is true.
        /// </summary>
        private bool IsDonglePresent()
        {
            short index, index1, dnCount;
            bool status = false;

            short response = MatrixDongleAPI.Init_MatrixAPI();
            try
            {
                // A negative init result returns straight out of the try block, so
                // Release_MatrixAPI below is skipped in that case.
                if (response < 0)
                {
                    return false;
                }

                for (index = 0; index <= 3; index++)
                {
                    if (index == 0)
                    {
                        this.donglePortAttribute = 85;
                    }
                    else
                    {
                        this.donglePortAttribute = index;
                    }

                    dnCount = MatrixDongleAPI.Dongle_Count(this.donglePortAttribute);

                    if (dnCount > 0)
                    {
                        for (index1 = 1; index1 <= dnCount; index1++)
                        {
                            foreach (DongleInformation info in this.dongleInformationListAttribute)
                            {
                                // The read fills dataInAttribute from its first element. Only a
                                // positive result counts, and each key is compared right after its
                                // own read.
                                if ((response = MatrixDongleAPI.Dongle_ReadData(info.UsercodeValue, ref dataInAttribute[0], (short)info.DongleKeyValue.Length, index1, donglePortAttribute)) > 0)
                                {
                                    if (KeyCompare(info.DongleKeyValue))
                                    {
                                        status = true;
                                        break;
                                    }
                                }
                            }

                            // This check and the one after the dongle loop carry a match out
                            // through the port loop.
                            if (status == true)
                            {
                                break;
                            }
                        }

                        if (status == true)
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            // Reached after the loops or after an exception, which is swallowed and leaves status
            // at its value so far. This releases the API after every probe whose init succeeded.
            MatrixDongleAPI.Release_MatrixAPI();

            return status;
        }

        /// <summary>
        /// Compares each expected value, widened to int, with dataInAttribute at the same position
        /// and stops at the first difference. Example: key {3, 7} against data starting 3, 7 gives
        /// true, while {3, 8} fails at position 1. An empty key returns true.
        /// </summary>
        private bool KeyCompare(short[] donglekey)
        {
            int index = 0;
            foreach (int keyvalue in donglekey)
            {
                if (keyvalue != this.dataInAttribute[index++])
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Runs on the watcher's thread for any USB arrival. A probe that finds a key raises the
        /// event with true only if the stored state was false, then stores true. A probe that finds
        /// nothing leaves the state unchanged.
        /// </summary>
        private void USBAdded(object sender, EventArgs e)
        {
            if (IsDonglePresent())
            {
                if (DongleStateChanged != null)
                {
                    if (!isDonglePresentAttribute)
                    {
                        DongleStateChanged(this, new DongleEventArgs(true));
                    }
                }

                this.isDonglePresentAttribute = true;
            }
        }

        /// <summary>
        /// Mirror of USBAdded where only a failed probe matters. It raises false only if the stored
        /// state was true, so removing an unrelated device while the dongle stays changes nothing.
        /// </summary>
        private void USBRemoved(object sender, EventArgs e)
        {
            if (!IsDonglePresent())
            {
                if (DongleStateChanged != null)
                {
                    if (isDonglePresentAttribute)
                    {
                        DongleStateChanged(this, new DongleEventArgs(false));
                    }
                }

                this.isDonglePresentAttribute = false;
            }
        }

        /// <summary>
        /// Unsubscribes, stops and disposes whichever watchers were created. The fields keep their
        /// references afterward.
        /// </summary>
        public void RemoveEventHander()
        {
            if (this.managementEventWatcherInsert != null)
            {
                this.managementEventWatcherInsert.EventArrived -= new EventArrivedEventHandler(this.USBAdded);
                this.managementEventWatcherInsert.Stop();
                this.managementEventWatcherInsert.Dispose();
            }

            if (this.managementEventWatcherRemove != null)
            {
                this.managementEventWatcherRemove.EventArrived -= new EventArrivedEventHandler(this.USBRemoved);
                this.managementEventWatcherRemove.Stop();
                this.managementEventWatcherRemove.Dispose();
            }
        }
    }
}
