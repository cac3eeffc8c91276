/*
 * Encrypts a data block with a key through a native library, choosing the 32-bit or 64-bit DLL to
 * match the running process and casting its short result to a status enum.
 */
using System;
using System.Runtime.InteropServices;

namespace Crypto
{
    public class CryptoLib
    {
        public static CryptoLibStatus CryptoLib_Encrypt(byte[] Datablock, byte[] Key)
        {
            try
            {
                // A process can only load a native DLL of its own bitness.
                if (Environment.Is64BitProcess)
                {
                    // The cast does not validate: a result other than 1, 0 or -1 gives an unnamed
                    // enum value.
                    return (CryptoLibStatus)CryptoDLL64.CryptoLib_Encrypt(Datablock, Key);
                }
                else
                {
                    return (CryptoLibStatus)CryptoDLL32.CryptoLib_Encrypt(Datablock, Key);
                }
            }
            catch (SEHException)
            {
                throw;
            }
        }

        public enum CryptoLibStatus
        {
            DongleGefunden = 1,
            DongleNichtGefunden = 0,
            MehrereDongle = -1
        }

        class CryptoDLL32
        {
            [DllImport(@"CryptoDllWin32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short CryptoLib_Encrypt(byte[] DataBlock, byte[] Key);
        }
        class CryptoDLL64
        {
            [DllImport(@"CryptoDllWin64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short CryptoLib_Encrypt(byte[] DataBlock, byte[] Key);
        }
    }
}
