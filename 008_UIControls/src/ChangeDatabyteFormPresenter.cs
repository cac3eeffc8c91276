/*
 * Connects the data byte editing form to its model: view values are written into the model through
 * the presenter properties, and the model's change events are copied back into the matching view
 * properties. The view is updated only through ModelPropertyChanged, never directly by the
 * setters.
 */
using Business.Entities;
using System;

namespace UIControls
{
    public class ChangeDatabyteFormPresenter
    {
        IChangeDatabyteFormView _formView;
        IChangeDatabyteFormModel _model;

        public ChangeDatabyteFormPresenter(IChangeDatabyteFormView formView, IChangeDatabyteFormModel model)
        {
            _formView = formView;
            _model = model;
            // The presenter does not create the model, and it never unsubscribes from its event.
            _model.PropertyChanged += new EventHandler<PropertyChangedEventArgsEnum>(ModelPropertyChanged);
        }

        void ModelPropertyChanged(object sender, PropertyChangedEventArgsEnum e)
        {
            // Only the listed properties reach the view; any other PropertyNames value is ignored.
            switch (e.PropertyEnumName)
            {
                case PropertyNames.ButtonStateOK:
                    _formView.ButtonStateOK = _model.ButtonStateOK;
                    break;
                case PropertyNames.diagnosticServiceName:
                    _formView.DiagnosticServiceName = _model.DiagnosticServiceName;
                    break;
                case PropertyNames.EnabledDatabyteTextBoxes:
                    _formView.EnabledDatabyteTextBoxes = _model.EnabledDatabyteTextBoxes;
                    break;
                case PropertyNames.EnabledDiagnosticServiceNameTextBox:
                    _formView.EnabledDiagnosticServiceNameTextBox = _model.EnabledDiagnosticServiceNameTextBox;
                    break;
                case PropertyNames.EnabledServiceNametTextBox:
                    _formView.EnabledServiceNameTextBox = _model.EnabledServiceNameTextBox;
                    break;
                case PropertyNames.parameterName:
                    _formView.ParameterName = _model.ParameterName;
                    break;
                case PropertyNames.serviceName:
                    _formView.ServiceName = _model.ServiceName;
                    break;
            }
        }

        public object DataKeyObject
        {
            get { return _model.DataKeyObject; }
            set { _model.DataKeyObject = value; }
        }
        public string DiagnosticServiceName
        {
            get { return _model.DiagnosticServiceName; }
            set { _model.DiagnosticServiceName = value; }
        }
        public string ServiceName
        {
            get { return _model.ServiceName; }
            set { _model.ServiceName = value; }
        }
        public string ParameterName
        {
            get { return _model.ParameterName; }
            set { _model.ParameterName = value; }
        }
        /// <summary>
        /// The enabled states are read-only here; they can change only inside the model, which then
        /// raises the events above.
        /// </summary>
        public bool EnabledDatabyteTextBoxes
        {
            get { return _model.EnabledDatabyteTextBoxes; }
        }
        public bool EnabledServiceNameTextBox
        {
            get { return _model.EnabledServiceNameTextBox; }
        }
        public bool EnabledDiagnosticServiceNameTextBox
        {
            get { return _model.EnabledDiagnosticServiceNameTextBox; }
        }
    }
}
