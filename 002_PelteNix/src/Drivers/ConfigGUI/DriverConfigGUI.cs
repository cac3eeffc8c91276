#region Using

using System;
using System.Windows.Forms;

#endregion

namespace PelteNix.Drivers.ConfigGUI
{
	/// <summary>
	/// Basis der Konfigurations-Steuerelemente der Driver: liefert den Device-Code ("Prefix:Port")
	/// </summary>
	public class DriverConfigGUI : UserControl
	{
		#region Attribute

		/// <summary>Prefix des Device-Codes (z.B. "StdRS232:")</summary>
		protected String deviceCodePrefix = "";

		/// <summary>Anzeigename des Drivers</summary>
		protected String text = "";

		private String deviceCode = "";

		#endregion

		#region Events

		/// <summary>der Device-Code hat sich geändert</summary>
		public event EventHandler DeviceCodeChanged;

		#endregion

		#region Properties

		/// <summary>der eingestellte Device-Code</summary>
		public String DeviceCode
		{
			get { return deviceCode; }
			set { setDeviceCode(value); }
		}

		/// <summary>Anzeigename des Drivers</summary>
		public String DriverText
		{
			get { return text; }
		}

		/// <summary>setzt den Device-Code aus der Bedienung heraus</summary>
		protected String DeviceCode_Intern
		{
			get { return deviceCode; }
			set
			{
				if (deviceCode != value)
				{
					deviceCode = value;
					if (DeviceCodeChanged != null)
						DeviceCodeChanged(this, EventArgs.Empty);
				}
			}
		}

		#endregion

		#region Methoden

		/// <summary>Initialisiert das Steuerelement vor der Anzeige</summary>
		public virtual void init()
		{
		}

		/// <summary>Übernimmt den Device-Code in die Bedienung</summary>
		protected virtual void setDeviceCode(String deviceCode)
		{
			checkDeviceCodePrefix(deviceCode);
			this.DeviceCode_Intern = deviceCode;
		}

		/// <exception cref="ArgumentException">wenn der Device-Code nicht zu diesem Driver gehört</exception>
		protected void checkDeviceCodePrefix(String deviceCode)
		{
			if (deviceCode == null || !deviceCode.StartsWith(deviceCodePrefix))
				throw new ArgumentException("Der Device-Code \"" + deviceCode + "\" beginnt nicht mit \"" + deviceCodePrefix + "\"");
		}

		public override String ToString()
		{
			return text;
		}

		#endregion
	}
}
