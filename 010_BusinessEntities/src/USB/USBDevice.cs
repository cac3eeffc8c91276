/*
 * Looks for a connected USB device by vendor and product ID, using the Windows SetupAPI calls
 * wrapped in DeviceManagement. It lists all present devices under the USB enumerator and compares
 * each instance ID with the ID pattern. On a match it returns the instance ID, class GUID and
 * device description through the ref parameters. The result tells whether any device matched, and
 * the ref parameters are written only for matches.
 */
using System;
using System.Runtime.InteropServices;
using System.Linq;

namespace Business.Entities.USB
{
    public class USBDevice
    {
        #region Methods
        public static Boolean FindUsbDevice(string vendorId, string productId, ref string deviceDesc, ref string deviceInstanceId, ref Guid classId)
        {
            Boolean bFindUSBDevice = false;
            IntPtr usbString = Marshal.StringToHGlobalAuto("USB");
            Guid Guid = new Guid();
            IntPtr DevInfo = new IntPtr();
            try
            {
                //Get the Device Information object for the set of USB devicess present in the system...
                DevInfo = DeviceManagement.SetupDiGetClassDevs(ref Guid, usbString, IntPtr.Zero, (Int32)(DeviceManagement.DIGCF_PRESENT | DeviceManagement.DIGCF_ALLCLASSES));
                DeviceManagement.SP_DEVINFO_DATA data = new DeviceManagement.SP_DEVINFO_DATA();
                // SetupAPI requires cbSize to be set before SP_DEVINFO_DATA is passed in.
                data.cbSize = Marshal.SizeOf(data);
                // Enumerates by index until SetupDiEnumDeviceInfo returns false. The loop does not
                // stop at a match, so with several matching devices the last one's details are
                // returned.
                for (int k = 0; true == DeviceManagement.SetupDiEnumDeviceInfo(DevInfo, k, ref data); k++)
                {
                    int RequiredSize = 0;
                    String DATA = new String('0', 259);
                    IntPtr buf = Marshal.StringToHGlobalAuto(DATA);
                    if (Boolean.Equals(DeviceManagement.SetupDiGetDeviceInstanceId(DevInfo, ref data, buf, DATA.Length, ref RequiredSize), true))
                    {                            
                        DATA = Marshal.PtrToStringAnsi(buf);
                        // With vendorId 1234 and productId ABCD the pattern is
                        // USB\VID_1234&PID_ABCD. Contains is case-sensitive, so letters must match
                        // the case used in the instance ID.
                        if (DATA.Contains(String.Format("USB\\VID_{0}&PID_{1}", vendorId, productId)))
                        {
                            bFindUSBDevice = true;
                            deviceInstanceId = DATA;
                            classId = data.ClassGuid;
                            //Get the descriptive name of the hardware
                            Int32 dataType = 0;
                            DATA = new String('0', 259);
                            Marshal.FreeHGlobal(buf);
                            buf = Marshal.StringToHGlobalAuto(DATA);
                            int bufSize = 259;
                            bool bSuccess = DeviceManagement.SetupDiGetDeviceRegistryProperty(
                                DevInfo,
                                ref data,
                                (int)DeviceManagement.SpdrpBitMasks.SPDRP_DEVICEDESC,
                                ref dataType,
                                buf,
                                bufSize,
                                ref bufSize);


                            // When the description cannot be read, deviceDesc keeps its incoming
                            // value while the match still counts.
                            if (bSuccess == false)
                            {
                                if (Marshal.GetLastWin32Error() == (int)DeviceManagement.ERROR_INVALID_DATA)
                                {//The information can not be read from the registry
                                }
                            }
                            else
                            {// got the information from the retistry.
                                DATA = Marshal.PtrToStringAnsi(buf, bufSize).TrimEnd('\0');
                                deviceDesc = DATA;
                            }
                        }
                    }
                    Marshal.FreeHGlobal(buf);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                //Free resources
                DeviceManagement.SetupDiDestroyDeviceInfoList(DevInfo);
                Marshal.FreeHGlobal(usbString);
            }

            return bFindUSBDevice;
        }
        #endregion Methods
    }
}
