using System;

namespace Business.Entities
{
    /// <summary>
    /// Kinds of recording session; several can run at once.
    /// </summary>
    [Flags]
    public enum SessionTyp
    {
        Protocol = 1,
        History = 2,
        CustomerReport = 4,
        CustomerServiceReport = 8
    }
}
