/*
 * Stand-in for the heater on the W-BUS (a device). It sits on the K-Line peer (KLinePeer.cs, which
 * echoes and frames the telegrams) at its W-BUS address and answers the W-BUS requests of
 * ODXDatenbank/WBus.odx-d from its own state: the W-BUS version, the identification, the coding,
 * the operating data and settings, the voltage thresholds, the CO2 setting, the error memory and an
 * EEPROM; it is switched on and off, kept alive, locked and unlocked, and runs the routines (test run,
 * fuel line) and calibrations (CO2, supply voltage, glow plug) that the operating jobs send (the
 * Security Access Mode stays locked: no key opens it), and
 * keeps its EEPROM, RAM and flash in the memory access block mode, so that what is written reads
 * back. Requests are [mode, sub...]; answers are [mode|0x80, sub..., data], or [0x7F, mode, code]
 * for a request it does not know.
 * Its history data: WBusHeater.History.cs; its component tests: WBusHeater.ComponentTest.cs.
 * Its flash loader (jump in, reset, mode 42): WBusHeater.FlashLoader.cs.
 * Block-transfer mode (mode 34) on the same memory: WBusHeater.BlockTransfer.cs.
 * The IPCU (IpcuDevice.cs) answers at the same address.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Stubs.Peer
{
    public sealed partial class WBusHeater : IDisposable
    {
        private readonly KLinePeer peer;

        public byte VersionMajor = 4, VersionMinor = 0;
        public string DeviceName = "THERMO40";
        public uint IdentNumber = 9012345;
        public string CustomerIdentNumber = "1322700000";
        public byte[] SerialNumber = { 0x12, 0x34, 0x56, 0x78, 0x90 };
        public byte TestBench = 7;
        public byte[] ManufactureDate = { 15, 6, 20 };
        /// <summary>HW week/year, SW ROM day/week/year, SW EEPROM day/week/year, ROM major/minor, EEPROM major/minor</summary>
        public byte[] Versions = { 23, 19, 4, 10, 20, 5, 11, 20, 2, 1, 1, 3 };
        public uint EolIdentNumber = 9012399;
        public byte[] EolIndex = { 1, 2 };
        public byte DeviceState = 4;
        public uint SoftwareIdentNumber = 9010001;
        /// <summary>burner motor, metering pump, glow plug, circulation pump, vehicle fan relay, yellow LED: 1 fitted</summary>
        public byte[] Coding = { 1, 1, 1, 1, 0, 1 };
        public int CoolantTemperature = 20;
        public ushort VoltageMilliVolt = 12600;
        public byte HeatingPower = 0;
        public byte OnTime = 30, SetTemperature = 21;
        public ushort[] UnderVoltage = { 10500, 9000, 11500 };
        public ushort[] OverVoltage = { 16000, 15000, 17000 };
        public byte VoltageTimeWindow = 20;
        public byte[] CO2 = { 100, 80, 120 };
        public List<byte> Errors = new List<byte> { 0x32 };
        public byte[] Eeprom = Enumerable.Range(0, 160).Select(i => (byte)i).ToArray();

        public WBusHeater(string port, byte address)
        {
            peer = new KLinePeer(port, address) { Answerer = Answer };
        }

        /// <summary>telegrams received (data bytes), in order</summary>
        public List<byte[]> Received { get { return peer.Received; } }

        /// <summary>delay before an answer (ms)</summary>
        public int AnswerDelay { get { return peer.AnswerDelay; } set { peer.AnswerDelay = value; } }

        public byte[] Answer(byte[] request)
        {
            byte mode = request[0];
            byte sub = request.Length > 1 ? request[1] : (byte)0;
            List<byte> data = null;
            lock (this)
            {
                byte[] operated = Operate(request) ?? HistoryData(request) ?? FlashLoader(request) ?? BlockTransfer(request) ?? ComponentTest(request) ?? Ipcu.Answer(request);
                if (operated != null)
                    return operated;
                switch (mode)
                {
                    case 0x51: data = Identification(sub); break;
                    case 0x50: data = sub == 0x30 ? new List<byte> { 0x01, 0x02, 0x03 } : sub == 0x31 ? Bytes((byte)(CoolantTemperature + 50), VoltageMilliVolt, HeatingPower) : null; break;
                    case 0x38: return Concat(new byte[] { 0xB8 }, Bytes((byte)Eeprom.Length, (ushort)(Eeprom.Length - 1), (ushort)0, (ushort)(Eeprom.Length - 2), (ushort)Eeprom.Length));
                    case 0x53: data = sub == 0x01 && HasVoltageThresholds ? Bytes(UnderVoltage[0], UnderVoltage[1], UnderVoltage[2], VoltageTimeWindow, OverVoltage[0], OverVoltage[1], OverVoltage[2], VoltageTimeWindow) : null; break;
                    case 0x57: data = sub == 0x01 ? CO2.ToList() : null; break;
                    case 0x56:
                        if (sub == 0x01) data = new List<byte> { (byte)Errors.Count }.Concat(Errors.SelectMany(ErrorEntry)).ToList();
                        else if (sub == 0x03) { Errors.Clear(); data = new List<byte>(); }
                        break;
                    case 0x48: return MemoryAccess(request);
                    case 0x32:
                    case 0x33:
                        if (request.Length < 3) break;
                        int address = (request[1] << 8) | request[2];
                        if (address >= Eeprom.Length) break;
                        if (mode == 0x33 && request.Length > 3) Eeprom[address] = request[3];
                        return new byte[] { (byte)(mode | 0x80), request[1], request[2], Eeprom[address] };
                }
            }
            if (data == null)
                return new byte[] { 0x7F, mode, 0x33 };
            return Concat(new[] { (byte)(mode | 0x80), sub }, data.ToArray());
        }

        // State of the jobs that operate the heater (switching, routines, calibrations).
        /// <summary>the running order (0x20..0x2A), 0 when off</summary>
        public byte Order;
        public byte OrderOnTime, OrderTemperature;
        public bool Boost, Economy;
        /// <summary>a locked heater refuses every switch-on order until it is unlocked</summary>
        public bool Locked;
        public bool HasVoltageThresholds = true;
        /// <summary>the heater reports the current, stored and causing state of an error (settings)</summary>
        public byte[] ErrorStatesReported = { 1, 1, 0 };
        public bool TestRunning;
        public byte FillPipeSeconds;
        public ushort GlowPlugMilliOhm = 900;
        public int GlowPlugOffset, VoltageOffset;
        /// <summary>warm CO2 calibration: -1 not running, else 0 not yet ready, 1 ready, 2 aborted</summary>
        public int CO2WarmState = -1;

        private IEnumerable<byte> ErrorEntry(byte code)
        {
            return new byte[] { code, ErrorStatesReported[0], ErrorStatesReported[1], ErrorStatesReported[2], 1 };
        }

        /// <summary>the answers to the orders, routines and calibrations; null for any other request</summary>
        private byte[] Operate(byte[] request)
        {
            byte mode = request[0];
            byte sub = request.Length > 1 ? request[1] : (byte)0;
            byte[] ok = { (byte)(mode | 0x80) };
            byte[] okSub = { (byte)(mode | 0x80), sub };
            if (mode == 0x10)
            {
                Order = 0;
                return ok;
            }
            if (mode == 0x47) // Security Access Mode: locking is answered, no key opens it (the dongle's key never comes)
                return sub == 2 ? okSub : new byte[] { 0x7F, mode, 0x33 };
            if (mode >= 0x20 && mode <= 0x2A)
            {
                if (Locked)
                    return new byte[] { 0x7F, mode, 0x22 };
                if (mode == 0x25 || mode == 0x26)
                {
                    if (mode == 0x25) Boost = sub == 1; else Economy = sub == 1;
                    return ok;
                }
                Order = mode;
                OrderOnTime = mode == 0x2A ? request[2] : sub;
                OrderTemperature = mode == 0x27 ? request[2] : mode == 0x2A ? request[3] : (byte)0;
                return ok;
            }
            if (mode == 0x44)
            {
                byte result = (byte)(Order == sub ? 0 : 1);
                if (result == 0 && request[2] == 0) { Order = 0; result = 2; }
                return new byte[] { 0xC4, sub, result };
            }
            if (mode == 0x43)
            {
                if (request[1] == 0) { TestRunning = false; FillPipeSeconds = 0; }
                return ok;
            }
            if (mode == 0x42)
            {
                switch (sub)
                {
                    case 0x01: TestRunning = true; return okSub;
                    case 0x03: FillPipeSeconds = request[3]; return new byte[] { 0xC2, 0x03, FillPipeSeconds };
                    case 0x0A:
                        GlowPlugOffset = ((request[2] << 8) | request[3]) - GlowPlugMilliOhm;
                        return Concat(okSub, Bytes((ushort)GlowPlugOffset));
                    case 0x0B:
                        VoltageOffset = ((request[2] << 8) | request[3]) - VoltageMilliVolt;
                        VoltageMilliVolt = (ushort)(VoltageMilliVolt + VoltageOffset);
                        return Concat(okSub, Bytes((ushort)VoltageOffset));
                }
                return null;
            }
            if (mode == 0x54 && (sub == 0x01 || sub == 0x02))
            {
                (sub == 0x01 ? UnderVoltage : OverVoltage)[0] = (ushort)((request[2] << 8) | request[3]);
                VoltageTimeWindow = request[4];
                return okSub;
            }
            if (mode == 0x56 && sub == 0x02)
            {
                if (!Errors.Contains(request[2]))
                    return new byte[] { 0x7F, mode, 0x31 };
                return Concat(okSub, ErrorEntry(request[2]).Concat(Bytes(DeviceState, (byte)(CoolantTemperature + 50), VoltageMilliVolt)));
            }
            if (mode == 0x56 && sub == 0x05)
            {
                Locked = false;
                return okSub;
            }
            if (mode == 0x57 && sub >= 0x02 && sub <= 0x07)
            {
                switch (sub)
                {
                    case 0x02: CO2[0] = request[2]; return Concat(okSub, new[] { CO2[0] });
                    case 0x03:
                        if (CO2WarmState != 1) return new byte[] { 0x7F, mode, 0x22 };
                        CO2[0] = request[2];
                        return Concat(okSub, new[] { CO2[0] });
                    case 0x04: CO2WarmState = 0; return okSub;
                    case 0x05:
                        if (CO2WarmState < 0) return new byte[] { 0x7F, mode, 0x22 };
                        byte state = (byte)CO2WarmState;
                        if (CO2WarmState == 0) CO2WarmState = 1;
                        return Concat(okSub, new[] { state });
                    case 0x06: CO2WarmState = -1; return okSub;
                    default: CO2WarmState = 2; return okSub;
                }
            }
            return null;
        }

        private List<byte> Identification(byte sub)
        {
            switch (sub)
            {
                case 0x01: return Bytes(IdentNumber);
                case 0x02: return Versions.ToList();
                case 0x03: return Bytes(EolIdentNumber, EolIndex[0], EolIndex[1]);
                case 0x05: return Ascii(CustomerIdentNumber, 10);
                case 0x07: return new List<byte> { DeviceState };
                case 0x08: return Bytes(SoftwareIdentNumber);
                case 0x0A: return new List<byte> { VersionMajor, VersionMinor };
                case 0x0B: return Ascii(DeviceName, 8);
                case 0x0C: return SerialNumber.Concat(new[] { TestBench }).ToList();
                case 0x0D: return ManufactureDate.ToList();
                case 0x0E: return Coding.ToList();
                case 0x30: return new List<byte> { 0x01, 0x02 };
                case 0x31: return new List<byte> { OnTime, SetTemperature }.Concat(ErrorStatesReported).Concat(InputsOutputs).Concat(HardwareFirmware).ToList();
                default: return null;
            }
        }

        /// <summary>bytes, ushorts and uints big-endian, in order</summary>
        private static List<byte> Bytes(params object[] values)
        {
            var result = new List<byte>();
            foreach (object v in values)
            {
                if (v is byte) result.Add((byte)v);
                else if (v is ushort) { result.Add((byte)((ushort)v >> 8)); result.Add((byte)(ushort)v); }
                else { uint u = (uint)v; result.AddRange(new[] { (byte)(u >> 24), (byte)(u >> 16), (byte)(u >> 8), (byte)u }); }
            }
            return result;
        }

        private static List<byte> Ascii(string text, int length)
        {
            return Encoding.ASCII.GetBytes(text.PadRight(length).Substring(0, length)).ToList();
        }

        private static byte[] Concat(byte[] a, IEnumerable<byte> b)
        {
            return a.Concat(b).ToArray();
        }

        // the memory access block mode (mode 48) over the EEPROM (EOL data), the RAM and the flash:
        // [0x48, sub, address, length, data] is answered [0xC8, sub, address, data]
        public byte[] Ram = new byte[0x400];
        public byte[] Flash = Enumerable.Repeat((byte)0xFF, 0x1000).ToArray();
        public uint FlashStart = 0x8000;
        /// <summary>the memory access block mode is on (with its baud rate)</summary>
        public bool InBlockMode;
        public ushort BlockModeBaudrate;

        private byte[] MemoryAccess(byte[] request)
        {
            byte sub = request[1];
            var answer = new List<byte> { 0xC8, sub };
            if (sub == 0x01)
            {
                InBlockMode = true;
                BlockModeBaudrate = (ushort)((request[2] << 8) | request[3]);
                return answer.ToArray();
            }
            if (!InBlockMode)
                return new byte[] { 0x7F, 0x48, 0x33 };
            if (sub == 0x0A)
                return answer.Concat(new[] { FlashDataState }).ToArray();
            if (sub == 0x0F)
            {
                InBlockMode = false;
                return answer.ToArray();
            }
            bool eeprom = sub == 0x02 || sub == 0x03;
            int width = eeprom ? 2 : 4;
            uint address = 0;
            for (int i = 0; i < width; i++)
                address = (address << 8) | request[2 + i];
            byte[] memory = eeprom ? Eeprom : sub == 0x04 || sub == 0x05 ? Ram : Flash;
            long offset = memory == Flash ? (long)address - FlashStart : address;
            int at = 2 + width;
            if (sub == 0x08 || sub == 0x09)
            {
                long end = (long)((request[at] << 24) | (request[at + 1] << 16) | (request[at + 2] << 8) | request[at + 3]) - FlashStart;
                if (offset < 0 || end >= Flash.Length || end < offset)
                    return new byte[] { 0x7F, 0x48, 0x31 };
                if (sub == 0x08)
                {
                    EraseFlash(offset, end);
                    return answer.ToArray();
                }
                answer.Add((byte)(Enumerable.Range((int)offset, (int)(end - offset + 1)).All(i => Flash[i] == 0xFF) ? 0 : 1));
                return answer.ToArray();
            }
            int length = request[at];
            if (offset < 0 || offset + length > memory.Length)
                return new byte[] { 0x7F, 0x48, 0x31 };
            answer.AddRange(request.Skip(2).Take(width));
            if (sub == 0x02 || sub == 0x04 || sub == 0x06)
                answer.AddRange(memory.Skip((int)offset).Take(length));
            else if (memory == Flash)
                ProgramFlash(offset, request.Skip(at + 1).Take(length).ToArray());
            else
                Array.Copy(request, at + 1, memory, offset, Math.Min(length, request.Length - at - 1));
            return answer.ToArray();
        }

        public void Dispose()
        {
            peer.Dispose();
        }
    }
}
