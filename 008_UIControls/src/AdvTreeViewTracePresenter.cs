/*
 * Decides which recorded telegrams reach the trace tree view and which colour style each node
 * gets, and mirrors display options to the view and to the user settings. Incoming entries arrive
 * through the TelegramDataProvider event and go to AddNewData. AddNewData runs CheckLogEntry,
 * which rejects entries by dongle presence and by the telegram filter and also returns the
 * matching filter key. That key later picks a filter colour in GetColorSettingsForNode. The
 * presenter owns its model and forwards each model property change to the view.
 */
using Business.Entities;
using Business.MultiLanguage.Properties;
using Business.Services;
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Linq;

namespace UIControls
{
    public class AdvTreeViewTracePresenter
    {
        IAdvTreeViewTrace view = null;
        /// <summary>
        /// Created and owned by this presenter; its PropertyChanged event drives every view update
        /// in _model_PropertyChanged.
        /// </summary>
        IAdvTreeViewTraceModel model = null;

        /// <summary>
        /// Must be set through SetServiceInterface before AddNewData gets any entry other than
        /// ChangeInfo, because AddNewData reads CurrentPlayerState from it.
        /// </summary>
        public IASAMDatabaseServices ASAMDatabaseService { get; private set; }

        public ColorFilter ColorFilter
        {
            get { return model.ColorFilter; }
            set { model.ColorFilter = value; }
        }

        public TelegramFilter TelegramFilter
        {
            get { return model.TelegramFilter; }
            set { model.TelegramFilter = value; }
        }

        public void SetServiceInterface(IPropertyChangedEvent service)
        {
            // A direct cast, so a service that does not implement IASAMDatabaseServices throws
            // InvalidCastException here.
            ASAMDatabaseService = (IASAMDatabaseServices)service;
        }

        /// <summary>
        /// Gets the color settings for a selected node according to its protocoltype.
        /// Manual input and marker information use their own color settings.
        /// </summary>
        /// <param name="logEntry">The log entry.</param>
        /// <returns></returns>
        public ElementStyle GetColorSettingsForNode(LogEntry logEntry)
        {
            string key = string.Empty;
            // Run only for the filter key; its true or false result is ignored, so an entry
            // rejected here still gets a colour.
            CheckLogEntry(ref logEntry, out key);

            if (model.ShowTelegramFilter == false)
            {
                // With the filter display off, the key is cleared and the colour falls back to the
                // protocol type even when a filter pattern matched.
                key = string.Empty;//Filter suchen deaktivieren
            }
            // Manual input and marker entries are checked before the filter key, so they keep
            // their own colours even when a filter matches.
            if (logEntry.ServiceShortName.
                Equals(Resource_CommonTranslation.IDS_FREE_TELEGRAM_INPUT))
            {
                return model.GetColorSettingsForManualTelgramInput(logEntry.ProtocolType);
            }
            if (logEntry.ServiceShortName.
                Contains(Resource_CommonTranslation.IDS_MARKERINFO))
            {
                return model.GetColorSettingsForMarkerInformation();
            }
            // The key is only non-empty when IsTelegramInTelegramFilter found a pattern and the
            // filter display is on.
            if (string.IsNullOrEmpty(key))
            {
                return model.GetColorSettingsOfProtocolServiceType((ProtocolServiceType)logEntry.ProtocolType);
            }
            else
            {
                return model.GetColorSettingsForTelegramFilter(key);
            }
        }

        public AdvTreeViewTracePresenter(IAdvTreeViewTrace view)
        {
            model = new AdvTreeViewTraceModel();
            // Subscribed before the view is stored; handlers below assume view is set once the
            // model raises events.
            model.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_model_PropertyChanged);
            this.view = view;
            // Subscribes to the singleton, so every received entry flows into AddNewData until
            // the view is disposed.
            TelegramDataProvider.Instance.LogEntryReceived += TelegramDataProvider_LogEntryReceived;
        }

        private void TelegramDataProvider_LogEntryReceived(object sender, LogEntryEventArgs args)
        {
            System.Windows.Forms.Control control = view as System.Windows.Forms.Control;
            if (control != null && control.IsDisposed)
            {
                TelegramDataProvider.Instance.LogEntryReceived -= TelegramDataProvider_LogEntryReceived;
                return;
            }
            AddNewData(args.Value);
        }

        public void AdvTreeViewTracePresenterLoad()
        {
        }

        void _model_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Enum.Parse is case-sensitive and throws ArgumentException, so every property name
            // the model raises must be an exact PropertyNames member.
            switch ((PropertyNames)Enum.Parse(typeof(PropertyNames), e.PropertyName))
            {
                case PropertyNames.ShowTimestamp:
                    view.ShowTimestamp = model.ShowTimestamp;
                    // Each display flag is both shown in the view and stored in the user settings,
                    // so the choice is restored next time.
                    GlobalDataProvider.Instance.UserSettings.ProtocolWindowSettings.ShowTimestamp
                        = model.ShowTimestamp;
                    break;
                case PropertyNames.ShowTimeDiff:
                    view.ShowTimeDiff = model.ShowTimeDiff;
                    GlobalDataProvider.Instance.UserSettings.ProtocolWindowSettings.ShowTimeDiff
                        = model.ShowTimeDiff;
                    break;
                case PropertyNames.ShowTimeAbsolute:
                    view.ShowTimeAbsolute = model.ShowTimeAbsolute;
                    GlobalDataProvider.Instance.UserSettings.ProtocolWindowSettings.ShowTimeAbsolute
                        = model.ShowTimeAbsolute;
                    break;
                case PropertyNames.ShowServiceName:
                    view.ShowServiceName = model.ShowServiceName;
                    GlobalDataProvider.Instance.UserSettings.ProtocolWindowSettings.ShowServiceName
                        = model.ShowServiceName;
                    break;
                case PropertyNames.ListOfSessionLogEntry:
                    // The whole session list is handed to the view at once; it is not stored in
                    // the settings.
                    view.AddNewDataCollectionToTreeView(model.ListOfSessionLogEntry);
                    break;
                case PropertyNames.ShowTelegramFilter:
                    view.ShowTelegramFilter = model.ShowTelegramFilter;
                    GlobalDataProvider.Instance.UserSettings.ProtocolWindowSettings.ShowTelegramFilter
                        = model.ShowTelegramFilter;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Adds the new data.
        /// </summary>
        /// <param name="logEntry">The log entry.</param>
        public void AddNewData(LogEntry logEntry)
        {
            string key = string.Empty;
            //Meldungen des ASAMDatabaseService werden immer angezeigt
            if (logEntry.ProtocolType == ProtocolServiceType.ChangeInfo)
            {
                // Added with an empty key, so ChangeInfo entries get no filter colour; this runs
                // before the player state check, so they appear even when stopped.
                view.AddNewDataToTreeView(ref logEntry, key);
                return;
            }
            
            // In the Gestopped state every other entry is dropped without checks.
            if (ASAMDatabaseService.CurrentPlayerState != PlayerState.Gestopped)
            {
                bool result = CheckLogEntry(ref logEntry, out key);

                if (result)
                {
                    //Request
                    if (logEntry.Interpretation == ServiceInterpretation.Request)
                    {
                        // A DB protocol request while communication is hidden first calls
                        // CommandCommunicationExecute; every accepted request is then added
                        // regardless of ShowTraceStatic.
                        if ((model.ShowCommunication == false)
                            && (logEntry.ProtocolType == ProtocolServiceType.DBProtocol))
                        {
                            view.CommandCommunicationExecute();
                        }
                        view.AddNewDataToTreeView(ref logEntry, key);
                        return;
                    }
                    else
                    {
                        //Response
                        if ((logEntry.ShowResponse == true)
                            && (model.ShowCommunication == true)
                            && (logEntry.ProtocolType == ProtocolServiceType.ECUCommunication))
                        {
                            // Only ECU responses marked ShowResponse with communication shown take
                            // this path: the entry is added first, then
                            // CommandCommunicationExecute runs.
                            view.AddNewDataToTreeView(ref logEntry, key);
                            view.CommandCommunicationExecute();
                            return;
                        }
                    }
                }

                // ChangeInfo entries returned earlier, so here the second test comes down to
                // ShowCommunication being false.
                if ((result == false)
                    || ((model.ShowCommunication == false)
                        && (logEntry.ProtocolType != ProtocolServiceType.ChangeInfo)))
                {
                    return;
                }
                else
                {
                    // Remaining entries are added only in continuous mode; in static mode the tree
                    // is not extended.
                    if (model.ShowTraceStatic == false)
                    {
                        view.AddNewDataToTreeView(ref logEntry, key);
                    }
                }
                
            }


        }

        /// <summary>
        /// Returns false for null, for dongle-bound protocol types without a dongle, and for
        /// non-matching entries when only filter telegrams are shown. filterKey is the matched
        /// pattern or empty, and it stays empty when the dongle test rejects first.
        /// </summary>
        public bool CheckLogEntry(ref LogEntry logEntry, out string filterKey)
        {
            filterKey = string.Empty;
            if (logEntry == null) { return false; }
            // Without a dongle, ECU, DB protocol, alarm and valve action entries are never
            // accepted; other types go on to the filter test.
            if (view.IsDonglePresent == false)
            {
                if ((logEntry.ProtocolType == ProtocolServiceType.ECUCommunication)
                    || (logEntry.ProtocolType == ProtocolServiceType.DBProtocol)
                    || (logEntry.ProtocolType == ProtocolServiceType.AlarmInfo)
                    || (logEntry.ProtocolType == ProtocolServiceType.ValveActionInfo))
                { return false; }
            }
            bool isFilter = IsTelegramInTelegramFilter(logEntry, out filterKey);
            // When the option is off, a non-matching entry still passes with an empty key.
            if (model.ShowOnlyFilterTelegrams && isFilter == false) { return false; }
            return true;
        }

        /// <summary>
        /// Matches data.Service against each filter key character by character, case-insensitively.
        /// 'x' skips a position, and '*' at position 0 matches everything. A later '*' ends the
        /// comparison with the result so far, so "2*" against "22F1" matches as a prefix. The first
        /// matching key in enumeration order wins and is returned in filterKey.
        /// </summary>
        private bool IsTelegramInTelegramFilter(LogEntry data, out string filterKey)
        {
            filterKey = string.Empty;

            // ChangeInfo and TesterInfo entries never match, and an empty or missing filter
            // matches nothing.
            if (data == null ||
                model.TelegramFilter == null ||
                model.TelegramFilter.Count == 0 ||
                data.ProtocolType == ProtocolServiceType.ChangeInfo ||
                data.ProtocolType == ProtocolServiceType.TesterInfo)
            {
                return false;
            }
            bool returnValue = false;
            bool isTrue = false;

            foreach (string key in model.TelegramFilter.Keys)
            {
                filterKey = key;
                // Only the shorter length is compared, so key "22F1" matches service "22", and key
                // "31" matches service "3". An empty Service compares nothing and does not match.
                int counter = key.Length > data.Service.Length ? data.Service.Length : key.Length;
                isTrue = false;

                for (int i = 0; i < counter; i++)
                {
                    string sub1 = key.Substring(i, 1);
                    // A leading '*' sets a match immediately; a '*' at i > 0 breaks with isTrue
                    // from the earlier characters, so "x*" gives no match.
                    if (string.Compare(sub1, "*", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                    {
                        if (i == 0)
                        {
                            isTrue = true;
                            break;
                        }
                        else { break; }
                    }
                    else if (string.Compare(sub1, "x", true) == 0)
                    {
                        // Skipped positions leave isTrue unchanged, so a key of only 'x'
                        // characters never matches; "22xx" matches "22F1" through the first two
                        // characters.
                        continue;
                    }

                    string sub2 = data.Service.Substring(i, 1);
                    if (string.Compare(sub1, sub2, true) != 0)
                    {
                        isTrue = false;
                        break;
                    }
                    else
                    {
                        isTrue = true;
                    }
                }
                // A match keeps filterKey and stops the search; otherwise the key is cleared
                // before the next one is tried.
                if (isTrue)
                {
                    returnValue = true;
                    break;
                }
                filterKey = string.Empty;
            }

            return returnValue;
        }

        #region Properties

        public bool IsDongleConnected
        {
            get { return model.IsDongleConnected; }
            set { model.IsDongleConnected = value; }
        }

        public bool ShowTraceStatic
        {
            get { return model.ShowTraceStatic; }
            // Static and continuous trace modes are kept as opposites in the model;
            // ShowTraceContinueView keeps the same pairing from the other side.
            set { model.ShowTraceStatic = value; model.ShowTraceContinue = !value; }
        }

        public bool ShowServiceName
        {
            get { return model.ShowServiceName; }
            set { model.ShowServiceName = value; }
        }

        public bool ShowTimeDiff
        {
            get { return model.ShowTimeDiff; }
            set { model.ShowTimeDiff = value; }
        }

        public bool ShowTimeAbsolute
        {
            get { return model.ShowTimeAbsolute; }
            set { model.ShowTimeAbsolute = value; }
        }

        public bool ShowTimestamp
        {
            get { return model.ShowTimestamp; }
            set { model.ShowTimestamp = value; }
        }

        public bool ShowParameter
        {
            get { return model.ShowParameter; }
            set { model.ShowParameter = value; }
        }

        public bool ShowTelegramFilter
        {
            get { return model.ShowTelegramFilter; }
            set { model.ShowTelegramFilter = value; }
        }

        public bool ShowCommunication
        {
            get
            {
                return model.ShowCommunication;
            }
            set
            {
                // On enabling, the flag is set before the started message is created; on
                // disabling, the stopped message is created before the flag is cleared. Each
                // message is thus created while ShowCommunication is true, which AddNewData
                // requires for entries that are not ChangeInfo.
                if (value)
                {
                    model.ShowCommunication = value;
                    TelegramDataProvider.Instance.CreateInfoLogEntry(
                        Resource_CommonTranslation.IDS_PROTOCOLSTARTED);
                }
                else
                {
                    TelegramDataProvider.Instance.CreateInfoLogEntry(
                        Resource_CommonTranslation.IDS_PROTOCOLSTOPPED);
                    model.ShowCommunication = value;
                }
            }
        }

        public bool ShowStateChange
        {
            get { return model.ShowStateChange; }
            set { model.ShowStateChange = value; }
        }

        internal ElementStyle GetColorSettingsForTelegramFilter(string filterKey)
        {
            return model.GetColorSettingsForTelegramFilter(filterKey);
        }

        public bool ShowOnlyFilterTelegrams
        {
            get { return model.ShowOnlyFilterTelegrams; }
            set { model.ShowOnlyFilterTelegrams = value; }
        }

        public bool ShowType
        {
            get
            {
                return model.ShowType;
            }
            set
            {
                model.ShowType = value;
            }
        }

        public List<LogEntry> ListOfSessionLogEntry
        {
            get { return model.ListOfSessionLogEntry; }
            set { model.ListOfSessionLogEntry = value; }
        }

        public TraceModus TraceModus
        {
            get { return model.TraceModus; }
            set
            {
                model.TraceModus = value;
                // Loading the local database resets the view through the presenter setters, so
                // ShowCommunication also creates its started message. ShowTelegramFilter,
                // ShowParameter and ShowStateChange are left unchanged.
                if (value == TraceModus.LocalDatabase)
                {
                    //Lokale Datenbank geladen, stelle die Anzeigeansicht wieder in Originalansicht.
                    ShowCommunication = true;
                    ShowOnlyFilterTelegrams = false;
                    ShowServiceName = true;
                    ShowTimeAbsolute = true;
                    ShowTimeDiff = true;
                    ShowTimestamp = true;
                    ShowTraceContinueView = true;
                    ShowType = true;
                }
            }
        }
        public bool ShowTraceContinueView
        {
            get { return model.ShowTraceContinue; }
            set
            {
                model.ShowTraceContinue = value;
                model.ShowTraceStatic = !value;
            }
        }

        /// <summary>
        /// Gets or sets the logging file.
        /// </summary>
        /// <value>The logging file.</value>
        public string LoggingFile
        {
            get
            {
                return model.Loggingfile;
            }
            set
            {
                model.Loggingfile = value;
            }
        }

        #endregion
    }
}
