/*
 * Holds the display state of the telegram trace view and hands out DotNetBar ElementStyles for its
 * rows. The display switches, the session log list and the logging file name raise PropertyChanged
 * with a name taken from PropertyNames, so a bound view can redraw. Colour styles come from two
 * sources. Per-type styles are created once from the user settings and then recoloured from
 * ColorFilter on every request; styles for filter keys, manual input and markers are built new on
 * each call. RenewTrace swaps in new filters without notifying, and the next style request applies
 * them; Dispose releases only the cached per-type styles.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Business.Entities;
using DevComponents.DotNetBar;

namespace UIControls
{
    /// <summary>
    ///     Model für TraceModus
    /// </summary>
    public class AdvTreeViewTraceModel : IAdvTreeViewTraceModel, INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        ///     Konstruktor
        /// </summary>
        public AdvTreeViewTraceModel()
        {
            // Every style built here uses Courier New at this size in points; the property is
            // private and written only here, so all rows share 9 pt.
            FontSize = 9;
        }

        #region Properties

        private float FontSize { get; set; }

        /// <summary>
        /// Per-type colour overrides, read again by each cached style getter on every call; while
        /// null, only the user-setting defaults apply.
        /// </summary>
        public ColorFilter ColorFilter { get; set; }

        /// <summary>
        ///     Setzt/Löscht den Selektionsfilter
        /// </summary>
        public bool ShowTelegramFilter
        {
            get { return showTelegramFilter; }
            set
            {
                // Notifies on every assignment, even when the value is unchanged, unlike
                // ShowTraceContinue and ShowTraceStatic, which notify only on a real change.
                showTelegramFilter = value;
                NotifyPropertyChanged(PropertyNames.ShowTelegramFilter.ToString());
            }
        }

        /// <summary>
        ///     Gibt an, ob ein Dongle gerade angeschlossen ist
        /// </summary>
        public bool IsDongleConnected
        {
            get { return isDongleConnected; }
            set
            {
                isDongleConnected = value;
                NotifyPropertyChanged(PropertyNames.IsDongleConnected.ToString());
            }
        }

        /// <summary>
        ///     LogEntry,welcher während einer Session angesammelt wird
        /// </summary>
        public List<LogEntry> ListOfSessionLogEntry
        {
            // Starts as an empty list; replacing the reference notifies, but adding entries to the
            // list raises nothing.
            get { return listOfSessionLogEntry; }
            set
            {
                listOfSessionLogEntry = value;
                NotifyPropertyChanged(PropertyNames.ListOfSessionLogEntry.ToString());
            }
        }

        /// <summary>
        ///     Schalter zur Anzeige von Kommunikationszuständen
        /// </summary>
        public bool ShowCommunication
        {
            get { return showCommunication; }
            set
            {
                showCommunication = value;
                NotifyPropertyChanged(PropertyNames.ShowCommunication.ToString());
            }
        }

        /// <summary>
        ///     Nur gesetzte Filter anzeigen
        /// </summary>
        public bool ShowOnlyFilterTelegrams
        {
            get { return showOnlyFilterTelegrams; }
            set
            {
                showOnlyFilterTelegrams = value;
                NotifyPropertyChanged(PropertyNames.ShowOnlyFilterTelegrams.ToString());
            }
        }

        /// <summary>
        ///     Schalter zur Anzeige von Parameter
        /// </summary>
        public bool ShowParameter
        {
            get { return showParameter; }
            set
            {
                showParameter = value;
                NotifyPropertyChanged(PropertyNames.ShowParameter.ToString());
            }
        }

        /// <summary>
        ///     Schalter zur Anzeige der Servicenamen
        /// </summary>
        public bool ShowServiceName
        {
            get { return showServiceName; }
            set
            {
                showServiceName = value;
                NotifyPropertyChanged(PropertyNames.ShowServiceName.ToString());
            }
        }

        /// <summary>
        ///     Schalter zur Anzeige von Statusänderungen
        /// </summary>
        public bool ShowStateChange
        {
            get { return showStateChange; }
            set
            {
                showStateChange = value;
                NotifyPropertyChanged(PropertyNames.ShowStateChange.ToString());
            }
        }

        /// <summary>
        ///     Schalter zur Anzeige von Absolute Zeit
        /// </summary>
        public bool ShowTimeAbsolute
        {
            get { return showTimeAbsolute; }
            set
            {
                showTimeAbsolute = value;
                NotifyPropertyChanged(PropertyNames.ShowTimeAbsolute.ToString());
            }
        }

        /// <summary>
        ///     Schalter zur Anzeige von Zeitdifferenz
        /// </summary>
        public bool ShowTimeDiff
        {
            get { return showTimeDiff; }
            set
            {
                showTimeDiff = value;
                NotifyPropertyChanged(PropertyNames.ShowTimeDiff.ToString());
            }
        }

        /// <summary>
        ///     Schalter zur Anzeige von Zeitstempel
        /// </summary>
        public bool ShowTimestamp
        {
            get { return showTimestamp; }
            set
            {
                showTimestamp = value;
                NotifyPropertyChanged(PropertyNames.ShowTimestamp.ToString());
            }
        }

        /// <summary>
        ///     true: Aktueller Trace wird angezeigt
        /// </summary>
        public bool ShowTraceContinue
        {
            get { return showTraceContinue; }
            set
            {
                // Guarded so that only a real change clears the frozen list and notifies; setting
                // the same value again is silent.
                if (showTraceContinue != value)
                {
                    showTraceContinue = value;

                    // Resuming the live trace drops everything collected while frozen, so
                    // StaticViewList is empty right after ShowTraceContinue is switched on.
                    if (value)
                        staticViewList.Clear();

                    // Raised after the clear, so a handler that reads StaticViewList already sees
                    // it empty.
                    NotifyPropertyChanged(PropertyNames.ShowTraceContinue.ToString());
                }
            }
        }

        /// <summary>
        ///     true: Ein Einfrieren der Anzeige ist aktiv- neu eingehende Telegramme werden in die staticViewList eingefügt
        ///     false: View ist aktuell und die staticViewList ist geleert
        /// </summary>
        public bool ShowTraceStatic
        {
            get { return showTraceStatic; }
            set
            {
                // Uses the same change guard as ShowTraceContinue; switching on replaces
                // StaticViewList, while switching off keeps its contents until ShowTraceContinue
                // is turned on.
                if (showTraceStatic != value)
                {
                    showTraceStatic = value;

                    if (value)
                    {
                        LogEntry[] array;
                        lock (TelegramDataProvider.Instance.Nodelist)
                            array = TelegramDataProvider.Instance.Nodelist.ToArray();

                        staticViewList = array.Distinct(new LogEntryEqualityComparer())
                                .ToList()
                                .FindAll(le => le.ProtocolType != ProtocolServiceType.TX);
                    }

                    // Raised after the list has been replaced, so handlers see the new
                    // StaticViewList.
                    NotifyPropertyChanged(PropertyNames.ShowTraceStatic.ToString());
                }
            }
        }

        /// <summary>
        ///     Schalter zur Anzeige von Telegrammtyp
        /// </summary>
        public bool ShowType
        {
            get { return showType; }
            set
            {
                showType = value;
                NotifyPropertyChanged(PropertyNames.ShowType.ToString());
            }
        }

        public string Loggingfile
        {
            get { return loggingFile; }
            set
            {
                loggingFile = value;
                NotifyPropertyChanged(PropertyNames.Loggingfile.ToString());
            }
        }

        /// <summary>
        /// StaticViewList, TelegramFilter and TraceModus have plain accessors and raise no
        /// PropertyChanged, so bound views are not told when they change.
        /// </summary>
        public List<LogEntry> StaticViewList
        {
            get { return staticViewList; }
            set { staticViewList = value; }
        }

        /// <summary>
        /// Must be set, directly or through RenewTrace, before GetColorSettingsForTelegramFilter
        /// runs, because that method indexes it.
        /// </summary>
        public TelegramFilter TelegramFilter
        {
            get { return telegramFilter; }
            set { telegramFilter = value; }
        }

        public TraceModus TraceModus
        {
            get { return traceModus; }
            set { traceModus = value; }
        }

        #endregion

        /// <summary>
        ///     Gibt die entsprechenden Farbeinstellungen der Telegrammfilter zurück
        /// </summary>
        /// <param name="filterKey">FilterKey</param>
        /// <returns>Die Farbeinstellungen</returns>
        public ElementStyle GetColorSettingsForTelegramFilter(string filterKey)
        {
            // Builds a new style on every call from the filter entry for filterKey, looking the
            // entry up twice; what a missing key does depends on the TelegramFilter indexer.
            return new ElementStyle
            {
                BackColor = TelegramFilter[filterKey].Background,
                TextColor = TelegramFilter[filterKey].Foreground,
                Font = new Font("Courier New", FontSize, FontStyle.Regular)
            };
        }

        /// <summary>
        ///     Gibt die Farbeinstellungen eines Telegrammes organisiert nach ProtocolServiceType zurück
        /// </summary>
        /// <param name="protocolServiceType">ProtocolServiceType</param>
        /// <returns>ElementStyle</returns>
        public ElementStyle GetColorSettingsForManualTelgramInput(ProtocolServiceType protocolServiceType)
        {
            // The style is new and uncached, so changing it affects no other row.
            var es = new ElementStyle();

            switch (protocolServiceType)
            {
                // RX gets the RX text colour; TX and every other type fall through to the TX text
                // colour, so INFO, for example, also gets DefaultTXTextColor here.
                case ProtocolServiceType.RX:
                    // Without loaded user settings the text is white.
                    es.TextColor = GlobalDataProvider.Instance.UserSettings == null
                        ? Color.White
                        : GlobalDataProvider.Instance.UserSettings.ProtocolWindowSettings.DefaultColor
                            .DefaultRXTextColor;
                    break;
                case ProtocolServiceType.TX:
                default:
                    es.TextColor = GlobalDataProvider.Instance.UserSettings == null
                        ? Color.White
                        : GlobalDataProvider.Instance.UserSettings.ProtocolWindowSettings.DefaultColor
                            .DefaultTXTextColor;
                    break;
            }
            if (es != null)
            {
                // Without user settings the background falls back to RGB 255, 255, 200 at full
                // opacity.
                es.BackColor = GlobalDataProvider.Instance.UserSettings == null
                    ? Color.FromArgb(255, 255, 200)
                    : GlobalDataProvider.Instance.UserSettings.ProtocolWindowSettings.DefaultColor
                        .DefaultBackgroundFreeInputColor;
                // Each call creates its own Font instance at FontSize.
                es.Font = new Font("Courier New", FontSize, FontStyle.Regular);
            }

            return es;
        }

        /// <summary>
        ///     Gibt die Farbeinstellungen einer Markerinformation zurück
        /// </summary>
        /// <returns>ElementStyle</returns>
        public ElementStyle GetColorSettingsForMarkerInformation()
        {
            // Also a new style on each call; without user settings marker rows get white text on
            // grey RGB 200, 200, 200.
            var style = new ElementStyle();
            if (style != null)
            {
                style.TextColor = GlobalDataProvider.Instance.UserSettings == null
                    ? Color.White
                    : GlobalDataProvider.Instance.UserSettings.ProtocolWindowSettings.DefaultColor.DefaultInfoTextColor;
                style.BackColor = GlobalDataProvider.Instance.UserSettings == null
                    ? Color.FromArgb(200, 200, 200)
                    : GlobalDataProvider.Instance.UserSettings.ProtocolWindowSettings.DefaultColor
                        .DefaultBackgroundMarkerInformation;
                style.Font = new Font("Courier New", FontSize, FontStyle.Regular);
            }

            return style;
        }

        /// <summary>
        ///     Gibt die Farbeinstellungen eines Telegrammes organisiert nach ProtocolServiceType zurück
        /// </summary>
        /// <param name="protocolServiceType">ProtocolServiceType</param>
        /// <returns>ElementStyle</returns>
        public ElementStyle GetColorSettingsOfProtocolServiceType(ProtocolServiceType protocolServiceType)
        {
            // Unlike the other public getters, this returns the shared cached style for the type,
            // so all rows of that type hold the same instance and any later colour or font change
            // reaches every one of them.
            ElementStyle es = null;
            switch (protocolServiceType)
            {
                case ProtocolServiceType.INFO:
                    es = GetInfoColorSettings();
                    break;
                // the bus layer (009) names an answer Reply, a sent telegram Data and a negative answer NegativeResponse
                case ProtocolServiceType.RX:
                case ProtocolServiceType.Reply:
                    es = GetRxColorSettings();
                    break;
                case ProtocolServiceType.TX:
                case ProtocolServiceType.Data:
                    es = GetTxColorSettings();
                    break;
                // The four response kinds NACK, POSNACK, POSRESP and NEGRESP share one style, and
                // its ColorFilter override is read only under the NACK key.
                case ProtocolServiceType.NACK:
                case ProtocolServiceType.POSNACK:
                case ProtocolServiceType.POSRESP:
                case ProtocolServiceType.NEGRESP:
                case ProtocolServiceType.NegativeResponse:
                    es = GetNAckColorSettings();
                    break;
                case ProtocolServiceType.STCHG:
                    es = GetStChgColorSettings();
                    break;
                // Unlisted types reuse the INFO style.
                default:
                    es = GetInfoColorSettings();
                    break;
            }
            if (es != null)
            {
                // The cached style gets its font on first use and keeps it, so all types show the
                // same Courier New face at FontSize.
                if (es.Font == null)
                    es.Font = new Font("Courier New", FontSize, FontStyle.Regular);
            }

            return es;
        }

        /// <summary>
        ///     Erneuert den Trace anhand der entsprechenden Filter
        /// </summary>
        public void RenewTrace(TelegramFilter NewTelegramFilter, ColorFilter NewColorFilter)
        {
            // Only swaps the references: nothing is recoloured and no PropertyChanged is raised
            // here. The cached styles pick up the new ColorFilter the next time
            // GetColorSettingsOfProtocolServiceType asks for them.
            TelegramFilter = NewTelegramFilter;
            ColorFilter = NewColorFilter;
        }

        # region dispose von den color styles

        /// <summary>
        ///     Freigabe von ElementStyles
        /// </summary>
        public void Dispose()
        {
            // Releases the five cached per-type styles, so styles obtained from
            // GetColorSettingsOfProtocolServiceType must not be used afterwards; per-call styles
            // from the other getters are not touched here.
            if (_esTx != null) _esTx.Dispose();
            if (esInfo != null) esInfo.Dispose();
            if (esNack != null) esNack.Dispose();
            if (esRx != null) esRx.Dispose();
            if (esStChg != null) esStChg.Dispose();
        }

        #region private Methoden

        /// <summary>
        ///     Gibt die Farbeinstellungen eines Telegrammes des Typs Info zurück
        /// </summary>
        /// <returns>ElementStyle</returns>
        private ElementStyle GetInfoColorSettings()
        {
            // Created once with defaults from the user settings, white for both colours when none
            // are loaded; later calls return the same instance.
            if (esInfo == null)
            {
                esInfo = new ElementStyle
                {
                    Name = "elementStyleInfo",
                    BackColor = GlobalDataProvider.Instance.UserSettings == null
                        ? Color.White
                        : GlobalDataProvider.Instance.UserSettings.ProtocolWindowSettings.DefaultColor
                            .DefaultBackgroundColor,
                    TextColor = GlobalDataProvider.Instance.UserSettings == null
                        ? Color.White
                        : GlobalDataProvider.Instance.UserSettings.ProtocolWindowSettings.DefaultColor
                            .DefaultInfoTextColor
                };
            }
            // The override is applied again on each call, so a new ColorFilter takes effect at
            // once. Defaults are set only at creation, so once a filter has recoloured the style,
            // it keeps those colours even if a later ColorFilter has no INFO entry.
            if (ColorFilter != null)
                if (ColorFilter.ContainsKey(ProtocolServiceType.INFO))
                {
                    esInfo.BackColor = ColorFilter[ProtocolServiceType.INFO].Background;
                    esInfo.TextColor = ColorFilter[ProtocolServiceType.INFO].Foreground;
                }

            return esInfo;
        }

        /// <summary>
        ///     Gibt die Farbeinstellungen eines Telegrammes des Typs NAck zurück
        /// </summary>
        /// <returns>ElementStyle</returns>
        private ElementStyle GetNAckColorSettings()
        {
            // Same create-once pattern as the INFO style, with the NAck text colour as the
            // default.
            if (esNack == null)
            {
                esNack = new ElementStyle
                {
                    Name = "elementStyleNack",
                    BackColor = GlobalDataProvider.Instance.UserSettings == null
                        ? Color.White
                        : GlobalDataProvider.Instance.UserSettings.ProtocolWindowSettings.DefaultColor
                            .DefaultBackgroundColor,
                    TextColor = GlobalDataProvider.Instance.UserSettings == null
                        ? Color.White
                        : GlobalDataProvider.Instance.UserSettings.ProtocolWindowSettings.DefaultColor
                            .DefaultNAckTextColor
                };
            }
            // Only the NACK key is consulted here, although POSNACK, POSRESP and NEGRESP rows get
            // this style too.
            if (ColorFilter != null)
                if (ColorFilter.ContainsKey(ProtocolServiceType.NACK))
                {
                    esNack.BackColor = ColorFilter[ProtocolServiceType.NACK].Background;
                    esNack.TextColor = ColorFilter[ProtocolServiceType.NACK].Foreground;
                }

            return esNack;
        }

        /// <summary>
        ///     Gibt die Farbeinstellungen eines Telegrammes des Typs RX zurück
        /// </summary>
        /// <returns>ElementStyle</returns>
        private ElementStyle GetRxColorSettings()
        {
            if (esRx == null)
            {
                // The RX and TX styles set TextTrimming to None, so long telegram text is not
                // trimmed; the other cached styles keep the ElementStyle default.
                esRx = new ElementStyle
                {
                    TextTrimming = eStyleTextTrimming.None,
                    Name = "elementStyleRx",
                    BackColor = GlobalDataProvider.Instance.UserSettings == null
                        ? Color.White
                        : GlobalDataProvider.Instance.UserSettings.ProtocolWindowSettings.DefaultColor
                            .DefaultBackgroundColor,
                    TextColor = GlobalDataProvider.Instance.UserSettings == null
                        ? Color.White
                        : GlobalDataProvider.Instance.UserSettings.ProtocolWindowSettings.DefaultColor
                            .DefaultRXTextColor
                };
            }
            if (ColorFilter != null)
                if (ColorFilter.ContainsKey(ProtocolServiceType.RX))
                {
                    esRx.BackColor = ColorFilter[ProtocolServiceType.RX].Background;
                    esRx.TextColor = ColorFilter[ProtocolServiceType.RX].Foreground;
                }

            return esRx;
        }

        /// <summary>
        ///     Gibt die Farbeinstellungen eines Telegrammes des Typs StChg zurück
        /// </summary>
        /// <returns>ElementStyle</returns>
        private ElementStyle GetStChgColorSettings()
        {
            // The default text colour is the status-changed colour, and STCHG is the override key.
            if (esStChg == null)
            {
                esStChg = new ElementStyle
                {
                    Name = "elementStyleStateChange",
                    BackColor = GlobalDataProvider.Instance.UserSettings == null
                        ? Color.White
                        : GlobalDataProvider.Instance.UserSettings.ProtocolWindowSettings.DefaultColor
                            .DefaultBackgroundColor,
                    TextColor = GlobalDataProvider.Instance.UserSettings == null
                        ? Color.White
                        : GlobalDataProvider.Instance.UserSettings.ProtocolWindowSettings.DefaultColor
                            .DefaultStatusChangedTextColor
                };
            }
            if (ColorFilter != null)
                if (ColorFilter.ContainsKey(ProtocolServiceType.STCHG))
                {
                    esStChg.BackColor = ColorFilter[ProtocolServiceType.STCHG].Background;
                    esStChg.TextColor = ColorFilter[ProtocolServiceType.STCHG].Foreground;
                }

            return esStChg;
        }

        /// <summary>
        ///     Gibt die Farbeinstellungen eines Telegrammes des Typs TX zurück
        /// </summary>
        /// <returns>ElementStyle</returns>
        private ElementStyle GetTxColorSettings()
        {
            // The TX style lives in _esTx and follows the same rules: created once, recoloured
            // from the filter on every call.
            if (_esTx == null)
            {
                _esTx = new ElementStyle
                {
                    TextTrimming = eStyleTextTrimming.None,
                    Name = "elementStyleTx",
                    BackColor = GlobalDataProvider.Instance.UserSettings == null
                        ? Color.White
                        : GlobalDataProvider.Instance.UserSettings.ProtocolWindowSettings.DefaultColor
                            .DefaultBackgroundColor,
                    TextColor = GlobalDataProvider.Instance.UserSettings == null
                        ? Color.White
                        : GlobalDataProvider.Instance.UserSettings.ProtocolWindowSettings.DefaultColor
                            .DefaultTXTextColor
                };
            }
            if (ColorFilter != null)
                if (ColorFilter.ContainsKey(ProtocolServiceType.TX))
                {
                    _esTx.BackColor = ColorFilter[ProtocolServiceType.TX].Background;
                    _esTx.TextColor = ColorFilter[ProtocolServiceType.TX].Foreground;
                }

            return _esTx;
        }

        #endregion

        #region klassenlokale Methoden

        /// <summary>
        /// Cached per-type styles stay null until their getter first runs, and each is shared by
        /// all rows of its type.
        /// </summary>
        private ElementStyle esInfo;

        private ElementStyle esNack;

        private ElementStyle esRx;

        private ElementStyle esStChg;
        private ElementStyle _esTx;
        /// <summary>
        /// All switches start false, so no optional column is shown and the trace is neither frozen
        /// nor continued until a caller sets them.
        /// </summary>
        private bool isDongleConnected;
        private bool showCommunication;
        private bool showOnlyFilterTelegrams;
        private bool showParameter;
        private bool showServiceName;
        private bool showStateChange;
        private bool showTimeAbsolute;
        private bool showTimeDiff;
        private bool showTimestamp;
        private bool showTraceContinue;
        private bool showTraceStatic;
        private bool showType;
        private bool showTelegramFilter;
        private string loggingFile;
        private TelegramFilter telegramFilter;
        private TraceModus traceModus;
        /// <summary>
        /// Both lists start empty rather than null.
        /// </summary>
        private List<LogEntry> listOfSessionLogEntry = new List<LogEntry>();
        private List<LogEntry> staticViewList = new List<LogEntry>();

        /// <summary>
        ///     Benachrichtigt einen listener bei einer Eigenschaftsänderung
        /// </summary>
        /// <param name="info">Eigenschaftsname</param>
        private void NotifyPropertyChanged(string info)
        {
            // Listeners are invoked synchronously on the thread that set the property.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(info));
        }

        #endregion

        public event PropertyChangedEventHandler PropertyChanged = null;

        #endregion
    }
}
