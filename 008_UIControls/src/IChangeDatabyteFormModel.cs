/*
 * Holds the state of a form for editing one data byte. It keeps the byte as decimal, hex, ASCII
 * and binary strings, along with enable flags for the OK button and text boxes, service and
 * parameter names, and an untyped key object. Notification comes through IPropertyChangedEvent.
 */
using Business.Entities;

namespace UIControls
{
    public interface IChangeDatabyteFormModel : IPropertyChangedEvent
    {
        string DatabyteDEZ { get; set; }
        string DatabyteHEX { get; set; }
        string DatabyteASCII { get; set; }
        string DatabyteBIN { get; set; }

        bool ButtonStateOK { get; set; }

        string DiagnosticServiceName { get; set; }
        string ServiceName { get; set; }
        string ParameterName { get; set; }

        bool EnabledDatabyteTextBoxes { get; set; }
        bool EnabledServiceNameTextBox { get; set; }
        bool EnabledDiagnosticServiceNameTextBox { get; set; }

        object DataKeyObject { get; set; }
    }
}
