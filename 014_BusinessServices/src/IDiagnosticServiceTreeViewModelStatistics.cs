namespace Business.Services
{
    /// <summary>
    /// Counts of the ODX conformance checks over the simulator's services.
    /// </summary>
    public interface IDiagnosticServiceTreeViewModelStatistics
    {
        int ConformantRequests { get; }
        int NonConformantRequests { get; }
        int ConformantDiagnosticServices { get; }
        int NonConformantDiagnosticServices { get; }
        int ConformantResponses { get; }
        int NonConformantResponses { get; }
        double ConformantPercentage { get; }
    }
}
