/*
 * Holds the state of a COM/USB communication choice and announces changes through PropertyChanged.
 * It keeps the port lists, the selected indexes and the two switch values as read/write
 * properties. Port names and device codes are get-only.
 */
namespace UIControls
{
    using System.ComponentModel;

    public interface ICommunicationSelectionModel
    {
        #region Events

        event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Properties

        /// <summary>
        /// The index is settable but SelectedCOMPortName is get-only, so through this interface the
        /// COM selection changes by index, not by name.
        /// </summary>
        int SelectedCOMPortIndex
        {
            get;
            set;
        }

        int SelectedUSBPortIndex
        {
            get;
            set;
        }

        bool SwitchButtonItemCOMValue
        {
            get;
            set;
        }

        bool SwitchButtonItemUSBValue
        {
            get;
            set;
        }

        string SelectedCOMPortName
        {
            get;
        }

        string SelectedUSBPortName
        {
            get;
        }

        /// <summary>
        /// There is one device code per transport, RS232 and USB; this pair matches the two
        /// arguments of ICommunicationSelectionView.RefreshCommunicationPorts.
        /// </summary>
        string CurrentDeviceCodeStringRS232
        {
            get;
        }

        string CurrentDeviceCodeStringUSB
        {
            get;
        }

        string[] ListOfCOMPorts
        {
            get;
            set;
        }

        string[] ListOfUSBPorts
        {
            get;
            set;
        }
        #endregion
    }
}
