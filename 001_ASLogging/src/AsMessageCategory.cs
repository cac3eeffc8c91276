/*
 * Defines the message levels as single-bit flags, so a set of levels packs into an int mask and is
 * tested with a bitwise AND. Many named categories map onto those seven levels. An alias shares
 * its level's value, so code that switches on or masks a category cannot tell the alias from its
 * level.
 */
using System;

namespace AS.Logging
{
    [FlagsAttribute]
    public enum AsMessageCategory : int
    {
        /// <summary>
        /// There are seven levels from 0x01 up to 0x40, one bit each. The manager's masks take any
        /// OR of them: ERROR|WARNING gives 0x03, and all four DEBUG levels give 0x78.
        /// </summary>
        ERROR = 0x01,
        WARNING = 0x02,
        INFO = 0x04,
        DEBUG1 = 0x08,
        DEBUG2 = 0x10,
        DEBUG3 = 0x20,
        DEBUG4 = 0x40,

        // Names used by the communication library and its protocols/drivers: aliases onto the bits above,
        // so that the category filters (bit masks) treat them as the level they stand for.
        Error = ERROR,
        ERROR_LO = ERROR,
        DEBUG_ERROR = ERROR,
        DIAG_ERROR = ERROR,
        APPL_ERROR = ERROR,

        Warning = WARNING,
        MSG_WARNING = WARNING,
        COMM_POSSIBLE_PROBLEM = WARNING,
        ODX_COMM_SERVICE_NOT_USABLE = WARNING,

        ALWAYS = INFO,
        INFORMATION = INFO,
        MSG_INFO = INFO,
        MSG_AUDIT = INFO,
        DIAG_SUCCESS = INFO,
        DIAG_GENERAL = INFO,
        DIAG_CONFIG = INFO,
        DATABASE = INFO,
        ODX_CONFIG_DETECTED = INFO,
        APPL_COM = INFO,

        Debug = DEBUG1,
        DEBUG = DEBUG1,
        DEBUG_1 = DEBUG1,
        MSG_DEBUG = DEBUG1,
        Internal = DEBUG1,
        DEBUG_FUNC = DEBUG1,
        HIDDEN_INFO = DEBUG1,
        DUMMY = DEBUG1,
        POSTPROCESSING = DEBUG1,
        DATAOBJECTPROPERTY_PROTECTED = DEBUG1,
        ODX_COMM_LIB_EDIT_REQUEST = DEBUG1,

        DEBUG_2 = DEBUG2,
        COMM_EXECUTE = DEBUG2,
        COM_DATA = DEBUG2,
        DIAG_INTERPRETER = DEBUG2,
        DIAG_ODX_D_TX = DEBUG2,
        DETAIL = DEBUG2,

        DEBUG_3 = DEBUG3,
        DEBUG_DETAILS = DEBUG3,
        DIAG_COMMUNICATION = DEBUG3,
        TRAFFIC = DEBUG3,
        TRAFFIC_IN = DEBUG3,

        TRAFFIC_DETAIL = DEBUG4,
        RECEIVED_DETAIL = DEBUG4,
        TRACE_PROTOCOL_IDLE_WORK = DEBUG4,
        TRACE_PROTOCOL_TESTER_PRESENT = DEBUG4,
        TRACE_UTILITY = DEBUG4
    }
}
