using System;
using System.Collections.Generic;
using System.Linq;

namespace Business.Entities
{
    /// <summary>
    /// Marks of a parameter (LogEntryParameter.Properties).
    /// </summary>
    [Flags]
    public enum ParameterProperties
    {
        None = 0,
        CustomerReport = 1
    }

    /// <summary>
    /// One entry of the device's error memory.
    /// </summary>
    [Serializable]
    public class ErrorEntry
    {
        public ErrorEntry()
        {
            ErrorStatus = new List<LogEntryParameter>();
            Parameters = new List<LogEntryParameter>();
        }

        /// <summary>error code as "{0:X2}h"</summary>
        public string ErrorCode { get; set; }
        public int ErrorCounter { get; set; }
        public string ErrorText { get; set; }
        public List<LogEntryParameter> ErrorStatus { get; set; }
        /// <summary>extended error data</summary>
        public List<LogEntryParameter> Parameters { get; set; }

        /// <summary>the code, as the customer report (014) shows it</summary>
        public string ErrorInformation { get { return ErrorCode; } }

        /// <summary>status and extended data together</summary>
        public List<LogEntryParameter> ListOfAllParameter { get { return ErrorStatus.Concat(Parameters).ToList(); } }
    }
}
