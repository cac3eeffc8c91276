/*
 * Double event payload; the parameterless constructor passes 0.0 to the base.
 */
namespace Business.Entities
{
  public class DoubleEventArgs : ContainerEventArgs<double>
  {
    public DoubleEventArgs() : this(0.0)
    {
    }

    public DoubleEventArgs(double value) : base(value)
    {
    }
  }
}
