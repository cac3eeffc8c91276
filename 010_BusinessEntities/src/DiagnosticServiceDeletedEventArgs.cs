/*
 * Event data naming the test script and the sender service involved in a deletion.
 */
namespace Business.Entities
{
  public class DiagnosticServiceDeletedEventArgs : BoolEventArgs
  {
    private TestScript _parent;
    private SenderService _service;

    public TestScript Parent
    {
      get { return _parent; }
      set { _parent = value; }
    }

    public SenderService Service
    {
      get { return _service; }
      set { _service = value; }
    }

    /// <summary>
    /// The base flag starts true through the implicit BoolEventArgs() call.
    /// </summary>
    public DiagnosticServiceDeletedEventArgs(TestScript parent, SenderService service)
    {
      _parent = parent;
      _service = service;
    }
  }
}
