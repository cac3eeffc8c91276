/*
 * Holds the parameters for talking to the vehicle over the diagnostic line: baud rate, device
 * address, repeat count, echo handling, the selected RS232 or USB device code, the source and
 * target nibbles with their candidate lists, and the display option. The constructor seeds working
 * defaults. The Baudrate and DeviceAddress getters substitute a default whenever their backing
 * value is zero. DatabasePath is not stored; it is rebuilt on every read from the application path
 * held by GlobalDataProvider, so it follows the install location.
 */
#region include needed namespaces

using System;
using System.Collections.Generic;
using Business.Entities;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using PelteNix;

#endregion include needed namespaces

namespace Business.Entities
{
    /// <summary>
    /// Contains the configuration for the communication to the vehicle:
    /// - Baudrate         (relevant for USB-SCI using GPT40 or CG110)
    /// - Catalog          (Driver B)
    /// - Device Address   (Protocol Partner Address)
    /// - Service Device   (Diagnostic Line)
    /// </summary>
	[Serializable]
	public class CommunicationUserSettings
    {
        #region Members
        /// <summary>
        /// Name of the diagnostic layer. The constructor copies it into DiagLayer, which can be
        /// changed afterwards.
        /// </summary>
        private const string DiagnosticLayer = "WBUS_4_2";
        /// <summary>
        /// File name of the ODX database, joined to the application path in DatabasePath.
        /// </summary>
        private const string ODXDatabase = "WBus.odx-d";

        private Business.Entities.Baudrate _baudrate = Business.Entities.Baudrate.BR_19200;
        private Business.Entities.DeviceAddress _deviceAddress = Business.Entities.DeviceAddress.ADR_4;
        /// <summary>
        /// Repeat count returned by GlobalRepeatings; it is 2 unless set.
        /// </summary>
        private int globalRepeatings = 2;
        #endregion Members
		

		public CommunicationUserSettings()
		{
            this.DiagLayer					= DiagnosticLayer;
            this.SelectedDeviceCodeRS232    = String.Empty;
            this.SelectedDeviceCodeUSB      = String.Empty;
            // The active device code defaults to the first serial port, while the RS232-specific
            // and USB-specific codes start empty.
            this.SelectedDeviceCode			= "StdRS232:COM1";
            this.SourceNibble               = 0xf;
            this.TargetNibble               = 0x4;
            this.DisplayOption              = eDisplayOption.All;

            // The first entry of each candidate list equals the single default nibble set above:
            // 0xf for the source and 0x4 for the target.
            this.SourceNibbles  = new List<byte>();
            this.SourceNibbles.Add(0xf);
            this.SourceNibbles.Add(0x3);

            this.TargetNibbles = new List<byte>();
            this.TargetNibbles.Add(0x4);
            this.TargetNibbles.Add(0x3);
		}


        #region Properties
		/// <summary>
		/// Parameter for communication.
		/// </summary>
        public Business.Entities.Baudrate Baudrate
        {
            get
            {
                // A zero enum value, such as one set explicitly or read from stored settings,
                // reads back as BR_19200. Any other value is returned unchanged.
                return ((_baudrate == 0) ? Business.Entities.Baudrate.BR_19200 : _baudrate);
            }
            set
            {
                _baudrate = value;
            }
        }

        /// <summary>
        /// Parameter for communication.
        /// </summary>
        public Business.Entities.DeviceAddress DeviceAddress
        {
            get
            {
                // The same zero fallback as Baudrate, here to ADR_4.
                return ((_deviceAddress == 0) ? Business.Entities.DeviceAddress.ADR_4 : _deviceAddress);
            }
            set
            {
                _deviceAddress = value;
            }
        }

        /// <summary>
        /// Parameter for communication.
        /// </summary>
        public int GlobalRepeatings
        {
            get
            {
                return globalRepeatings;
            }
            set
            {
                globalRepeatings = value;
            }
        }

        /// <summary>
        /// Parameter for communication.
        /// </summary>
        public bool IsEchoSendingActive { get; set; }

        /// <summary>
        /// Determines the full path to the ODX-based <see cref="Database">Database</see> 
        /// containing diagnostic services. 
        /// </summary>
        /// <value>
        /// A <code>string</code> containing a valid Windows path_name, path to the
        /// ODX-based database.
        /// </value>
        /// <remarks>
        /// Notice, property does not check whether the current path or path_name 
        /// is a valid Windows pathname. 
        /// </remarks>
        public string DatabasePath
        {
            get
            {
                // With an application path of C:\Tool this yields C:\Tool\ODXDatenbank\WBus.odx-d.
                // There is no setter, so the value cannot be stored or overridden.
                return System.IO.Path.Combine(GlobalDataProvider.Instance.ApplicationPath, "ODXDatenbank", ODXDatabase);
            }
        }
        public string DiagLayer { get; set; }
        public string SelectedDeviceCodeUSB{ get; set; }
        public string SelectedDeviceCodeRS232{ get; set; }
        public string SelectedDeviceCode{ get; set; }
        public byte TargetNibble { get; set; }
        public byte SourceNibble { get; set; } 
        public eDisplayOption DisplayOption { get; set; } 
        public bool IsSAM { get; set; }
        public bool IsMAB { get; set; }
        public List<byte> TargetNibbles { get; set; }
        public List<byte> SourceNibbles { get; set; } 
        #endregion Properties
    }
}
