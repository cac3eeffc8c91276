/*
 * Finds the USB adapters and serial COM ports that can be used for diagnostic communication, shows
 * them in the view and keeps exactly one of the two port types switched on. Two WMI watchers,
 * started in the constructor, report USB plug and unplug events; when the diagnostic adapter
 * appears or disappears the port lists are read again and a port is chosen again. The model's
 * change events are the single path back to the view and, once SetServiceInterface has been
 * called, to the database service, which is told of the new device code or told to stop
 * communicating. Dispose stops the WMI watchers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelteNix.Drivers;
using Business.Entities;
using Business.Entities.USB;
using Business.Services;
using System.Management;
using System.IO.Ports;
using DevComponents.DotNetBar;

namespace UIControls
{
  public class CommunicationSelectionPresenter : IDisposable
  {
    #region fields

    private readonly ICommunicationSelectionModel _model;
    private readonly ICommunicationSelectionView _view;
    private IASAMDatabaseServices _asamDatabaseService;
    /// <summary>
    /// Watcher for USB insertion; its handler detaches and reattaches itself around a refresh.
    /// </summary>
    private ManagementEventWatcher managementEventWatcherAttbribute1;
    /// <summary>
    /// Watcher for USB removal.
    /// </summary>
    private ManagementEventWatcher managementEventWatcherAttbribute2;

    #endregion fields

    #region constructor

    /// <summary>
    /// The watchers start before the view and model fields are assigned, and SetServiceInterface is
    /// needed before switch changes reach the service.
    /// </summary>
    public CommunicationSelectionPresenter(ICommunicationSelectionView view)
    {
      AddInsertUSBHandler();
      AddRemoveUSBHandler();
      _view = view;
      _model = new CommunicationSelectionModel();
      _model.PropertyChanged += _model_PropertyChanged;
    }

    #endregion constructor

    #region properties

    public string SelectedUSBDeviceCode
    {
      get { return _model.CurrentDeviceCodeStringUSB; }
    }

    public string SelectedCOMDeviceCode
    {
      get { return _model.CurrentDeviceCodeStringRS232; }
    }

    public string SelectedDeviceCode
    {
      get
      {
        // USB is checked first, so if both switches were on, the USB code would be returned.
        if (_model.SwitchButtonItemUSBValue)
        {
          return _model.CurrentDeviceCodeStringUSB;
        }
        else if (_model.SwitchButtonItemCOMValue)
        {
          return _model.CurrentDeviceCodeStringRS232;
        }
        else
        {
          // Fixed message returned when neither switch is on.
          return "Keine Kommunikationsport ausgewählt!";
        }
      }
    }

    #endregion properties

    #region public methods

    public void RefreshCommunicationPorts()
    {
      RefreshCommunicationPorts(_model.CurrentDeviceCodeStringRS232, _model.CurrentDeviceCodeStringUSB);
    }

    /// <summary>
    /// Rereads both port lists and picks a port in this order: the stored USB serial, else the
    /// first USB port, else the stored COM port, else the first COM port; if both lists are empty,
    /// no switch is changed. Stored codes may carry a prefix: text after the first colon is used,
    /// so "A:B" becomes "B", and a code without a colon is used whole.
    /// </summary>
    public void RefreshCommunicationPorts(string storedDeviceCodeRs232, string storedDeviceCodeUSB)
    {

      var listOfUSBPorts = GetUSBPorts();
      // Returns early when neither list has changed, so repeated WMI events don't reset the user's
      // selection; COM names are sorted, so their order doesn't cause a false difference.
      if (_model.ListOfCOMPorts != null &&
          (_model.ListOfUSBPorts != null &&
          _model.ListOfCOMPorts.SequenceEqual(GetComPorts()) &&
          _model.ListOfUSBPorts.SequenceEqual(listOfUSBPorts)))
      {
        return;
      }
      _model.ListOfCOMPorts =  GetComPorts();
      _model.ListOfUSBPorts = listOfUSBPorts;
      //revover name from "USB: MF0001226"
      var storedserialnoRs232 = storedDeviceCodeRs232.Split(Convert.ToChar(":")).Count() > 1 ? storedDeviceCodeRs232.Split(Convert.ToChar(":"))[1] : storedDeviceCodeRs232;
      var storedserialnoUSB = storedDeviceCodeUSB.Split(Convert.ToChar(":")).Count() > 1 ? storedDeviceCodeUSB.Split(Convert.ToChar(":"))[1] : storedDeviceCodeUSB;
      System.Diagnostics.Debug.WriteLine("Refresh " + _model.ListOfUSBPorts.Count().ToString());
      // Index -1 marks an empty list; the model's change handler then makes the matching switch
      // read-only.
      if (!_model.ListOfUSBPorts.Any()) _model.SelectedUSBPortIndex = -1;
      if (!_model.ListOfCOMPorts.Any()) _model.SelectedCOMPortIndex = -1;
      if (_model.ListOfUSBPorts.Contains(storedserialnoUSB))
      {
        _view.SetSelectedUSBPortByName(storedserialnoUSB);
        SetCommunicationDevice(DeviceCodes.USB, true);
      }
      else if (_model.ListOfUSBPorts.Any())
      {
        // The index is set on the model here, while the COM branches below set it through the
        // view.
        _model.SelectedUSBPortIndex = 0;
        SetCommunicationDevice(DeviceCodes.USB, true);
      }
      else if (_model.ListOfCOMPorts.Contains(storedserialnoRs232))
      {
        _view.SetSelectedCOMPortByName(storedserialnoRs232);
        SetCommunicationDevice(DeviceCodes.RS232, true);
      }
      else if (_model.ListOfCOMPorts.Any())
      {
        _view.SetSelectedCOMPortIndex(0);
        SetCommunicationDevice(DeviceCodes.RS232, true);
      }
    }

    public void SetServiceInterface(IPropertyChangedEvent service)
    {
      _asamDatabaseService = (IASAMDatabaseServices)service;
    }

    public void Dispose()
    {
      managementEventWatcherAttbribute1.Dispose();
      managementEventWatcherAttbribute2.Dispose();
    }

    #endregion public methods

    #region private methods

    /// <summary>
    /// Keeps USB and COM mutually exclusive: turning one on turns the other off, but only when the
    /// other side has a valid selected index. The new side is switched first, so by the time the
    /// old side goes off the change handler sees the new side already on and does not deactivate
    /// communication.
    /// </summary>
    internal void SetCommunicationDevice(DeviceCodes deviceCodes, bool activateState)
    {
      switch (deviceCodes)
      {
        case DeviceCodes.USB:
          _model.SwitchButtonItemUSBValue = activateState;
          if (!activateState)
          {
            // USB ports are listed again after switching USB off.
            _model.ListOfUSBPorts = GetUSBPorts(); // once the adapter is closed, which lists only then
          }

          if (_model.SelectedCOMPortIndex >= 0)
          {
            if (_model.SwitchButtonItemCOMValue == true && activateState == true)
            {
              _model.SwitchButtonItemCOMValue = false;
            }
          }
          break;

        case DeviceCodes.RS232:

          _model.SwitchButtonItemCOMValue = activateState;

          if (_model.SelectedUSBPortIndex >= 0)
          {
            if (_model.SwitchButtonItemUSBValue == true && activateState == true)
            {
              _model.SwitchButtonItemUSBValue = false;
            }
          }

          break;
      }
    }

    /// <summary>
    /// Called by the view when the user picks a COM port in its list.
    /// </summary>
    internal void SetSelectedComPortIndex(int selectedComPortIndex)
    {
      if (_model != null)
      {
        _model.SelectedCOMPortIndex = selectedComPortIndex;
      }
    }

    internal void SetSelectedUSBPortIndex(int selectedUSBPortIndex)
    {
      if (_model != null)
      {
        _model.SelectedUSBPortIndex = selectedUSBPortIndex;
      }
    }

    /// <summary>
    /// Polls WMI every 3 seconds for new Win32_USBControllerDevice instances; the watcher runs on a
    /// WMI thread, so its handler runs off the UI thread.
    /// </summary>
    private void AddInsertUSBHandler()
    {
      WqlEventQuery insertQuery;
      ManagementScope managementScope;

      managementScope = new ManagementScope("root\\CIMV2");
      try
      {
        managementScope.Options.EnablePrivileges = true;
        insertQuery = new WqlEventQuery();
        insertQuery.EventClassName = "__InstanceCreationEvent";
        insertQuery.WithinInterval = new TimeSpan(0, 0,3);
        insertQuery.Condition = "TargetInstance ISA 'Win32_USBControllerdevice'";

        managementEventWatcherAttbribute1 = new ManagementEventWatcher(managementScope, insertQuery);
        managementEventWatcherAttbribute1.EventArrived += new EventArrivedEventHandler(managementEventWatcherAttbribute_CreationEventArrived);
        managementEventWatcherAttbribute1.Start();
      }
      catch (Exception)
      {
        if (managementEventWatcherAttbribute1 != null)
        {
          managementEventWatcherAttbribute1.Stop();
        }
      }
    }

    /// <summary>
    /// Same query as the insert handler but for deleted instances; a failure is written to the
    /// console and removal is not watched.
    /// </summary>
    private void AddRemoveUSBHandler()
    {
      WqlEventQuery removeQuery;
      ManagementScope managementScope;

      managementScope = new ManagementScope("root\\CIMV2");
      try
      {
        managementScope.Options.EnablePrivileges = true;
        removeQuery = new WqlEventQuery();
        removeQuery.EventClassName = "__InstanceDeletionEvent";
        removeQuery.WithinInterval = new TimeSpan(0, 0, 3);
        removeQuery.Condition = "TargetInstance ISA 'Win32_USBControllerdevice'";

        managementEventWatcherAttbribute2 = new ManagementEventWatcher(managementScope, removeQuery);
        managementEventWatcherAttbribute2.EventArrived += new EventArrivedEventHandler(managementEventWatcherAttbribute_DeletionEventArrived);
        managementEventWatcherAttbribute2.Start();
      }
      catch (Exception e)
      {
        Console.WriteLine(e.Message);
        if (managementEventWatcherAttbribute2 != null)
        {
          managementEventWatcherAttbribute2.Stop();
        }
      }
    }

    /// <summary>
    /// Reacts only when the diagnostic adapter is now present. Both handlers are detached during
    /// the refresh, so events arriving meanwhile are not handled and cannot start a second refresh.
    /// </summary>
    private void managementEventWatcherAttbribute_CreationEventArrived(object sender, EventArrivedEventArgs e)
    {
      if (CheckForDiagnosticDevice())
      {
        managementEventWatcherAttbribute1.EventArrived -= managementEventWatcherAttbribute_CreationEventArrived;
        managementEventWatcherAttbribute2.EventArrived -= managementEventWatcherAttbribute_DeletionEventArrived;
        RefreshCommunicationPorts(_model.CurrentDeviceCodeStringRS232, _model.CurrentDeviceCodeStringUSB);
        managementEventWatcherAttbribute2.EventArrived += managementEventWatcherAttbribute_DeletionEventArrived;
        managementEventWatcherAttbribute1.EventArrived += managementEventWatcherAttbribute_CreationEventArrived;
      }
    }

    /// <summary>
    /// Refreshes only when the diagnostic adapter is no longer found, so unplugging some other USB
    /// device leaves the selection alone.
    /// </summary>
    private void managementEventWatcherAttbribute_DeletionEventArrived(object sender, EventArrivedEventArgs e)
    {
      if (!CheckForDiagnosticDevice())
      {
        RefreshCommunicationPorts(_model.CurrentDeviceCodeStringRS232, _model.CurrentDeviceCodeStringUSB);
      }
    }

    /// <summary>
    /// True if a USB device matching either of two fixed identifier pairs is found; the path, pipe
    /// and GUID filled in by the search are not used.
    /// </summary>
    private bool CheckForDiagnosticDevice()
    {
      string _Path = string.Empty, _Pipe = string.Empty;
      Guid _GUID = Guid.Empty;
      return USBDevice.FindUsbDevice("0547", "0666", ref _Path, ref _Pipe, ref _GUID) || USBDevice.FindUsbDevice("0548", "0667", ref _Path, ref _Pipe, ref _GUID);
    }

    private void _model_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      // Enum.Parse throws ArgumentException if the model ever raises a name that is not a
      // PropertyNames member.
      PropertyNames propertyChanged = (PropertyNames)Enum.Parse(typeof(PropertyNames),e.PropertyName);
      switch (propertyChanged)
      {
        case PropertyNames.ListOfCOMPorts:
          _view.SetListOfCOMPorts(_model.ListOfCOMPorts);
          break;

        case PropertyNames.ListOfUSBPorts:
          _view.SetListOfUSBPorts(_model.ListOfUSBPorts);
          break;
        case PropertyNames.SwitchButtonItemUSBValue:
          _view.SetSwitchButtonItemUSBValue(_model.SwitchButtonItemUSBValue);
          if (_asamDatabaseService != null)
          {
            // Turning USB off deactivates communication only when COM is also off; turning it on
            // passes the current USB code to the service.
            if (_model.SwitchButtonItemUSBValue == false)
            {
              // switched off for the serial port, which the communication has already moved to
              if (_model.SwitchButtonItemCOMValue == false)
                _asamDatabaseService.DeactivateCommunication();
            }
            else
            {
              _asamDatabaseService.ChangeDeviceCode(_model.CurrentDeviceCodeStringUSB);
            }
          }
          break;

        case PropertyNames.SwitchButtonItemCOMValue:
          _view.SetSwitchButtonItemCOMValue(_model.SwitchButtonItemCOMValue);
          if (_asamDatabaseService != null)
          {
            if (_model.SwitchButtonItemCOMValue == false)
            {
             // switched off for the USB adapter, which the communication has already moved to
             if (_model.SwitchButtonItemUSBValue == false)
               _asamDatabaseService.DeactivateCommunication();
            }
            else
            {
             _asamDatabaseService.ChangeDeviceCode(_model.CurrentDeviceCodeStringRS232);
            }
          }
          break;

        case PropertyNames.SelectedCOMPortIndex:
          _view.SetSelectedCOMPortIndex(_model.SelectedCOMPortIndex);
          // With no COM port selected the COM switch is made read-only, so it cannot be turned on
          // without a port.
          if (_model.SelectedCOMPortIndex == -1)
          {
            _view.SetSwitchButtonItemCOMReadOnly(true);
          }
          else
          {
            _view.SetSwitchButtonItemCOMReadOnly(false);
          }
          break;
        case PropertyNames.SelectedUSBPortIndex:
          _view.SetSelectedUSBPortIndex(_model.SelectedUSBPortIndex);
          if (_model.SelectedUSBPortIndex == -1)
          {
            _view.SetSwitchButtonItemUSBReadOnly(true);
          }
          else
          {
            _view.SetSwitchButtonItemUSBReadOnly(false);
          }
          break;
      }
    }

    /// <summary>
    /// Sorted so the list can be compared with SequenceEqual in RefreshCommunicationPorts.
    /// </summary>
    private string[] GetComPorts()
    {
      string[] ports = SerialPort.GetPortNames();
      Array.Sort(ports);
      return ports;
    }

    /// <summary>
    /// Returns the serial numbers of the connected adapters, in the order the driver reports them.
    /// </summary>
    private string[] GetUSBPorts()
    {
      var deviceConnectionInfos = WUSB_Driver.GetConnectedDeviceInfos();
      var names = new string[deviceConnectionInfos.Count];
      for (var i = 0; i < deviceConnectionInfos.Count; i++)
        names.SetValue(deviceConnectionInfos[i].deviceSerialNo.ToString(), i);
      return names;
    }

    /// <summary>
    /// Lets the user pick one port of the given type from radio buttons; on OK the checked entry is
    /// selected by name in the view and that port type is switched on. ALL is ignored.
    /// </summary>
    private void ShowTaskDialog(DeviceCodes devicecode)
    {
      if (DeviceCodes.ALL == devicecode)
        return;
      var info = CreateTaskDialogInfo(devicecode);
      if (TaskDialog.Show(info) == eTaskDialogResult.Ok)
      {
        foreach (var cmd in info.RadioButtons)
        {
          if (cmd.Checked)
          {
            if (devicecode == DeviceCodes.USB)
              _view.SetSelectedUSBPortByName(cmd.Text);
            else if (DeviceCodes.RS232 == devicecode)
              _view.SetSelectedCOMPortByName(cmd.Text);
            SetCommunicationDevice(devicecode, true);
            break;
          }
        }
      }
    }

    private TaskDialogInfo CreateTaskDialogInfo(DeviceCodes devicecode)
    {
      const string _comPortSelectionHeader = "COM Port Auswahl";
      const string _usbPortSelectionHeader = "USB Port Auswahl";
      const string _comPortSelectionTitle = "Bitte einen COM Port auswählen!";
      const string _usbPortSelectionTitle = "Bitte einen USB Port auswählen!";
      const string _ComPorts =
                  "Es sind stehen mehrere COM Ports zur Verfügung. Bitte wählen sie einen aus.<br/>" +
                  "der ausgewählte  COM Port wird beim nächsten Start der Diagnose automatisch genutzt.";
      const string _USBPorts =
                  "Es sind derzeit mehrere Melsatia Adapter per USB angeschlossen. Bitte wählen sie einen aus.<br/>" +
                  "Der ausgewählte Adapter wird beim nächsten Start der Diagnose automatisch genutzt.<br/><br/>" +
                  "Die angegebene Seriennummer befindet sich auf der Unterseite des Adapters.";

      return new TaskDialogInfo(
          (devicecode == DeviceCodes.USB ? _usbPortSelectionHeader : _comPortSelectionHeader),
          eTaskDialogIcon.Question,
          (devicecode == DeviceCodes.USB ? _usbPortSelectionTitle : _comPortSelectionTitle),
          (devicecode == DeviceCodes.USB ? _USBPorts : _ComPorts),
          eTaskDialogButton.Ok,
          eTaskDialogBackgroundColor.Default,
          GetRadioButtons(devicecode),
          null, null, string.Empty, null);

    }

    /// <summary>
    /// Returns null for a type other than USB or RS232, or when that list is null; otherwise one
    /// button per port, with the first one preselected.
    /// </summary>
    private Command[] GetRadioButtons(DeviceCodes devicecode)
    {
      List<Command> commandlist = new List<Command>();
      string[] ports = null;

      if (devicecode == DeviceCodes.USB)
        ports = _model.ListOfUSBPorts;
      else if (DeviceCodes.RS232 == devicecode)
        ports = _model.ListOfCOMPorts;

      if (ports == null)
        return null;

      ports.ToList().ForEach(port => { var cmd = new Command {Text = port }; commandlist.Add(cmd); });
      commandlist[0].Checked = true;
      return commandlist.ToArray();
    }

    #endregion private methods
  }
}
