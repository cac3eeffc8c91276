namespace Protocol.WBUS
{
  using System;
  using System.Collections.Generic;
  using Business.Entities;

  /// <summary>
  /// Klasse fuer die Kommunikation mit dem Device W-Bus
  /// Class for communication with the device W-BUS
  /// </summary>
  public class DeviceWBus40 : DeviceWBus35
  {
    public event EventHandler<LogEntryEventArgs> IdentifierUpdated;
    public event EventHandler<LogEntryEventArgs> IdentifierIdsUpdated;

    /// <summary>
    /// Member variables
    /// </summary>
    #region Member Variables

    private readonly IdentifierJob _identifierJob;

    #endregion

    /// <summary>
    /// Constructor
    /// Konstruktor
    /// </summary>
    /// <param name="id">The id.</param>
    public DeviceWBus40(JobID id) : base(id)
    {
      _identifierJob = TelegramDataProvider.Instance.AddJob(JobID.IDENTIFIERJOB) as IdentifierJob;
      _identifierJob.DeviceStateChanged += identifierJob_DeviceStateChanged;
      _identifierJob.IdentifierUpdated += _identifierJob_IdentifierUpdated;
      _identifierJob.IdentifierIdsUpdated += _identifierJob_IdentifierIdsUpdated;
    }

    private void _identifierJob_IdentifierUpdated(object sender, LogEntryEventArgs e)
    {
      IdentifierUpdated?.Invoke(this, e);
    }

    private void _identifierJob_IdentifierIdsUpdated(object sender, LogEntryEventArgs e)
    {
      IdentifierIdsUpdated?.Invoke(this, e);
    }
    /// <summary>
    /// Handles the DeviceStateChanged event of the identifierJob control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="Business.Entities.DeviceStateEventArgs"/> instance containing the event data.</param>
    private void identifierJob_DeviceStateChanged(object sender, DeviceStateEventArgs e)
    {
      TelegramDataProvider.Instance.CreateInfoLogEntry(e.StateChangedText, ProtocolServiceType.SystemInformation);
    }
    /// <summary>
    /// Executes the job.
    /// </summary>
    public override void Execute() 
    {
      base.Execute();
    }

    /// <summary>
    /// Sends the request for the offered identifiers.
    /// </summary>
    /// <param name="identifierType">Type of the identifier.</param>
    public void SendOfferedIdentifier(IdentifierType identifierType)
    {
      _identifierJob.GetOfferedIdentifier(identifierType);
    }

    /// <summary>
    /// Sends the identifier.
    /// </summary>
    /// <param name="identifierType">Type of the identifier.</param>
    /// <param name="cyclic">if set to <c>true</c> [cyclic].</param>
    /// <param name="parameters"></param>
    public void SendIdentifier(IdentifierType identifierType, bool cyclic = false, List<string> parameters = null)
    {
      _identifierJob.GetIdentifier(identifierType, cyclic, parameters);
    }

    /// <summary>
    /// Stops the job.
    /// </summary>
    public override void StopJob()
    {
      _identifierJob.StopJob();
      base.StopJob();
    }
  }
}
