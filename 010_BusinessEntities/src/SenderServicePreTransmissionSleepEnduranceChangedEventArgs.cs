/*
 * Pre-transmission variant of the sleep-endurance event data, distinguished by type only, with no
 * extra members.
 */
namespace Business.Entities
{
  public class SenderServicePreTransmissionSleepEnduranceChangedEventArgs : SenderServiceTransmissionSleepEnduranceChangedEventArgs
  {
    public SenderServicePreTransmissionSleepEnduranceChangedEventArgs(SenderService service, int value) : base(service, value) { }
  }
}
