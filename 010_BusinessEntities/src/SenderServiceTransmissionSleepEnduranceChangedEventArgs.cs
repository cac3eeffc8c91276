/*
 * Shared base for the pre- and post-transmission sleep-endurance events: a sender service plus the
 * integer value passed to IntEventArgs.
 */
namespace Business.Entities
{
  public class SenderServiceTransmissionSleepEnduranceChangedEventArgs : IntEventArgs
  {
    private SenderService _service;

    public SenderService Service
    {
      get { return _service; }
      set { _service = value; }
    }
    public SenderServiceTransmissionSleepEnduranceChangedEventArgs(SenderService service, int value) : base(value) { Service = service; }
  }
}
