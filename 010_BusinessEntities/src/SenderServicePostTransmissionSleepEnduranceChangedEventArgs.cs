/*
 * Post-transmission variant of the sleep-endurance event data; it adds nothing beyond the shared
 * base.
 */
namespace Business.Entities
{
  public class SenderServicePostTransmissionSleepEnduranceChangedEventArgs : SenderServiceTransmissionSleepEnduranceChangedEventArgs
  {
    public SenderServicePostTransmissionSleepEnduranceChangedEventArgs(SenderService service, int value) : base(service, value) { }
  }
}
