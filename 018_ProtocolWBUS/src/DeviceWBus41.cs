/*
 * Extends the W-BUS 4.0 device with a component test calibration and two mode42 services, glow
 * plug refresh and master/slave reset, that can depend on a security access mode job.
 * SendGlowplugRefresh and SendMasterSlave build their request into ServiceToBeSend; when a SAM job
 * is present and reports its mode active, they call Activate, and the request is queued only when
 * the OnSAMActivated override runs. Otherwise the request is queued at once. The reply handlers
 * registered in the constructor report feedback and deactivate SAM mode afterwards.
 */
namespace Protocol.WBUS
{
  using Protocol.WBUS.Properties;

  using Business.Entities;
  using Business.MultiLanguage.Properties;
  using Business.MultiLanguage;

  /// <summary>
  /// Class DeviceWBus41
  /// </summary>
  public class DeviceWBus41 : DeviceWBus40
  {
    /// <summary>
    /// Taken from the telegram data provider at construction and used only by
    /// SendComponentTestUnitCalibration.
    /// </summary>
    private readonly ComponentTestJob _componentTestJob;

    /// <summary>
    /// Holds the one request waiting for SAM activation; a second send before activation overwrites
    /// it.
    /// </summary>
    private LogEntry ServiceToBeSend { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="DeviceWBus41" /> class.
    /// </summary>
    /// <param name="id">The identifier.</param>
    public DeviceWBus41(JobID id)
      : base(id)
    {
      _componentTestJob = TelegramDataProvider.Instance.AddJob(JobID.COMPONENTJOB) as ComponentTestJob;

      // Registers the reply handlers under their translated service names, so replies to the two
      // mode42 requests reach CheckGlowplugRefresh and CheckMasterSlave.
      Actions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_GluehstiftAustausch, false), CheckGlowplugRefresh);
      Actions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_MasterSlaveSystem_zuruecksetzen, false), CheckMasterSlave);
    }

    /// <summary>
    /// Executes the job.
    /// </summary>
    public override void Execute()
    {
      base.Execute();
    }

    /// <summary>
    /// Sends the component test unit calibration.
    /// </summary>
    public void SendComponentTestUnitCalibration()
    {
      _componentTestJob.ComponentTestUnitCalibration();
    }

    protected override void OnSAMActivated()
    {
      base.OnSAMActivated();
      // Runs after the base handling so the stored request is queued only once activation has been
      // reported.
      AddLogEntryToServiceList(ServiceToBeSend);
    }

    protected override void OnSAMDeactivated()
    {
      base.OnSAMDeactivated();
    }

    protected override void OnSAMNotActivated()
    {
      base.OnSAMNotActivated();
    }

    public void SendMasterSlave()
    {
      // The request is stored before the SAM check, because the activation path reads it later
      // from ServiceToBeSend.
      ServiceToBeSend = ((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode42.MasterSlaveReset();
      if (SAMJob != null && SAMJob.IsSAMModeActivate)
      {
        SAMJob.Activate(string.Empty);
      }
      else
      {
        base.AddLogEntryToServiceList(ServiceToBeSend);
      }
    }
    public void SendGlowplugRefresh()
    {
      ServiceToBeSend = ((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode42.GlowplugRefresh();
      if (SAMJob != null && SAMJob.IsSAMModeActivate)
      {
        SAMJob.Activate(string.Empty);
      }
      else
      {
        base.AddLogEntryToServiceList(ServiceToBeSend);
      }
    }

    private void CheckMasterSlave(LogEntry logEntry)
    {
      // Positive replies give a success message; negative replies forward the device's negative
      // response text, and nothing is reported if that parameter is missing.
      if (ProtocolServiceType.Positive == logEntry.ProtocolType)
      {
        OnFeedbackSpecial(Translate.GetRes(() => Resource_CommonTranslation.IDS_MASTER_SLAVE_OK, false));
      }
      else if (ProtocolServiceType.Negative == logEntry.ProtocolType)
      {
        LogEntryParameter para = logEntry.Parameters.Find(p => p.ID == ParaName.NegativeResponseText);
        if (para != null)
          OnFeedbackSpecial(para.Value);
      }

      // deactivate SAM mode
      if (SAMJob != null && SAMJob.IsSAMModeActivate)
      {
        // SAM mode is left in every case, positive, negative or other, once the reply has been
        // handled.
        SAMJob.Deactivate();
      }
    }

    private void CheckGlowplugRefresh(LogEntry logEntry)
    {
      if (ProtocolServiceType.Positive == logEntry.ProtocolType)
      {
        // This success text is a fixed string rather than a translated resource.
        OnFeedbackSpecial("Glühstiftaustausch erfolgreich durchgeführt!");
      }
      else if (ProtocolServiceType.Negative == logEntry.ProtocolType)
      {
        LogEntryParameter para = logEntry.Parameters.Find(p => p.ID == ParaName.NegativeResponseText);
        if (para != null)
          OnFeedbackSpecial(para.Value);
      }

      // deactivate SAM mode
      if (SAMJob != null && SAMJob.IsSAMModeActivate)
      {
        SAMJob.Deactivate();
      }
    }
  }
}
