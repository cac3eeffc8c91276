/*
 * Event data naming a deleted test object and its parent; both are settable after construction.
 */
using System;

namespace Business.Entities
{
  public class TestObjectDeletedEventArgs : EventArgs
  {
    private TestObject _parent;
    private TestObject _obj;

    public TestObject Parent
    {
      get { return _parent; }
      set { _parent = value; }
    }

    public TestObject Obj
    {
      get { return _obj; }
      set { _obj = value; }
    }
   
    public TestObjectDeletedEventArgs(TestObject parent, TestObject obj)
    {
      _parent = parent;
      _obj = obj;
    }
  }
}
