namespace Protocol.WBUS
{
  using Protocol.WBUS.Properties;
  using Business.Entities;

  /// <summary>
  /// Class DeviceWBus42
  /// </summary>
  public class DeviceWBus42 : DeviceWBus41
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="DeviceWBus42" /> class.
    /// </summary>
    /// <param name="id">The identifier.</param>
    public DeviceWBus42(JobID id)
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
