/*
 * Stand-in for the IPCU (a device): the blower output unit under test that the IPCU job (018
 * WTT_IPCUJob) addresses at the heater controller's W-BUS address, so it answers on the heater
 * stand-in's peer (WBusHeater.Answer hands it every request first). It answers the IPCU services
 * of ODXDatenbank/WBus.odx-d (mode 0x6E: 01 wake up, 02 read settings, 03 write PWM settings,
 * 04 write LIN settings) from its own state: it sleeps until woken, and falls asleep again after
 * each settings request; asleep it refuses them ([0x7F, 0x6E, 0x22]). Voltages are in 0.1 V; a PWM
 * voltage of 255 V means "none given" and leaves the voltage as it is.
 */
using System.Collections.Generic;

namespace Stubs.Peer
{
    public sealed class IpcuDevice
    {
        public const byte Mode = 0x6E;
        public const byte Lin = 0, PwmHighSide = 1, PwmLowSide = 2;

        public bool Awake;
        public byte OperatingMode = PwmLowSide;
        public byte DutyCycle = 50;
        public ushort Frequency = 200;
        /// <summary>PWM voltage and LIN fan voltage in 0.1 V</summary>
        public ushort Voltage = 120, FanVoltage = 0;
        public uint PartNumber = 5012020;
        public byte ChangeIndex = 3;

        /// <summary>the answer to an IPCU request; null for any other request</summary>
        public byte[] Answer(byte[] request)
        {
            if (request[0] != Mode || request.Length < 2)
                return null;
            byte sub = request[1];
            var answer = new List<byte> { (byte)(Mode | 0x80), sub };
            if (sub == 0x01)
            {
                Awake = true;
                return answer.ToArray();
            }
            if (!Awake || sub > 0x04)
                return new byte[] { 0x7F, Mode, 0x22 };
            Awake = false;
            if (sub == 0x02)
            {
                answer.AddRange(new[] { OperatingMode, DutyCycle, (byte)(Frequency >> 8), (byte)Frequency, (byte)(Voltage >> 8), (byte)Voltage,
                    (byte)(FanVoltage >> 8), (byte)FanVoltage, (byte)(PartNumber >> 24), (byte)(PartNumber >> 16), (byte)(PartNumber >> 8), (byte)PartNumber, ChangeIndex });
            }
            else if (sub == 0x03)
            {
                OperatingMode = request[2];
                DutyCycle = request[3];
                Frequency = (ushort)((request[4] << 8) | request[5]);
                ushort voltage = (ushort)((request[6] << 8) | request[7]);
                if (voltage != 2550)
                    Voltage = voltage;
            }
            else
            {
                OperatingMode = Lin;
                FanVoltage = (ushort)((request[2] << 8) | request[3]);
            }
            return answer.ToArray();
        }
    }

    public sealed partial class WBusHeater
    {
        /// <summary>the IPCU at the same address</summary>
        public readonly IpcuDevice Ipcu = new IpcuDevice();
    }
}
