/*
 * Presenter for the traffic monitor window. It subscribes to the shared telegram data provider on
 * creation and forwards each received traffic record to the view while monitoring is on; Closed
 * removes that subscription. It also decodes a selected telegram through the database service and
 * shows the result in one detail form, which is reused for later telegrams until the user closes
 * it.
 */
using System;
using Business.Entities;
using Business.Services;
using PelteNix.ODXData;
using System.Windows.Forms;

namespace UIControls
{
  public class MonitorFormPresenter : IDisposable
  {
    #region fields

    private IMonitorForm _view;
    private IMonitorFormModel _model;
    private IASAMDatabaseServices _databaseService;
    private ODXServiceDetailForm detailform;
    /// <summary>
    /// Starts true, so traffic is shown from the moment the presenter exists.
    /// </summary>
    private bool isMonitoring = true;

    #endregion fields

    #region constructors

    public MonitorFormPresenter(IMonitorForm view, IASAMDatabaseServices asamDatabaseService)
    {
      if (view == null)
        throw new ArgumentNullException("view");

      if (asamDatabaseService == null)
        throw new ArgumentNullException("asamDatabaseService");

      _model = new MonitorFormModel();
      _view = view;
      // The provider is a singleton, so this handler stays attached until Closed runs, even after
      // the view is gone.
      TelegramDataProvider.Instance.TrafficInfoReceived += _databaseService_TrafficChanged;
      _databaseService = asamDatabaseService;
    }

    #endregion constructors

    #region public methods

    public void Dispose()
    {
      if (detailform != null)
        detailform.Dispose();
    }

    internal void SetMonitoringState(bool isMonitoring)
    {
      this.isMonitoring = isMonitoring;

    }

    internal bool GetMonitoringState()
    {
      return this.isMonitoring;
    }
    #endregion public methods

    #region private methods

    /// <summary>
    /// While monitoring is off, records are dropped, not buffered.
    /// </summary>
    private void _databaseService_TrafficChanged(object sender, TrafficMonitorEventArgs e)
    {
      if (this.isMonitoring)
      {
        _view.AddTrafficInfo(e.TrafficInfo);
      }
    }

    #endregion private methods

    internal void Closed()
    {
      TelegramDataProvider.Instance.TrafficInfoReceived -= _databaseService_TrafficChanged;
      if (this.detailform != null)
      {
        this.detailform.Close();
      }
    }

    /// <summary>
    /// Reuses the open detail form if there is one; otherwise creates it, owned by the view when
    /// the view is an IWin32Window.
    /// </summary>
    internal void InterpretService(byte[] p)
    {
      var interpretResult = _databaseService.InterpretService(p);
      if (detailform != null)
      {
        detailform.ShowServiceParameter(interpretResult);
        return;
      }
      this.detailform = new ODXServiceDetailForm(interpretResult);
      this.detailform.FormClosed += detailform_FormClosed;
      this.detailform.Show(_view as IWin32Window);
    }

    void detailform_FormClosed(object sender, FormClosedEventArgs e)
    {
      // Clearing the reference makes the next InterpretService call create a new form.
      this.detailform.FormClosed -= detailform_FormClosed;
      this.detailform = null;
    }
  }
}
