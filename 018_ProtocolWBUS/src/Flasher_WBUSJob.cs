namespace Protocol.WBUS
{
  using Business.Entities;
  using Business.MultiLanguage;

  /// <summary>
  /// Klasse für den WBus Job.
  /// Class for communication with the device W-BUS
  /// </summary>
  public class Flasher_WBUSJob : DeviceWBus
  {
    /// <summary>
    /// Constructor
    /// Konstruktor
    /// </summary>
    /// <param name="id"></param>
    public Flasher_WBUSJob(JobID id)
      : base(id)
    {
    }

    /// <summary>
    /// Stops the job.
    /// </summary>
    public override void StopJob()
    {
      if (SubWBusJob != null)
        SubWBusJob.StopJob();
      base.StopJob();
    }

    /// <summary>
    /// Executes the job.
    /// </summary>
    public override void Execute()
    {
      base.Execute();
      SendWBusVersion(true);
      SendDeviceName(true);
    }
  }
}
