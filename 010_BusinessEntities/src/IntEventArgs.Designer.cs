namespace Business.Entities
{
  public class IntEventArgs : ContainerEventArgs<int>
  {
		public IntEventArgs() : this(0)
		{
    }

		public IntEventArgs(int value) : base(value) 
		{
		}
	}
}
