/*
 * Hands ODX database read results to a form. The error count and four string collections are all
 * write-only.
 */
using System.Collections.ObjectModel;

namespace UIControls
{
    public interface IODXDatabaseErrorForm
    {
        #region Properties
        int CountErrors { set; }

        ReadOnlyCollection<string> Errors { set; }

        ReadOnlyCollection<string> Warnings { set; }

        ReadOnlyCollection<string> UnavailibleLayers { set; }

        ReadOnlyCollection<string> UnavailibleServices { set; }
        #endregion
    }
}
