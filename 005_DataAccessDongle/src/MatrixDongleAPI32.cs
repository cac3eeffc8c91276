/*
 * Sends Matrix dongle calls to MATRIX64.DLL or MATRIX32.DLL depending on whether the process runs
 * as 64-bit, so one build serves both bitnesses. Outside callers use only the four public static
 * methods. Each checks Environment.Is64BitProcess and passes its arguments unchanged to the
 * matching private class of P/Invoke declarations. Dongle uses them in a fixed order:
 * Init_MatrixAPI first, then Dongle_Count for each port and Dongle_ReadData for each dongle, and
 * Release_MatrixAPI in a finally block.
 */
using System;
using System.Runtime.InteropServices;

namespace DataAccess.Dongle
{
    /// <summary>
    /// Has the default sequential layout, so native code sees three consecutive 16-bit values in
    /// declaration order. Reordering or adding fields changes the memory layout that Dongle_FindEx
    /// receives through its pointer.
    /// </summary>
    public struct DNGINFO
    {
        public Int16 LPT_Nr;
        public Int16 LPT_Adr;
        /// <summary>
        /// Private, with only a getter, so managed code cannot set it. A value other than the
        /// default zero can only come from native code writing into the struct through a pointer.
        /// </summary>
        Int16 dNG_Cnt;
        public Int16 DNG_Cnt { get { return dNG_Cnt; } }
    }

    /// <summary>
    /// MatrixDongleAPIwrapper class
    /// </summary>
    public class MatrixDongleAPI
    {
        /// <summary>
        /// Undoes Init_MatrixAPI. Dongle calls it in a finally block, so it runs even when Init
        /// returned a negative value and the port scan was skipped.
        /// </summary>
        public static Int16 Release_MatrixAPI()
        {
            // Is64BitProcess is checked on every call. DllImport loads a library only when one of
            // its methods is first called, so the DLL for the other bitness never has to be
            // present.
            if (Environment.Is64BitProcess)
                return MatrixDongleAPI64.Release_MatrixAPI();
            return MatrixDongleAPI32.Release_MatrixAPI();
        }

        /// <summary>
        /// Dongle treats a negative result as failure and reports no matrix dongle without probing
        /// any port.
        /// </summary>
        public static Int16 Init_MatrixAPI()
        {
            if (Environment.Is64BitProcess)
                return MatrixDongleAPI64.Init_MatrixAPI();
            return MatrixDongleAPI32.Init_MatrixAPI();
        }

        /// <summary>
        /// Dongle calls this with port 85 first and then ports 1 to 3. When the count is above zero
        /// it reads dongles numbered 1 up to that count. For example, a result of 2 on port 1 leads
        /// to reads of dongle 1 and dongle 2 on that port.
        /// </summary>
        public static Int16 Dongle_Count(Int16 Port)
        {
            if (Environment.Is64BitProcess)
                return MatrixDongleAPI64.Dongle_Count(Port);
            return MatrixDongleAPI32.Dongle_Count(Port);
        }

        /// <summary>
        /// Data is passed by reference to the first element of a caller buffer, which the runtime
        /// pins for the call so native code can fill Count consecutive Int32 values. The buffer
        /// must hold at least Count entries. Dongle passes its 256-entry array with Count set to
        /// the key length, and treats a result above zero as a successful read.
        /// </summary>
        public static Int16 Dongle_ReadData(Int32 UserCode,ref Int32 Data,Int16 Count,Int16 DngNr,Int16 Port)
        {
            if (Environment.Is64BitProcess)
                return MatrixDongleAPI64.Dongle_ReadData(UserCode, ref Data, Count, DngNr, Port);
            return MatrixDongleAPI32.Dongle_ReadData(UserCode, ref Data, Count, DngNr, Port);
        }

        #region 64 bit wrapper
        /// <summary>
        /// Private, so code outside MatrixDongleAPI reaches MATRIX64.DLL only through the four
        /// wrapper methods above. Declarations here that have no wrapper cannot be called beyond
        /// this class.
        /// </summary>
        private class MatrixDongleAPI64
        {
            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int16 Release_MatrixAPI();

            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int32 GetVersionAPI();

            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int32 GetVersionDRV();

            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int32 GetVersionDRV_USB();

            [DllImport("MATRIX64.DLL", EntryPoint = "GetVersionDRV_USB", CallingConvention = CallingConvention.StdCall)]
            public static extern void SetW95Access(short Mode);

            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int16 GetPortAdr(Int16 Port);

            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int16 PausePrinterActivity();


            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int16 ResumePrinterActivity();


            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int16 Dongle_Find();

            /// <summary>
            /// Declared unsafe so a raw DNGINFO pointer can be passed. Calling it needs code
            /// compiled with unsafe blocks allowed, and a DNGINFO that is fixed or on the stack.
            /// </summary>
            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            unsafe public static extern Int16 Dongle_FindEx(DNGINFO* DngInfo);

            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int32 Dongle_Version(Int16 DngNr, Int16 Port);

            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int32 Dongle_Model(Int16 DngNr, Int16 Port);

            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int16 Dongle_MemSize(Int16 DngNr, Int16 Port);

            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int16 Dongle_Count(Int16 Port);

            /// <summary>
            /// Same signature as the public Dongle_ReadData wrapper. Parameter types and order must
            /// match the native export exactly, because arguments are passed by position.
            /// </summary>
            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int16 Dongle_ReadData(Int32 UserCode, ref Int32 Data, Int16 Count, Int16 DngNr, Int16 Port);

            /// <summary>
            /// Has an extra Fpos between Data and Count. Arguments are positional, so swapping the
            /// two Int16 parameters would still compile and would pass the wrong values.
            /// </summary>
            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int16 Dongle_ReadDataEx(Int32 UserCode, ref Int32 Data, Int16 Fpos, Int16 Count, Int16 DngNr, Int16 Port);

            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int32 Dongle_ReadSerNr(Int32 UserCode, Int16 DngNr, Int16 Port);

            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int16 Dongle_WriteData(Int32 UserCode, ref Int32 Data, Int16 Count, Int16 DngNr, Int16 Port);

            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int16 Dongle_WriteDataEx(Int32 UserCode, ref Int32 Data, Int16 Fpos, Int16 Count, Int16 DngNr, Int16 Port);

            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int16 Dongle_WriteKey(Int32 UserCode, ref Int32 KeyData, Int16 DngNr, Int16 Port);

            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int16 Dongle_GetKeyFlag(Int32 UserCode, Int16 DngNr, Int16 Port);

            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int16 Dongle_Exit();

            /// <summary>
            /// A ref char is marshaled as a pointer to a single character, so the native side
            /// receives an address rather than a managed string.
            /// </summary>
            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int16 SetConfig_MatrixNet(Int16 nAccess, ref char nFile);

            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int32 GetConfig_MatrixNet(Int16 Category);

            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int16 LogIn_MatrixNet(Int32 UserCode, Int16 AppSlot, Int16 DngNr);

            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int16 LogOut_MatrixNet(Int32 UserCode, Int16 AppSlot, Int16 DngNr);

            /// <summary>
            /// DataBlock points to the first Int32 of a caller block. Nothing here knows or checks
            /// the block length the native code uses, so the caller must supply enough elements.
            /// </summary>
            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int16 Dongle_EncryptData(Int32 UserCode, ref Int32 DataBlock, Int16 DngNr, Int16 Port);

            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int16 Dongle_DecryptData(Int32 UserCode, ref Int32 DataBlock, Int16 DngNr, Int16 Port);


            /// <summary>
            /// Returns Int16 like most calls here. Declarations that return Int32, such as
            /// GetVersionAPI, must keep that width, or the native result would be truncated.
            /// </summary>
            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int16 Init_MatrixAPI();


            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int16 Dongle_SetDriverFlag(long UserCode, Int16 Mode, Int16 DngNr, Int16 Port);

            [DllImport("MATRIX64.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int16 Dongle_GetDriverFlag(long UserCode, Int16 DngNr, Int16 Port);
        }
        #endregion

        #region 32 bit wrapper

        /// <summary>
        /// Counterpart of MatrixDongleAPI64, bound to MATRIX32.DLL. A declaration changed in one
        /// class needs the same change in the other, because the public wrappers pass the same
        /// arguments to either.
        /// </summary>
        private class MatrixDongleAPI32
        {
            /// <summary>
            /// StdCall must match the export convention in a 32-bit process. On x64 the runtime
            /// uses the single platform convention, so the setting only matters here.
            /// </summary>
            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int16 Release_MatrixAPI();

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int32 GetVersionAPI();

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int32 GetVersionDRV();

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int32 GetVersionDRV_USB();

            [DllImport("MATRIX32.DLL", EntryPoint = "GetVersionDRV_USB", CallingConvention = CallingConvention.StdCall)]
            public static extern void SetW95Access(short Mode);

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int16 GetPortAdr(Int16 Port);

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int16 PausePrinterActivity();


            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int16 ResumePrinterActivity();


            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int16 Dongle_Find();

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern unsafe Int16 Dongle_FindEx(DNGINFO* DngInfo);

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int32 Dongle_Version(Int16 DngNr, Int16 Port);

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int32 Dongle_Model(Int16 DngNr, Int16 Port);

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int16 Dongle_MemSize(Int16 DngNr, Int16 Port);

            /// <summary>
            /// Dongle uses the result as a dongle count and reads only when it is above zero, so
            /// zero or a negative value skips the port.
            /// </summary>
            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int16 Dongle_Count(Int16 Port);

            /// <summary>
            /// Used only in a 32-bit process. In a 64-bit process this declaration is never called,
            /// so a missing 32-bit DLL causes no error there.
            /// </summary>
            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int16 Dongle_ReadData(Int32 UserCode, ref Int32 Data, Int16 Count, Int16 DngNr, Int16 Port);

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int16 Dongle_ReadDataEx(Int32 UserCode, ref Int32 Data, Int16 Fpos, Int16 Count, Int16 DngNr, Int16 Port);

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int32 Dongle_ReadSerNr(Int32 UserCode, Int16 DngNr, Int16 Port);

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int16 Dongle_WriteData(Int32 UserCode, ref Int32 Data, Int16 Count, Int16 DngNr, Int16 Port);

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int16 Dongle_WriteDataEx(Int32 UserCode, ref Int32 Data, Int16 Fpos, Int16 Count, Int16 DngNr, Int16 Port);

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int16 Dongle_WriteKey(Int32 UserCode, ref Int32 KeyData, Int16 DngNr, Int16 Port);

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int16 Dongle_GetKeyFlag(Int32 UserCode, Int16 DngNr, Int16 Port);

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int16 Dongle_Exit();

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int16 SetConfig_MatrixNet(Int16 nAccess, ref char nFile);

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int32 GetConfig_MatrixNet(Int16 Category);

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int16 LogIn_MatrixNet(Int32 UserCode, Int16 AppSlot, Int16 DngNr);

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int16 LogOut_MatrixNet(Int32 UserCode, Int16 AppSlot, Int16 DngNr);

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int16 Dongle_EncryptData(Int32 UserCode, ref Int32 DataBlock, Int16 DngNr, Int16 Port);

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int16 Dongle_DecryptData(Int32 UserCode, ref Int32 DataBlock, Int16 DngNr, Int16 Port);


            /// <summary>
            /// Reached through the wrapper before any count or read call, and always paired with
            /// Release_MatrixAPI by Dongle.
            /// </summary>
            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int16 Init_MatrixAPI();


            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int16 Dongle_SetDriverFlag(long UserCode, Int16 Mode, Int16 DngNr, Int16 Port);

            [DllImport("MATRIX32.DLL", CallingConvention = CallingConvention.StdCall)]
            public static extern Int16 Dongle_GetDriverFlag(long UserCode, Int16 DngNr, Int16 Port);

        }

        #endregion
    }
}
