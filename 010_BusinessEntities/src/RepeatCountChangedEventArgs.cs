/*
 * Event data pairing a repeatable item with a repeat count value; both are settable after
 * construction.
 */
using System;

namespace Business.Entities
{
  public class RepeatCountChangedEventArgs : EventArgs
  {
    private IRepeatable _item;
    private int _value;

    public IRepeatable Item
    {
      get { return _item; }
      set { _item = value; }
    }

    public int Value
    {
      get { return _value; }
      set { _value = value; }
    }

    public RepeatCountChangedEventArgs(IRepeatable item, int value)
    {
      Item = item;
      Value = value;
    }
  }
}
