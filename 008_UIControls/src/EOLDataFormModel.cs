using System.Collections.Generic;
using Business.Entities;

namespace UIControls
{
    /// <summary>
    /// interface for EOLDataForm.
    /// </summary>
    internal interface IEOLDataFormModel
    {
        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        List<FileContentTransferObject> DataBackup { get; set; }

        /// <summary>
        /// Gets or sets the display.
        /// </summary>
        /// <value>
        /// The display.
        /// </value>
        List<FileContentTransferObject> Data { get; set; }

        /// <summary>
        /// Gets or sets the EOL file informationen.
        /// </summary>
        /// <value>
        /// The EOL file informationen.
        /// </value>
        EolFileInformation EOLFileInformationen { get; set; }
    }

    /// <summary>
    /// EOLDataFormModel class to work with the 
    /// EOL records.
    /// </summary>
    public class EOLDataFormModel : IEOLDataFormModel
    {
        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        public List<FileContentTransferObject> DataBackup { get; set; }

        /// <summary>
        /// Gets or sets the display.
        /// </summary>
        /// <value>
        /// The display.
        /// </value>
        public List<FileContentTransferObject> Data { get; set; }

        /// <summary>
        /// Gets or sets the EOL file informationen.
        /// </summary>
        /// <value>
        /// The EOL file informationen.
        /// </value>
        public EolFileInformation EOLFileInformationen { get; set; }
    }
}
