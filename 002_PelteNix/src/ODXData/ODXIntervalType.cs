
namespace PelteNix.ODXData
{
#region Interval

    #region enums

    /// <summary>
    /// for ODXParameter constraints, Response output parameter constraint
    /// Enumeration values for the "IntervalType" attribute
    /// </summary>
    public enum ODXIntervalType
    {
        /// <summary>
        /// closed interval
        /// </summary>
        CLOSED,
        /// <summary>
        /// open interval
        /// </summary>
        OPEN,
        /// <summary>
        /// interval is infinite
        /// </summary>
        INFINITE
    };

    #endregion enums

#endregion Interval
}
