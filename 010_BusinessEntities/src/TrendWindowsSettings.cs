/*
 * Window settings for the trend window; no members are added to WindowSettings.
 */
using System;

namespace Business.Entities
{
    [Serializable]
    public class TrendWindowsSettings : WindowSettings
    {
        #region Members

        #endregion Members


        #region Properties

        #endregion Properties

    }
}
