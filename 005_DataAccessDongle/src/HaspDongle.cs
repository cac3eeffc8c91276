using System;
using System.Runtime.InteropServices;

namespace DataAccess.Dongle
{
    public class HaspDongle
    {
        public const string DllFileName = "hasp.dll";
        public const string DllFileName64 = "hasp64.dll";

        /// <summary>
        /// Finds a key with a specified id, check the information and opens a session with the key.
        /// </summary>
        /// <param name="moduleAddress">Module Id</param>
        /// <param name="refKey">A key is usually made for a specific key type, unless a global key is required.</param>
        /// <param name="verKey">A key is usually made for a specific key type, unless a global key is required.</param>
        /// <returns>True when a key is found, otherwise returns false.</returns>
        /// <remarks>Hasp API Documentation</remarks>
        public static bool Open(Int16 moduleAddress, IntPtr refKey, IntPtr verKey)
        {
            if (Environment.Is64BitProcess)
            {
                return HaspDongleApi64.Open(moduleAddress, refKey, verKey);
            }
            return HaspDongleApi.Open(moduleAddress, refKey, verKey);
        }

        /// <summary>
        /// Closes a specific key session.
        /// </summary>
        /// <remarks>Hasp Api Documenation</remarks>
        public static void Close()
        {
            if (Environment.Is64BitProcess)
            {
                HaspDongleApi64.Close();
                return;
            }
            HaspDongleApi.Close();
        }
    }

    public static class HaspDongleApi
    {
        [DllImport(@"HASP.DLL", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern bool Open(Int16 moduleAddress, IntPtr refKey, IntPtr verKey);

        [DllImport(@"HASP.DLL", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern void Close();
    }

    public static class HaspDongleApi64
    {
        [DllImport(@"HASP64.DLL", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern bool Open(Int16 moduleAddress, IntPtr refKey, IntPtr verKey);

        [DllImport(@"HASP64.DLL", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern void Close();
    }
}
