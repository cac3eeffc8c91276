/*
 * Window settings for the overview window, adding whether the LED and text sections are expanded;
 * both start false.
 */
using System;

namespace Business.Entities
{
    [Serializable]
    public class OverviewWindowsSettings : WindowSettings
    {
        #region Members

        #endregion Members


        #region Properties

        public bool LEDExpanded { get; set; }

        public bool TextExpanded { get; set; }

        #endregion Properties

    }
}
