/*
 * Event data for a renamed test sequence item; the new name is the base string payload.
 */
namespace Business.Entities
{
  public class TestSequenceItemRenamedEventArgs : StringEventArgs
  {
    private ITestSequenceItem _item;

    public ITestSequenceItem Item
    {
      get { return _item; }
      set { _item = value; }
    }
    public TestSequenceItemRenamedEventArgs(ITestSequenceItem item, string newName) : base(newName)
    {
      _item = item;
    }
  }
}
