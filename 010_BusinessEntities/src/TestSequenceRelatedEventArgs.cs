/*
 * Abstract base for test-sequence event data, holding an optional sequence next to the inherited
 * boolean flag, which starts true.
 */
namespace Business.Entities
{
  public abstract class TestSequenceRelatedEventArgs : BoolEventArgs
  {
    private TestSequence _testSequence;

    public TestSequence TestSequence
    {
      get { return _testSequence; }
      set { _testSequence = value; }
    }

    public TestSequenceRelatedEventArgs(TestSequence testSequence)
    {
      this.TestSequence = testSequence;
    }

    /// <summary>
    /// Leaves the sequence null for subclasses such as TestSequenceAddedEventArgs, which identify
    /// it by name instead.
    /// </summary>
    public TestSequenceRelatedEventArgs()
    {
      this.TestSequence = null;
    }
  }
}
