/*
 * Event data for a diagnostic service added to a test script at a given position, also carrying an
 * optional sender service and the inherited boolean flag.
 */
using Business.Entities;

namespace Business.Entities
{
  public class DiagnosticServiceAddedEventArgs : BoolEventArgs
  {
    private TestScript _testScript;
    private DiagnosticService _diagnosticService;
    private int _position;
    private SenderService _senderService;

    public TestScript TestScript
    {
      get { return _testScript; }
      set { _testScript = value; }
    }
    public DiagnosticService DiagnosticService
    {
      get { return _diagnosticService; }
      set { _diagnosticService = value; }
    }
    public int Position
    {
      get { return _position; }
      set { _position = value; }
    }
    public SenderService SenderService
    {
      get { return _senderService; }
      set { _senderService = value; }
    }

    /// <summary>
    /// Chains implicitly to the parameterless BoolEventArgs, so the flag starts true; SenderService
    /// is not set here and stays null until assigned.
    /// </summary>
    public DiagnosticServiceAddedEventArgs(TestScript testScript, DiagnosticService diagnosticService, int position)
    {
      this.TestScript = testScript;
      this.DiagnosticService = diagnosticService;
      this.Position = position;
    }

  }
}
