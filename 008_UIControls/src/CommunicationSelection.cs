/*
 * A ribbon bar with USB and COM switches and, below them, a combo box of ports for each. The
 * constructor creates a CommunicationSelectionPresenter over this view. User actions on the
 * switches and combo boxes are forwarded to it, and the presenter reads and sets the controls back
 * through the ICommunicationSelectionView members. Every write to a control goes through UpdateUI,
 * so callers on any thread touch the controls on the UI thread. Turning a switch on disables its
 * port list, and the Set…Value methods raise CommunicationChanged with plain EventArgs.
 */
namespace UIControls
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using Business.Entities;
	using Business.Services;

	/// <summary>
	/// This is user control, representing the device configuration,
	/// that allows user to set his desired communication method and corresponding devices.
	/// </summary>
	public partial class CommunicationSelection : DevComponents.DotNetBar.RibbonBar, ICommunicationSelectionView
	{
		#region Public Members

		/// <summary>
		/// Occurs in the case of Communication Changed.
		/// </summary>
		public event EventHandler<EventArgs> CommunicationChanged;

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance with given ICommunicationSelectionPresenter.
		/// </summary>
		public CommunicationSelection()
		{
			// Controls must exist before the presenter is created. Handlers guard against a null
			// Presenter, because events fired before this assignment would otherwise dereference
			// null.
			InitializeComponent();

			//new presenter
			Presenter = new CommunicationSelectionPresenter(this);
		}

		#endregion

		#region ICommunicationSelectionView Members

		/// <summary>
		/// Update the device configuration with the given value - used in Presenter
		/// When Selection changed
		/// </summary>
		public string SelectedUSBDeviceCode
		{
            get
            {
                // Comes from the presenter's state rather than from the combo box text.
                return Presenter.SelectedUSBDeviceCode;
            }
		}

		/// <summary>
		/// Update the device configuration with the given value - used in Presenter
		/// When Selection changed
		/// </summary>
		public string SelectedCOMDeviceCode
		{
            get
            {
                return Presenter.SelectedCOMDeviceCode;
            }
		}

		/// <summary>
		/// Gets CommunicationSelectionPresenter.
		/// </summary>
		public CommunicationSelectionPresenter Presenter { get; private set; }

		/// <summary>
		/// Gets list of COM ports.
		/// </summary>
		public string[] ListOfCOMPorts
		{
        
			get
            {
                // Allocated as string[] but typed object[], so Items.CopyTo can fill it; the final
                // `as string[]` returns that same array. Its length comes from Items.Count before
                // the delegate runs.
                object[] comports = new string[comboBoxItemCOMPort.Items.Count];
                MethodInvoker uiDelegate = () =>
                 {
                     comboBoxItemCOMPort.Items.CopyTo(comports, 0);
                 };
                // Invoke is synchronous, so the array is filled before it is returned.
                UpdateUI(uiDelegate);
			    return comports as string[];
			}
		}

		/// <summary>
		/// Sets list of COM ports.
		/// </summary>
		/// <param name="listOfCOMPorts">list of COM ports</param>
		public void SetListOfCOMPorts(object[] listOfCOMPorts)
		{
            MethodInvoker uiDelegate = () =>
            {
                // Clear followed by AddRange replaces the whole list; the index passed to
                // SetSelectedCOMPortIndex refers to this new order.
                comboBoxItemCOMPort.Items.Clear();
                comboBoxItemCOMPort.Items.AddRange(listOfCOMPorts);
	        };
            UpdateUI(uiDelegate);
		}

		/// <summary>
		/// Sets switch button for USB.
		/// </summary>
		/// <param name="value"> bool True or false.</param>
		public void SetSwitchButtonItemUSBValue(bool value)
		{
            MethodInvoker uiDelegate = () =>
            {
                switchButtonItemUSB.Value = value;
                // Raised on the UI thread after the switch is set, whether or not the value
                // changed.
                if (CommunicationChanged != null) CommunicationChanged(this, new EventArgs());
            };
            UpdateUI(uiDelegate);
			
		}

		/// <summary>
		/// Sets switch button for COM.
		/// </summary>
		/// <param name="value"> bool True or false.</param>
		public void SetSwitchButtonItemCOMValue(bool value)
		{
            MethodInvoker uiDelegate = () =>
            {
                switchButtonItemCOM.Value = value;
                if (CommunicationChanged != null) CommunicationChanged(this, new EventArgs());
            };
            UpdateUI(uiDelegate);
		}

		/// <summary>
		/// Sets selected COM port index.
		/// </summary>
		/// <param name="index"> Index in string[].</param>
		public void SetSelectedCOMPortIndex(int index)
		{
            MethodInvoker uiDelegate = () =>
	        {
	            // The index counts from the list last given to SetListOfCOMPorts.
	            comboBoxItemCOMPort.SelectedIndex = index;
	        };
            UpdateUI(uiDelegate);
		}

		/// <summary>
		/// Sets switch button for COM readOnly.
		/// </summary>
		/// <param name="value"> bool True or false.</param>
		public void SetSwitchButtonItemCOMReadOnly(bool value)
		{
            MethodInvoker uiDelegate = () =>
            {
                // A read-only switch keeps its current connection state.
                switchButtonItemCOM.IsReadOnly = value;
            };
            UpdateUI(uiDelegate);
		}

		/// <summary>
		/// Sets selected USB port index.
		/// </summary>
		/// <param name="index"> Index in string[].</param>
		public void SetSelectedUSBPortIndex(int index)
		{
            MethodInvoker uiDelegate = () =>
	        {
	            comboBoxItemUSBPort.SelectedIndex = index;
	        };
            UpdateUI(uiDelegate);
		}

		/// <summary>
		/// Sets selected USB port.
		/// </summary>
		/// <param name="port"> port.</param>
	    public bool SetSelectedUSBPortByName(string port)
	    {
	        // Contains is checked on the calling thread, and only the selection is marshalled. An
	        // absent port returns false and leaves the selection unchanged.
	        if (comboBoxItemUSBPort.Items.Contains(port))
	        {
	            MethodInvoker uiDelegate = () =>
	            {
	                comboBoxItemUSBPort.SelectedItem = port;
	            };
	            UpdateUI(uiDelegate);
	            return true;
	        }

            return false;
	    }

        /// <summary>
        /// Sets selected COM port.
        /// </summary>
        /// <param name="port"> port.</param>
        public bool SetSelectedCOMPortByName(string port)
        {
            // Same rule as the USB variant: the selection changes only for a port already in the
            // list.
            if (comboBoxItemCOMPort.Items.Contains(port))
            {
                MethodInvoker uiDelegate = () =>
                {
                    comboBoxItemCOMPort.SelectedItem = port;
                };
                UpdateUI(uiDelegate);
                return true;
            }
            
            return false;
        }
	    /// <summary>
		/// Gets list of USB ports.
		/// </summary>
		public string[] ListOfUSBPorts
		{
			get
            {
                // Same scheme as ListOfCOMPorts: the array's runtime type is string[], so the cast
                // at the end succeeds.
                object[] usbports = new string[comboBoxItemUSBPort.Items.Count];
                MethodInvoker uiDelegate = () =>
                 {
                     comboBoxItemUSBPort.Items.CopyTo(usbports, 0);
                 };
                UpdateUI(uiDelegate);

			    return usbports as string[];
			}
		}

		/// <summary>
		/// Sets list of USB ports.
		/// </summary>
		/// <param name="listOfUSBPorts">list of USB ports</param>
		public void SetListOfUSBPorts(object[] listOfUSBPorts)
		{
            MethodInvoker uiDelegate = () =>
            {
                comboBoxItemUSBPort.Items.Clear();
                // Replaces the USB list in one step, like the COM list.
                comboBoxItemUSBPort.Items.AddRange(listOfUSBPorts);
            };
            UpdateUI(uiDelegate);
		}

		/// <summary>
		/// Gets the selected COM port.
		/// </summary>
		public int SelectedCOMPort
		{
			// Read directly on the calling thread, unlike the setters, which go through UpdateUI.
			get { return comboBoxItemCOMPort.SelectedIndex; }
		}

		/// <summary>
		/// Gets the selected USB port.
		/// </summary>
		public int SelectedUSBPort
		{
			get { return comboBoxItemUSBPort.SelectedIndex; }
		}

		/// <summary>
		/// Gets the selected switch button for COM.
		/// </summary>
		public bool SwitchButtonItemCOM
		{
            get
            {
                // The current switch position, which the presenter reads.
                return switchButtonItemCOM.Value;
            }
		}

		/// <summary>
		/// Gets the selected switch button for COM readOnly.
		/// </summary>
		public bool SwitchButtonItemCOMReadOnly
		{
            get
            {
                return switchButtonItemCOM.IsReadOnly;
            }
		}

		/// <summary>
		/// Gets the selected switch button for USB.
		/// </summary>
		public bool SwitchButtonItemUSB
		{
            get
            {
                return switchButtonItemUSB.Value;
            }
		}

		#endregion

        /// <summary>
		/// Update the list of available USB and COM ports in both the conf file, and in the switches.
		/// </summary>
		/// <param name="storedDeviceCodeRs232">The contents of the 232 COM link.</param>
        /// <param name="storedDeviceCodeUSB">The contents of the USB COM link.</param>
        public void RefreshCommunicationPorts(string storedDeviceCodeRs232, string storedDeviceCodeUSB)
        {
            // The view does no work itself; the presenter receives both stored codes.
            this.Presenter.RefreshCommunicationPorts(storedDeviceCodeRs232, storedDeviceCodeUSB);
        }

        /// <summary>
        /// Sets switch button for USB readOnly.
        /// </summary>
        /// <param name="value"> bool True or false.</param>
        public void SetSwitchButtonItemUSBReadOnly(bool value)
        {
            MethodInvoker uiDelegate = () =>
            {
                switchButtonItemUSB.IsReadOnly = value;
            };
            UpdateUI(uiDelegate);
        }

        /// <summary>
        /// Gets the selected switch button for USB readOnly.
        /// </summary>
        public bool SwitchButtonItemUSBReadOnly
        {
            get
            {
                return switchButtonItemUSB.IsReadOnly;
            }
        }

        /// <summary>
        /// Gets the chosen DeviceCode.
        /// </summary>
        public string SelectedDeviceCode
        {
            get
            {
                // Decided by the presenter from both selections, not computed here.
                return this.Presenter.SelectedDeviceCode;
            }
        }
	    #region EventHandlers

		/// <summary>
		/// Update the device configuration with the given value - after COMPort Changed
		/// </summary>
		/// <param name="sender">The object which raises the event.</param>
		/// <param name="e">Event arguments.</param>
		private void comboBoxItemCOMPort_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (Presenter != null) {
				// Forwards the new index, so the presenter's selection tracks what the user picks.
				Presenter.SetSelectedComPortIndex(comboBoxItemCOMPort.SelectedIndex);
			}
		}

	    /// <summary>
		/// Update the device configuration with the given value - after USBPort Changed
		/// </summary>
		/// <param name="sender">The object which raises the event.</param>
		/// <param name="e">Event arguments.</param>
		private void comboBoxItemUSBPort_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (Presenter != null) {
				Presenter.SetSelectedUSBPortIndex(comboBoxItemUSBPort.SelectedIndex);
			}
		}

		/// <summary>
		/// Update the device configuration with the given values
		/// </summary>
		/// <param name="sender">The object which raises the event.</param>
		/// <param name="e">Event arguments.</param>
		private void switchButtonItemCOM_ValueChanged(object sender, EventArgs e)
		{
		    if (Presenter != null)
		    {
                // While COM is on, its port list is greyed out so the port cannot change under an
                // active link; switching off enables it again. The presenter is then told the
                // Rs232 device and its new state.
                comboBoxItemCOMPort.Enabled = !switchButtonItemCOM.Value;
		        Presenter.SetCommunicationDevice(DeviceCodes.Rs232, switchButtonItemCOM.Value);
		    }
		}

		/// <summary>
		/// Update the device configuration with the given values
		/// </summary>
		/// <param name="sender">The object which raises the event.</param>
		/// <param name="e">Event arguments.</param>
		private void switchButtonItemUSB_ValueChanged(object sender, EventArgs e)
		{
            if (Presenter != null)
            {
                // The USB counterpart: the adapter list locks while USB is on, then the presenter
                // receives DeviceCodes.USB and the switch value.
                comboBoxItemUSBPort.Enabled = !switchButtonItemUSB.Value;
                Presenter.SetCommunicationDevice(DeviceCodes.USB, switchButtonItemUSB.Value);
            }
		}
		#endregion

        private void UpdateUI(MethodInvoker uiDelegate)
        {
            // InvokeRequired is true when the caller is on a thread other than the one that owns
            // the control's handle. Invoke then runs the delegate there and waits for it to
            // finish, so getters can return what it filled. On the UI thread the delegate runs
            // inline.
            if (this.InvokeRequired)
            {
                this.Invoke(uiDelegate);
            }
            else
            {
                uiDelegate();
            }
        }
    }
}
