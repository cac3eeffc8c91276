/*
 * Supplies an editor that picks a value from a set of logical encodings. CreateEditor loads the
 * current property value, then writes each later change back as a Double. The most recent editor
 * is kept so Dispose can release it.
 */
namespace UIControls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;

    using DevComponents.DotNetBar;

    using Business.Entities;

    /// <summary>
    /// Die Klasse stellt den PropertyEditor für die Darstellung der Einstellwerte
    /// im DataGrid (Binläre Werte) dar.
    /// </summary>
    public class CronusEncodingPropertyEditor : PropertyValueEditor, IDisposable
    {
        private Boolean readOnly;
        private System.Collections.Generic.IEnumerable<LogicalEncoding> encodings;
        private CronusEncodingEditor editor;
        private Color textColor;


        /// <summary>
        /// Of the parameters, only readOnly, encodings and textColor are stored.
        /// </summary>
        public CronusEncodingPropertyEditor(Boolean readOnly, ParameterItem parameterItem, IEnumerable<LogicalEncoding> encodings, Color textColor)
        {
            this.readOnly = readOnly;
            this.encodings = encodings;
            this.textColor = textColor;
        }

        public void Dispose()
        {
            if (this.editor != null)
            {
                this.editor.Dispose();
            }
        }

        public override IPropertyValueEditor CreateEditor(PropertyDescriptor propertyDescriptor, object targetObject)
        {
            editor = new CronusEncodingEditor(encodings, textColor, readOnly)
            {
                // enable input of expanded numeric
                AutoSize = false,
                Height = 18
            };

            // The value is loaded before the handler is attached, so this first assignment is not
            // written back to the property.
            editor.EditValue = propertyDescriptor.GetValue(targetObject);
            // Set the property value to the new editor value
            editor.EditValueChanged += (Object sender, EventArgs e) => { propertyDescriptor.SetValue(targetObject, Convert.ToDouble(editor.EditValue)); };

            return editor;
        }
    }
}
