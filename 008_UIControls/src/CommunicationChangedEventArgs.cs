/*
 * Carries one communication change: a device code, the old and new list index, the old and new
 * device-code string, and whether communication is activated. The constructor fills every
 * property, and all of them stay settable afterwards.
 */
namespace UIControls
{
    using System;
    using Business.Entities;

		public class CommunicationChangedEventArgs : System.EventArgs
		{
			public CommunicationChangedEventArgs(DeviceCodes deviceCode, int oldListIndex, int newListIndex, string oldDeviceCodeString, string newDeviceCodeString, bool communicationActivated)
			{
				_deviceCode = deviceCode;
				OldDeviceCodeString = oldDeviceCodeString;
				NewDeviceCodeString = newDeviceCodeString;
				OldListIndex = oldListIndex;
				NewListIndex = newListIndex;
				CommunicationActivated = communicationActivated;
			}

			public DeviceCodes _deviceCode { get; set; }

			public int OldListIndex { get; set; }

			public int NewListIndex { get; set; }

			public string OldDeviceCodeString { get; set; }

			public string NewDeviceCodeString { get; set; }

			public bool CommunicationActivated { get; set; }
		}
}
