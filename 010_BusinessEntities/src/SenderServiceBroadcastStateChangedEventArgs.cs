/*
 * Event data for a sender service's broadcast state, carried as the boolean flag passed to
 * BoolEventArgs.
 */
namespace Business.Entities
{
  public class SenderServiceBroadcastStateChangedEventArgs : BoolEventArgs
  {
    private SenderService _service;

    public SenderService Service
    {
      get { return _service; }
      set { _service = value; }
    }
    public SenderServiceBroadcastStateChangedEventArgs(SenderService senderService, bool state) : base(state) { Service = senderService; }
  }
}
