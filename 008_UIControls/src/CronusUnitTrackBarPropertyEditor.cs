/*
 * Supplies a track-bar editor bounded by a minimum, a maximum and a step size, with an optional
 * unit label. Each change is written straight back to the property.
 */
namespace UIControls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;

    using DevComponents.DotNetBar;

    public class CronusUnitTrackBarPropertyEditor : PropertyValueEditor
    {
        private String unit;
        private Double minimum;
        private Double maximum;
        private Double step;
        private Boolean readOnly;
        private Color textColor;

        public CronusUnitTrackBarPropertyEditor(Double minimum, Double maximum, Double step, Color textColor, Boolean readOnly, String unit = "")
        {
            this.unit = unit;
            this.minimum = minimum;
            // Trims the maximum down to a whole multiple of the step: maximum 10, step 3 gives 10
            // - 1 = 9. The remainder counts from zero, not from minimum, and a step of zero makes
            // maximum NaN.
            this.maximum = maximum - (maximum % step);
            this.step = step;
            this.readOnly = readOnly;
            this.textColor = textColor;
        }

        public override IPropertyValueEditor CreateEditor(PropertyDescriptor propertyDescriptor, object targetObject)
        {
            var editor = new CronusUnitTrackBarEditor(unit, minimum, maximum, step, textColor, readOnly) { Height = 18 };
            // Loading the value before the handler is attached keeps this first assignment from
            // writing back to the property.
            editor.EditValue = propertyDescriptor.GetValue(targetObject);

            // Set the property value to the new editor value
            editor.EditValueChanged += (Object sender, EventArgs e) => { propertyDescriptor.SetValue(targetObject, editor.EditValue); };

            return editor;
        }
    }
}
