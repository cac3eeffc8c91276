using System.Collections.Generic;

namespace Business.Entities
{
    /// <summary>
    /// Role of the program on the bus: the tester (host) or the simulated control unit.
    /// </summary>
    public enum AsamOperationMode
    {
        HostSim,
        EcuSim
    }

    /// <summary>
    /// Bus address and timings of one device on the diagnostic bus.
    /// </summary>
    public class TimingData
    {
        public DiagnosticDevice Name { get; set; }

        /// <summary>
        /// Address nibble of the device in the telegram header.
        /// </summary>
        public byte Address { get; set; }

        /// <summary>
        /// Time in ms to wait for an answer (ComParam T2).
        /// </summary>
        public int RetryEndurance { get; set; }

        /// <summary>
        /// Bus idle time in ms before a request (ComParam T3).
        /// </summary>
        public int WaitEndurance { get; set; }
    }

    /// <summary>
    /// Addresses and timings of every device; the first commit holds no values, these are W-BUS's
    /// (tester 0xF, heater controller 0x4) with the K-Line protocol's default timings.
    /// </summary>
    public class TimingDataList : List<TimingData>
    {
        public TimingDataList()
        {
            Add(new TimingData { Name = DiagnosticDevice.CENTRONIC_CC, Address = 0x4, RetryEndurance = 500, WaitEndurance = 41 });
            Add(new TimingData { Name = DiagnosticDevice.FLASH_ADAPTER, Address = 0xF, RetryEndurance = 500, WaitEndurance = 41 });
            Add(new TimingData { Name = DiagnosticDevice.Telestart, Address = 0x3, RetryEndurance = 500, WaitEndurance = 41 });
        }
    }
}
