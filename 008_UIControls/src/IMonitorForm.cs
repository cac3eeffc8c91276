/*
 * A monitor form receives traffic records one at a time.
 */
namespace UIControls
{
    using PelteNix.Drivers;

    public interface IMonitorForm
    {
        #region Methods

        void AddTrafficInfo(TrafficInfo trafficInfo);
        #endregion
    }
}
