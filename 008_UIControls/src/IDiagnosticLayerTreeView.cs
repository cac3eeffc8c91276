/*
 * Feeds a diagnostic layer tree view. The ODX layer container and the current layer name are
 * write-only, and EnabledChanged reports changes to its enabled state.
 */
using System;
using PelteNix.ODXData;
namespace UIControls
{
    public interface IDiagnosticLayerTreeView
    {
        #region Events

        event EventHandler<System.EventArgs> EnabledChanged;
        #endregion

        #region Properties

        string CurrentDiagnosticLayer
        {
            set;
        }

        ODXDiagLayerContainer DiagnosticLayerContainer
        {
            set;
        }
        #endregion
    }
}
