/*
 * Declares an internal model holding a DbReadResult, plus a category enum.
 */
using System.ComponentModel;
using static PelteNix.ODXData.ODXDatabase;

namespace UIControls
{
    internal interface IODXDatabaseErrorFormModel
    {
        #region Events
        event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Properties
        DbReadResult errorList { get; set; }

        #endregion
    }

    /// <summary>
    /// Each of the four categories matches one collection on IODXDatabaseErrorForm, in the same
    /// order.
    /// </summary>
    internal enum ReadResultCategory { ERRORS, WARNINGS, UNAVAILIBLELAYERS, UNAVAILIBLESERVICES }
}
