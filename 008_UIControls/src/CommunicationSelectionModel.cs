/*
 * Holds the serial and USB port lists, the selected index in each and two switch states. Every
 * setter raises PropertyChanged with the matching PropertyNames member name. A new COM list
 * selects its first port, and an index of -1 turns the matching switch off.
 * CurrentDeviceCodeString joins the active switch's device code and port name.
 */
using System.ComponentModel;
using Business.Entities;

namespace UIControls
{
    /// <summary>
    /// Model for user interface control CommunicationSelection
    /// </summary>
    public class CommunicationSelectionModel : ICommunicationSelectionModel, INotifyPropertyChanged
    {
        #region member

        /// <summary>
        /// -1 means no port is selected; the name getters return an empty string for it.
        /// </summary>
        int _selectedComPortIndex = -1;
        int _selectedUSBPortIndex = -1;
        string[] _listOfComPorts = null;
        string[] _listOfUSBPorts = null;
        bool _switchButtonItemUSBValue = false;
        bool _switchButtonItemCOMValue = false;

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(info));
        }
        #endregion
        #region constructor

        public CommunicationSelectionModel()
            : base()
        {
        }
        #endregion
        #region properties

        public string[] ListOfUSBPorts
        {
            get { return _listOfUSBPorts; }
            set
            {
                _listOfUSBPorts = value;
                // Unlike the COM list, a new USB list leaves the selected index as it is;
                // SelectedUSBPortName handles an index that is out of range.
                NotifyPropertyChanged(PropertyNames.ListOfUSBPorts.ToString());
            }
        }
        public string CurrentDeviceCodeStringUSB
        {
            get { return string.Format("{0}:{1}",DeviceCodes.USB.ToString(), this.SelectedUSBPortName); }
        }
        public string[] ListOfCOMPorts
        {
            get { return _listOfComPorts; }
            set
            {
                _listOfComPorts = value;
                NotifyPropertyChanged(PropertyNames.ListOfCOMPorts.ToString());
                // The list must not be null, since Length is read. A non-empty list selects index
                // 0, and an empty one sets -1, which also turns the COM switch off.
                if (_listOfComPorts.Length > 0) { this.SelectedCOMPortIndex = 0; }
                else { this.SelectedCOMPortIndex = -1; }
            }
        }
        public int SelectedCOMPortIndex
        {
            get { return _selectedComPortIndex ; }
            set
            {
                _selectedComPortIndex = value;
                NotifyPropertyChanged(PropertyNames.SelectedCOMPortIndex.ToString());
                // Clearing the selection forces the switch off, so CurrentDeviceCodeString does
                // not use a port that is not selected.
                if (value == -1) { this.SwitchButtonItemCOMValue = false; }
            }
        }
        public int SelectedUSBPortIndex
        {
            get { return _selectedUSBPortIndex; }
            set
            {
                _selectedUSBPortIndex = value;
                NotifyPropertyChanged(PropertyNames.SelectedUSBPortIndex.ToString());
                if (value == -1) { this.SwitchButtonItemUSBValue = false; }
            }
        }
        public bool SwitchButtonItemUSBValue
        {
            get { return _switchButtonItemUSBValue; }
            set
            {
                // The USB switch notifies on a real change and on every switching on, so a newly
                // selected adapter reaches the service; the COM switch below notifies on every set.
                if (_switchButtonItemUSBValue != value || value)
                {
                    _switchButtonItemUSBValue = value;
                    NotifyPropertyChanged(PropertyNames.SwitchButtonItemUSBValue.ToString());
                }
            }
        }
        public bool SwitchButtonItemCOMValue
        {
            get { return _switchButtonItemCOMValue; }
            set
            {
                _switchButtonItemCOMValue = value;
                NotifyPropertyChanged(PropertyNames.SwitchButtonItemCOMValue.ToString());
            }
        }
        public string SelectedCOMPortName
        {
            get
            {
                // An index outside 0 to Length-1 gives an empty string; the list must already be
                // set, because Length is read first.
                if ((_listOfComPorts.Length > _selectedComPortIndex) && (_selectedComPortIndex >= 0))
                { return _listOfComPorts[_selectedComPortIndex]; }
                return string.Empty;
            }
        }
        public string SelectedUSBPortName
        {
            get
            {
                if ((_listOfUSBPorts.Length > _selectedUSBPortIndex) && (_selectedUSBPortIndex >= 0))
                { return _listOfUSBPorts[_selectedUSBPortIndex]; }
                return string.Empty;
            }
        }
        public string CurrentDeviceCodeStringRS232
        {
            get { return string.Format("{0}:{1}",DeviceCodes.RS232.ToString(), this.SelectedCOMPortName); }
        }
        public string CurrentDeviceCodeString
        {
            get
            {
                string deviceCode = string.Empty;
                // COM takes precedence: with ports {"COM1","COM3"}, index 1 and the COM switch on,
                // the result is "RS232:COM3". With neither switch on, the result is empty.
                if (_switchButtonItemCOMValue) { deviceCode = string.Format("{0}:{1}", DeviceCodes.RS232.ToString(), this.SelectedCOMPortName); }
                else if (_switchButtonItemUSBValue) { deviceCode = string.Format("{0}:{1}", DeviceCodes.USB.ToString(), this.SelectedUSBPortName); }
                return deviceCode;
            }
        }

        #endregion
    }
}
