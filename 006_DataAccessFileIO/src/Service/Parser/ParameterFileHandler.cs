using System;
using Business.Entities;

namespace DataAccess.FileIO.Service.Parser
{
    /// <summary>
    /// Base of the protocols' parameter file handlers (018 WBusParameterFileHandler).
    /// </summary>
    public class ParameterFileHandler
    {
        /// <summary>
        /// Error reading file
        /// </summary>
        public event EventHandler<ExceptionEventArgs> ErrorReadingFile;
    }
}
