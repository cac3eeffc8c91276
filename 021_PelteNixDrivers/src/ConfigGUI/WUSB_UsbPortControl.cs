/*
 * Lets the user pick a connected diagnostic adapter from a combo box or type a number, and keeps
 * the chosen value in one field. Opening the list or pressing the button rebuilds the items from
 * WUSB_Driver.GetConnectedDeviceInfos. Every text change, whether typed or caused by the property
 * setter, is parsed in the TextChanged handler, which alone writes the field and raises
 * UsbPortOrSerialNoChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PelteNix.Drivers;

namespace PelteNix.Drivers.ConfigGUI {
	/// <summary>
	/// Listet gefundene WUSB-Diagnose-Adapter (erkannt an ihrer USB-Port-Nummer oder
	/// Seriennummer) in einer Combobox auf und ermöglicht das Manuelle Eingeben einer Port-Nummer oder Seriennummer.
	/// </summary>
	public class WUSB_UsbPortControl : UserControl {

		/// <summary>
		/// Holds the last valid value, so invalid text leaves it unchanged.
		/// </summary>
		private ulong usbPortOrSerialNo = 0;

		private IContainer components = null;
		private Button btn_refresh;
		private Label label1;
		private ComboBox cb_deviceUsbPorts;
		private ToolTip toolTip1;
		private ErrorProvider errorProvider1;


		/// <summary>
		/// Die USB-Port-Nummer oder Geräte-Seriennummer, die unter &quot;USB-Port-Nr / Serien-Nr.&quot; ausgewählt wurde.
		/// </summary>
		public ulong UsbPortOrSerialNo {
			get { return usbPortOrSerialNo;  }
			set {
				// The setter only selects an item or writes text, and relies on the resulting
				// TextChanged to update the field.
				setUsbPortOrSerialNo(value);
			}
		}


		public WUSB_UsbPortControl() {
			InitializeComponent();
		}


		/// <summary>
		/// Sucht erneut nach angeschlossenen WUSB-Diagnose-Adaptern.
		/// </summary>
		public void refreshDeviceInfos() {
			// Clearing drops all earlier items, so the list shows only devices found by this call.
			cb_deviceUsbPorts.Items.Clear();
			foreach (WUSB_Driver.DeviceConnectionInfo deviceInfo in WUSB_Driver.GetConnectedDeviceInfos()) {
				cb_deviceUsbPorts.Items.Add(new PortListItem(deviceInfo));
			}
		}


		private void btn_refresh_Click(object sender, EventArgs e) {
			refreshDeviceInfos();
		}


		private void cb_deviceUsbPorts_DropDown(object sender, EventArgs e) {
			refreshDeviceInfos();
		}


		private void cb_deviceUsbPorts_TextChanged(object sender, EventArgs e) {
			var oldValue = usbPortOrSerialNo;
			ulong newValue = 0;
			bool newValueValid = false;

			// A picked list item always yields its serial number, even when the value was set as a
			// port number.
			if (cb_deviceUsbPorts.SelectedIndex >= 0) {
				newValue = ((PortListItem) cb_deviceUsbPorts.SelectedItem).deviceSerialNo;
				newValueValid = true;
			} else {
				var s = cb_deviceUsbPorts.Text.Trim();
				try {
					// Typed text must fit a 32-bit unsigned number: " 7 " gives 7, while "abc" or
					// "-1" throws, is caught and leaves the input invalid.
					newValue = Convert.ToUInt32(s);
					newValueValid = true;
				} catch (Exception) {
				}
			}

			if (newValueValid) {
				this.usbPortOrSerialNo = newValue;
				errorProvider1.SetError(cb_deviceUsbPorts, "");
			} else {
				errorProvider1.SetError(cb_deviceUsbPorts, "Ungültige USB-Port-Nummer oder Geräte-Seriennummer");
			}

			// Invalid input never changes the field, so the event fires only for a valid,
			// different value.
			if (oldValue != this.usbPortOrSerialNo) {
				if (UsbPortOrSerialNoChanged != null) {
					UsbPortOrSerialNoChanged(this, new EventArgs());
				}
			}
		}


		private void setUsbPortOrSerialNo(ulong usbPortOrSerialNo) {
			// Decides whether the value is compared with each item's port number or its serial
			// number.
			bool isPortNo = WUSBTools.UsbPortOrSerialNoIsUsbPortNo(usbPortOrSerialNo);
			foreach (var g in cb_deviceUsbPorts.Items) {
				var portInfo = (PortListItem) g;
				if (isPortNo) {
					if (portInfo.usbPortNo == usbPortOrSerialNo) {
						cb_deviceUsbPorts.SelectedItem = g;
						return;
					}
				} else {
					if (portInfo.deviceSerialNo == usbPortOrSerialNo) {
						cb_deviceUsbPorts.SelectedItem = g;
						return;
					}
				}
			}
			// No item matches, so the number is shown as text and parsed by the TextChanged
			// handler.
			cb_deviceUsbPorts.Text = "" + usbPortOrSerialNo;
		}


		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		private void InitializeComponent() {
			this.components = new Container();
			this.btn_refresh = new Button();
			this.label1 = new Label();
			this.cb_deviceUsbPorts = new ComboBox();
			this.toolTip1 = new ToolTip(this.components);
			this.errorProvider1 = new ErrorProvider(this.components);
			((ISupportInitialize) (this.errorProvider1)).BeginInit();
			this.SuspendLayout();
			// 
			// btn_refresh
			// 
			this.btn_refresh.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Right)));
			this.btn_refresh.Location = new Point(229, 0);
			this.btn_refresh.Margin = new Padding(0, 3, 3, 3);
			this.btn_refresh.Name = "btn_refresh";
			this.btn_refresh.Size = new Size(21, 21);
			this.btn_refresh.TabIndex = 2;
			this.btn_refresh.Text = "R";
			this.toolTip1.SetToolTip(this.btn_refresh, "Erneut nach Melsatia-Diagnose-Adaptern (USB) suchen");
			this.btn_refresh.UseVisualStyleBackColor = true;
			this.btn_refresh.Click += new EventHandler(this.btn_refresh_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new Point(0, 3);
			this.label1.Name = "label1";
			this.label1.Size = new Size(120, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "USB-Port-Nr / Serien-Nr";
			// 
			// cb_deviceUsbPorts
			// 
			this.cb_deviceUsbPorts.Anchor = ((AnchorStyles) (((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.cb_deviceUsbPorts.FormattingEnabled = true;
			this.cb_deviceUsbPorts.Location = new Point(126, 0);
			this.cb_deviceUsbPorts.Margin = new Padding(3, 3, 0, 3);
			this.cb_deviceUsbPorts.Name = "cb_deviceUsbPorts";
			this.cb_deviceUsbPorts.Size = new Size(103, 21);
			this.cb_deviceUsbPorts.TabIndex = 1;
			this.cb_deviceUsbPorts.DropDown += new EventHandler(this.cb_deviceUsbPorts_DropDown);
			this.cb_deviceUsbPorts.TextChanged += new EventHandler(this.cb_deviceUsbPorts_TextChanged);
			// 
			// errorProvider1
			// 
			this.errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
			this.errorProvider1.ContainerControl = this;
			// 
			// WUSB_UsbPortControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.btn_refresh);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cb_deviceUsbPorts);
			this.Name = "WUSB_UsbPortControl";
			this.Size = new Size(250, 21);
			((ISupportInitialize) (this.errorProvider1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}


		private class PortListItem {
			public readonly ulong usbPortNo;
			public readonly ulong deviceSerialNo;

			public PortListItem(ulong usbPortNo, ulong deviceSerialNo) {
				this.usbPortNo = usbPortNo;
				this.deviceSerialNo = deviceSerialNo;
			}

			public PortListItem(WUSB_Driver.DeviceConnectionInfo deviceConnInfo) {
				this.usbPortNo = deviceConnInfo.usbPortNo;
				this.deviceSerialNo = deviceConnInfo.deviceSerialNo;
			}

			/// <summary>
			/// Port 3 with serial 1234 reads "3 (SN: 1234)".
			/// </summary>
			public override string ToString() {
				return string.Format("{0} (SN: {1})", usbPortNo, deviceSerialNo);
			}

		}


		/// <summary>
		/// Wird ausgelöst, wenn die ausgewählte USB-Port-Nummer oder Geräte-Seriennummer verändert wurde.
		/// Der neue Wert kann von der Eigenschaft &quot;UsbPortOrSerialNo&quot; abgefragt werden.
		/// </summary>
		public event EventHandler UsbPortOrSerialNoChanged;

	}
}
