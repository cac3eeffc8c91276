/*
 * Enumerates job parameter value kinds: bool, int, double, string, object.
 */
namespace PelteNix.Jobs
{
    public enum JobParamType
    {
        BOOL,
        INT,
        DOUBLE,
        STRING,
        OBJECT
    }
}
