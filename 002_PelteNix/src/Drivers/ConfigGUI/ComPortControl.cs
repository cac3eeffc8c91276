#region Using

using System;
using System.IO.Ports;
using System.Windows.Forms;

#endregion

namespace PelteNix.Drivers.ConfigGUI
{
	/// <summary>
	/// Auswahl eines COM-Ports (Liste der vorhandenen Ports, auch frei eingebbar)
	/// </summary>
	public class ComPortControl : UserControl
	{
		private ComboBox cb_comPort;

		/// <summary>der gewählte Port hat sich geändert</summary>
		public event EventHandler ComPortChanged;

		public ComPortControl()
		{
			this.cb_comPort = new ComboBox();
			this.cb_comPort.Dock = DockStyle.Fill;
			this.cb_comPort.Name = "cb_comPort";
			this.cb_comPort.TextChanged += new EventHandler(this.cb_comPort_TextChanged);
			this.Controls.Add(this.cb_comPort);
			this.Name = "ComPortControl";
			this.Size = new System.Drawing.Size(200, 21);
		}

		/// <summary>Name des gewählten Ports (z.B. "COM1")</summary>
		public String ComPortName
		{
			get { return cb_comPort.Text; }
			set { cb_comPort.Text = value; }
		}

		/// <summary>liest die vorhandenen Ports neu ein</summary>
		public void refreshComPorts()
		{
			String current = cb_comPort.Text;
			cb_comPort.Items.Clear();
			foreach (String port in SerialPort.GetPortNames())
				cb_comPort.Items.Add(port);
			cb_comPort.Text = current;
		}

		private void cb_comPort_TextChanged(object sender, EventArgs e)
		{
			if (ComPortChanged != null)
				ComPortChanged(this, EventArgs.Empty);
		}
	}
}
