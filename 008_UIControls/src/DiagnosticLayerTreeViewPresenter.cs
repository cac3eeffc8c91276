/*
 * Connects a diagnostic-layer tree view to the database service through a small model. Service
 * events for a newly added ODX database or a changed layer are written into the model, and the
 * model's change events push the new container or current layer into the view. User selections in
 * the tree go the other way, straight to the service. SetServiceInterface must be called before
 * any of this works.
 */
using System;
using Business.Entities;
using Business.Services;

namespace UIControls
{
  public class DiagnosticLayerTreeViewPresenter
  {
    #region fields

    private IDiagnosticLayerTreeView _view;
    private IASAMDatabaseServices _asamDatabaseService;
    private IDiagnosticLayerTreeViewModel _model;

    #endregion fields

    #region constructor

    public DiagnosticLayerTreeViewPresenter(IDiagnosticLayerTreeView view)
    {
      _view = view;
      _model = new DiagnosticLayerTreeViewModel();
      _model.PropertyChanged += ModelPropertyChanged;
    }

    #endregion constructor

    #region private methods

    private void ModelPropertyChanged(object sender, PropertyChangedEventArgsEnum e)
    {
      switch (e.PropertyEnumName)
      {
        case PropertyNames.DiagLayerContainer:
          // Null values are not pushed, so the view keeps its last container.
          if (_model.DiagLayerContainer != null)
          {
            _view.DiagnosticLayerContainer = _model.DiagLayerContainer;
          }
          break;

        case PropertyNames.CurrentDiagnosticLayer:
          if (_model.CurrentDiagnosticLayer != null)
          {
            _view.CurrentDiagnosticLayer = _model.CurrentDiagnosticLayer;
          }
          break;
      }
    }

    #endregion private methods

    #region public methods

    public void SetServiceInterface(IPropertyChangedEvent service)
    {
      // The cast throws InvalidCastException if the service is not an IASAMDatabaseServices; the
      // event subscriptions are added again on every call.
      _asamDatabaseService = (IASAMDatabaseServices)service;
      _asamDatabaseService.ODXDatabaseAdded += _asamDatabaseService_ODXDatabaseAdded;
      _asamDatabaseService.DiagnosticLayerChanged += _asamDatabaseService_DiagnosticLayerChanged;
    }

    void _asamDatabaseService_DiagnosticLayerChanged(object sender, StringEventArgs e)
    {
      _model.CurrentDiagnosticLayer = e.Value;
    }

    void _asamDatabaseService_ODXDatabaseAdded(object sender, EventArgs e)
    {
      // A new database replaces the whole layer container shown in the tree.
      _model.DiagLayerContainer = _asamDatabaseService.GetDiagnosticLayerContainer();
    }

    public IASAMDatabaseServices GetServiceObject()
    {
      return _asamDatabaseService;
    }

    /// <summary>
    /// Does not touch the model; the view is updated once the service raises
    /// DiagnosticLayerChanged.
    /// </summary>
    internal void SetDiagnosticLayer(string diagLayer)
    {
      _asamDatabaseService.ChangeDiagnosticLayer(diagLayer);
    }
    #endregion public methods

  }
}
