using System;

namespace Business.Entities
{
    /// <summary>
    /// Makes simulator services from raw messages (implemented over the ODX database).
    /// </summary>
    public interface IDiagnosticServiceCreator
    {
        DiagnosticService ConvertAnyMessageToDiagnosticService(byte[] bytes, out string serviceName, out Exception creationException);
        bool IsRequest(byte[] bytes);
        bool IsResponse(byte[] bytes);
        bool AssignServiceType(BaseService service, byte[] bytes);
    }

    /// <summary>
    /// The simulator's service tree and test sequences.
    /// </summary>
    public interface IDiagnosticServiceTreeViewModel
    {
        DiagnosticService CreateDiagnosticService(string name);
        ITestSequenceItem AddTestSequenceItem(ITestSequenceItem testSequenceItem);
        void AddDiagnosticService(DiagnosticService diagnosticService);
    }
}
