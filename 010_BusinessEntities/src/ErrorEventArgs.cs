/*
 * Event data pairing an error title with its message text, both settable after construction.
 */
using System;

namespace Business.Entities
{
  public class ErrorEventArgs : EventArgs
  {
    public string Title { get; set; }
    public string Message { get; set; }

    public ErrorEventArgs(string title, string message)
    {
      this.Title = title;
      this.Message = message;
    }
  }
}
