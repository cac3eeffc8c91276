/*
 * An internal contract for a history-data control: it toggles save and clipboard, shows a message,
 * and loads or resets a DataTable.
 */
using System.Data;
namespace UIControls
{
    internal interface IHistoryDataUserControl
    {
        #region Methods
        void SetSaveButtonEnabled(bool bEnabled);

        void SetUserInformation(string sMessage);

        void ApplyTableContent(DataTable dData);

        void ResetTableContent();

        void SetClipBoardEnabled(bool bEnabled);
        #endregion
    }
}
