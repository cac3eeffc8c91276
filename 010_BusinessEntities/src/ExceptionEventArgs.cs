/*
 * Event data wrapping an exception together with a header and lines of explanatory text.
 */
using System;
using System.Collections.Generic;

namespace Business.Entities
{
	public class ExceptionEventArgs : EventArgs
	{
    public string Header { get; set; }
    public List<string> Text { get; set; }
    public Exception Exception { get; set; }

    public ExceptionEventArgs(string header, List<string> text, Exception exc)
		{
      this.Header = header;
      this.Text = text;
			this.Exception = exc;
		}

		/// <summary>
		/// Uses the fixed header "Fehler" and a new empty list, so Text is never null on this path.
		/// </summary>
		public ExceptionEventArgs(Exception exc) : this("Fehler", new List<string>(), exc)
		{
		}
	}
}
