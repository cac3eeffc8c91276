/*
 * Event data that carries one value, and the event-data types built on it.
 */
using System;

namespace Business.Entities
{
    public class ContainerEventArgs<T> : EventArgs
    {
        public ContainerEventArgs(T value)
        {
            Value = value;
        }

        public T Value { get; set; }
    }

    public class LogEntryEventArgs : ContainerEventArgs<LogEntry>
    {
        public LogEntryEventArgs(LogEntry logEntry) : base(logEntry) { }
    }

    public class LogEntryParameterEventArgs : ContainerEventArgs<LogEntryParameter>
    {
        public LogEntryParameterEventArgs(LogEntryParameter parameter) : base(parameter) { }
    }

    public class LogEntryParameterCategoryEventArgs : ContainerEventArgs<LogEntryParameterCategory>
    {
        public LogEntryParameterCategoryEventArgs(LogEntryParameterCategory category) : base(category) { }
    }

    public class BaudrateEventArgs : ContainerEventArgs<BaudrateContainer>
    {
        public BaudrateEventArgs(BaudrateContainer baudrate) : base(baudrate) { }
    }

    /// <summary>
    /// A telegram that is ready to be sent, or an answer that was received.
    /// </summary>
    public class DiagnosticServiceEventArgs : EventArgs
    {
        public DiagnosticServiceEventArgs(LogEntry diagnosticService)
        {
            DiagnosticService = diagnosticService;
        }

        public LogEntry DiagnosticService { get; private set; }
    }

    /// <summary>
    /// A free-input telegram that is ready to be sent.
    /// </summary>
    public class TelegrammFreeInputEventArgs : EventArgs
    {
        public TelegrammFreeInputEventArgs(LogEntry logEntry)
        {
            this.logEntry = logEntry;
        }

        public LogEntry logEntry { get; private set; }
    }
}
