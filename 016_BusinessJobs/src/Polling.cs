/*
 * Runs a poller on its own thread. Start launches at most one thread, guarded by a lock and a
 * flag, and that thread calls GetResult every Interval and passes each result to the subscribed
 * observers on the same thread. Stop sets the shutdown event, which ends the loop at its next
 * wait.
 */
using System;
using System.Threading;
using Business.Entities;
using System.Globalization;

namespace Business.Jobs
{
    public class Polling : IPolling, IDisposable
    {
        private readonly IPoller _poller;
        private readonly ManualResetEvent _shutdownEvent = new ManualResetEvent(false);
        private readonly object _syncObj = new object();
        private bool _isPollingActivated = false;
        private Thread _thread;

        private event Action<object> PollingObservers;

        public Polling(IPoller poller)
        {
            _poller = poller;
        }
        
        public void Start()
        {
            lock (_syncObj)
            {
                if (!_isPollingActivated)
                {
                    var thread = new Thread(new ThreadStart(InternalPolling));
                    //set ui culture to make some translation
                    if (GlobalDataProvider.Instance.UserSettings != null)
                    {
                        // Both culture settings follow the configured language, so text formatted
                        // or translated on the polling thread uses it; without user settings the
                        // thread keeps its default culture.
                        thread.CurrentCulture =
                        thread.CurrentUICulture =
                        new CultureInfo(GlobalDataProvider.Instance.UserSettings.GlobalSettings.Language);
                    }
                    
                    if (_thread != null && _thread != Thread.CurrentThread)
                    {
                        _thread.Join();
                    }
                    _shutdownEvent.Reset();
                    thread.Start();
                    _thread = thread;
                    _isPollingActivated = true;
                }
            }
        }

        public void Stop()
        {
            lock (_syncObj)
            {
                if (_isPollingActivated)
                {
                    _shutdownEvent.Set();
                    _isPollingActivated = false;
                }
            }
        }

        private void InternalPolling()
        {
            // WaitOne returns false on timeout, so the loop polls once per Interval and exits as
            // soon as the event is set. With a 5 ms interval that is at most about 200 polls per
            // second.
            while (!_shutdownEvent.WaitOne(_poller.Interval, true))
            {
                var result = _poller.GetResult();
                NotifyObservers(result);
            }
        }

        private void NotifyObservers(object data)
        {
            var observers = PollingObservers;
            if (observers != null)
            {
                observers(data);
            }
        }

        #region  IPolling Members
        public void SubscribeForPollingUpdates(Action<object> observer)
        {
            PollingObservers += observer;
        }

        public void UnsubscribeFromPollingUpdates(Action<object> observer)
        {
            PollingObservers -= observer;
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Dropping all observers means later results reach nobody.
                PollingObservers = null;
                Stop();
                if (_thread != Thread.CurrentThread)
                {
                    if (_thread != null)
                    {
                        _thread.Join();
                    }
                    _shutdownEvent.Close();
                }
            }
        }
        #endregion
    }
}
