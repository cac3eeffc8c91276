/*
 * Event data describing an item moved from an index in one container to an index in another
 * container.
 */
using System;

namespace Business.Entities
{
  public class TestSequenceItemMovedEventArgs : EventArgs
  {
    private TestObject _oldContainer;
    private TestObject _newContainer;
    private int _oldIndex;
    private int _newIndex;

    public TestObject OldContainer
    {
      get { return _oldContainer; }
      set { _oldContainer = value; }
    }

    public TestObject NewContainer
    {
      get { return _newContainer; }
      set { _newContainer = value; }
    }

    public int OldIndex
    {
      get { return _oldIndex; }
      set { _oldIndex = value; }
    }

    public int NewIndex
    {
      get { return _newIndex; }
      set { _newIndex = value; }
    }
    /// <summary>
    /// Parameters alternate index and container, with the old pair before the new one; swapping the
    /// two pairs still compiles, so argument order at each call matters.
    /// </summary>
    public TestSequenceItemMovedEventArgs(int oldIndex, TestObject oldContainer, int newIndex, TestObject newContainer)
    {
      _oldContainer = oldContainer;
      _oldIndex = oldIndex;

      _newContainer = newContainer;
      _newIndex = newIndex;
    }

  }
}
