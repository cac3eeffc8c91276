/*
 * Tracks the open, edited and saved flags and a tab index for one parameter document. All flags
 * start false.
 */
namespace Business.Parameter.Source
{
	public class ParameterDocument
	{
		public ParameterDocument()
		{
			IsSaved = false;
            IsOpen = false;
            IsEdited = false;
		}

		public bool IsSaved { get; set; }

		public bool IsEdited { get; set; }

		public bool IsOpen { get; set; }

		public int TabIndex { get; set; }
	}
}
