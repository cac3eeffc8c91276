/*
 * Shows the result of reading an ODX database in an error form. Setting ODXDatabaseReadResult
 * stores the result in the model, whose change event copies errors, warnings, unavailable layers
 * and unavailable services into the view, along with one total count.
 */
using System;
using Business.Entities;
using static PelteNix.ODXData.ODXDatabase;

namespace UIControls
{
  public class ODXDatabaseErrorFormPresenter
  {
    #region fields

    private IODXDatabaseErrorFormModel _model;
    private IODXDatabaseErrorForm _view;

    #endregion
    #region constructor

    public ODXDatabaseErrorFormPresenter(IODXDatabaseErrorForm view)
    {
      _view = view;
      _model = new ODXDatabaseErrorFormModel();
      _model.PropertyChanged += _model_PropertyChanged;
    }

    #endregion

    #region private methods

    private void _model_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      // Enum.Parse throws ArgumentException for any property name that is not a PropertyNames
      // member.
      PropertyNames propertyChanged = (PropertyNames)Enum.Parse(typeof(PropertyNames), e.PropertyName);
      if (propertyChanged == PropertyNames.ErrorList)
      {
        _view.Errors = _model.errorList.Errors;
        _view.Warnings = _model.errorList.Warnings;
        _view.UnavailibleLayers = _model.errorList.UnavailableLayers;
        _view.UnavailibleServices = _model.errorList.UnavailableServices;
        // Total of all four lists, for example 2 errors, 1 unavailable layer, 0 unavailable
        // services and 3 warnings give 6.
        _view.CountErrors = _model.errorList.Errors.Count + 
                            _model.errorList.UnavailableLayers.Count +
                            _model.errorList.UnavailableServices.Count+
                            _model.errorList.Warnings.Count;

      }
    }

    #endregion

    public DbReadResult ODXDatabaseReadResult 
    {
      get { return _model.errorList; }
      set { _model.errorList = value; }
    }
  }
}
