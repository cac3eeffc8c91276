/*
 * Describes a trace view that takes log entries either one at a time with a filter key or as a
 * whole list. It also runs the delete-protocol and communication commands and carries switches for
 * which columns and command buttons are shown. Protocol mode and dongle presence are get-only, so
 * callers can read them but not set them.
 */
using System.Collections.Generic;
using Business.Entities;

namespace UIControls
{
    public interface IAdvTreeViewTrace
    {
        #region Public Methods

        /// <summary>
        /// Because logEntry is passed by ref, an implementation may assign a different entry to the
        /// caller's variable.
        /// </summary>
        void AddNewDataToTreeView(ref LogEntry logEntry, string filterKey);
        void AddNewDataCollectionToTreeView(List<LogEntry> logEntryList);
        void CommandDeleteProtocolExecute();
        void CommandCommunicationExecute();

        #endregion Public Methods

        #region Public Properties

        bool ShowCommunication { get; set; }
        bool ShowTimestamp { get; set; }
        bool ShowTimeAbsolute { get; set; }
        bool ShowTimeDiff { get; set; }
        bool ShowServiceName { get; set; }

        bool CommandViewCommmunicationVisible { get; set; }
        bool CommandColorFilterVisible { get; set; }
        bool CommandDeleteProtocolVisible { get; set; }

        TraceModus ProtocolModus { get; }

        bool IsDonglePresent { get; }

        bool ShowColorFilterButton { get; set; }
        bool ShowTelegramFilter { get; set; }

        #endregion Public Properties
    }
}
