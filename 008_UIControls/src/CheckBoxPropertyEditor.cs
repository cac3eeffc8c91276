/*
 * Supplies a checkbox editor with caption texts for the checked and unchecked states. CreateEditor
 * stores the descriptor and target object and hooks EditValueChanged, so each toggle is written
 * straight back to the property.
 */
namespace UIControls
{
    using System;
    using System.ComponentModel;

    using DevComponents.DotNetBar;

    public class CheckBoxPropertyEditor : PropertyValueEditor, IDisposable
    {
        String checkedLabel, uncheckedLabel;
        Boolean readOnly;
        PropertyDescriptor propertyDescriptor;
        Object targetObject;
        CheckBoxEditor editor;

        /// <summary>
        /// The two-argument form creates an editable checkbox.
        /// </summary>
        public CheckBoxPropertyEditor(String checkedLabel, String uncheckedLabel)
            : this(checkedLabel, uncheckedLabel, false)
        {
        }

        public CheckBoxPropertyEditor(String checkedLabel, String uncheckedLabel, Boolean readOnly)
        {
            this.checkedLabel = checkedLabel;
            this.uncheckedLabel = uncheckedLabel;
            this.readOnly = readOnly;
        }

        /// <summary>
        /// Only the editor from the most recent CreateEditor call is held, so only that one is
        /// disposed here.
        /// </summary>
        public void Dispose()
        {
            if (this.editor != null)
                this.editor.Dispose();
        }

        public override IPropertyValueEditor CreateEditor(PropertyDescriptor propertyDescriptor, object targetObject)
        {
            // These fields are overwritten on every call, so the change handler always writes to
            // the target passed most recently.
            this.propertyDescriptor = propertyDescriptor;
            this.targetObject = targetObject;
            // create a new checkbox editor with passed text
            editor = new CheckBoxEditor(checkedLabel, uncheckedLabel, readOnly) { Height = 18 };
            editor.EditValueChanged += new EventHandler(Editor_EditValueChanged);

            return editor;
        }

        // Set the property value to the new editor value.
        private void Editor_EditValueChanged(Object sender, EventArgs e)
        {
            // Writes the editor's value to the property unconverted, so the property must accept
            // what CheckBoxEditor returns.
            this.propertyDescriptor.SetValue(this.targetObject, editor.EditValue);
        }
    }
 }
