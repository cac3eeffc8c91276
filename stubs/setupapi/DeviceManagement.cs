/*
 * Stand-in for the Windows SetupAPI (setupapi.dll) device enumeration that USBDevice calls.
 * There is no SetupAPI off Windows: the device list it hands out is empty, so no USB device is
 * reported present. Only the members USBDevice uses are here.
 */
using System;
using System.Runtime.InteropServices;

namespace Business.Entities.USB
{
    public static class DeviceManagement
    {
        public const int DIGCF_PRESENT = 0x02;
        public const int DIGCF_ALLCLASSES = 0x04;
        public const int ERROR_INVALID_DATA = 13;

        public enum SpdrpBitMasks
        {
            SPDRP_DEVICEDESC = 0x00
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct SP_DEVINFO_DATA
        {
            public int cbSize;
            public Guid ClassGuid;
            public int DevInst;
            public IntPtr Reserved;
        }

        /// <summary>
        /// Returns a handle to an empty device list.
        /// </summary>
        public static IntPtr SetupDiGetClassDevs(ref Guid classGuid, IntPtr enumerator, IntPtr hwndParent, int flags)
        {
            return new IntPtr(1);
        }

        /// <summary>
        /// The list is empty: there is no device at any index.
        /// </summary>
        public static bool SetupDiEnumDeviceInfo(IntPtr deviceInfoSet, int memberIndex, ref SP_DEVINFO_DATA deviceInfoData)
        {
            return false;
        }

        public static bool SetupDiGetDeviceInstanceId(IntPtr deviceInfoSet, ref SP_DEVINFO_DATA deviceInfoData, IntPtr deviceInstanceId, int deviceInstanceIdSize, ref int requiredSize)
        {
            return false;
        }

        public static bool SetupDiGetDeviceRegistryProperty(IntPtr deviceInfoSet, ref SP_DEVINFO_DATA deviceInfoData, int property, ref int propertyRegDataType, IntPtr propertyBuffer, int propertyBufferSize, ref int requiredSize)
        {
            return false;
        }

        public static bool SetupDiDestroyDeviceInfoList(IntPtr deviceInfoSet)
        {
            return true;
        }
    }
}
