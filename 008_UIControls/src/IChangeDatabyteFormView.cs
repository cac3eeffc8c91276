/*
 * Declares what a databyte-editing form exposes. The OK button state, the parameter name and two
 * service-name fields with their enable flags can all be read and set.
 */
namespace UIControls
{
    public interface IChangeDatabyteFormView
    {
        #region Properties

        bool ButtonStateOK
        {
            get;
            set;
        }

        bool EnabledDatabyteTextBoxes
        {
            // This is write-only, unlike the model's EnabledDatabyteTextBoxes, so the form's
            // current setting cannot be read back through this interface.
            set;
        }

        bool EnabledDiagnosticServiceNameTextBox
        {
            get;
            set;
        }

        bool EnabledServiceNameTextBox
        {
            get;
            set;
        }

        string ParameterName
        {
            get;
            set;
        }

        string ServiceName
        {
            get;
            set;
        }

        string DiagnosticServiceName
        {
            get;
            set;
        }
        #endregion
    }
}
