/*
 * Selects the trace mode; by default numbering ComTrace is 0 and Monitoring is 1.
 */
namespace UIControls
{
    public enum eTraceMode
    {
        ComTrace, Monitoring
    }
}
