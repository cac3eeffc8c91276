using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace Business.MultiLanguage
{
    /// <summary>
    /// Definition of the common translation interface.
    /// </summary>
    public interface IRessourceHandler
    {
        /// <summary>
        /// Gets the resource manager.
        /// </summary>
        /// <param name="callingType">The ressource types for lookup.</param>
        /// <param name="resourceNamespace">The resource namespace.</param>
        void GetResourceManager(Type callingType, string resourceNamespace);
        
        /// <summary>
        /// Get ressource text for lookup.
        /// </summary>
        /// <param name="resourceName">The ressource name for lookup.</param>
        /// <returns>Ressource text for lookup.</returns>
        string GetString(string resourceName);

        /// <summary>
        /// Get a specific ressource format with parameters.
        /// </summary>
        /// <param name="resourceName">The ressource name for lookup.</param>
        /// <param name="args">The arguments fir ressource name to lookup</param>
        /// <returns>Ressource name with all specific arguments</returns>
        string GetString(string resourceName, params Object[] args);

        /// <summary>
        /// Return bitmap to lookup
        /// </summary>
        /// <param name="resourceName">The ressource name for lookup.</param>
        /// <returns>Bitmap to lookup.</returns>
        Bitmap GetBitmap(string resourceName);

        /// <summary>
        /// Rewrite all texts on resource request.
        /// </summary>
        /// <param name="container">The container with controls to set new texts.</param>
        void SetControlTexts(Control container);
    }
}
