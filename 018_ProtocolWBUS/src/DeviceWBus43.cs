namespace Protocol.WBUS
{
  using Business.Entities;
  using Protocol.WBUS.Properties;

  /// <summary>
  /// Class DeviceWBus43
  /// </summary>
  public class DeviceWBus43 : DeviceWBus42
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="DeviceWBus43" /> class.
    /// </summary>
    /// <param name="id">The identifier.</param>
    public DeviceWBus43(JobID id)
      : base(id)
    {
    }

    /// <summary>
    /// Executes the job.
    /// </summary>
    public override void Execute()
    {
      base.Execute();
    }
  }
}
