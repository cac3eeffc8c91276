/*
 * Stand-in for the DrataLin box layer (DrataLinDriver_v0, _v1, _v1GIL, DrataLinTools), which talks to an
 * outside multi-bus interface box that cannot be had here. Two boxes are connected: on COM1 (serial
 * 00-00-00-00-00-01) and COM2 (serial 00-00-00-00-00-02). All open boxes share one bus per kind:
 * a CAN frame sent by one box is received by every other open box on the same CAN interface
 * (high/low speed) and bit rate whose acceptance filter lets it pass; K-Line/LIN bytes sent by one box
 * are received by every other box on the K-Line, and a v1 box gets its own bytes back as echo.
 * Only the members that 003's drivers and config controls call; compiled into 003's assembly, host link
 * defaults from DrataLin_Settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AS.Logging;

namespace PelteNix.Drivers
{
    /// <summary>Common part of the stand-in boxes: connection, bus membership, delivery.</summary>
    public abstract class DrataLinBox
    {
        /// <summary>
        /// This stub always reports the same two boxes, COM1 with serial 1 and COM2 with serial 2,
        /// instead of the boxes actually attached; any other port or serial makes boxIndex throw
        /// (serial 0 gives index -1).
        /// </summary>
        internal static readonly string[] Ports = { "COM1", "COM2" };
        private static readonly List<DrataLinBox> openBoxes = new List<DrataLinBox>();

        protected readonly AsMessageManager msgMgr;
        private string bus;                  // "CAN-HS/125000", "CAN-LS/…", "KLINE" or null when closed
        private uint filterMin = 0, filterMax = uint.MaxValue;

        protected DrataLinBox(AsMessageManager msgMgr) { this.msgMgr = msgMgr; }

        private static int boxIndex(string comPort, UInt64 serial)
        {
            int i = comPort != null ? Array.IndexOf(Ports, comPort.ToUpper()) : (int)serial - 1;
            if (i < 0 || i >= Ports.Length)
                throw new Exception("DrataLin-Box an " + (comPort ?? DrataLinTools.getDeviceSNString2(serial)) + " nicht gefunden");
            return i;
        }

        protected void open(string comPort, UInt64 serial, string busName)
        {
            boxIndex(comPort, serial);
            lock (openBoxes)
            {
                if (bus != null) throw new Exception("DrataLin-Box ist bereits geöffnet");
                bus = busName;
                openBoxes.Add(this);
            }
        }

        protected void changeBus(string busName) { lock (openBoxes) { if (bus == null) throw new Exception("DrataLin-Box nicht geöffnet"); bus = busName; } }

        protected static string canBus(bool highspeed, int baud) { return (highspeed ? "CAN-HS/" : "CAN-LS/") + baud; }

        public void close() { lock (openBoxes) { bus = null; openBoxes.Remove(this); } }

        public void setCANMsgFilter(uint minCANID, uint maxCANID) { filterMin = minCANID; filterMax = maxCANID; }

        public void resetCANMsgFilter() { filterMin = 0; filterMax = uint.MaxValue; }

        /// <summary>Puts the bytes on this box's bus: each other box there receives them.</summary>
        protected void send(uint id, bool extended, byte[] buffer, int offset, int count)
        {
            byte[] bytes = new byte[count];
            Array.Copy(buffer, offset, bytes, 0, count);
            List<DrataLinBox> receivers;
            lock (openBoxes)
            {
                if (bus == null) throw new Exception("DrataLin-Box nicht geöffnet");
                // Delivery happens in-process and synchronously on the sender's thread to every
                // other open box with an equal bus string whose filter range holds the id, bounds
                // included; unlike a real box, nothing comes from an attached bus, and a box never
                // gets its own frame.
                receivers = openBoxes.Where(b => b != this && b.bus == bus && id >= b.filterMin && id <= b.filterMax).ToList();
            }
            foreach (DrataLinBox b in receivers)
                b.onReceived(DateTime.Now, (byte[])bytes.Clone(), id, extended);
            onSent(DateTime.Now, bytes, id);
        }

        protected abstract void onReceived(DateTime time, byte[] bytes, uint id, bool extended);
        protected virtual void onSent(DateTime time, byte[] bytes, uint id) { }

    }

    /// <summary>Box with firmware v1.x (CAN, K-Line, LIN).</summary>
    public class DrataLinDriver_v1 : DrataLinBox
    {
        public delegate void DataReceivedHandler(object sender, DateTime time, byte[] receivedBytes, uint address, string errMsg, bool canExtendedMsgType, bool shouldBeFiltered);
        public delegate void ReceiveErrorHandler(object sender, string errMsg);
        public delegate void EchoReceivedHandler(object sender, DateTime time, byte[] echoBytes, uint address, string echoErrMsg);
        public event DataReceivedHandler DataReceived;
        public event ReceiveErrorHandler ReceiveError;
        public event EchoReceivedHandler EchoReceived;
        /// <summary>
        /// This stub never raises ReceiveError, NoResponseMessagePending or
        /// NoResponseMessageReceived, and NoResponseTimeout and the bus arbiter values have no
        /// effect.
        /// </summary>
        public event EventHandler NoResponseMessagePending;
        public event EventHandler NoResponseMessageReceived;

        /// <summary>
        /// These host link rates are only stored; this stub opens no serial link.
        /// </summary>
        public int HostBaudrateRS232 { get; set; } = DrataLin_Settings.Default.RS232_Baudrate;
        public int HostBaudrateUSB { get; set; } = DrataLin_Settings.Default.USB_Baudrate;
        public int NoResponseTimeout { get; set; }
        public int BusArbiter_IdleTime { get; set; }
        public int BusArbiter_Timeout { get; set; }

        private bool echo;

        public class DeviceInfo
        {
            public ulong DeviceSN;
            public string ComPortName;
            public string DeviceFirmware1Version;
            public string HostBusType;
        }

        public DrataLinDriver_v1(AsMessageManager msgMgr) : base(msgMgr) { }

        public static List<DeviceInfo> GetConnectedDeviceInfos()
        {
            return Ports.Select((p, i) => new DeviceInfo { DeviceSN = (ulong)i + 1, ComPortName = p, DeviceFirmware1Version = "1.0", HostBusType = "RS232" }).ToList();
        }

        public static bool IsCanBaudrateOK(int baud) { return new[] { 10000, 20000, 50000, 100000, 125000, 250000, 500000, 1000000 }.Contains(baud); }
        public static bool IsKLineLinBaudrateOK(int baud) { return baud >= 200 && baud <= 115200; }
        public static bool IsKLineLinDatabitsOK(int bits) { return bits >= 7 && bits <= 8; }
        public static bool IsKLineLinParityOK(char parity) { return "NEO".IndexOf(char.ToUpper(parity)) >= 0; }
        public static bool IsKLineLinStopbitsOK(int stop) { return stop == 1 || stop == 2; }

        public void openCAN(string comPort, bool highspeed, int baud) { open(comPort, 0, canBus(highspeed, baud)); echo = false; }
        public void openCAN(UInt64 serial, bool highspeed, int baud) { open(null, serial, canBus(highspeed, baud)); echo = false; }
        public void changeConfigCAN(bool highspeed, int baud) { changeBus(canBus(highspeed, baud)); }
        public void transmitCan(uint id, bool extended, byte[] buffer, int offset, int count) { send(id, extended, buffer, offset, count); }

        /// <summary>
        /// Baud rate, data bits, parity and stop bits are ignored here, and LIN and K-Line opens
        /// join the same "KLINE" bus, so boxes with mismatched line settings still exchange bytes.
        /// </summary>
        public void openKLine(string comPort, int baud, int bits, char parity, int stop) { open(comPort, 0, "KLINE"); echo = true; }
        public void openKLine(UInt64 serial, int baud, int bits, char parity, int stop) { open(null, serial, "KLINE"); echo = true; }
        public void openLIN(string comPort, int baud, bool enhanced) { open(comPort, 0, "KLINE"); echo = true; }
        public void openLIN(UInt64 serial, int baud, bool enhanced) { open(null, serial, "KLINE"); echo = true; }
        public void changeConfigKLine(int baud, int bits, char parity, int stop) { changeBus("KLINE"); }
        public void changeConfigLIN(int baud, bool enhanced) { changeBus("KLINE"); }
        public void transmitKLineLin(byte[] buffer, int offset, int count) { send(0, false, buffer, offset, count); }
        /// <summary>
        /// Wake-up is reduced to one 0x00 byte sent to the other K-Line boxes and echoed back to
        /// this box.
        /// </summary>
        public void requestWakeUp() { send(0, false, new byte[] { 0x00 }, 0, 1); }

        protected override void onReceived(DateTime time, byte[] bytes, uint id, bool extended)
        {
            // In this stub errMsg is always null and shouldBeFiltered always false.
            DataReceived?.Invoke(this, time, bytes, id, null, extended, false);
        }
        protected override void onSent(DateTime time, byte[] bytes, uint id)
        {
            if (echo) EchoReceived?.Invoke(this, time, bytes, id, null);
        }
    }

    /// <summary>Box with firmware v0 (CAN, K-Line/LIN).</summary>
    public class DrataLinDriver_v0 : DrataLinBox
    {
        public delegate void DataReceivedHandler(object sender, int time, byte[] receivedBytes, uint canID, bool canExtendedMsgType, bool shouldBeFiltered);
        public delegate void ReceiveErrorHandler(object sender, Exception ex);
        public event DataReceivedHandler DataReceived;
        public event ReceiveErrorHandler ReceiveError;

        public int hostBaudrateRS232 = DrataLin_Settings.Default.RS232_Baudrate;
        public int hostBaudrateUSB = DrataLin_Settings.Default.USB_Baudrate;

        public class DeviceConnectionInfo
        {
            public ulong deviceID;
            public string comPortName;
            public string deviceSoftwareVersion;
            public string hostBus;
        }

        public DrataLinDriver_v0(AsMessageManager msgMgr) : base(msgMgr) { }

        public static List<DeviceConnectionInfo> GetConnectedDeviceInfos()
        {
            return Ports.Select((p, i) => new DeviceConnectionInfo { deviceID = (ulong)i + 1, comPortName = p, deviceSoftwareVersion = "0.9", hostBus = "RS232" }).ToList();
        }

        public static bool IsCANBaudrateOK(int baud) { return DrataLinDriver_v1.IsCanBaudrateOK(baud); }
        public static bool IsLINBaudrateOK(int baud) { return DrataLinDriver_v1.IsKLineLinBaudrateOK(baud); }
        public static bool IsLINDatabisOK(int bits) { return DrataLinDriver_v1.IsKLineLinDatabitsOK(bits); }
        public static bool IsLINParityOK(char parity) { return DrataLinDriver_v1.IsKLineLinParityOK(parity); }
        public static bool IsLINStopbitsOK(int stop) { return DrataLinDriver_v1.IsKLineLinStopbitsOK(stop); }
        public static bool IsLINFrameTypeOK(KLine_Driver.FrameTypes frameType) { return Enum.IsDefined(typeof(KLine_Driver.FrameTypes), frameType); }

        public void openCAN(string comPort, bool highspeed, int baud) { open(comPort, 0, canBus(highspeed, baud)); }
        public void openCAN(UInt64 serial, bool highspeed, int baud) { open(null, serial, canBus(highspeed, baud)); }
        public void transmitCAN(uint id, bool extended, byte[] buffer, int offset, int count) { send(id, extended, buffer, offset, count); }
        public void openLIN(string comPort, int baud, int bits, char parity, int stop, KLine_Driver.FrameTypes frameType) { open(comPort, 0, "KLINE"); }
        public void openLIN(UInt64 serial, int baud, int bits, char parity, int stop, KLine_Driver.FrameTypes frameType) { open(null, serial, "KLINE"); }
        public void changeLINConfig(int baud, int bits, char parity, int stop, KLine_Driver.FrameTypes frameType) { changeBus("KLINE"); }
        public void transmitLIN(byte[] buffer, int offset, int count) { send(0, false, buffer, offset, count); }

        protected override void onReceived(DateTime time, byte[] bytes, uint id, bool extended)
        {
            // The time passed here is this process's Environment.TickCount at delivery, not a time
            // taken by the box.
            DataReceived?.Invoke(this, Environment.TickCount, bytes, id, extended, false);
        }
    }

    /// <summary>"GIL" box (K-Line, L-line).</summary>
    public class DrataLinDriver_v1GIL : DrataLinBox
    {
        public delegate void DataReceivedHandler(object sender, int time, byte[] receivedBytes, uint canID, bool canExtendedMsgType, bool shouldBeFiltered);
        public delegate void ReceiveErrorHandler(object sender, string errMsg);
        public event DataReceivedHandler DataReceived;
        public event ReceiveErrorHandler ReceiveError;

        public int hostBaudrateRS232 = DrataLin_Settings.Default.RS232_Baudrate;
        public int hostBaudrateUSB = DrataLin_Settings.Default.USB_Baudrate;

        public DrataLinDriver_v1GIL(AsMessageManager msgMgr) : base(msgMgr) { }

        public static bool IsKLineLinBaudrateOK(int baud) { return DrataLinDriver_v1.IsKLineLinBaudrateOK(baud); }
        public static bool IsKLineLinDatabitsOK(int bits) { return DrataLinDriver_v1.IsKLineLinDatabitsOK(bits); }
        public static bool IsKLineLinParityOK(char parity) { return DrataLinDriver_v1.IsKLineLinParityOK(parity); }
        public static bool IsKLineLinStopbitsOK(int stop) { return DrataLinDriver_v1.IsKLineLinStopbitsOK(stop); }

        public void openLin(string comPort, int baud, bool enhanced) { open(comPort, 0, "KLINE"); }
        public void openLin(UInt64 serial, int baud, bool enhanced) { open(null, serial, "KLINE"); }
        public void openKLine(string comPort, int baud, int bits, char parity, int stop) { open(comPort, 0, "KLINE"); }
        public void openKLine(UInt64 serial, int baud, int bits, char parity, int stop) { open(null, serial, "KLINE"); }
        public void changeLINConfig(int baud, int bits, char parity, int stop, KLine_Driver.FrameTypes frameType) { changeBus("KLINE"); }
        public void transmitKLineLin(byte[] buffer, int offset, int count) { send(0, false, buffer, offset, count); }

        protected override void onReceived(DateTime time, byte[] bytes, uint id, bool extended)
        {
            DataReceived?.Invoke(this, Environment.TickCount, bytes, id, extended, false);
        }
    }

    /// <summary>Port names of the boxes: "COMx", or "SN-"/"ID-" followed by the serial number in the form 11-22-33-44-55-66.</summary>
    public static class DrataLinTools
    {
        public static void DecodePortname(string portName, out string comPort, out UInt64 serial)
        {
            comPort = null;
            serial = 0;
            if (portName.StartsWith("SN-") || portName.StartsWith("ID-"))
            {
                foreach (string part in portName.Substring(3).Split('-'))
                    serial = (serial << 8) | Convert.ToByte(part, 16);
            }
            else if (portName.StartsWith("COM", StringComparison.OrdinalIgnoreCase))
                comPort = portName;
            else
                throw new ArgumentException("ungültiger Portname \"" + portName + "\"");
        }

        public static string getDeviceSNString2(ulong serial)
        {
            return string.Join("-", Enumerable.Range(0, 6).Select(i => ((serial >> (8 * (5 - i))) & 0xFF).ToString("X2")));
        }
    }
}
