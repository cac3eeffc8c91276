/*
 * Wraps a native USB adapter library behind an abstract class with one subclass per process
 * bitness, and CreateInstance picks the subclass. Each subclass forwards its calls to the export
 * of the same name in its own DLL. The 32-bit subclass narrows every ulong handle, device number
 * and serial to uint and widens the results back. Data moves through receive and transmit records
 * of 260 payload bytes that each instance keeps as fields. Bus frames travel whole inside these
 * records, while neutral mode sends raw bytes from the same buffers and asks for the adapter's
 * status before each read. Calls on one instance share these buffers.
 */
using System;
using System.Threading;

namespace PelteNix.Drivers
{
    #region WUSB_Adapter

    /// <summary>
    /// 64Bit variant
    /// </summary>
    class WUSBAdapter_x64 : WUSBAdapter
    {
        /// <summary>
        /// Both records are reused by every call on this instance, so the size header set in the
        /// constructor stays in place. Neutral mode also borrows their abData arrays as plain byte
        /// buffers.
        /// </summary>
        private WBus_RxRec_x64 rxRec;
        private WBus_TxRec_x64 txRec;
        #region dll functions
        /// <summary>
        /// Each import binds to the same-named export of the 64-bit library. The bool return is
        /// marshalled as a four-byte Win32 BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("WUSBLibx64.dll", EntryPoint = "WUSB_SelectFirmware")]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Bool)]
        static extern bool WUSB_SelectFirmware(ulong usbDeviceNo, FirmwareID firmwareID);

        [System.Runtime.InteropServices.DllImportAttribute("WUSBLibx64.dll", EntryPoint = "WUSB_Open")]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Bool)]
        static extern bool WUSB_Open(ref ulong deviceHandle, ulong usbDeviceNo);

        [System.Runtime.InteropServices.DllImportAttribute("WUSBLibx64.dll", EntryPoint = "WUSB_OpenBySerNum")]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Bool)]
        static extern bool WUSB_OpenBySerNum(ref ulong deviceHandle, ulong serialNo, ref ulong usbDeviceNo);

        [System.Runtime.InteropServices.DllImportAttribute("WUSBLibx64.dll", EntryPoint = "WUSB_Close")]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Bool)]
        static extern bool WUSB_Close(ref ulong deviceHandle);

        [System.Runtime.InteropServices.DllImportAttribute("WUSBLibx64.dll", EntryPoint = "WUSB_GetVersion")]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Bool)]
        static extern bool WUSB_GetVersion(ulong deviceHandle, ref VersionRec version);

        [System.Runtime.InteropServices.DllImportAttribute("WUSBLibx64.dll", EntryPoint = "WUSB_Reset")]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Bool)]
        static extern bool WUSB_Reset(ulong deviceHandle);

        [System.Runtime.InteropServices.DllImportAttribute("WUSBLibx64.dll", EntryPoint = "WUSB_Start")]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Bool)]
        static extern bool WUSB_Start(ulong deviceHandle);

        [System.Runtime.InteropServices.DllImportAttribute("WUSBLibx64.dll", EntryPoint = "WUSB_GetDeviceInfo")]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Bool)]
        static extern bool WUSB_GetDeviceInfo(ulong deviceHandle, ref bool pfDongle, ref ulong serialNo, ref ulong pulData1, ref ulong pulData2);

        /// <summary>
        /// The record is passed by reference so the library can fill in the state, the data length
        /// and the payload in place.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("WUSBLibx64.dll", EntryPoint = "WUSB_RxData")]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Bool)]
        static extern bool WUSB_RxData(ulong deviceHandle, ref WBus_RxRec_x64 rxRec);

        [System.Runtime.InteropServices.DllImportAttribute("WUSBLibx64.dll", EntryPoint = "WUSB_TxData")]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Bool)]
        static extern bool WUSB_TxData(ulong deviceHandle, ref WBus_TxRec_x64 txRec);

        [System.Runtime.InteropServices.DllImportAttribute("WUSBLibx64.dll", EntryPoint = "WUSB_WBUS_SetBlock")]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Bool)]
        static extern bool WUSB_WBUS_SetBlock(ulong deviceHandle, byte wbusVersion, ushort baudrate);

        [System.Runtime.InteropServices.DllImportAttribute("WUSBLibx64.dll", EntryPoint = "WUSB_Neutral_SetBaud")]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Bool)]
        static extern bool WUSB_Neutral_SetBaud(ulong deviceHandle, ushort baudrate, NeutralParity parity);

        [System.Runtime.InteropServices.DllImportAttribute("WUSBLibx64.dll", EntryPoint = "WUSB_Neutral_Status")]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Bool)]
        static extern bool WUSB_Neutral_Status(ulong deviceHandle, ref NeutralReceiveState state, ref byte freeByteCountTxBuffer, ref byte byteCountRxBuffer);

        /// <summary>
        /// The raw pointer and the byte-sized count limit one call to 255 bytes, so callers pin the
        /// buffer and split longer data.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("WUSBLibx64.dll", EntryPoint = "WUSB_Neutral_Tx")]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Bool)]
        static unsafe extern bool WUSB_Neutral_Tx(ulong deviceHandle, byte* firstByteOfTxBuffer, byte byteCountToTx);

        [System.Runtime.InteropServices.DllImportAttribute("WUSBLibx64.dll", EntryPoint = "WUSB_Neutral_Rx")]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Bool)]
        static unsafe extern bool WUSB_Neutral_Rx(ulong deviceHandle, byte* firstByteOfRxBuffer, ref byte byteCountToRx);
        #endregion

        /// <summary>
        /// Before any call uses them, each record's cb header receives that record's own managed
        /// size, including any alignment padding.
        /// </summary>
        public unsafe WUSBAdapter_x64()
        {
            rxRec.cb = Convert.ToUInt64(sizeof(WBus_RxRec_x64));
            txRec.cb = Convert.ToUInt64(sizeof(WBus_TxRec_x64));
        }

        public override bool selectFirmware(ulong usbDeviceNo, FirmwareID firmwareID)
        {
            return WUSB_SelectFirmware(usbDeviceNo, firmwareID);
        }

        public override bool open(ref ulong deviceHandle, ulong usbDeviceNo)
        {
            return WUSB_Open(ref deviceHandle, usbDeviceNo);
        }

        public override bool openBySerNum(ref ulong deviceHandle, ulong serialNo, ref ulong usbDeviceNo)
        {
            return WUSB_OpenBySerNum(ref deviceHandle, serialNo, ref usbDeviceNo);
        }

        public override bool close(ref ulong deviceHandle)
        {
            return WUSB_Close(ref deviceHandle);
        }

        public override bool getVersion(ulong deviceHandle, ref VersionRec version)
        {
            return WUSB_GetVersion(deviceHandle, ref version);
        }

        public override bool reset(ulong deviceHandle)
        {
            return WUSB_Reset(deviceHandle);
        }

        public override bool start(ulong deviceHandle)
        {
            return WUSB_Start(deviceHandle);
        }

        public override bool getDeviceInfo(ulong deviceHandle, ref bool pfDongle, ref ulong serialNo, ref ulong pulData1, ref ulong pulData2)
        {
            return WUSB_GetDeviceInfo(deviceHandle, ref pfDongle, ref serialNo, ref pulData1, ref pulData2);
        }


        /// <summary>
        /// Reads one frame into the reused record, reports its state and copies cbData bytes into
        /// buffer starting at offset. The caller must leave that much room. State and count are set
        /// even when the native call returns false.
        /// </summary>
        public override unsafe bool wbus_RxData(ulong deviceHandle, byte[] buffer, int offset, out int count, out WBusReceiveState rcvState)
        {
            bool status = WUSB_RxData(deviceHandle, ref rxRec);
            rcvState = (WBusReceiveState)rxRec.dwState;
            count = Convert.ToInt32(rxRec.cbData);
            if (count > 0)
            {
                // The fixed buffer lives inside a class field, so it must stay pinned while the
                // pointer walks it.
                fixed (byte* fp = rxRec.abData)
                {
                    for (int i = 0; i < count; i++)
                    {
                        buffer[offset + i] = *(fp + i);
                    }
                }
            }
            return status;
        }

        /// <summary>
        /// Copies the payload into the transmit record and sends it as one frame. A count of
        /// exactly 260 is accepted, while 261 throws before anything is copied.
        /// </summary>
        public override unsafe bool wbus_TxData(ulong deviceHandle, byte[] buffer, int offset, int count)
        {
            if (count > USB_RXTXDATA_LENGTH)
                throw new ArgumentException("Der WUSB-Adapter kann maximal "+USB_RXTXDATA_LENGTH+" Bytes am Stück verschicken.");
           
            fixed (byte* fp = txRec.abData)
            {
                for (int i = 0; i < count; i++)
                {
                    *(fp + i) = buffer[offset + i];
                }
            }
            // cbData tells the library how many of the 260 abData bytes are valid, so bytes left
            // over from an earlier, longer send are not sent.
            txRec.cbData = Convert.ToUInt64(count);
            // The size header is written again before every send, so the record always states its
            // full size whatever earlier calls left in it.
            txRec.cb = Convert.ToUInt64(sizeof(WBus_TxRec_x64));
            return WUSB_TxData(deviceHandle, ref txRec);
        }

        public override bool wbus_SetBlock(ulong deviceHandle, byte wbusVersion, ushort baudrate)
        {
            return WUSB_WBUS_SetBlock(deviceHandle, wbusVersion, baudrate);
        }

        /// <summary>
        /// The int baud rate narrows to ushort, and Convert.ToUInt16 throws OverflowException
        /// outside 0 to 65535. A value such as 115200 therefore cannot reach the adapter.
        /// </summary>
        public override bool neutral_SetBaud(ulong deviceHandle, int baudrate, NeutralParity parity)
        {
            return WUSB_Neutral_SetBaud(deviceHandle, Convert.ToUInt16(baudrate), parity);
        }

        /// <summary>
        /// Stages the bytes in the transmit record and sends them in one or two native calls,
        /// because the library's count parameter is a single byte.
        /// </summary>
        public override unsafe bool neutral_TxData(ulong deviceHandle, byte[] buffer, int offset, int count)
        {
            if (count > USB_RXTXDATA_LENGTH)
                throw new ArgumentException("Der WUSB-Adapter kann maximal " + USB_RXTXDATA_LENGTH + " Bytes am Stück verschicken.");

            fixed (byte* fp = txRec.abData)
            {
                for (int i = 0; i < count; i++)
                {
                    *(fp + i) = buffer[offset + i];
                }
            }
            // The staging block's pin has ended, so the buffer is pinned again for the whole time
            // the native calls use the pointer.
            fixed (byte* fp = txRec.abData)
            {
                // With count 260, the first call sends bytes 0 to 254 (255 bytes) and the second
                // sends the remaining 5 from pointer offset 255. A count of 255 or less needs only
                // the first call. The second call is skipped if the first one fails.
                bool status = WUSB_Neutral_Tx(deviceHandle, fp, Convert.ToByte(Math.Min(count, byte.MaxValue)));
                if (status && count > byte.MaxValue)
                    status = WUSB_Neutral_Tx(deviceHandle, fp + byte.MaxValue, Convert.ToByte(count - byte.MaxValue));
                return status;
            }
        }

        /// <summary>
        /// Asks for the adapter's status first and reads only when the status reports buffered
        /// bytes. Returns false when either native call fails, and true with count 0 when nothing
        /// is waiting.
        /// </summary>
        public override unsafe bool neutral_RxData(ulong deviceHandle, byte[] buffer, int offset, out int count, out NeutralReceiveState state)
        {
            // The caller sees these preset values if the status call returns false. Otherwise the
            // status call overwrites state with the adapter's reported receive state.
            state = NeutralReceiveState.NONE;
            count = 0;
            byte freeByteCountTxBuffer = 0;
            byte byteCountRxBuffer = 0;
            if (!WUSB_Neutral_Status(deviceHandle, ref state, ref freeByteCountTxBuffer, ref byteCountRxBuffer))
            {
                return false;
            }
            if (byteCountRxBuffer == 0)
            {
                return true;
            }

            // Limits the read to the room left in the caller's buffer: with 40 bytes waiting and
            // 16 free slots after offset, 16 are read. The result is at most 255, which always
            // fits the 260-byte record.
            byteCountRxBuffer = Convert.ToByte(Math.Min((int)byteCountRxBuffer, buffer.Length - offset));
            bool status;

            fixed (byte* fp = rxRec.abData)
            {
                // byteCountRxBuffer goes in as the most bytes to read and comes back as the number
                // actually read.
                status = WUSB_Neutral_Rx(deviceHandle, fp, ref byteCountRxBuffer);
            }
            if (status)
            {
                count = byteCountRxBuffer;
                if (count > 0)
                {
                    // Received data replaces the status value with RXDATA, so the caller can tell
                    // a data read from a plain status poll.
                    state = NeutralReceiveState.RXDATA;
                    fixed (byte* fp = rxRec.abData)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            buffer[offset + i] = *(fp + i);
                        }
                    }
                }
            }
            return status;
        }
       
        /// <summary>
        /// Sequential layout keeps the field order when the record is passed to the library. Every
        /// header field here is a ulong, and abData holds up to 260 payload bytes.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
        unsafe struct WBus_RxRec_x64
	    {
            public ulong cb;
            public ulong dwState;
            public ulong ulTimestamp;
            /// <summary>
            /// Number of valid bytes in abData. wbus_RxData copies exactly this many bytes into the
            /// caller's buffer.
            /// </summary>
            public ulong cbData;
            public fixed byte abData[USB_RXTXDATA_LENGTH];
	    }

        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
        unsafe struct WBus_TxRec_x64
	    {
            /// <summary>
            /// Written only by this class: the constructor and wbus_TxData set cb, and wbus_TxData
            /// sets cbData to the number of bytes being sent.
            /// </summary>
            public ulong cb;
            public ulong cbData;
            public fixed byte abData[USB_RXTXDATA_LENGTH];
	    }
    }
    #endregion WUSBAdapter_x64

    #region WUSB_Adapter_x32

    /// <summary>
    /// 32Bit variant
    /// </summary>
    class WUSBAdapter_x32 : WUSBAdapter
    {
        private WBus_RxRec_x32 rxRec;
        private WBus_TxRec_x32 txRec;
        #region dll functions
        /// <summary>
        /// Same exports as the 64-bit class, but taken from WUSBLib.dll and with uint handles,
        /// device numbers and serials.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("WUSBLib.dll", EntryPoint = "WUSB_SelectFirmware")]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Bool)]
        static extern bool WUSB_SelectFirmware(uint usbDeviceNo, FirmwareID firmwareID);

        [System.Runtime.InteropServices.DllImportAttribute("WUSBLib.dll", EntryPoint = "WUSB_Open")]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Bool)]
        static extern bool WUSB_Open(ref uint deviceHandle, uint usbDeviceNo);

        [System.Runtime.InteropServices.DllImportAttribute("WUSBLib.dll", EntryPoint = "WUSB_OpenBySerNum")]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Bool)]
        static extern bool WUSB_OpenBySerNum(ref uint deviceHandle, uint serialNo, ref uint usbDeviceNo);

        [System.Runtime.InteropServices.DllImportAttribute("WUSBLib.dll", EntryPoint = "WUSB_Close")]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Bool)]
        static extern bool WUSB_Close(ref uint deviceHandle);

        [System.Runtime.InteropServices.DllImportAttribute("WUSBLib.dll", EntryPoint = "WUSB_GetVersion")]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Bool)]
        static extern bool WUSB_GetVersion(uint deviceHandle, ref VersionRec version);

        [System.Runtime.InteropServices.DllImportAttribute("WUSBLib.dll", EntryPoint = "WUSB_Reset")]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Bool)]
        static extern bool WUSB_Reset(uint deviceHandle);

        [System.Runtime.InteropServices.DllImportAttribute("WUSBLib.dll", EntryPoint = "WUSB_Start")]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Bool)]
        static extern bool WUSB_Start(uint deviceHandle);

        [System.Runtime.InteropServices.DllImportAttribute("WUSBLib.dll", EntryPoint = "WUSB_GetDeviceInfo")]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Bool)]
        static extern bool WUSB_GetDeviceInfo(uint deviceHandle, ref bool pfDongle, ref uint serialNo, ref uint pulData1, ref uint pulData2);

        [System.Runtime.InteropServices.DllImportAttribute("WUSBLib.dll", EntryPoint = "WUSB_RxData")]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Bool)]
        static extern bool WUSB_RxData(uint deviceHandle, ref WBus_RxRec_x32 rxRec);

        [System.Runtime.InteropServices.DllImportAttribute("WUSBLib.dll", EntryPoint = "WUSB_TxData")]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Bool)]
        static extern bool WUSB_TxData(uint deviceHandle, ref WBus_TxRec_x32 txRec);

        [System.Runtime.InteropServices.DllImportAttribute("WUSBLib.dll", EntryPoint = "WUSB_WBUS_SetBlock")]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Bool)]
        static extern bool WUSB_WBUS_SetBlock(uint deviceHandle, byte wbusVersion, ushort baudrate);

        [System.Runtime.InteropServices.DllImportAttribute("WUSBLib.dll", EntryPoint = "WUSB_Neutral_SetBaud")]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Bool)]
        static extern bool WUSB_Neutral_SetBaud(uint deviceHandle, ushort baudrate, NeutralParity parity);

        [System.Runtime.InteropServices.DllImportAttribute("WUSBLib.dll", EntryPoint = "WUSB_Neutral_Status")]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Bool)]
        static extern bool WUSB_Neutral_Status(uint deviceHandle, ref NeutralReceiveState state, ref byte freeByteCountTxBuffer, ref byte byteCountRxBuffer);

        [System.Runtime.InteropServices.DllImportAttribute("WUSBLib.dll", EntryPoint = "WUSB_Neutral_Tx")]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Bool)]
        static unsafe extern bool WUSB_Neutral_Tx(uint deviceHandle, byte* firstByteOfTxBuffer, byte byteCountToTx);

        [System.Runtime.InteropServices.DllImportAttribute("WUSBLib.dll", EntryPoint = "WUSB_Neutral_Rx")]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Bool)]
        static unsafe extern bool WUSB_Neutral_Rx(uint deviceHandle, byte* firstByteOfRxBuffer, ref byte byteCountToRx);
        #endregion

        /// <summary>
        /// With four four-byte header fields plus 260 data bytes, cb becomes 276 for the receive
        /// record. The transmit record has two header fields, so its cb becomes 268.
        /// </summary>
        public unsafe WUSBAdapter_x32()
        {
            rxRec.cb =  Convert.ToUInt32(sizeof(WBus_RxRec_x32));
            txRec.cb = Convert.ToUInt32(sizeof(WBus_TxRec_x32));
        }

        /// <summary>
        /// Every ulong argument is narrowed with Convert.ToUInt32, which throws OverflowException
        /// above 4294967295 instead of truncating.
        /// </summary>
        public override bool selectFirmware(ulong usbDeviceNo, FirmwareID firmwareID)
        {
            return WUSB_SelectFirmware(Convert.ToUInt32(usbDeviceNo), firmwareID);
        }

        /// <summary>
        /// The handle passes through a uint local because the native call writes it by reference.
        /// The result is then widened back into the caller's ulong.
        /// </summary>
        public override bool open(ref ulong deviceHandle, ulong usbDeviceNo)
        {
            uint deviceHandleUint = Convert.ToUInt32(deviceHandle);
            bool status = WUSB_Open(ref deviceHandleUint, Convert.ToUInt32(usbDeviceNo));
            deviceHandle = Convert.ToUInt64(deviceHandleUint);
            return status;
        }

        /// <summary>
        /// The native call writes back both the handle and the USB device number, so each is
        /// narrowed, passed by reference and copied back.
        /// </summary>
        public override bool openBySerNum(ref ulong deviceHandle, ulong serialNo, ref ulong usbDeviceNo)
        {
            uint deviceHandleUint = Convert.ToUInt32(deviceHandle);
            uint usbDeviceNoUint = Convert.ToUInt32(usbDeviceNo);
            bool status = WUSB_OpenBySerNum(ref deviceHandleUint, Convert.ToUInt32(serialNo), ref usbDeviceNoUint);
            deviceHandle = Convert.ToUInt64(deviceHandleUint);
            usbDeviceNo = Convert.ToUInt64(usbDeviceNoUint);
            return status;
        }

        public override bool close(ref ulong deviceHandle)
        {
            uint deviceHandleUint = Convert.ToUInt32(deviceHandle);
            bool status = WUSB_Close(ref deviceHandleUint);
            deviceHandle = Convert.ToUInt64(deviceHandleUint);
            return status;
        }

        public override bool getVersion(ulong deviceHandle, ref VersionRec version)
        {
            return WUSB_GetVersion(Convert.ToUInt32(deviceHandle), ref version);
        }

        public override bool reset(ulong deviceHandle)
        {
            return WUSB_Reset(Convert.ToUInt32(deviceHandle));
        }

        public override bool start(ulong deviceHandle)
        {
            return WUSB_Start(Convert.ToUInt32(deviceHandle));
        }

        /// <summary>
        /// The serial number and both data values pass through uint locals in the same way as the
        /// handle in open. pfDongle is passed straight through because a bool needs no narrowing.
        /// </summary>
        public override bool getDeviceInfo(ulong deviceHandle, ref bool pfDongle, ref ulong serialNo, ref ulong pulData1, ref ulong pulData2)
        {
            uint serialNoUint = Convert.ToUInt32(serialNo);
            uint pulData1Uint = Convert.ToUInt32(pulData1);
            uint pulData2Uint = Convert.ToUInt32(pulData2);
            bool status = WUSB_GetDeviceInfo(Convert.ToUInt32(deviceHandle), ref pfDongle , ref serialNoUint, ref pulData1Uint, ref pulData2Uint);
            serialNo = Convert.ToUInt64(serialNoUint);
            pulData1 = Convert.ToUInt64(pulData1Uint);
            pulData2 = Convert.ToUInt64(pulData2Uint);
            return status;
        }

        public override unsafe bool wbus_RxData(ulong deviceHandle, byte[] buffer, int offset, out int count, out WBusReceiveState rcvState)
        {
            bool status = WUSB_RxData(Convert.ToUInt32(deviceHandle), ref rxRec);
            // dwState widens from uint to the ulong-based WBusReceiveState, so every numeric state
            // lands on the matching enum value.
            rcvState = (WBusReceiveState)Convert.ToUInt64(rxRec.dwState);
            count = Convert.ToInt32(rxRec.cbData);
            if (count > 0)
            {
                fixed (byte* fp = rxRec.abData)
                {
                    for (int i = 0; i < count; i++)
                    {
                        buffer[offset + i] = *(fp + i);
                    }
                }
            }
            return status;
        }

        public override unsafe bool wbus_TxData(ulong deviceHandle, byte[] buffer, int offset, int count)
        {
            if (count > USB_RXTXDATA_LENGTH)
                throw new ArgumentException("Der WUSB-Adapter kann maximal " + USB_RXTXDATA_LENGTH + " Bytes am Stück verschicken.");
           
            fixed (byte* fp = txRec.abData)
            {
                for (int i = 0; i < count; i++)
                {
                    *(fp + i) = buffer[offset + i];
                }
            }
            txRec.cbData = Convert.ToUInt32(count);
            txRec.cb = Convert.ToUInt32(sizeof(WBus_TxRec_x32));
            return WUSB_TxData(Convert.ToUInt32(deviceHandle), ref txRec);
        }

        public override bool wbus_SetBlock(ulong deviceHandle, byte wbusVersion, ushort baudrate)
        {
            return WUSB_WBUS_SetBlock(Convert.ToUInt32(deviceHandle), wbusVersion, baudrate);
        }

        public override bool neutral_SetBaud(ulong deviceHandle, int baudrate, NeutralParity parity)
        {
            return WUSB_Neutral_SetBaud(Convert.ToUInt32(deviceHandle), Convert.ToUInt16(baudrate), parity);
        }

        public override unsafe bool neutral_TxData(ulong deviceHandle, byte[] buffer, int offset, int count)
        {
            if (count > USB_RXTXDATA_LENGTH)
                throw new ArgumentException("Der WUSB-Adapter kann maximal " + USB_RXTXDATA_LENGTH + " Bytes am Stück verschicken.");

            fixed (byte* fp = txRec.abData)
            {
                for (int i = 0; i < count; i++)
                {
                    *(fp + i) = buffer[offset + i];
                }
            }
            fixed (byte* fp = txRec.abData)
            {
                // Same two-call split as in the 64-bit class. The handle is narrowed again for
                // each call.
                bool status = WUSB_Neutral_Tx(Convert.ToUInt32(deviceHandle), fp, Convert.ToByte(Math.Min(count, byte.MaxValue)));
                if (status && count > byte.MaxValue)
                    status = WUSB_Neutral_Tx(Convert.ToUInt32(deviceHandle), fp + byte.MaxValue, Convert.ToByte(count - byte.MaxValue));
                return status;
            }
        }

        public override unsafe bool neutral_RxData(ulong deviceHandle, byte[] buffer, int offset, out int count, out NeutralReceiveState state)
        {
            state = NeutralReceiveState.NONE;
            count = 0;
            byte freeByteCountTxBuffer = 0;
            byte byteCountRxBuffer = 0;
            if (!WUSB_Neutral_Status(Convert.ToUInt32(deviceHandle), ref state, ref freeByteCountTxBuffer, ref byteCountRxBuffer))
            {
                return false;
            }
            if (byteCountRxBuffer == 0)
            {
                return true;
            }

            // Same clamp to the caller's free space as in the 64-bit class. The byte type caps it
            // at 255, below the 260-byte record.
            byteCountRxBuffer = Convert.ToByte(Math.Min((int)byteCountRxBuffer, buffer.Length - offset));
            bool status;

            fixed (byte* fp = rxRec.abData)
            {
                status = WUSB_Neutral_Rx(Convert.ToUInt32(deviceHandle), fp, ref byteCountRxBuffer);
            }
            if (status)
            {
                count = byteCountRxBuffer;
                if (count > 0)
                {
                    state = NeutralReceiveState.RXDATA;
                    fixed (byte* fp = rxRec.abData)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            buffer[offset + i] = *(fp + i);
                        }
                    }
                }
            }
            return status;
        }


        /// <summary>
        /// Same field order as the 64-bit records but with uint headers, which gives the 276- and
        /// 268-byte sizes stored in cb.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
        unsafe struct WBus_RxRec_x32
        {
            public uint cb;
            public uint dwState;
            public uint ulTimestamp;
            public uint cbData;
            public fixed byte abData[USB_RXTXDATA_LENGTH];
        }

        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
        unsafe struct WBus_TxRec_x32
        {
            public uint cb;
            public uint cbData;
            public fixed byte abData[USB_RXTXDATA_LENGTH];
        }
    }
    #endregion WUSBAdapter_x32

    #region WUSB_ADAPTER

    /// <summary>
    /// 32/64 Bit independent normal class
    /// </summary>
    abstract class WUSBAdapter
    {
        /// <summary>
        /// The process bitness decides which subclass, and so which of WUSBLibx64.dll or
        /// WUSBLib.dll, is used. DllImport loads a library only at its first call, so only the
        /// chosen variant's library has to be present.
        /// </summary>
        public static WUSBAdapter CreateInstance()
        {
            if (PelteNix.Tools.Environment.Is64BitProcess)
            {
                return new WUSBAdapter_x64();
            }
            else
            {
                return new WUSBAdapter_x32();
            }
        }

        /// <summary>
        /// Capacity of every abData buffer, and the upper limit for a single send. It sizes the
        /// fixed arrays in all four record structs.
        /// </summary>
        internal const int USB_RXTXDATA_LENGTH = 260;

        #region Struktureigene
        /// <summary>
        /// Passed as a byte to selectFirmware, so these numbers are the adapter's own codes and
        /// changing one changes what the adapter is asked to load.
        /// </summary>
        internal enum FirmwareID : byte
        {
            LOADER = 0,                 //!< USB TO WBUS CONVERTER
            WBUS = 1,                   //!< WBUS ADAPTER
            TTZC = 2,                   //!< TT ZENTRALDIAGNOSE
            NEUTRAL = 3,                //!< WUSB NEUTRAL
            TTBMW = 4,                  //!< TT BMW
            TTAudi = 5,                 //!< TT AUDI
            TT98 = 6,                   //!< TT 9xx
            GATEWAY = 99,               //!< GATEWAY
            UNKNOWN = 255               //!< KEINE FIRMWARE
        }

        /// <summary>
        /// Used only in neutral mode
        /// </summary>
        internal enum NeutralParity : byte
        {
            /// <summary>
            /// These values reach the adapter unchanged through neutral_SetBaud. No member uses
            /// code 2.
            /// </summary>
            NO_PARITY = 0x00,
            EVEN_PARITY = 0x01,
            ODD_PARITY = 0x03
        }

        /// <summary>
        /// Byte-sized because WUSB_Neutral_Status writes it by reference as a single byte.
        /// </summary>
        internal enum NeutralReceiveState : byte
        {
            /// <summary>
            /// Idle (kein Monitor-Mode)
            /// </summary>
            IDLE = 0x00,

            /// <summary>
            /// Echo ungleich gesendetem Zeichen
            /// </summary>
            WRONG_ECHO = 0x01,

            /// <summary>
            /// Kein Echo
            /// </summary>
            NO_ECHO = 0x02,

            /// <summary>
            /// RxBuffer Overflow
            /// </summary>
            RX_OVERFLOW = 0x03,

            /// <summary>
            /// Siehe comPort.help: ErrorType
            /// </summary>
            RX_ERROR = 0x04,


            /// <summary>
            /// neutral_RxData assigns this value itself whenever it copied at least one byte.
            /// </summary>
            RXDATA = 0x33,

            /// <summary>
            /// Loader hat keine passende Firmware gefunden
            /// - Teile wurden nicht gelesen (Checksumme)
            /// - Datei doppelt oder fehlt
            /// </summary>
            DLL_NOK = 0x65,
            DLL_ERROR = 0x66,
            /// <summary>
            /// neutral_RxData presets this value before the status call, so it is what the caller
            /// sees when that call fails.
            /// </summary>
            NONE = 0xC8
        }

        /// <summary>
        /// Version information
        /// </summary>
        internal struct VersionRec
        {
            /// <summary>
            /// Filled in place by getVersion. The struct has no layout attribute, but C# structs
            /// default to sequential layout, so the five uint fields keep this order when
            /// marshalled.
            /// </summary>
            public uint cb;
            public uint dwDllVers;
            public uint dwDrvVers;
            public uint dwFWProgID;
            public uint dwFWVers;
        }

        /// <summary>
        /// The ulong base lets the 64-bit record's dwState be cast directly. The 32-bit variant
        /// widens its uint first.
        /// </summary>
        internal enum WBusReceiveState : ulong
        {
            /**
             *Idle-Zustand direkt nach Einschalten des CPU oder nach erfolgreichem Senden oder Empfangen eines Frames */
            IDLE = 0,

            /**
             *waehrend Senden eines WBUS-Frames */
            TXBUSY = 1,

            /**
             *nach Empfang eines korrekten WBUS-Frames */
            RXDATA = 2,

            /**
             *Rueckmeldung an PC, dass Senden des Frames abgeschlossen ist */
            TXDATA = 3,

            /**
             *RX_OV-Anzeige aus _usci_wbus_rx, fehlende Synchroflanke des Startbits */
            RX_OV = 4,

            /**
             *Fehler im Zeichenempfang, z.B. inkorrektes Stopbit, Synchroflankenerkennung */
            RXERROR = 5,

            /**
             *Pruefsummenfehler in Empfangsroutine */
            CHKSUM = 6,

            /**
             *Fehlerhaftes Echo bei vorhandenem lokalem Echo */
            WRONG_ECHO = 7,

            /**
             *nach Senden, Rueckmeldung lokales Echo nicht innerhalb der Timeout-Zeit */
            NO_ECHO = 8,

            /**
             *Nach Senden, keine Rueckmeldung im Zeitraster */
            RXTIMEOUT = 9,


            /**
             *FIFO Overflow */
            FIFO_OV = 100,

            /**
             *Interner Uc-Fehler */
            INTERNALERROR = 101,

            /**
             *Stopp aktuelle Aktion */
            STOP = 255,

            /**
             *rc324_front_end.dll oder Firmware (3223_3168_fw.ccf; 3456_3168_fw.ccf) nicht gefunden oder falsch */
            DLL_NOK = 301,

            /**
             *Andere Fehler in der Dll */
            DLL_ERROR = 302,

            /**
             *UC-Fehler */
            INTERNAL_ERROR = 303,

            /**
             *Noch kein Empfang */
            NONE = 500,

            // Namen, unter denen WUSBTransceiver_WBus die Zustände auswertet
            RDY2TX = IDLE,
            /// <summary>
            /// Each alias shares its target's value, so comparing with either name matches the same
            /// state. Enum.ToString may return either name for such a value.
            /// </summary>
            DATAREAD1 = TXBUSY,
            DATAREAD2 = RXDATA,
            ECHOREAD = TXDATA,
            RX_OVERFLOW = RX_OV,
            RX_ERROR = RXERROR,
            TX_ERROR = CHKSUM,
            TIMEOUT = RXTIMEOUT
        } ;
        #endregion Struktureigene

        /// <summary>
        /// Handles, device numbers and serials are ulong throughout this API so callers do not
        /// depend on bitness. The 32-bit subclass narrows them and throws when they do not fit.
        /// </summary>
        public abstract bool selectFirmware(ulong usbDeviceNo, FirmwareID firmwareID);

        /// <summary>
        /// open writes the new handle into the caller's variable. openBySerNum also writes back a
        /// device number.
        /// </summary>
        public abstract bool open(ref ulong deviceHandle, ulong usbDeviceNo);

        public abstract bool openBySerNum(ref ulong deviceHandle, ulong serialNo, ref ulong usbDeviceNo);

        /// <summary>
        /// The handle is passed by reference so the library can write a value back into the
        /// caller's variable.
        /// </summary>
        public abstract bool close(ref ulong deviceHandle);

        public abstract bool getVersion(ulong deviceHandle, ref VersionRec version);

        public abstract bool reset(ulong deviceHandle);

        public abstract bool start(ulong deviceHandle);

        public abstract bool getDeviceInfo(ulong deviceHandle, ref bool pfDongle, ref ulong serialNo, ref ulong pulData1, ref ulong pulData2);

        /// <summary>
        /// Both receive methods copy count bytes into buffer starting at offset and report a state,
        /// so the buffer must have room for them.
        /// </summary>
        public abstract bool wbus_RxData(ulong deviceHandle, byte[] buffer, int offset, out int count, out WBusReceiveState rcvState);

        public abstract bool wbus_TxData(ulong deviceHandle, byte[] buffer, int offset, int count);

        public abstract bool wbus_SetBlock(ulong deviceHandle, byte wbusVersion, ushort baudrate);

        public abstract bool neutral_SetBaud(ulong deviceHandle, int baudrate, NeutralParity parity);

        /// <summary>
        /// In both subclasses, the two transmit methods throw ArgumentException for more than
        /// USB_RXTXDATA_LENGTH bytes.
        /// </summary>
        public abstract bool neutral_TxData(ulong deviceHandle, byte[] buffer, int offset, int count);

        public abstract bool neutral_RxData(ulong deviceHandle, byte[] buffer, int offset, out int count, out NeutralReceiveState state);
    }

    #endregion WUSB_ADAPTER

    /// <summary>
    /// Diverse WUSB-Hilfsmethoden
    /// </summary>
    static class WUSBTools
    {
        /// <summary>
        /// Macht eine Fallunterscheidung, je nachdem ob der Wert zu groß für einen echten USB-Port ist.
        /// </summary>
        public static bool UsbPortOrSerialNoIsUsbPortNo(ulong usbPortOrSerialNo)
        {
            // Eine Seriennummer enthält die letzten 4 Buchstaben der MAC-Adresse.
            // Am Besten interpretieren wir einen CRC-Wert kleiner 100 (unwahrscheinlich) als USB-Port
            return usbPortOrSerialNo < 100;
        }

    }

 }
