/*
 * Boolean event payload; the parameterless constructor passes true to the base.
 */
namespace Business.Entities
{
  public class BoolEventArgs : ContainerEventArgs<bool>
  {
    public BoolEventArgs() : this(true)
    {
    }

    public BoolEventArgs(bool flag) : base(flag)
    {
    }
  }
}
