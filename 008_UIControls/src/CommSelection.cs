/*
 * Fills a dropdown tree with one node per connected USB adapter and, when a dongle is present or
 * not required, one node per serial port. It raises events when the list is rebuilt and when the
 * user picks a device. Two WMI watchers poll every three seconds for USB controller devices being
 * added or removed. Their handlers rebuild the list on the UI thread through UpdateUI and toggle
 * _checkDriverHealth, so the faulty-driver dialog appears once per insertion until a removal or a
 * manual refresh. The text of the node the user picked is kept in StoredDevicePort, and
 * RefreshList uses it to reselect the same entry after a rebuild. The watchers are stopped and
 * released only by RemoveEventWatcher, not by Dispose(bool).
 */
namespace UIControls
{
    using PelteNix.Drivers;
    using Business.Entities;
    using Business.MultiLanguage;
    using Business.MultiLanguage.Properties;
    using DevComponents.AdvTree;
    using DevComponents.DotNetBar.Controls;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO.Ports;
    using System.Linq;
    using System.Management;
    using System.Windows.Forms;
    using DeviceConnectionInfo = PelteNix.Drivers.WUSB_Driver.DeviceConnectionInfo;

    public class CommSelection : UserControl
    {
        private IContainer components;
        private ComboTree comboTree1;
        /// <summary>
        /// Serial ports are left out of the list while this is false and _useDongle is true.
        /// </summary>
        private bool _donglePresent;
        private bool _useDongle = true;
        /// <summary>
        /// Gate for CheckDriverHealth: it is cleared after an insertion event and set again by a
        /// removal event or a refresh click.
        /// </summary>
        private bool _checkDriverHealth = true;
        /// <summary>
        /// Holds the text of the last node the user chose. RefreshList finds it again by node Name,
        /// which is set equal to the text for both USB and serial nodes.
        /// </summary>
        private string _storedDevicePort;
        private ManagementEventWatcher managementEventWatcherAttbribute1;
        private ManagementEventWatcher managementEventWatcherAttbribute2;

        /// <summary>
        /// Raised only for selections made through the UI, never for selections set by code.
        /// </summary>
        public event EventHandler DeviceCodeChanged;

        /// <summary>
        /// Raised after a refresh, including from WMI handler threads, so subscribers may run off
        /// the UI thread.
        /// </summary>
        public event EventHandler CommSelectionUpdated;

        /// <summary>
        /// Changing this does not rebuild the list; it takes effect on the next RefreshList.
        /// </summary>
        public bool UseDongle 
        { 
            get
            {
                return _useDongle;
            }
            set
            {
                _useDongle = value;
            }
        }

        /// <summary>
        /// The list is flat, so indentation and expand-button width are zeroed. Both USB watchers
        /// start here, as soon as the control is constructed.
        /// </summary>
        public CommSelection()
        {
            this.InitializeComponent();
            this.comboTree1.SelectionChanged += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.ComboTreeOnSelectionChanged);
            this.comboTree1.AdvTree.Indent = 0;
            this.comboTree1.AdvTree.ExpandWidth = 0;
            this.comboTree1.AllowDrop = false;
            this.AddInsertUSBHandler();
            this.AddRemoveUSBHandler();
        }

        /// <summary>
        /// remove all event handler
        /// </summary>
        public void RemoveEventWatcher()
        {
            if (managementEventWatcherAttbribute1 != null)
            {
                this.managementEventWatcherAttbribute1.EventArrived -= new EventArrivedEventHandler(managementEventWatcherAttbribute_CreationEventArrived);
                this.managementEventWatcherAttbribute1.Stop();
            }

            if (managementEventWatcherAttbribute2 != null)
            {
                this.managementEventWatcherAttbribute2.EventArrived -= new EventArrivedEventHandler(managementEventWatcherAttbribute_DeletionEventArrived);
                this.managementEventWatcherAttbribute2.Stop();
            }
            

            Dispose();
        }

        /// <summary>
        /// Private and parameterless, so it is separate from the Dispose(bool) override and touches
        /// only the two WMI watchers.
        /// </summary>
        private void Dispose()
        {
            if (managementEventWatcherAttbribute1 != null)
            {
                this.managementEventWatcherAttbribute1.Dispose();
            }

            if (managementEventWatcherAttbribute2 != null)
            {
                this.managementEventWatcherAttbribute2.Dispose();
            }
        }

        private void OnCommSelectionUpdated()
        {
            if (CommSelectionUpdated == null)
            {
                return;
            }

            CommSelectionUpdated.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// eTreeAction.Code marks a selection set programmatically, such as the reselection in
        /// RefreshList. Such a selection neither overwrites StoredDevicePort nor raises
        /// DeviceCodeChanged.
        /// </summary>
        private void ComboTreeOnSelectionChanged(object sender, AdvTreeNodeEventArgs advTreeNodeEventArgs)
        {
            if (advTreeNodeEventArgs.Action == DevComponents.AdvTree.eTreeAction.Code)
            {
                return;
            }

            StoredDevicePort = advTreeNodeEventArgs.Node.Text;

            if (DeviceCodeChanged == null)
            {
                return;
            }

            DeviceCodeChanged(this, new EventArgs());
        }

        /// <summary>
        /// Check the USB driver installation
        /// </summary>
        public void CheckDriverHealth()
        {
            // The PnP query finds adapters whose description starts with "USB / K-Line Adapter"
            // and whose ConfigManagerErrorCode is non-zero, meaning Windows reports a device
            // problem. Get() runs the query, and the dialog is shown only if at least one entity
            // matches. A failing query (no WMI, as under Mono) is swallowed like the watchers'.
            if (!_checkDriverHealth)
            {
                return;
            }
                
            try
            {
                ManagementObjectSearcher mos =
                    new ManagementObjectSearcher("SELECT Name FROM Win32_PnPEntity WHERE Description LIKE \"USB / K-Line Adapter%\" AND ConfigManagerErrorCode != 0");

                if (mos == null || mos.Get().Count <= 0)
                {
                    return;
                }
            }
            catch (Exception)
            {
                return;
            }

            // The dialog is built inside the delegate so that it is created on the UI thread when
            // this is called from a WMI event thread.
            MethodInvoker methodInvoker = () =>
            {
                var taskDialogInfo = new DevComponents.DotNetBar.TaskDialogInfo
                {
                    Title = Translate.GetRes(() => Resource_CommonTranslation.IDS_ERROR),
                    Header = Translate.GetRes(() => Resource_CommonTranslation.IDS_USB_DRIVER_ERROR),
                    Text = Translate.GetRes(() => Resource_CommonTranslation.IDS_USB_DRIVER_ERROR_MSG),
                    DialogButtons = DevComponents.DotNetBar.eTaskDialogButton.Ok,
                    TaskDialogIcon = DevComponents.DotNetBar.eTaskDialogIcon.FormError
                };

                DevComponents.DotNetBar.TaskDialog.Show(this, taskDialogInfo);
            };

            UpdateUI(methodInvoker);
        }

        public void RefreshList()
        {
            MethodInvoker methodInvoker = () =>
            {
                // The handler is detached while nodes are cleared and reselected so that none of
                // these changes reach ComboTreeOnSelectionChanged. It is reattached at the end.
                comboTree1.SelectionChanged -= ComboTreeOnSelectionChanged;

                // Captured before Clear so that the selection can be put back while a diagnosis is
                // running.
                Node selectedNode = comboTree1.SelectedNode;

                comboTree1.Nodes.Clear();

                IEnumerable<string> comPorts = GetComPorts();

                // USB nodes come first. Their Tag holds the DeviceConnectionInfo that
                // SelectedDeviceString reads to tell USB apart from serial.
                GetUSBPorts().ToList().ForEach(delegate(DeviceConnectionInfo ports)
                {
                    string s = string.Format("USB (SN: {0})", ports.deviceSerialNo);
                    var node = new Node(s)
                    {
                        Name = s,
                        Image = global::UIControls.Properties.Resources.USB1,
                        Tag = ports
                    };

                    comboTree1.Nodes.Add(node);
                });

                if (_donglePresent || !_useDongle)
                {
                    comPorts.ToList().ForEach(delegate(string ports)
                    {
                        var node1 = new Node(ports)
                        {
                            Name = ports,
                            Image = global::UIControls.Properties.Resources.SerialPort
                        };

                        comboTree1.Nodes.Add(node1);
                    });
                }

                // Without a running diagnosis, the stored port is preferred, then the first node,
                // then no selection.
                if (!IsDiagnosisRunning)
                {
                    Node resultNode;
                    
                    if (comboTree1.Nodes.Find(StoredDevicePort, true).Any())
                    {
                        resultNode = comboTree1.Nodes.Find(StoredDevicePort, true)[0];
                    }
                    else if (comboTree1.Nodes.Count > 0)
                    {
                        resultNode = comboTree1.Nodes[0];
                    }
                    else
                    {
                        resultNode = null;
                    }

                    // True unless both nodes are null. For example, an empty list before and after
                    // produces no update event, while any other case assigns the selection and
                    // raises CommSelectionUpdated.
                    if ((resultNode == null && selectedNode != null) ||
                        (selectedNode == null && resultNode != null) ||
                        (resultNode != null && selectedNode != null))
                    {
                        comboTree1.SelectedNode = resultNode;
                        OnCommSelectionUpdated();
                    }
                }
                else
                {
                    // During a diagnosis, the previous node object is reassigned and no update
                    // event is raised.
                    comboTree1.SelectedNode = selectedNode;
                }

                comboTree1.SelectionChanged += ComboTreeOnSelectionChanged;
            };

            UpdateUI(methodInvoker);
        }

        public string SelectedFormatedDeviceString
        {
            get
            {
                if (comboTree1.SelectedNode != null)
                {
                    return (comboTree1.SelectedNode).ToString();
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Returns null when the selection is not USB. The string is split on the characters of
        /// "USB(SN:) " with empty entries removed, so "USB (SN: 1234)" yields "1234" as its first
        /// token. A non-integer or out-of-range serial gives false, and a serial of 0 gives false.
        /// </summary>
        public bool? CheckValidUsb()
        {
            if (!SelectedFormatedDeviceString.Contains("USB"))
            {
                return null;
            }

            int sn;

            if (!int.TryParse(SelectedFormatedDeviceString.Split("USB(SN:) ".ToCharArray(),
                                                        StringSplitOptions.RemoveEmptyEntries)[0], out sn))
            {
                return false;
            }

            return sn != 0;
        }

        /// <summary>
        /// Array.Sort uses culture string comparison, so "COM10" sorts before "COM2".
        /// </summary>
        private IEnumerable<string> GetComPorts()
        {
            string[] portNames = SerialPort.GetPortNames();

            Array.Sort(portNames);

            return portNames;
        }

        private IEnumerable<DeviceConnectionInfo> GetUSBPorts()
        {
            return WUSB_Driver.GetConnectedDeviceInfos();
        }

        /// <summary>
        /// Enabling the control triggers the same refresh as the refresh button. The base method
        /// runs either way, so EnabledChanged subscribers and the child controls are notified.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            if (this.Enabled)
            {
                buttonRefresh_Click(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// Produces a DeviceCodes value and a detail joined by a colon. The detail is the serial
        /// number when the node carries a DeviceConnectionInfo, or the port text otherwise. With no
        /// selection, it is DeviceCodes.NONE under the serial code.
        /// </summary>
        [Browsable(false)]
        public string SelectedDeviceString
        {
            get
            {
                if (comboTree1.SelectedNode != null)
                {
                    var connection = comboTree1.SelectedNode.Tag as DeviceConnectionInfo;

                    if (connection == null)
                    {
                        return string.Format("{0}:{1}", DeviceCodes.Serial, comboTree1.SelectedNode.Text);
                    }

                    return string.Format("{0}:{1}", DeviceCodes.USB, connection.deviceSerialNo);
                }

                return string.Format("{0}:{1}", DeviceCodes.Serial, DeviceCodes.NONE);
            }
        }


        public System.Drawing.Image SelectedImageDeviceString
        {
            get
            {
                // no image while nothing is selected
                return comboTree1.SelectedNode != null ? comboTree1.SelectedNode.Image as System.Drawing.Image : null;
             
            }
        }

        /// <summary>
        /// Can be set by the host to preselect a port on the next RefreshList, for example "COM3"
        /// or "USB (SN: 1234)".
        /// </summary>
        public string StoredDevicePort
        {
            get { return _storedDevicePort; }
            set { _storedDevicePort = value; }
        }

        public bool DonglePresent
        {
            get
            {
                return _donglePresent;
            }
            set
            {
                // The list is rebuilt only when the value actually changes.
                if (value != _donglePresent)
                {
                    _donglePresent = value;
                    this.RefreshList();
                }
            }
        }

        /// <summary>
        /// While true, RefreshList keeps the current selection and raises no update event.
        /// </summary>
        public bool IsDiagnosisRunning
        {
            get; set;
        }

        #region Insert or Remove USB Handling

        private void AddInsertUSBHandler()
        {
            // The event query uses a three-second WITHIN polling interval on
            // Win32_USBControllerDevice creation. Failures are swallowed, so the list then changes
            // only on a manual refresh or on re-enabling.
            ManagementScope managementScope = new ManagementScope(@"root\CIMV2");

            try
            {
                managementScope.Options.EnablePrivileges = true;
                var wqlEventQuery = new WqlEventQuery
                {
                    EventClassName = "__InstanceCreationEvent",
                    WithinInterval = new TimeSpan(0, 0, 3),
                    Condition = @"TargetInstance ISA 'Win32_USBControllerdevice'"
                };

                managementEventWatcherAttbribute1 = new ManagementEventWatcher(managementScope, wqlEventQuery);
                this.managementEventWatcherAttbribute1.EventArrived += new EventArrivedEventHandler(this.managementEventWatcherAttbribute_CreationEventArrived);
                this.managementEventWatcherAttbribute1.Start();
            }
            catch (Exception)
            {
                if (managementEventWatcherAttbribute1 != null)
                {
                    this.managementEventWatcherAttbribute1.Stop();
                }
            }
        }

        private void AddRemoveUSBHandler()
        {
            // Mirrors the insertion watcher for deletion events. Any exception message is written
            // to the console.
            ManagementScope scope = new ManagementScope(@"root\CIMV2");
            try
            {
                scope.Options.EnablePrivileges = true;
                var wqlEventQuery = new WqlEventQuery();
                wqlEventQuery.EventClassName = "__InstanceDeletionEvent";
                wqlEventQuery.WithinInterval = new TimeSpan(0, 0, 3);
                wqlEventQuery.Condition = @"TargetInstance ISA 'Win32_USBControllerdevice'";
                this.managementEventWatcherAttbribute2 = new ManagementEventWatcher(scope, wqlEventQuery);
                this.managementEventWatcherAttbribute2.EventArrived += new EventArrivedEventHandler(this.managementEventWatcherAttbribute_DeletionEventArrived);
                this.managementEventWatcherAttbribute2.Start();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                if (managementEventWatcherAttbribute2 != null)
                {
                    this.managementEventWatcherAttbribute2.Stop();
                }
            }
        }

        /// <summary>
        /// Runs on a WMI thread. The health check runs before the flag is cleared, so the dialog
        /// appears once per insertion. RefreshList is queued with BeginInvoke, so the event raised
        /// here can fire before the rebuild and again from inside it.
        /// </summary>
        private void managementEventWatcherAttbribute_CreationEventArrived(object sender, EventArrivedEventArgs e)
        {

            if (this.Enabled)
            {
                this.CheckDriverHealth();
                _checkDriverHealth = false;
                this.RefreshList();
                this.OnCommSelectionUpdated();
            }
        }

        private void managementEventWatcherAttbribute_DeletionEventArrived(object sender, EventArrivedEventArgs e)
        {
            if (this.Enabled)
            {
                // Re-arms the driver check so that the next inserted adapter is examined.
                _checkDriverHealth = true;
                this.RefreshList();
                this.OnCommSelectionUpdated();
            }
        }

        #endregion

        /// <summary>
        /// BeginInvoke returns immediately, so exceptions thrown by a queued delegate are not
        /// caught here. Only synchronous runs and failed BeginInvoke calls, such as one made with
        /// no window handle, are caught.
        /// </summary>
        private void UpdateUI(MethodInvoker uiDelegate)
        {
            try
            {
                if (InvokeRequired)
                {
                    BeginInvoke(uiDelegate);
                }
                else
                {
                    uiDelegate.Invoke();
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception);
            }
        }

        /// <summary>
        /// Wired to the combo's custom refresh button. It forces a driver check even after an
        /// insertion has cleared the flag.
        /// </summary>
        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            if(!this.Enabled)
            {
                return;
            }

            this._checkDriverHealth = true;

            this.CheckDriverHealth();
            this.RefreshList();
            this.OnCommSelectionUpdated();
        }

        /// <summary>
        /// Disposes only the designer components; the WMI watchers are released through
        /// RemoveEventWatcher.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.comboTree1 = new DevComponents.DotNetBar.Controls.ComboTree();
            this.SuspendLayout();
            // 
            // comboTree1
            // 
            this.comboTree1.BackColor = System.Drawing.SystemColors.Window;
            this.comboTree1.BackgroundStyle.Class = "TextBoxBorder";
            this.comboTree1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.comboTree1.ButtonCustom.Image = global::UIControls.Properties.Resources.Refresh_16;
            this.comboTree1.ButtonCustom.Visible = true;
            this.comboTree1.ButtonDropDown.Visible = true;
            this.comboTree1.ColumnsVisible = false;
            this.comboTree1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboTree1.GridColumnLines = false;
            this.comboTree1.LicenseKey = "00000000-0000-0000-0000-000000000000";
            this.comboTree1.Location = new System.Drawing.Point(0, 0);
            this.comboTree1.Name = "comboTree1";
            this.comboTree1.Size = new System.Drawing.Size(132, 23);
            this.comboTree1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboTree1.TabIndex = 0;
            this.comboTree1.ButtonCustomClick += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // CommSelection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.comboTree1);
            this.DoubleBuffered = true;
            this.Name = "CommSelection";
            this.Size = new System.Drawing.Size(132, 23);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
