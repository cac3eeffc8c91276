/*
 * Presenter that keeps a view's four text renderings of one data byte (ASCII, hex, decimal,
 * binary) and its text-box enable state in sync with a model. The view writes through the
 * pass-through properties into the model, and the model raises change events that this class
 * copies back into the view.
 */
using Business.Entities;

namespace UIControls
{
  public class ChangeDatabytePresenter
  {
    #region fields

    private IChangeDatabyteView _view;
    private IChangeDatabyteModel _model;

    #endregion fields

    #region constructor

    public ChangeDatabytePresenter(IChangeDatabyteView view, IChangeDatabyteModel model)
    {
      _view = view;
      _model = model;
      // Only this subscription links model to view, so it must be set up here before any property
      // below is written.
      _model.PropertyChanged += ModelPropertyChanged;
    }

    #endregion constructor

    #region private methods

    /// <summary>
    /// A new-values event copies all four renderings at once, so the view never shows a mix of old
    /// and new values; names other than the two handled are ignored.
    /// </summary>
    private void ModelPropertyChanged(object sender, PropertyChangedEventArgsEnum e)
    {
      switch (e.PropertyEnumName)
      {
        case PropertyNames.NewValuesForDatabyteText:
          _view.TextDatabyteASCII = _model.DatabyteASCII;
          _view.TextDatabyteHEX = _model.DatabyteHEX;
          _view.TextDatabyteDEZ = _model.DatabyteDEZ;
          _view.TextDatabyteBIN = _model.DatabyteBIN;
          break;

        case PropertyNames.EnableDatabyteTestBoxes:
          _view.EnabledDatabyteTextBoxes = _model.EnabledDatabyteTextBoxes;
          break;
      }
    }

    #endregion private methods

    #region public methods

    public string DatabyteHEX
    {
      get { return _model.DatabyteHEX; }
      set { _model.DatabyteHEX = value; }
    }

    public string DatabyteBIN
    {
      get { return _model.DatabyteBIN; }
      set { _model.DatabyteBIN = value; }
    }

    public string DatabyteASCII
    {
      get { return _model.DatabyteASCII; }
      set { _model.DatabyteASCII = value; }
    }

    public string DatabyteDEZ
    {
      get { return _model.DatabyteDEZ; }
      set { _model.DatabyteDEZ = value; }
    }

    public bool EnabledDatabyteTextBoxes
    {
      get { return _model.EnabledDatabyteTextBoxes; }
      set { _model.EnabledDatabyteTextBoxes = value; }
    }

    #endregion public methods
  }
}
