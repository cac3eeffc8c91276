/*
 * Pairs the polling loop, which starts, stops and fans results out to observers, with the source
 * that supplies its interval and each result.
 */
using System;

namespace Business.Jobs
{
    public interface IPolling
    {
        void Start();
        void Stop();
        void SubscribeForPollingUpdates(Action<object> observer);
        void UnsubscribeFromPollingUpdates(Action<object> observer);
    }

    public interface IPoller
    {
        TimeSpan Interval { get; set; }
        object GetResult();
    }
}
