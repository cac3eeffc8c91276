/*
 * Keeps an in-memory record of diagnostic traffic grouped into sessions, and copies protocol
 * traffic to a log file. Events from TelegramDataProvider feed the private AddNewData overloads.
 * These hand each entry to LogEntryServices, which links it to every currently active session.
 * SessionServices keeps sessions in three lists: all sessions (held in the LocalDB), active
 * sessions and paused sessions. The public Start, Pause and Stop methods move sessions between the
 * active and paused lists. Customer report sessions are handled differently: they are filled once
 * from current parameters and errors and stored, but never made active.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Business.Entities;
using DataAccess.FileIO;
using Business.Entities.Datenbank;
using CustomerReport = Business.Entities.CostumerReport;
using System.Diagnostics;
using DataAccess.Dongle;
using Business.MultiLanguage;
using Business.MultiLanguage.Properties;

namespace Business.Services.Service
{
    public class LocalDBServices : ILocalDBServices, ILocalDBOperations
    {
        #region variable

           /// <summary>
           /// Backing field for Instance, created on first access to that property.
           /// </summary>
           private static LocalDBServices _instance;
           /// <summary>
           /// Overwritten by every call to Start(type, filename), even when a session of that type
           /// is already active.
           /// </summary>
           private string Filename = string.Empty;

           /// <summary>
           /// The one database object shared with SessionServices; its SessionEntrys list is the
           /// store behind SessionServices.ListOfSessions.
           /// </summary>
           private LocalDB _localDB;
           private IFileIO _fileIO;
       
        #endregion

        #region Property


            public static LocalDBServices Instance
            {
                // Creates the instance on first read. The constructor is public, so further
                // instances can exist, and each one subscribes its own handlers to
                // TelegramDataProvider.
                get { return _instance ?? (_instance = new LocalDBServices()); }
              
            }

            public SessionServices ServicesSessions { get; private set; }
            public LogEntryServices ServicesLogEntrys { get; private set; }
            /// <summary>
            /// The shown code only creates this list empty; reports built by SessionServices are
            /// attached to their Session objects instead.
            /// </summary>
            public List<CustomerReport> ListOfCostumerReport { get; private set; }

        #endregion
       
        #region Methode

            /// <summary>
            /// ServicesSessions and ServicesLogEntrys are assigned before the event handlers are
            /// attached, because the handlers use both as soon as the first telegram arrives.
            /// </summary>
            public LocalDBServices()
            {
                _fileIO = new FileIOHandler();
                _localDB = new LocalDB();
                ServicesSessions = new SessionServices(_localDB);
                ServicesLogEntrys = new LogEntryServices(this);
                ListOfCostumerReport = new List<CustomerReport>();
                // The two events share the AddNewData name, but overload resolution sends each to
                // its own path: log entries can go to the protocol file, while traffic infos are
                // only attached to sessions.
                TelegramDataProvider.Instance.LogEntryReceived += (sender, args) => AddNewData(args.Value);
                TelegramDataProvider.Instance.TrafficInfoReceived += (sender, args) => AddNewData(new MyTrafficInfo(args.TrafficInfo));
            }



            /// <summary>
            /// Stores the file name and then behaves like Start(sessionTyp).
            /// </summary>
            public void Start(SessionTyp sessionTyp, string filename)
            {
                Filename = filename;
                Start(sessionTyp);
            }

            /// <summary>
            /// Does nothing if a session of this type is already active. A paused session of this
            /// type is resumed by StartSession rather than replaced.
            /// </summary>
            public void Start(SessionTyp sessionTyp)
            {
                if (!ServicesSessions.IsSessionTypActive(sessionTyp))
                {
                    ServicesSessions.StartSession(sessionTyp);
                }
            }

            /// <summary>
            /// Only an active session is found here, so a paused session of this type is left
            /// untouched. A stopped session leaves both the active and paused lists but stays in
            /// ListOfSessions.
            /// </summary>
            public void Stop(SessionTyp sessionTyp)
            {
                var session = ServicesSessions.GetActiveSession(sessionTyp);
                if (session != null)
                {
                    ServicesSessions.StopSession(session);
                }
            }

            /// <summary>
            /// Only an active session can be paused; if there is none, the call has no effect.
            /// </summary>
            public void Pause(SessionTyp sessionTyp)
            {
                var session = ServicesSessions.GetActiveSession(sessionTyp);
                if (session != null)
                {
                    ServicesSessions.PauseSession(session);
                }
            }

        #endregion       

        #region Helper

            /// <summary>
            /// Entries arriving while no session is active are dropped. Otherwise the work runs
            /// through CultureTask, so the event source does not wait for the insert or the file
            /// write.
            /// </summary>
            private void AddNewData(LogEntry logEntry)
            {
                if (ServicesSessions.ListOfActiveSessions.Count != 0)
                {
                    CultureTask.StartNew(() =>
                    {
                        ServicesLogEntrys.InsertEntry(logEntry);

                        // The file is written only if a Protocol session is among the sessions the
                        // entry has just been attached to and a log file path is configured. The
                        // entry stays attached to them whether or not it is written.
                        if (logEntry.SessionEntrys.Any(s => s.Sessiontyp == SessionTyp.Protocol)
                            && !string.IsNullOrEmpty(GlobalDataProvider.Instance.UserSettings.GlobalSettings.Protocolllogfile))
                        {
                            // Without a dongle, the four Powerbox protocol types are withheld from
                            // the file; the return ends only this lambda. Other types are written
                            // either way.
                            if (!DongleWrapper.Instance.IsDongleCurrentPresent)
                            {
                                // Wenn kein Dongle vorhanden ist, dann darf der Mitschnitt hier nicht für Powerbox geschrieben werden
                                if (logEntry.ProtocolType == ProtocolServiceType.ContactPowerbox || logEntry.ProtocolType == ProtocolServiceType.Powerbox
                                    || logEntry.ProtocolType == ProtocolServiceType.PowerboxByIndentifier || logEntry.ProtocolType == ProtocolServiceType.PowerboxByIndentifierAndValue)
                                {
                                    return;
                                }
                            }
                            _fileIO.WriteProcolFile(GlobalDataProvider.Instance.UserSettings.GlobalSettings.Protocolllogfile, logEntry);
                        }
                    });
                }
            }

            /// <summary>
            /// Traffic infos are only attached to sessions and never written to the protocol file.
            /// Each one gets its own new thread.
            /// </summary>
            private void AddNewData(MyTrafficInfo logEntry)
            {
                if (ServicesSessions.ListOfActiveSessions.Count != 0)
                {
                    var t = new System.Threading.Thread(() =>
                        {
                            ServicesLogEntrys.InsertEntry(logEntry);
                        });

                    // The thread runs in the configured language culture. If that name is null or
                    // not a known culture, the CultureInfo constructor throws on the calling
                    // thread and no thread is started.
                    t.CurrentCulture = t.CurrentUICulture = new System.Globalization.CultureInfo(GlobalDataProvider.Instance.UserSettings.GlobalSettings.Language);

                    t.Start();

                }
            }


            /// <summary>
            /// Loads the database from path if the file exists; otherwise it returns a new, empty
            /// LocalDB rather than null.
            /// </summary>
            private LocalDB ReadLocalDB(string path)
            {
                LocalDB localDB = null;

                if (System.IO.File.Exists(path))
                {
                    localDB = _fileIO.ReadLocalDatabaseFile(path);
                }
                else
                {
                    localDB = new LocalDB();
                }
                return localDB;
            }

            /// <summary>
            /// Writes the shared _localDB, not one returned by ReadLocalDB.
            /// </summary>
            private void WriteLocalDB(string path)
            {
                _fileIO.WriteLocalDatabaseFile(path, _localDB);
            }

        #endregion

        /// <summary>
        /// Holds the session lists. A session is listed as active or paused, never both: pausing
        /// and resuming move it between the two lists, and stopping removes it from both.
        /// </summary>
        public class SessionServices
        {
            #region Variable

                /// <summary>
                /// The active list is handed out by reference through ListOfActiveSessions, so
                /// callers that change it change the state used by all lookups here.
                /// </summary>
                private List<Session> _listOfActiveSessions = new List<Session>();
                private List<Session> _listOfPausedSessions = new List<Session>();
                private ParameterDataProvider _dataProvider;
                private LocalDB _localDB;

            #endregion

            #region Property

                public List<Session> ListOfActiveSessions
                {
                    get { return _listOfActiveSessions; }
                }

                /// <summary>
                /// Returns the LocalDB list itself, so adding here stores the session in the
                /// database.
                /// </summary>
                public List<Session> ListOfSessions
                {
                    get { return _localDB.SessionEntrys; }
                }

                public List<Session> ListOfPausedSessions
                {
                    get { return _listOfPausedSessions; }
                }

            #endregion

            #region Methode


                public SessionServices(LocalDB localDB)
                {
                    _localDB = localDB;
                    _dataProvider = new ParameterDataProvider();
                }

            #endregion

            #region Session

                #region Session Localdb

                    /// <summary>
                    /// Compares the type exactly, unlike GetActiveSession, which tests flags with
                    /// HasFlag.
                    /// </summary>
                    public bool IsSessionTypActive(SessionTyp type)
                    {
                        return ListOfActiveSessions.Exists(s => s.Sessiontyp == type);
                    }

                    private bool IsSessionTypPaused(SessionTyp type)
                    {
                        return ListOfPausedSessions.Exists(s => s.Sessiontyp == type);
                    }

                    /// <summary>
                    /// A new session is created only if no session of this type is active or
                    /// paused; a paused one is resumed instead. It returns null when a session of
                    /// this type is already active.
                    /// </summary>
                    internal Session StartSession(SessionTyp type)
                    {
                        Session returnSession = null;
                        if (!IsSessionTypActive(type) && !IsSessionTypPaused(type))
                        {
                            // The number in the default name counts the customer report sessions
                            // already stored. For example, with two stored reports the next new
                            // session is named with the report caption followed by " 2".
                            var count = ListOfSessions.Count(s => s.Sessiontyp == SessionTyp.CustomerReport || s.Sessiontyp == SessionTyp.CustomerServiceReport);

                            // Every new session gets the customer report caption as its name,
                            // whatever its type.
                            returnSession = new Session(Translate.GetRes(() => Resource_CommonTranslation.IDS_COSTUMERREPORT) + " " + count.ToString(), "", type);

                            // Report sessions are built and stored but never added to the active
                            // list. So they receive no log entries, and each Start of a report
                            // type creates another report.
                            if (type == SessionTyp.CustomerReport || type == SessionTyp.CustomerServiceReport)
                            {
                                if (type == SessionTyp.CustomerServiceReport)
                                {
                                    returnSession.Name = Translate.GetRes(() => Resource_CommonTranslation.IDS_CUSTOMER_DEFAULT);
                                }
                                CreateCostumerReportSession(returnSession);
                            }
                            else
                            {
                                ListOfSessions.Add(returnSession);
                                lock (ListOfActiveSessions)
                                {
                                    ListOfActiveSessions.Add(returnSession);
                                }
                            }
                        }
                        else
                        {
                            // Reached when the type is active or paused. Because paused is tested
                            // first, a type that is both active and paused would be resumed and
                            // listed as active twice.
                            if (IsSessionTypPaused(type))
                            {
                                returnSession = GetPausedSession(type);
                                if (returnSession != null)
                                {
                                    lock (ListOfActiveSessions)
                                    {
                                        ListOfActiveSessions.Add(returnSession);
                                    }
                                    ListOfPausedSessions.Remove(returnSession);
                                }
                            }
                            else
                            {
                                Debug.WriteLine("SessionTyp schon vorhanden");
                            }
                        }
                        return returnSession;
                    }

                    /// <summary>
                    /// Takes a snapshot of the parameters marked for the customer report and of the
                    /// current error list, and stores the result on the session. Later value
                    /// changes do not update the report.
                    /// </summary>
                    private void CreateCostumerReportSession(Session session)
                    {                       
                        var listOfParameters = _dataProvider.Instance.GetParametersByProperty(ParameterProperties.CustomerReport);
                        var listOfErrors = _dataProvider.Instance.GetErrors();
                        // Passes true for every type except CustomerServiceReport.
                        var reportDate = new CustomerReport(session.Sessiontyp == SessionTyp.CustomerServiceReport ? false : true);
                        reportDate.Name = session.Name;                        

                        // Only report sessions subscribe, so only they remove themselves from the
                        // database when they raise SessionDeleted.
                        session.SessionDeleted += Session_SessionDeleted;

                        listOfParameters.ForEach(para =>
                            {
                                // Parameters without a database DisplayParameter view are left out
                                // of the report. A parameter with a category is filed under it;
                                // one without a category uses the shorter overload.
                                var displayMode = para.GetDisplayMode(EDisplayMode.Datenbank) as DisplayParameter;
                                if (displayMode == null)
                                {
                                    return;
                                }

                                if (!string.IsNullOrEmpty(displayMode.ParameterCategory))
                                {
                                    reportDate.AddParameter(para.Name, para.Value, para.UnitOfMeasurement, displayMode.ParameterCategory);
                                }
                                else
                                {
                                    reportDate.AddParameter(para.Name, para.Value, para.UnitOfMeasurement);
                                }
                            });

                        listOfErrors.ForEach(error =>
                            {
                                // Errors are numbered from 1 in list order, such as caption plus "
                                // 1", " 2". IndexOf finds the first match, so an error object
                                // listed twice gets the same number both times.
                                var errorName = Translate.GetRes(() => Resource_CommonTranslation.IDS_ERROR) + " " + (listOfErrors.IndexOf(error) + 1);
                                var errortemp = new CustomerReport.Error
                                {
                                    Name = errorName,
                                    Info = error.ErrorInformation,
                                    Value = error.ErrorText
                                };
                                error.ListOfAllParameter.ForEach(errorParameter =>
                                {
                                    // An identifier with at least one value contributes one report
                                    // parameter per value. Any parameter without a History
                                    // DisplayIdentifier view is added once with its own name, unit
                                    // and value.
                                    var parameter = errorParameter.GetDisplayMode(EDisplayMode.History) as DisplayIdentifier;
                                    if (parameter != null)
                                    {
                                        if (errorParameter.ParameterType == ParameterType.Identifier && parameter.ListOfIdentifierValue.Count > 0)
                                        {
                                            parameter.ListOfIdentifierValue.ForEach(errorValue =>
                                            {
                                                var tempPara = new CustomerReport.Parameter
                                                {
                                                    Name = errorValue.Name,
                                                    Unit = errorValue.UnitOfMeasurement,
                                                    Value = errorValue.Value
                                                };
                                                errortemp.Parameters.Add(tempPara);
                                            });
                                        }
                                        else
                                        {
                                            CustomerReport.Parameter tempPara = new CustomerReport.Parameter
                                            {
                                                Name = errorParameter.Name,
                                                Unit = errorParameter.UnitOfMeasurement,
                                                Value = errorParameter.Value
                                            };
                                            errortemp.Parameters.Add(tempPara);
                                           
                                        }
                                    }
                                    else
                                    {
                                        CustomerReport.Parameter tempPara = new CustomerReport.Parameter
                                        {
                                            Name = errorParameter.Name,
                                            Unit = errorParameter.UnitOfMeasurement,
                                            Value = errorParameter.Value
                                        };
                                        errortemp.Parameters.Add(tempPara);
                                       
                                    }                                    
                                });

                                reportDate.AddError(errortemp);
                            });
                        session.CustomerReport = reportDate;
                        ListOfSessions.Add(session);
                    }

                    /// <summary>
                    /// Runs when a report session raises SessionDeleted; the sender is cast to
                    /// Session, so it must be one.
                    /// </summary>
                    private void Session_SessionDeleted(object sender, EventArgs e)
                    {
                        DeleteSession((Session)sender);
                    }

                    private Session GetPausedSession(SessionTyp sessionTyp)
                    {
                        // HasFlag matches the first paused session whose type bits are all set in
                        // the argument. If SessionTyp values are combined, one call can therefore
                        // match a session of any member type.
                        return ListOfPausedSessions.Find(s => sessionTyp.HasFlag(s.Sessiontyp));
                    }

                #endregion

                #region Session public

                    /// <summary>
                    /// Changes the passed object in place and returns that same object; no list is
                    /// touched.
                    /// </summary>
                    public Session UpdateSession(Session session, string name, string description)
                    {
                        session.Name = name;
                        session.Description = description;

                        return session;
                    }

                    /// <summary>
                    /// Changing the type of an active session changes which type later Start, Pause
                    /// and Stop calls find it under.
                    /// </summary>
                    public Session UpdateSession(Session session, SessionTyp sessionTyp)
                    {
                        session.Sessiontyp = sessionTyp;
                        return session;
                    }

                    /// <summary>
                    /// Removes the session from every log entry that refers to it before removing
                    /// it from the database. It returns false if the session was not stored; the
                    /// active and paused lists are not changed.
                    /// </summary>
                    public bool DeleteSession(Session session)
                    {
                        session.LogEntrys.ForEach(le => le.SessionEntrys.Remove(session));
                        return _localDB.SessionEntrys.Remove(session);
                    }

                #endregion

                #region Session Helper

                    /// <summary>
                    /// Uses the same HasFlag match as GetPausedSession, so a combined type returns
                    /// sessions of each member type.
                    /// </summary>
                    public List<Session> GetListOfSession(SessionTyp sessionTyp)
                    {
                        return ListOfSessions
                            .Where(s => sessionTyp.HasFlag(s.Sessiontyp))
                            .ToList();
                    }

                    internal Session GetActiveSession(SessionTyp sessionTyp)
                    {
                        return ListOfActiveSessions.Find(s => sessionTyp.HasFlag(s.Sessiontyp));
                    }

                    /// <summary>
                    /// Removing from both lists makes this work for an active or a paused session;
                    /// a session that is in neither is ignored.
                    /// </summary>
                    internal void StopSession(Session session)
                    {
                        lock (ListOfActiveSessions)
                        {
                            ListOfActiveSessions.Remove(session);
                        }
                        ListOfPausedSessions.Remove(session);                        
                    }

                    /// <summary>
                    /// Adds before removing, with no check, so pausing the same session twice lists
                    /// it twice in the paused list.
                    /// </summary>
                    internal void PauseSession(Session session)
                    {
                        ListOfPausedSessions.Add(session);
                        lock (ListOfActiveSessions)
                        {
                            ListOfActiveSessions.Remove(session);
                        }
                    }


                #endregion
            #endregion           
        }
       
        /// <summary>
        /// Links new entries to sessions through the ILocalDBServices passed in, reading the active
        /// sessions from its ServicesSessions.
        /// </summary>
        public class LogEntryServices
        {
            public LogEntryServices(ILocalDBServices localDBServices)
            {
                LocalDBServices = localDBServices;
            }

            public List<LogEntry> ListOfLogEntrys
            {
                get
                {
                    return LocalDBServices.ServicesSessions.ListOfSessions.SelectMany(s => s.LogEntrys).Distinct().ToList();
                }
            }

            private ILocalDBServices LocalDBServices { get; set; }

            #region LocalDB


            /// <summary>
            /// Assigns a copy of the active-session list to the entry and adds the entry to each of
            /// those sessions, so both sides refer to each other. With no active session, the entry
            /// is linked to nothing. The lock keeps the session changes of the caller's thread out.
            /// </summary>
            public void InsertEntry(MyTrafficInfo trafficInfo)
            {
                lock (LocalDBServices.ServicesSessions.ListOfActiveSessions)
                {
                    trafficInfo.SessionEntrys = LocalDBServices.ServicesSessions.ListOfActiveSessions.ToList();

                    foreach (var session in trafficInfo.SessionEntrys)
                    {
                        session.TrafficInfos.Add(trafficInfo);
                    }
                }
            }
            /// <summary>
            /// Works like the traffic-info overload, but adds to each session's LogEntrys.
            /// </summary>
            public void InsertEntry(LogEntry logEntry)
            {
                lock (LocalDBServices.ServicesSessions.ListOfActiveSessions)
                {
                    logEntry.SessionEntrys = LocalDBServices.ServicesSessions.ListOfActiveSessions.ToList();

                    foreach (var session in logEntry.SessionEntrys)
                    {
                        session.LogEntrys.Add(logEntry);
                    }
                }
            }

            public bool DeleteLogEntry(LogEntry logEntry)
            {
                // Detaches the entry from every session it was linked to before it is removed.
                logEntry.SessionEntrys.ForEach(se => se.LogEntrys.Remove(logEntry));
                return !ListOfLogEntrys.Contains(logEntry);
            }

            #endregion
        }
    }
}
