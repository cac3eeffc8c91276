using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;

using DataAccess.Dongle;
using System.Security.Cryptography;

namespace DataAccess.Dongle
{
    public class Dongle : IMatrixDongle{

        #region Class implementation

        internal Dongle()
        { 
            applicationPath = string.Empty;
        }

        /// <summary>
        /// Initialize the Haspdongle and Matrixdongle
        /// </summary>
        /// <param name="dongleInformation">The matrixdongle information.</param>
        /// <param name="haspDongleInformation">The haspdongle information.</param>
        public void SetDongleData(MatrixDongleInformation dongleInformation,HaspDongleInformation haspDongleInformation)
        {           
            AddInsertUSBHandler();//subscribe to the usb-insert eventhandler
            AddRemoveUSBHandler();//subscribe to the usb-remove eventhandler  

            if (IsApplicationInDongleMode)
            {
                dongleInformationListAttribute.Add(dongleInformation); //add the dongle keys that are required for this client.
                isMatrixDonglePresent = IsMatrixDonglePresent(); // check if a matrix dongle is present            
            }

            this.haspDongleInformation = haspDongleInformation;//copy reference
            isHaspDonglePresent = IsHaspDonglePresent();//check if a hasp dongle is present
        }

        /// <summary>
        /// Occurs when the state of a dongle changed.
        /// </summary>
        public event EventHandler<DongleEventArgs> DongleStateChanged;//dongle state changed eventhandler
        #endregion

        #region Class declarations
        /// <summary>
        /// Gets or sets the application path.
        /// </summary>
        /// <value>
        /// The application path.
        /// </value>
        public string applicationPath { get; set; }

        short donglePortAttribute;//holds the portnumber that the dongle is connected to.
        int[] dataInAttribute = new int[256];//holds the data that is stored inside the dongle.

        bool isMatrixDonglePresent;//Current state of the matrix usb or parallel dongle.
        ManagementEventWatcher managementEventWatcherInsert = null;//usb eventwatcher on system level, subscribes to events also when out of focus.
        ManagementEventWatcher managementEventWatcherRemove = null;//subscribe to usb-remove events.
        List<MatrixDongleInformation> dongleInformationListAttribute = new List<MatrixDongleInformation>();//holds the dongle keys used by this client.
        
        string dongleKeyAttribute = string.Empty;//holds dongle keys stored inside the dongle for this client
        Hashtable dongleKeyListAttribute = new Hashtable();//table containing all dongle keys stored inside the dongle.
        string userCodeKeyAttribute = string.Empty;//holds the user code used by this client.
        Hashtable userCodeListAttribute = new Hashtable();//table containing all user codes.

        HaspDongleInformation haspDongleInformation;//holds the recognition of all hasp dongles possesed by this client.
        bool isHaspDonglePresent;//Current state of the hasp usb dongle.
        #endregion 

        #region Properties
        /// <summary>
        /// Returns all the dongle keys stored in the dongle
        /// </summary>
        /// <returns>A string representing all dongle keys</returns>
        public string DongleKey
        {
            get { return dongleKeyAttribute; }
        }

        /// <summary>
        /// Indicates is a valid dongle is present
        /// </summary>
        public bool IsDongleCurrentPresent
        {
            get { return isMatrixDonglePresent; }
            private set { isMatrixDonglePresent = value;}
        }

        /// <summary>
        /// Indicates is a valid dongle is present
        /// </summary>
        public bool IsHaspDongleCurrentPresent
        {
            get { return isHaspDonglePresent; }
            private set { isHaspDonglePresent = value; }
        }

        /// <summary>
        /// Returns the usercode present inside the dongle
        /// </summary>
        /// <returns>A string representing all user codes</returns>
        public string UserCode
        {
            get { return userCodeKeyAttribute; }
        }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is application in dongle mode.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is application in dongle mode; otherwise, <c>false</c>.
        /// </value>
        public bool IsApplicationInDongleMode { get; set;}
        #endregion

        #region Methods

        /// <summary>
        /// Add recognition of a Matrix Dongle that user can use this client.
        /// </summary>
        /// <param name="dongleinformation"></param>
        public void AddDongleInformation(MatrixDongleInformation dongleinformation)
        {
            dongleInformationListAttribute.Add(dongleinformation);
        }

        /// <summary>
        /// Add Insert usb handler so we know if a usb device inserted.
        /// </summary>
        /// <returns></returns>
        private void AddInsertUSBHandler() {

            WqlEventQuery query;
            ManagementScope scope = new ManagementScope("root\\CIMV2");
            scope.Options.EnablePrivileges = true;

            try
            {
                query = new WqlEventQuery();
                query.EventClassName = "__InstanceCreationEvent";
                query.WithinInterval = new TimeSpan(0, 0, 3);
                query.Condition = @"TargetInstance ISA 'Win32_USBControllerdevice'";
                managementEventWatcherInsert = new ManagementEventWatcher(scope, query);
                managementEventWatcherInsert.EventArrived += new EventArrivedEventHandler(UsbStateChanged);//Handler that is called when an usb device is plugged in
                Console.WriteLine("AddInsertUSBHandler");
                managementEventWatcherInsert.Start();
            }
            catch (Exception)
            {
                if (managementEventWatcherInsert != null)
                {
                    managementEventWatcherInsert.Stop();
                }
                throw;
            }
        }

        /// <summary>
        /// Add Remove USB Handler
        /// </summary>
        /// <returns></returns>
        private void AddRemoveUSBHandler()
        {
            WqlEventQuery query;
            ManagementScope scope = new ManagementScope("root\\CIMV2");
            scope.Options.EnablePrivileges = true;
            try
            {
                query = new WqlEventQuery();
                query.EventClassName = "__InstanceDeletionEvent";
                query.WithinInterval = new TimeSpan(0, 0, 1);
                query.Condition = @"TargetInstance ISA 'Win32_USBControllerdevice'";
                managementEventWatcherRemove = new ManagementEventWatcher(scope, query);
                managementEventWatcherRemove.EventArrived += new EventArrivedEventHandler(UsbStateChanged);//Handler that is called when an usb device is removed
                


                managementEventWatcherRemove.Start();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                if (managementEventWatcherRemove != null)
                {
                    managementEventWatcherRemove.Stop();
                }
                throw;
            }
        }


        private bool IsHaspDonglePresent()
        {
            if (haspDongleInformation != null)
            {
                using (FileStream fs = File.OpenRead(
                    Path.Combine(applicationPath, Environment.Is64BitProcess ?
                    HaspDongle.DllFileName64 : HaspDongle.DllFileName)))
                {
                    SHA256CryptoServiceProvider hash =
                        new SHA256CryptoServiceProvider();
                    byte[] hash2 = hash.ComputeHash(fs);
                    if (!hash2.SequenceEqual(
                        Environment.Is64BitProcess ?
                        haspDongleInformation.DllHash64 : haspDongleInformation.DllHash
                        ))
                        return false;
                    IntPtr refKeyPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(haspDongleInformation.RefKey.Length);
                    System.Runtime.InteropServices.Marshal.Copy(haspDongleInformation.RefKey, 0, refKeyPtr,
                                                                haspDongleInformation.RefKey.Length);
                    IntPtr verKeyPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(haspDongleInformation.VerKey.Length);
                    System.Runtime.InteropServices.Marshal.Copy(haspDongleInformation.VerKey, 0, verKeyPtr,
                                                                haspDongleInformation.VerKey.Length);
                    bool success = HaspDongle.Open(haspDongleInformation.ModuleId, refKeyPtr, verKeyPtr);

                    System.Runtime.InteropServices.Marshal.FreeHGlobal(refKeyPtr);
                    System.Runtime.InteropServices.Marshal.FreeHGlobal(verKeyPtr);
                    HaspDongle.Close();
                    return success;
                }
            }
            return false;
        }

        /// <summary>
        /// Checks if a matrix usb or parallel dongle is connected.
        /// </summary>
        /// <returns></returns>
        private bool IsMatrixDonglePresent()
        {
            if (IsApplicationInDongleMode)
            {
                short dongleCount, dongleNumber;
                bool isDongleFound = false;
                short bResult = MatrixDongleAPI.Init_MatrixAPI();                

                try
                {
                    if (bResult < 0)
                        return false;

                    for (short port = 0; port <= 3; port++)
                    {
                        if (port == 0)
                            donglePortAttribute = 85;
                        else
                            donglePortAttribute = port;

                        dongleCount = MatrixDongleAPI.Dongle_Count(donglePortAttribute);
                        if (dongleCount > 0)
                        {
                            for (dongleNumber = 1; dongleNumber <= dongleCount; dongleNumber++)
                            {
                                foreach (MatrixDongleInformation info in dongleInformationListAttribute)
                                {
                                    if ((bResult = MatrixDongleAPI.Dongle_ReadData(info.UsercodeValue, ref dataInAttribute[0], (Int16)info.DongleKeyValue.Length, dongleNumber, donglePortAttribute)) > 0)
                                    {
                                        if (KeyCompare(info.DongleKeyValue))
                                        {
                                            isDongleFound = true;
                                            break;
                                        }
                                    }
                                }
                                if (isDongleFound) break; //step out of the dongle loop
                            }
                            if (isDongleFound) break; //step out of the port loop
                        }
                    }
                }
                finally
                {
                    MatrixDongleAPI.Release_MatrixAPI();
                }

                return isDongleFound;

            }

        return false;
        }

        private bool KeyCompare(short[] donglekey)
        {
            int temp = 0;
            foreach (var key in donglekey)
            {
                if (key != dataInAttribute[temp++])
                    return false;
            }

            return true;
        }
        #endregion

        #region EventHandlers
        
        private void UsbStateChanged(object sender, EventArgs e)
        {
            bool bIsHaspDonglePresent = IsHaspDonglePresent();
            bool bIsMatrixDonglePresent=IsMatrixDonglePresent();
            if (bIsHaspDonglePresent != isHaspDonglePresent
                || bIsMatrixDonglePresent != isMatrixDonglePresent)
            { // the dongle state changed
                // trigger the dongle state changed event
                if (this.DongleStateChanged != null)
                    this.DongleStateChanged(this, new DongleEventArgs(bIsMatrixDonglePresent, bIsHaspDonglePresent));
                   
            }
            isMatrixDonglePresent = bIsMatrixDonglePresent;
            isHaspDonglePresent = bIsHaspDonglePresent;
        }

        public void RemoveEventHander()
        {
            if (managementEventWatcherInsert != null)
            {
                managementEventWatcherInsert.EventArrived -= new EventArrivedEventHandler(UsbStateChanged);//remove
                managementEventWatcherInsert.Stop();
                managementEventWatcherInsert.Dispose();
            }

            if (managementEventWatcherRemove != null)
            {
                managementEventWatcherRemove.EventArrived -= new EventArrivedEventHandler(UsbStateChanged);//remove
                managementEventWatcherRemove.Stop();
                managementEventWatcherRemove.Dispose();
            }
        }
        #endregion

        public void SetApplicationPath(string value)
        {
            applicationPath = value;
        }
    }

}
