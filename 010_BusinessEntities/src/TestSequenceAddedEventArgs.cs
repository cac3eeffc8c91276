/*
 * Event data for a new test sequence identified by name; the base TestSequence starts null and the
 * flag starts true.
 */
namespace Business.Entities
{
  public class TestSequenceAddedEventArgs : TestSequenceRelatedEventArgs
  {
    private string _sequenceName;

    public string SequenceName
    {
      get { return _sequenceName; }
      set { _sequenceName = value; }
    }

    public TestSequenceAddedEventArgs(string sequenceName)
    {
      SequenceName = sequenceName;
    }
  }
}
