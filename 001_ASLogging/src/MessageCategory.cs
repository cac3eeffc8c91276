using System;

namespace AS.Logging
{
    /// <summary>
    /// Category for log messages in the server.
    /// </summary>
    [Flags]
    public enum MessageCategory
    {
        ERROR =     1,
        WARNING =   2,
        INFO =      4,
        DEBUG1 =    8,
        DEBUG2 =    16,
        DEBUG3 =    32,
        DEBUG4 =    64
    }
    
}
