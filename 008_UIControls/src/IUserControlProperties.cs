/*
 * Describes how a user control is hosted as a dialog. The DotNetBar dock container, the MDI form,
 * the dialog name and the DialogType are settable. The visibility Command and the dialog icon are
 * read-only.
 */
using System.Drawing;
using System.Windows.Forms;
using Business.Entities;
using DevComponents.DotNetBar;

namespace UIControls
{
    public interface IUserControlProperties
    {
        #region Properties

        Command CommandVisibilty
        {
            get;
        }

        PanelDockContainer PanelDockContainer
        {
            get;
            set;
        }

        Form MDIDialog
        {
            get;
            set;
        }

        string DialogName
        {
            get;
            set;
        }

        Icon DialogIcon
        {
            get;
        }

        DialogType DialogType
        {
            get;
            set;
        }
        #endregion
    }
}
