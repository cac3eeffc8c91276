/*
 * String event payload; the parameterless constructor passes an empty string to the base.
 */
namespace Business.Entities
{
  public class StringEventArgs : ContainerEventArgs<string>
  {
    public StringEventArgs() : this(string.Empty)
    {
    }

    public StringEventArgs(string value) : base(value)
    {
    }
  }
}
