/*
 * Builds and parses the adapter's device code, made of the prefix "WUSB:" and the number held by
 * the embedded port control, which stands for either a USB port or a serial number. The control's
 * change event writes the code back, and setDeviceCode parses a stored code back into the control.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using System;

namespace PelteNix.Drivers.ConfigGUI
{
    /// <summary>
    /// Konfigurationsdialog für den WUSB-Adapter (siehe auch WUSB_GUI.cs)
    /// </summary>
    public class WUSB_ConfigGUI : DriverConfigGUI
    {
        private System.ComponentModel.IContainer components = null;
        private WUSB_UsbPortControl wusB_UsbPortControl1;

        public WUSB_ConfigGUI()
        {
            InitializeComponent();

            deviceCodePrefix = "WUSB:";
            this.text = "Melsatia-Diagnose-Adapter (USB)";

            // Runs the change handler once by hand so that a device code exists from the start,
            // for example "WUSB:0" from the control's initial value. This must come after
            // InitializeComponent, which creates the control.
            wusB_UsbPortControl1_UsbPortOrSerialNoChanged(this, null);
        }

        /// <summary>
        /// Initialisiert die Controle
        /// </summary>
        public override void init()
        {
            base.init();

            wusB_UsbPortControl1.refreshDeviceInfos();
        }

        /// <summary>
        /// Setzt maßgeblich _deviceCode
        /// </summary>
        /// <param name="deviceCode">Instanziierungscode (inkl. Dateinamen)</param>
        protected override void setDeviceCode(string deviceCode)
        {
            checkDeviceCodePrefix(deviceCode);

            string sn = deviceCode.Substring(deviceCodePrefix.Length);
            // Everything after the prefix must be a decimal number within the uint range, so
            // "WUSB:12345" gives 12345. Any other text makes Convert.ToUInt32 throw.
            wusB_UsbPortControl1.UsbPortOrSerialNo = Convert.ToUInt32(sn);
        }

        /// <summary>
        /// Event-Handler-Methode.
        /// Reagiert auf Änderungen am Adapter (Serial Number oder USB-Port)
        /// </summary>
        private void wusB_UsbPortControl1_UsbPortOrSerialNoChanged(object sender, EventArgs e)
        {
            base.DeviceCode_Intern = this.deviceCodePrefix + this.wusB_UsbPortControl1.UsbPortOrSerialNo;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.wusB_UsbPortControl1 = new WUSB_UsbPortControl();
            this.SuspendLayout();
            // 
            // wusB_UsbPortControl1
            // 
            this.wusB_UsbPortControl1.Anchor = AnchorStyles.None;
            this.wusB_UsbPortControl1.Location = new System.Drawing.Point(25, 3);
            this.wusB_UsbPortControl1.Name = "wusB_UsbPortControl1";
            this.wusB_UsbPortControl1.Size = new System.Drawing.Size(250, 21);
            this.wusB_UsbPortControl1.TabIndex = 0;
            this.wusB_UsbPortControl1.UsbPortOrSerialNo = 0;
            this.wusB_UsbPortControl1.UsbPortOrSerialNoChanged += new System.EventHandler(this.wusB_UsbPortControl1_UsbPortOrSerialNoChanged);
            // 
            // WUSB_ConfigGUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.wusB_UsbPortControl1);
            this.Name = "WUSB_ConfigGUI";
            this.Size = new System.Drawing.Size(300, 27);
            this.ResumeLayout(false);
        }
    }
}
