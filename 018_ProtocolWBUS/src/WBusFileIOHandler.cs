namespace Protocol.WBUS
{
    #region Includes
    using System;
    using System.Collections.Generic;

    using Business.Entities;
    using DataAccess.FileIO;
    #endregion

    /// <summary>
    /// FileIO-Handler for WBus
    /// </summary>
    public class WBusFileIOHandler : FileIOHandler
    {
        #region Events

        /// <summary>
        /// Error reading file
        /// </summary>
        public event EventHandler<ExceptionEventArgs> ErrorReadingFile;

        #endregion
        /// <summary>
        /// Reads the component test configuratin.
        /// </summary>
        /// <param name="resource">The resource.</param>
        public IEnumerable<object> ReadComponentTestConfiguratin(System.IO.Stream resource)
        {
            WBusParameterFileHandler pFileHandler = new WBusParameterFileHandler();
            pFileHandler.ErrorReadingFile += this.FileHandlerErrorReadingFile;
            IEnumerable<object> result = pFileHandler.ReadComponentTestConfiguratin(resource);
            pFileHandler.ErrorReadingFile -= this.FileHandlerErrorReadingFile;
            return result;
        }

        /// <summary>
        /// Reads the SAM MAB configuration.
        /// </summary>
        /// <param name="resource">The resource.</param>
        public IEnumerable<object> ReadSAMMABConfiguration(System.IO.Stream resource)
        {
            WBusParameterFileHandler pFileHandler = new WBusParameterFileHandler();
            pFileHandler.ErrorReadingFile += this.FileHandlerErrorReadingFile;
            IEnumerable<object> result = pFileHandler.ReadSAMMABConfiguration(resource);
            pFileHandler.ErrorReadingFile -= this.FileHandlerErrorReadingFile;
            return result;
        }

        /// <summary>
        /// Files the handler error reading file.
        /// </summary>
        void FileHandlerErrorReadingFile(object sender, ExceptionEventArgs e)
        {
            if (this.ErrorReadingFile != null)
            {
                this.ErrorReadingFile(sender, e);
            }
        }
    }
}
