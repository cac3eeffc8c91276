namespace Protocol.WBUS
{
  using System;
  using Protocol.WBUS.Properties;
  using Business.Entities;
  using Business.MultiLanguage;

  /// <summary>
  /// Class DeviceWBus35
  /// </summary>
  public class DeviceWBus35 : DeviceWBus33
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="DeviceWBus35" /> class.
    /// </summary>
    /// <param name="id">The identifier.</param>
    public DeviceWBus35(JobID id)
      : base(id)
    {
      this.Actions[Translate.GetRes(() => Resource_ODX_Database.SERVICE_EolChkSumBereich_auslesen, false)] = this.CheckeEOLChecksumData;
    }

    /// <summary>
    /// Executes the job.
    /// </summary>
    public override void Execute()
    {
      // do nothing here
    }

    /// <summary>
    /// Checkes the eol CRC data.
    /// </summary>
    /// <param name="logEntry">The log entry.</param>
    public override void CheckeEOLChecksumData(LogEntry logEntry)
    {
      base.CheckeEOLChecksumData(logEntry);
      logEntry.Parameters.ForEach(para =>
                                         {
                                           if (para.ShortName == (Translate.GetRes(() => Resource_ODX_Database.PAR_EolparamdatensatzGroesse, false)))
                                           {
                                             dataProvider.Instance.DatasetConfigurationEOL.EOLSize = Convert.ToUInt32(para.Value);
                                             dataProvider.Instance.ChangeOrAddParameter(para);
                                           }
                                         });
    }
  }
}
