/*
 * Keeps a device serial number in deviceSN, chosen from a combo box of connected adapters or typed
 * in by hand. refreshDeviceSNs fills the list from the v0 or v1 driver, depending on the V0 flag,
 * so set V0 before refreshing. Every text change in the combo box is parsed again. A selected list
 * item wins; otherwise the text is tried as decimal, then as hex with a trailing "h", then as six
 * dash-separated hex pairs. A failed parse shows the error marker and keeps the previous value.
 * DeviceSNChanged fires only when the stored number actually changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PelteNix.Drivers;

namespace PelteNix.Drivers.ConfigGUI
{
    public partial class DrataLin_SNControl : UserControl
    {
        /// <summary>
        /// Chooses which driver refreshDeviceSNs queries: true uses DrataLinDriver_v0, false uses
        /// DrataLinDriver_v1.
        /// </summary>
        private bool v0;
        /// <summary>
        /// Last successfully parsed serial number, starting at 0; failed parses never overwrite it.
        /// </summary>
        private ulong deviceSN;

        public event EventHandler DeviceSNChanged;

        internal bool V0
        {
            get { return v0; }
            set { v0 = value; }
        }

        public ulong DeviceSN
        {
            get { return deviceSN; }
            // The setter never assigns the field itself, so the getter only changes once the combo
            // box's TextChanged handler has run.
            set { setDeviceSN(value); }
        }

        public DrataLin_SNControl()
        {
            InitializeComponent();
        }

        #region helper classes
        /// <summary>
        /// Puts the connection info of both driver versions into the same four fields, so the combo
        /// box can hold one item type.
        /// </summary>
        private class IDListItem
        {
            public readonly ulong deviceSN;
            public readonly string comPortName;
            public readonly string deviceFirmwareVersion;
            public readonly string hostBus;

            public IDListItem( DrataLinDriver_v0.DeviceConnectionInfo deviceConnInfo )
            {
                deviceSN = deviceConnInfo.deviceID;
                comPortName = deviceConnInfo.comPortName;
                deviceFirmwareVersion = deviceConnInfo.deviceSoftwareVersion;
                hostBus = deviceConnInfo.hostBus.ToString();
            }

            public IDListItem( DrataLinDriver_v1.DeviceInfo deviceInfo )
            {
                deviceSN = deviceInfo.DeviceSN;
                comPortName = deviceInfo.ComPortName;
                deviceFirmwareVersion = deviceInfo.DeviceFirmware1Version;
                hostBus = deviceInfo.HostBusType.ToString();
            }

            public override string ToString()
            {
                // The display text is not a bare number, so the TextChanged handler reads a
                // selected item through SelectedIndex and does not parse its text.
                return string.Format( "{0} ({1}, {2}, v{3})", DrataLinTools.getDeviceSNString2(deviceSN), comPortName, hostBus, deviceFirmwareVersion );
            }
        }
        #endregion

        // (public) methods

        #region details

        public void refreshDeviceSNs()
        {
            // The list is rebuilt from scratch on each call, so repeated refreshes never add
            // duplicate entries.
            cb_deviceSNs.Items.Clear();

            if (v0)
            {
                // fill the device sn selection

                List<DrataLinDriver_v0.DeviceConnectionInfo> connInfos = DrataLinDriver_v0.GetConnectedDeviceInfos();

                foreach (var connInfo in connInfos)
                {
                    cb_deviceSNs.Items.Add(new IDListItem(connInfo));
                }
            }
            else
            {
                
                // fill the device sn selection

                List<DrataLinDriver_v1.DeviceInfo> deviceInfos = DrataLinDriver_v1.GetConnectedDeviceInfos();

                foreach (var deviceInfo in deviceInfos)
                {
                    cb_deviceSNs.Items.Add(new IDListItem(deviceInfo));
                }
            }
        }

        #endregion

        #region event handlers

        private void btn_refresh_Click( object sender, EventArgs e )
        {
            refreshDeviceSNs();
        }


        private void cb_deviceSNs_TextChanged( object sender, EventArgs e )
        {
            ulong oldValue = deviceSN;
            ulong newValue = 0;

            bool success = false;

            // Checked before any parsing, because a list item's display text would fail every text
            // format below.
            if (cb_deviceSNs.SelectedIndex >= 0)
            {
                IDListItem selectedItem = (IDListItem)cb_deviceSNs.SelectedItem;

                newValue = selectedItem.deviceSN;
                success = true;
            }
            else
            {
                string textEntry = cb_deviceSNs.Text.Trim();

                // decimal integer string
                try
                {
                    // Accepts decimal only, e.g. "1234" gives 1234; empty text, a minus sign or a
                    // value above ulong.MaxValue throws and falls through.
                    newValue = Convert.ToUInt64( textEntry );
                    success = true;
                }
                catch (Exception)
                { }

                if (!success)
                {
                    // ODX, MQX and BNO interpretation - integer hex string with trailing "h"
                    if (textEntry.EndsWith("h"))
                    {
                        try
                        {
                            // Only a lower-case trailing "h" is stripped, e.g. "1Ah" gives 26.
                            // Text made only of digits was already taken as decimal, so "10" is
                            // ten, never sixteen.
                            newValue = Convert.ToUInt64(textEntry.Substring(0, textEntry.Length - 1), 16);
                            success = true;
                        }
                        catch (Exception)
                        { }
                    }
                }

                if (!success)
                {
                    // Seventeen characters are six two-character groups plus five dashes.
                    if (textEntry.Length == 17)
                    {
                        // MQX legacy - MAC address string notation
                        bool containsMACDelimiters = true;

                        // Checks positions 2, 5, 8, 11 and 14, where the dashes must be.
                        for (int i = 0 + 2; i < textEntry.Length; i += 2 + 1)
                        {
                            if (textEntry[i] != '-')
                            {
                                containsMACDelimiters = false;
                                break;
                            }
                        }

                        if (containsMACDelimiters)
                        {
                            // 11-22-33-44-55-66

                            StringBuilder sb = new StringBuilder();

                            for (int i = 0; i < textEntry.Length; i += 2 + 1)
                            {
                                // Takes the pairs at 0, 3, …, 15, so "11-22-33-44-55-66" becomes
                                // "112233445566", read as 0x112233445566.
                                sb.Append(textEntry.Substring(i, 2));
                            }

                            try
                            {
                                newValue = Convert.ToUInt64(sb.ToString(), 16);
                                success = true;
                            }
                            catch (Exception)
                            { }
                        }
                    }
                }
            }

            if (success)
            {
                deviceSN = newValue;
                errorProvider1.SetError(cb_deviceSNs, "");
            }
            else
            {
                // deviceSN keeps its old value here, so invalid text never raises DeviceSNChanged.
                errorProvider1.SetError(cb_deviceSNs, "Ungültige DeviceSN");
            }

            // Reselecting the same adapter, or typing the same number in another notation, raises
            // no event.
            if (oldValue != deviceSN)
            {
                if (DeviceSNChanged != null)
                {
                    // pass to outside world
                    DeviceSNChanged(this, new EventArgs());
                }
            }
        }

        #endregion

        #region helper methods
        /// <summary>
        /// The parameter shadows the field, so the comparison uses the requested value, not the
        /// stored one.
        /// </summary>
        private void setDeviceSN(ulong deviceSN)
        {
            foreach (var item in cb_deviceSNs.Items)
            {
                IDListItem itemI = (IDListItem)item;

                if (itemI.deviceSN == deviceSN)
                {
                    cb_deviceSNs.SelectedItem = item;
                    // An exact match only selects the item; the field is then updated through the
                    // TextChanged handler.
                    return;
                }
            }

            // Not in combo box, so set the text
            cb_deviceSNs.Text = DrataLinTools.getDeviceSNString2(deviceSN);
        }
        #endregion
    }
}
