namespace Business.Entities
{
    /// <summary>
    /// Category written in front of a message of the application log (GlobalDataProvider.AddLogMessage).
    /// </summary>
    public enum LoggingCategory
    {
        Warning,
        ERROR,
        JobHandler,
        JobManagement
    }
}
