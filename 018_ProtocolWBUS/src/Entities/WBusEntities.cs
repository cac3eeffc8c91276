/*
 * Entity types only the W-BUS jobs use: the W-BUS versions, the block mode kinds and the event
 * data of the W-BUS jobs.
 */
using System;
using System.Collections.Generic;

namespace Business.Entities
{
    /// <summary>
    /// The W-BUS versions (major and minor digit) the jobs know; the highest caps the version read.
    /// </summary>
    public enum eWBusVersion
    {
        WBus31 = 31,
        WBus33 = 33,
        WBus35 = 35,
        WBus39 = 39,
        WBus40 = 40,
        WBus41 = 41,
        WBus42 = 42,
        WBus43 = 43
    }

    /// <summary>
    /// Block mode: the old Block-Transfer-Mode (mode 34) or the Memory-Access-Blockmode (mode 48),
    /// and the devices an update writes to.
    /// </summary>
    public enum BlockmodeType
    {
        BTM,
        MAB,
        KL15LP1,
        SingleDevice
    }

    public class ErrorEntryEventArgs : ContainerEventArgs<ErrorEntry>
    {
        public ErrorEntryEventArgs(ErrorEntry errorEntry) : base(errorEntry) { }
    }

    public class DataSetEventArgs : ContainerEventArgs<List<FileContentTransferObject>>
    {
        public DataSetEventArgs(List<FileContentTransferObject> dataset) : base(dataset) { }
    }

    /// <summary>
    /// A change of the device state, as text for the trace.
    /// </summary>
    public class DeviceStateEventArgs : EventArgs
    {
        public DeviceStateEventArgs(string stateChangedText)
        {
            StateChangedText = stateChangedText;
        }

        public string StateChangedText { get; private set; }
    }

    /// <summary>
    /// The order a heater answered, and whether it refused it (NAK).
    /// </summary>
    public class OnOffEventArgs : EventArgs
    {
        public OnOffEventArgs(string order, bool isNak)
        {
            Order = order;
            IsNak = isNak;
        }

        public string Order { get; private set; }
        public bool IsNak { get; private set; }
    }
}
