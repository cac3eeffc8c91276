/*
 * Six read/write switches choose what a trace display shows: communication, timestamp, absolute
 * time, time difference, service name and telegram filter.
 */
namespace UIControls
{
    public interface IViewTrace
    {
        #region Properties

        bool ShowCommunication
        {
            get;
            set;
        }

        bool ShowTimestamp
        {
            get;
            set;
        }

        bool ShowTimeAbsolute
        {
            get;
            set;
        }

        bool ShowTimeDiff
        {
            get;
            set;
        }

        bool ShowServiceName
        {
            get;
            set;
        }

        bool ShowTelegramFilter
        {
            get;
            set;
        }
        #endregion
    }
}
