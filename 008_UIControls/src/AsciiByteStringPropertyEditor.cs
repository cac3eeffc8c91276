/*
 * Each class here plugs a custom editor control into a DotNetBar property grid. CreateEditor
 * builds an ASCII byte-string editor preloaded with the property's current value.
 */
namespace UIControls
{
    using System.ComponentModel;
    using System.Drawing;

    using DevComponents.DotNetBar;

    using Business.Entities;

    /// <summary>
    /// Holds the unit and text colour given at construction and passes them to every editor it
    /// creates.
    /// </summary>
    public class AsciiByteStringPropertyEditor : PropertyValueEditor
    {
        private ParameterItem.UnitConstants unit;
        private Color textColor;

        public AsciiByteStringPropertyEditor(ParameterItem.UnitConstants unit, Color textColor)
        {
            this.unit = unit;
            this.textColor = textColor;
        }

        public override IPropertyValueEditor CreateEditor(PropertyDescriptor propertyDescriptor, object targetObject)
        {
            // Each call builds a new editor and does not keep a reference to it.
            return new AsciiByteStringEditor(unit, this.textColor)
            {
                // enable input of expanded numeric
                AutoSize = false,
                Height = 18,
                EditValue = propertyDescriptor.GetValue(targetObject)
            };
        }
    }
}
