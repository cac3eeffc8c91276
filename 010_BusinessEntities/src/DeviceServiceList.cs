using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Business.Entities
{
  public class DeviceServiceList
  {
    #region Nested

    public enum CommStates
    {
      START,
      STOP,
      PAUSE
    }

    #endregion

    #region Private member fields

    private List<SessionTyp> _sessionTypStart = new List<SessionTyp>();
    private List<SessionTyp> _sessionTypStop = new List<SessionTyp>();

    private ConcurrentQueue<LogEntry> _services = new ConcurrentQueue<LogEntry>();
    private int repeatCount;

    #endregion

    #region Properties

    public ILocalDBOperations LocalDBOperations { get; set; }

    #endregion

    #region Events

    /// <summary>
    /// This Event Handler notifies us when the current service changes.
    /// This fact is used to update the TestSystem GUI
    /// </summary>
    public event EventHandler<LogEntryEventArgs> CurrentServiceChanged;

    /// <summary>
    /// Notify this object when a service is added to send queue
    /// </summary>
    public event EventHandler<EventArgs> ServiceAdded;

    private void OnCurrentServiceChanged(LogEntry service)
    {
      var handler = CurrentServiceChanged;
      if (handler != null)
        handler(this, new LogEntryEventArgs(service));
    }

    public int RepeatCount
    {
      get { return repeatCount; }
      set { repeatCount = value; }
    }

    public event EventHandler<StringEventArgs> CommunicationError;

    #endregion

    #region Constructors

    public DeviceServiceList() { }

    public DeviceServiceList(ILocalDBOperations localDBOperations)
      : this()
    {
      LocalDBOperations = localDBOperations;
    }

    #endregion

    #region Member fields

    /// <summary>
    /// List of services which have to send
    /// </summary>
    private ConcurrentQueue<LogEntry> Services
    {
      get { return _services; }
      set { _services = value; }
    }

    #endregion

    #region Public properties

    /// <summary>
    /// Number of services to send
    /// </summary>
    public int Count
    {
      get { return Services.Count; }
    }

    /// <summary>
    /// Indicates if a job is in progress.
    /// </summary>
    public bool JobInProgress { get; set; }

    #endregion

    #region Methods

    /// <summary>
    /// adds a new service at the end of the send queue
    /// </summary>
    /// <param name="logEntry"></param>
    public void AddService(LogEntry logEntry)
    {
      // RemoveService rebuilds the queue while other threads add: one at a time
      lock (_services)
        Services.Enqueue(logEntry);
      OnServiceAdded();
    }

    public void AddService(LogEntry logEntry, Guid jobGuid)
    {
      logEntry.JobGUID = jobGuid;
      this.AddService(logEntry);
    }

    private void OnServiceAdded()
    {
      var handler = ServiceAdded;

      if (handler == null) return;
      handler(this, new EventArgs());
    }

    /// <summary>
    /// removes a specific object from queue
    /// </summary>
    /// <param name="logEntry"></param>
    public void RemoveService(LogEntry logEntry)
    {
      List<LogEntry> logEntries = new List<LogEntry>();
      LogEntry leitem = null;

      lock (_services)
      {
        while (Services.TryDequeue(out leitem))
        {
          if (leitem == logEntry)
            break;
          logEntries.Add(leitem);
        }
        while (Services.TryDequeue(out leitem))
          logEntries.Add(leitem);
        logEntries.ForEach(le => Services.Enqueue(le));
      }
    }

    /// <summary>
    /// adds a new service on the first place of the send queue
    /// </summary>
    /// <param name="logEntry"></param>
    public void AddServiceAtFirstIndex(LogEntry logEntry)
    {
      List<LogEntry> listOfLogEntries = Services.Reverse().ToList();
      listOfLogEntries.Add(logEntry);
      LogEntry le;
      do{} while (Services.TryDequeue(out le));
      listOfLogEntries.Reverse();
      listOfLogEntries.ForEach(l => Services.Enqueue(l));
      OnServiceAdded();
    }

    /// <summary>
    /// insures that only one service from the type service send interval is in the queue at one time.
    /// if a command with the specified sendInterval is in the queue, that service will be returned 
    /// without changing the list of event commands. if a service is not in the queue, that service will
    /// be created, added to the list and returned afterwards
    /// </summary>
    /// <param name="type">type of the requested service</param>
    /// <returns>command with the correct type</returns>
    public LogEntry GetNextService(ServiceSendIntervall type)
    {
      LogEntry logEntry = Services.FirstOrDefault(service => service.SendIntervall == type);

      if (logEntry != null)
      {
        if (logEntry.SendIntervall == ServiceSendIntervall.JOB || logEntry.SendIntervall == ServiceSendIntervall.NONE ||
          logEntry.SendIntervall == ServiceSendIntervall.EVENT || logEntry.SendIntervall == ServiceSendIntervall.PLAYER)
        {
          if (logEntry.SendIntervall == ServiceSendIntervall.PLAYER && logEntry.ProtocolType!=ProtocolServiceType.Tx)
          {
            Thread.Sleep(logEntry.DiffTime);
          }
          this.RemoveService(logEntry);
        }
        else
        {
          this.RemoveService(logEntry);
          this.AddService(logEntry, logEntry.JobGUID);
        }

        OnCurrentServiceChanged(logEntry);
      }

      if (LocalDBOperations != null)
      {
        _sessionTypStart.ForEach(session => LocalDBOperations.Start(session));
        _sessionTypStart.Clear();
        _sessionTypStop.ForEach(session => LocalDBOperations.Stop(session));
        _sessionTypStop.Clear();
      }

      return logEntry;
    }

    /// <summary>
    /// gets the service with the requested short name if available
    /// </summary>
    /// <param name="service">the short name of the requested service</param>
    /// <returns></returns>
    public LogEntry GetServiceByServiceShortName(string service)
    {
      return Services.FirstOrDefault(s => s.ServiceShortName == service);
    }

    public List<LogEntry> GetServicesByServiceShortName(string service)
    {
      return Services.Where(s => s.ServiceShortName == service).ToList();
    }

    public void RepeatLastService(LogEntry service)
    {
      repeatCount++;

      if (repeatCount >= GlobalDataProvider.Instance.UserSettings.GlobalSettings.RetryCounter + 1)
      {
        repeatCount = 0;
        if (!GlobalDataProvider.Instance.ApplicationMonitorMode)
        {
          OnCommunicationError(service.ReferenceLogEntry.Service);
        }
        return;
      }

      LogEntry tmp = GetServiceByServiceShortName(service.ServiceShortName);
      if (tmp != null) RemoveService(tmp);
      else tmp = service;

      AddServiceAtFirstIndex(tmp);
    }

    private void OnCommunicationError(string service)
    {
      var handler = CommunicationError;
      if (handler != null)
        handler(this, new StringEventArgs(service));
    }

    public void StartRecordingBySession(SessionTyp sessionTyp)
    {
      _sessionTypStart.Add(sessionTyp);
    }

    public void StopRecordingBySession(SessionTyp sessionTyp)
    {
      _sessionTypStop.Add(sessionTyp);
    }

    public void AddServiceRange(IEnumerable<LogEntry> listOfLogEntries, Guid jobGuid)
    {
      var _listOfLogEntries = listOfLogEntries as List<LogEntry> ?? listOfLogEntries.ToList();

      _listOfLogEntries.ToList().ForEach(l => l.JobGUID = jobGuid);
      RemoveAllSevices();
      _listOfLogEntries.ForEach(le => Services.Enqueue(le));
    }

    public void RemoveAllSevices()
    {
      LogEntry le;
      do { } while (Services.TryDequeue(out le));
    }

    public void ResetRepeatCount()
    {
      RepeatCount = 0;
    }

    #endregion
  }
}
