/*
 * Lets the user choose a DrataLin device either by COM port or by serial number, and keeps
 * DeviceCode_Intern equal to a prefix plus that choice. The two radio buttons decide which input
 * control is enabled. Each switch, like each change in the enabled control, rebuilds the code at
 * once. config replaces the prefix set by the constructor, and setDeviceCode parses a code with
 * that prefix back into the controls.
 */
using System;
using System.Windows.Forms;
using PelteNix.Drivers;

namespace PelteNix.Drivers.ConfigGUI
{
    public partial class DrataLin_ConfigGUI : DriverConfigGUI
    {
        public DrataLin_ConfigGUI()
        {
            InitializeComponent();
            deviceCodePrefix = "DrataLin:";
            text = "AS-Communicator";
            this.DeviceCode_Intern = deviceCodePrefix;
        }

        /// <summary>
        /// For v0, a "0" goes before the colon, so fieldBusTypeName "X" gives "DrataLin_X0:" rather
        /// than "DrataLin_X:". The code is reset to the bare prefix until a handler runs.
        /// </summary>
        internal void config(string fieldBusTypeName, bool v0)
        {
            if (v0)
            {
                this.deviceCodePrefix = "DrataLin_" + fieldBusTypeName + "0:";
                this.text = "AS-Communicator v0 (" + fieldBusTypeName + ")";
            }
            else
            {
                this.deviceCodePrefix = "DrataLin_" + fieldBusTypeName + ":";
                this.text = "AS-Communicator (" + fieldBusTypeName + ")";
            }
            this.DeviceCode_Intern = deviceCodePrefix;
            this.drataLin_SNControl1.V0 = v0;
        }

        public override void init()
        {
            base.init();
            if (rb_comPort.Checked) comPortControl1.refreshComPorts();
        }

        protected override void setDeviceCode(string deviceCode)
        {
            checkDeviceCodePrefix(deviceCode);
            // DrataLinTools.DecodePortname splits the text after the prefix into either a port
            // name or a serial number.
            string dc = deviceCode.Substring(deviceCodePrefix.Length);

            try
            {
                string port;
                ulong sn;
                DrataLinTools.DecodePortname(dc, out port, out sn);
                // A null port means the code named a serial number, so serial mode is selected
                // instead.
                if (port == null)
                {
                    rb_deviceSN.Checked = true;
                    drataLin_SNControl1.DeviceSN = sn;
                    return;
                }
                else
                {
                    rb_comPort.Checked = true;
                    comPortControl1.ComPortName = port;
                    return;
                }
            }
            catch (Exception)
            {
                // If decoding throws, the whole remainder is kept as a raw COM port name.
                rb_comPort.Checked = true;
                comPortControl1.ComPortName = dc;
            }
        }

        private void rb_comPort_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_comPort.Checked)
            {
                comPortControl1.Enabled = true;
                comPortControl1.refreshComPorts();
                // Calling the change handler directly writes the device code for the port now
                // shown, without waiting for a user change.
                comPortControl1_ComPortChanged(this, null);
            }
            else comPortControl1.Enabled = false;
        }

        private void rb_deviceSN_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_deviceSN.Checked)
            {
                drataLin_SNControl1.Enabled = true;
                drataLin_SNControl1_DeviceSNChanged(this, null);
            }
            else drataLin_SNControl1.Enabled = false;
        }

        private void comPortControl1_ComPortChanged(object sender, EventArgs e)
        {
            this.DeviceCode_Intern = this.deviceCodePrefix + comPortControl1.ComPortName;
        }

        private void drataLin_SNControl1_DeviceSNChanged(object sender, EventArgs e)
        {
            // v0 devices get "ID-" before the serial string; other devices get "SN-".
            if (drataLin_SNControl1.V0) this.DeviceCode_Intern = this.deviceCodePrefix + "ID-" + DrataLinTools.getDeviceSNString2(drataLin_SNControl1.DeviceSN);
            else this.DeviceCode_Intern = this.deviceCodePrefix + "SN-" + DrataLinTools.getDeviceSNString2(drataLin_SNControl1.DeviceSN);
        }
    }
}
