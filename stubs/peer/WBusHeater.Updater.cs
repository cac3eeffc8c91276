/*
 * Stand-in for the heater on the W-BUS (see WBusHeater.cs): the identification data and settings a
 * W-BUS 4.1 heater reports after its on-time, set temperature and error states, which the updater
 * reads by short name.
 */
namespace Stubs.Peer
{
    public sealed partial class WBusHeater
    {
        /// <summary>digital inputs 1-2, analog inputs 1-2 (0.1 V), outputs 1-2 (50 mV), temperature + 40</summary>
        public byte[] InputsOutputs = { 1, 0, 124, 50, 240, 0, 60 };
        /// <summary>hardware family, variant, version, boot loader version, firmware family, variant, version</summary>
        public byte[] HardwareFirmware = { 3, 1, 2, 5, 3, 1, 7 };
    }
}
