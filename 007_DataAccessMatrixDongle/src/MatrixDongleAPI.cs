/*
 * Exposes the native dongle library to managed code. MatrixDongleAPI offers four public static
 * calls, and each one picks, on every call, between two private P/Invoke classes by
 * Environment.Is64BitProcess, because a process can load only a native DLL of its own bitness.
 * MATRIX64.DLL and MATRIX32.DLL are declared with the same entry points and StdCall. The file also
 * holds the DNGINFO struct, passed by pointer to Dongle_FindEx, and the IMatrixDongle interface
 * that Dongle implements.
 */
using System;
using System.Runtime.InteropServices;

namespace DataAccess.MatrixDongle
{
    /// <summary>
    /// Sequential layout keeps the three shorts in declared order, matching a native structure read
    /// or written through a pointer.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct DNGINFO
    {
        public short LPT_Nr;
        public short LPT_Adr;
        /// <summary>
        /// Has no managed setter, so a value can arrive only from native code writing through a
        /// pointer; otherwise it stays 0.
        /// </summary>
        private short dNG_Cnt;

        public short DNG_Cnt
        {
            get { return dNG_Cnt; }
        }
    }

    /// <summary>
    /// Minimal contract that Dongle implements: subscribing to state changes and registering keys.
    /// Presence, mode and SetDongleData are reachable only through Dongle itself.
    /// </summary>
    public interface IMatrixDongle
    {
        event EventHandler<DongleEventArgs> DongleStateChanged;

        void AddDongleInformation(DongleInformation dongleinformation);
    }

    /// <summary>
    /// Callers outside see only the four methods below. Every other native export is declared in
    /// the nested classes but reachable only from inside this class.
    /// </summary>
    public class MatrixDongleAPI
    {
        /// <summary>
        /// Pairs with Init_MatrixAPI. Dongle.IsDonglePresent calls it after each probe whose init
        /// succeeded.
        /// </summary>
        public static short Release_MatrixAPI()
        {
            if (Environment.Is64BitProcess == true)
            {
                return MatrixDongleAPI64.Release_MatrixAPI();
            }

            return MatrixDongleAPI32.Release_MatrixAPI();
        }

        /// <summary>
        /// Dongle.IsDonglePresent treats a negative result as failure and skips the port scan.
        /// </summary>
        public static short Init_MatrixAPI()
        {
            if (Environment.Is64BitProcess == true)
            {
                return MatrixDongleAPI64.Init_MatrixAPI();
            }

            return MatrixDongleAPI32.Init_MatrixAPI();
        }

        /// <summary>
        /// Dongle uses the result as the highest dongle number to read on the given port, so 0 or
        /// less means no reads there.
        /// </summary>
        public static short Dongle_Count(short Port)
        {
            if (Environment.Is64BitProcess == true)
            {
                return MatrixDongleAPI64.Dongle_Count(Port);
            }

            return MatrixDongleAPI32.Dongle_Count(Port);
        }

        /// <summary>
        /// Data is passed by reference, so the native side gets the address of the caller's int and
        /// can write Count consecutive ints from there. Dongle passes the first element of its
        /// 256-int buffer, numbers dongles from 1 and treats a positive return as success.
        /// </summary>
        public static short Dongle_ReadData(int UserCode, ref int Data, short Count, short DngNr, short Port)
        {
            if (Environment.Is64BitProcess == true)
            {
                return MatrixDongleAPI64.Dongle_ReadData(UserCode, ref Data, Count, DngNr, Port);
            }

            return MatrixDongleAPI32.Dongle_ReadData(UserCode, ref Data, Count, DngNr, Port);
        }

        #region 64 Bit

        /// <summary>
        /// Bound to MATRIX64.DLL. P/Invoke resolves the library on the first call of one of these
        /// methods, so a 32-bit process that never reaches this class does not load it.
        /// </summary>
        private class MatrixDongleAPI64
        {
            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short Release_MatrixAPI();

            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern int GetVersionAPI();

            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern int GetVersionDRV();

            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern int GetVersionDRV_USB();

            [DllImport("MATRIX64.DLL", EntryPoint = "GetVersionDRV_USB", CallingConvention = CallingConvention.StdCall)]
            public static extern void SetW95Access(short Mode);

            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short GetPortAdr(short Port);

            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short PausePrinterActivity();

            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short ResumePrinterActivity();

            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short Dongle_Find();

            /// <summary>
            /// Takes a raw pointer, so the assembly must be compiled with unsafe code allowed, and
            /// the DNGINFO must stay at a fixed address during the call, for example on the stack
            /// or pinned.
            /// </summary>
            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public unsafe static extern short Dongle_FindEx(DNGINFO* DngInfo);

            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern int Dongle_Version(short DngNr, short Port);

            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern int Dongle_Model(short DngNr, short Port);

            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short Dongle_MemSize(short DngNr, short Port);

            /// <summary>
            /// Port selects which connection to count on; Dongle passes each of its four scan ports
            /// in turn.
            /// </summary>
            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short Dongle_Count(short Port);

            /// <summary>
            /// The ref int reaches native code as a pointer to a single element, and no buffer size
            /// is passed besides Count. The caller must therefore own at least Count ints from that
            /// element on.
            /// </summary>
            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short Dongle_ReadData(int UserCode, ref int Data, short Count, short DngNr, short Port);

            /// <summary>
            /// Same shape as Dongle_ReadData with an Fpos parameter placed before Count.
            /// </summary>
            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short Dongle_ReadDataEx(int UserCode, ref int Data, short Fpos, short Count, short DngNr, short Port);

            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern int Dongle_ReadSerNr(int UserCode, short DngNr, short Port);

            /// <summary>
            /// Mirror of Dongle_ReadData. Count ints are taken from Data onward, so the same
            /// buffer-length rule applies.
            /// </summary>
            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short Dongle_WriteData(int UserCode, ref int Data, short Count, short DngNr, short Port);

            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short Dongle_WriteDataEx(int UserCode, ref int Data, short Fpos, short Count, short DngNr, short Port);

            /// <summary>
            /// KeyData is likewise passed as the address of the caller's first int.
            /// </summary>
            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short Dongle_WriteKey(int UserCode, ref int KeyData, short DngNr, short Port);

            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short Dongle_GetKeyFlag(int UserCode, short DngNr, short Port);

            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short Dongle_Exit();

            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short SetConfig_MatrixNet(short nAccess, ref char nFile);

            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern int GetConfig_MatrixNet(short Category);

            /// <summary>
            /// Unlike the data calls, these take no Port, only the user code, an application slot
            /// and a dongle number.
            /// </summary>
            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short LogIn_MatrixNet(int UserCode, short AppSlot, short DngNr);

            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short LogOut_MatrixNet(int UserCode, short AppSlot, short DngNr);

            /// <summary>
            /// Encrypt and decrypt both receive the address of the caller's int as the start of the
            /// data block.
            /// </summary>
            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short Dongle_EncryptData(int UserCode, ref int DataBlock, short DngNr, short Port);

            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short Dongle_DecryptData(int UserCode, ref int DataBlock, short DngNr, short Port);

            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short Init_MatrixAPI();

            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short Dongle_SetDriverFlag(long UserCode, short Mode, short DngNr, short Port);

            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short Dongle_GetDriverFlag(long UserCode, short DngNr, short Port);

        }
        #endregion

        #region 32 Bit

        /// <summary>
        /// Same set of exports as the 64-bit class, bound to MATRIX32.DLL. When an export is added,
        /// both classes must be kept in step, because each dispatcher calls the same name on
        /// whichever class matches the process.
        /// </summary>
        private class MatrixDongleAPI32
        {
            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short Release_MatrixAPI();

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern int GetVersionAPI();

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern int GetVersionDRV();

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern int GetVersionDRV_USB();

            [DllImport("MATRIX32.DLL", EntryPoint = "GetVersionDRV_USB", CallingConvention = CallingConvention.StdCall)]
            public static extern void SetW95Access(short Mode);

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short GetPortAdr(short Port);

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short PausePrinterActivity();

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short ResumePrinterActivity();

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short Dongle_Find();

            /// <summary>
            /// Same pointer rule as the 64-bit Dongle_FindEx: unsafe code, and a DNGINFO that
            /// cannot move during the call.
            /// </summary>
            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            unsafe public static extern short Dongle_FindEx(DNGINFO* DngInfo);

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern int Dongle_Version(short DngNr, short Port);

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern int Dongle_Model(short DngNr, short Port);

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short Dongle_MemSize(short DngNr, short Port);

            /// <summary>
            /// Used through the Dongle_Count dispatcher in 32-bit processes, with the same reading
            /// of its result.
            /// </summary>
            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short Dongle_Count(short Port);

            /// <summary>
            /// Same buffer contract as the 64-bit Dongle_ReadData: at least Count ints from the
            /// referenced element.
            /// </summary>
            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short Dongle_ReadData(int UserCode, ref int Data, short Count, short DngNr, short Port);

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short Dongle_ReadDataEx(int UserCode, ref int Data, short Fpos, short Count, short DngNr, short Port);

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern int Dongle_ReadSerNr(int UserCode, short DngNr, short Port);

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short Dongle_WriteData(int UserCode, ref int Data, short Count, short DngNr, short Port);

            /// <summary>
            /// Like Dongle_WriteData with an Fpos parameter placed before Count.
            /// </summary>
            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short Dongle_WriteDataEx(int UserCode, ref int Data, short Fpos, short Count, short DngNr, short Port);

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short Dongle_WriteKey(int UserCode, ref int KeyData, short DngNr, short Port);

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short Dongle_GetKeyFlag(int UserCode, short DngNr, short Port);

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short Dongle_Exit();

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short SetConfig_MatrixNet(short nAccess, ref char nFile);

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern int GetConfig_MatrixNet(short Category);

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short LogIn_MatrixNet(int UserCode, short AppSlot, short DngNr);

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short LogOut_MatrixNet(int UserCode, short AppSlot, short DngNr);

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short Dongle_EncryptData(int UserCode, ref int DataBlock, short DngNr, short Port);

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short Dongle_DecryptData(int UserCode, ref int DataBlock, short DngNr, short Port);

            /// <summary>
            /// Reached through the Init_MatrixAPI dispatcher in 32-bit processes, where a negative
            /// result stops the probe.
            /// </summary>
            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short Init_MatrixAPI();

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short Dongle_SetDriverFlag(long UserCode, short Mode, short DngNr, short Port);

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern short Dongle_GetDriverFlag(long UserCode, short DngNr, short Port);

        }
        #endregion
    }
}
