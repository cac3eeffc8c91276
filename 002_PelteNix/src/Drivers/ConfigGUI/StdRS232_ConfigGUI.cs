/*
 * Edits the device code for the standard RS232 driver, which is the fixed prefix followed by the
 * chosen COM port name; the code is rebuilt whenever the port selection changes and is split back
 * into the port picker when a code is assigned.
 */
#region Using

using System;
using System.Windows.Forms;
using PelteNix.Drivers;

#endregion

namespace PelteNix.Drivers.ConfigGUI
{
	/// <summary>
	/// Konfigurations-Steuerelement für den Standard-RS232-Driver
	/// </summary>
	public partial class StdRS232_ConfigGUI : DriverConfigGUI
	{
		#region Konstruktor
		
		public StdRS232_ConfigGUI()
		{
			InitializeComponent();
			this.deviceCodePrefix = "StdRS232:";
			this.text = "Standard-RS232";
			// Until a port is chosen, the device code is the bare prefix "StdRS232:".
			this.DeviceCode_Intern = this.deviceCodePrefix;
		}

		public override void init()
		{
			base.init();

			comPort1.refreshComPorts();
		}
		#endregion

		#region Methoden

		/// <summary>
		/// Übernimmt den Port aus dem Device-Code
		/// </summary>
		/// <param name="deviceCode"></param>
		protected override void setDeviceCode(String deviceCode)
		{
			checkDeviceCodePrefix(deviceCode);
			// Strips the prefix, so "StdRS232:COM3" yields "COM3".
			String dev = deviceCode.Substring(deviceCodePrefix.Length);
			comPort1.ComPortName = dev;
		}
		#endregion

		#region UI-Handler

		private void comPort1_ComPortChanged(object sender, EventArgs e)
		{
			this.DeviceCode_Intern = deviceCodePrefix + comPort1.ComPortName;
		}

		#endregion
	}
}
