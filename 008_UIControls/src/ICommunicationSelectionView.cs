/*
 * Lets a presenter drive a COM/USB port selection view. Writes go only through the Set methods and
 * reads only through the getter properties, so no property here can be assigned directly. Each
 * transport has a port list, a selected port, a device code and a switch with separate value and
 * read-only flags. CommunicationChanged is an EventHandler carrying plain System.EventArgs.
 */
namespace UIControls
{
    using System;

    public interface ICommunicationSelectionView
    {
        #region Events

        event EventHandler<System.EventArgs> CommunicationChanged;
        #endregion

        #region Properties

        string[] ListOfCOMPorts
        {
            get;
        }

        string[] ListOfUSBPorts
        {
            get;
        }

        CommunicationSelectionPresenter Presenter
        {
            get;
        }

        string SelectedUSBDeviceCode
        {
            get;
        }

        string SelectedCOMDeviceCode
        {
            get;
        }

        int SelectedCOMPort
        {
            get;
        }

        int SelectedUSBPort
        {
            get;
        }

        bool SwitchButtonItemCOM
        {
            get;
        }

        bool SwitchButtonItemCOMReadOnly
        {
            get;
        }

        bool SwitchButtonItemUSB
        {
            get;
        }

        bool SwitchButtonItemUSBReadOnly
        {
            get;
        }
        #endregion

        #region Methods

        /// <summary>
        /// This takes object[] while the matching ListOfCOMPorts getter is typed string[].
        /// </summary>
        void SetListOfCOMPorts(object[] listOfCOMPorts);

        void SetListOfUSBPorts(object[] listOfUSBPorts);

        void SetSelectedCOMPortIndex(int index);

        void SetSelectedUSBPortIndex(int index);

        void SetSwitchButtonItemCOMReadOnly(bool value);

        void SetSwitchButtonItemCOMValue(bool value);

        void SetSwitchButtonItemUSBReadOnly(bool value);

        void SetSwitchButtonItemUSBValue(bool value);

        /// <summary>
        /// Unlike the index setters, selecting by name returns a bool.
        /// </summary>
        bool SetSelectedUSBPortByName(string port);

        bool SetSelectedCOMPortByName(string port);

        /// <summary>
        /// It takes one RS232 and one USB device code in that order, mirroring the model's
        /// CurrentDeviceCodeString pair.
        /// </summary>
        void RefreshCommunicationPorts(string deviceCodeRs232, string deviceCodeUSB);        
        #endregion
    }
}
