/*
 * Holds the state behind a trace view: the colour and telegram filters, display switches, the
 * trace mode, a logging file name and two log entry lists. PropertyChanged tells listeners about
 * changes. Colour lookups return DotNetBar ElementStyle objects, chosen by protocol service type,
 * telegram filter key, manual telegram input or marker information.
 */
using System.Collections.Generic;
using DevComponents.DotNetBar;
using Business.Entities;
using System.ComponentModel;

namespace UIControls
{
    public interface IAdvTreeViewTraceModel
    {
        #region Public Events

        /// <summary>
        /// This uses the standard System.ComponentModel handler type, so subscribers attach as they
        /// would to any property change notification.
        /// </summary>
        event PropertyChangedEventHandler PropertyChanged;

        #endregion Public Events

        #region Public Methods

        ElementStyle GetColorSettingsOfProtocolServiceType(ProtocolServiceType protocolServiceType);

        ElementStyle GetColorSettingsForTelegramFilter(string filterKey);

        ElementStyle GetColorSettingsForManualTelgramInput(ProtocolServiceType protocolServiceType);

        ElementStyle GetColorSettingsForMarkerInformation();

        #endregion Public Methods

        #region Public Properties

        bool IsDongleConnected { get; set; }

        ColorFilter ColorFilter { get; set; }
        TelegramFilter TelegramFilter { get; set; }

        bool ShowTraceStatic { get; set; }
        bool ShowServiceName { get; set; }
        bool ShowTimeDiff { get; set; }
        bool ShowTimeAbsolute { get; set; }
        bool ShowTimestamp { get; set; }
        bool ShowParameter { get; set; }
        bool ShowCommunication { get; set; }
        bool ShowStateChange { get; set; }
        bool ShowType { get; set; }
        bool ShowOnlyFilterTelegrams { get; set; }
        bool ShowTraceContinue { get; set; }
        bool ShowTelegramFilter { get; set; }
        /// <summary>
        /// Both lists have setters, so callers can swap a whole list, not only edit its items.
        /// </summary>
        List<LogEntry> StaticViewList { get; set; }
        List<LogEntry> ListOfSessionLogEntry { get; set; }

        TraceModus TraceModus { get; set; }
        string Loggingfile { get; set; }

        #endregion Public Properties
    }
}
