/*
 * Window settings for the Cronus window, adding the last flash file location, whether to
 * factory-reset after flashing, and a splitter position.
 */
using System;

namespace Business.Entities
{
    [Serializable]
    public class CronusWindowsSettings : WindowSettings
    {
        #region Members

        #endregion Members


        #region Properties

        /// <summary>
        /// Contains the last used location of the FlashFile. 
        /// </summary>
        /// <value>The last flashed location.</value>
        public string LastFlashFileLocation { get; set; }

        /// <summary>
        /// Determines if <see cref="Cronus">Cronus</see> should perform a 
        /// factory reset after executing various services. 
        /// </summary>
        public bool FactoryResetAfterFlash { get; set; }

        public int SplitterDistance { get; set; }

        #endregion Properties
        
        
        /// <summary>
        /// Defaults are an empty location rather than null, factory reset switched on, and the
        /// splitter at 550.
        /// </summary>
        public CronusWindowsSettings ()
        {
            LastFlashFileLocation = string.Empty;
            FactoryResetAfterFlash = true;
            SplitterDistance = 550;
        }
    }
}
