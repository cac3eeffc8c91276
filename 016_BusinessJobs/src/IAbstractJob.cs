/*
 * Declares the job contract: an ID, feedback and job-finished events, and a check whether a
 * service can be played back, plus a hook that formats a log entry's parameter list.
 */
using System;
using Business.Entities;

namespace Business.Jobs
{
    public interface IAbstractJob
    {
        JobID ID { get; }
        #region Events
        event EventHandler<StringEventArgs> Feedback;
        event EventHandler<StringEventArgs> ServiceFeedback;
        event EventHandler<EventArgs> JobFinished;
        #endregion

        bool IsPlayerCompatible(string service);
    }

    public interface IServiceCollection
    {
        void FormatParameterList(LogEntry logEntry);
    }
}
