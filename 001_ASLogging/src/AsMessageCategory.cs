using System;

namespace AS.Logging
{
    [FlagsAttribute]
    public enum AsMessageCategory : int
    {
        ERROR = 0x01,
        WARNING = 0x02,
        INFO = 0x04,
        DEBUG1 = 0x08,
        DEBUG2 = 0x10,
        DEBUG3 = 0x20,
        DEBUG4 = 0x40
    }
}
