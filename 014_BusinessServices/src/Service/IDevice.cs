using Business.Entities;
using System;

namespace Business.Services.Service
{
    public interface IDevice
    {
        event EventHandler<EventArgs> WBUSVersionNotCompatible;
        /// <summary>
        /// Gets/sets the display name of the device
        /// </summary>
        string DeviceName { get; set; }
        DeviceServiceList ServiceList { get; set; }
    }
}
