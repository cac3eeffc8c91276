/*
 * One entry of the heater's error memory: code, counter and text as read, the status
 * parameters read with it and, once loaded, the extended information parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Business.Entities
{
    [Serializable]
    public class ErrorEntry
    {
        public ErrorEntry()
        {
            ErrorStatus = new List<LogEntryParameter>();
            Parameters = new List<LogEntryParameter>();
        }

        public string ErrorCode { get; set; }
        public int ErrorCounter { get; set; }
        public string ErrorText { get; set; }
        public string ErrorInformation { get; set; }
        public List<LogEntryParameter> ErrorStatus { get; set; }
        public List<LogEntryParameter> Parameters { get; set; }

        /// <summary>
        /// The status parameters followed by the extended information.
        /// </summary>
        public List<LogEntryParameter> ListOfAllParameter
        {
            get { return ErrorStatus.Concat(Parameters).ToList(); }
        }
    }

    public class ErrorEntryEventArgs : ContainerEventArgs<ErrorEntry>
    {
        public ErrorEntryEventArgs(ErrorEntry errorEntry) : base(errorEntry) { }
    }

    /// <summary>
    /// Layout of the heater's EOL data set, as the heater reports it.
    /// </summary>
    public class DatasetConfigurationEOL
    {
        public uint EOLSize { get; set; }
        public uint ChecksumAdress { get; set; }
        public uint ChecksumStartAdress { get; set; }
        public uint ChecksumEndAddress { get; set; }
    }

    /// <summary>
    /// Selects parameters by how they are shown (ParameterDataProvider.GetParametersByProperty).
    /// </summary>
    public enum ParameterProperties
    {
        CustomerReport
    }
}
