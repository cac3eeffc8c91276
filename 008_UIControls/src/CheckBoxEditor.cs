/*
 * Property-grid editor of a yes/no value: a check box labelled with one text when checked and
 * another when not; read-only when asked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace UIControls
{
    /// <summary>
    /// EditValue is the Checked state as a boxed bool, and the text shown always follows that
    /// state.
    /// </summary>
    public class CheckBoxEditor : CheckBox, IPropertyValueEditor
    {
        private readonly string checkedLabel;
        private readonly string uncheckedLabel;

        public CheckBoxEditor(string checkedLabel, string uncheckedLabel, bool readOnly)
        {
            this.checkedLabel = checkedLabel;
            this.uncheckedLabel = uncheckedLabel;
            // Read-only turns AutoCheck off, so clicks do not toggle the box, but setting
            // EditValue in code still does.
            this.AutoCheck = !readOnly;
            // The text starts as the unchecked label because a new box is unchecked;
            // OnCheckedChanged switches it from then on.
            this.Text = uncheckedLabel;
        }

        public event EventHandler EditValueChanged;

        public Font EditorFont { get { return this.Font; } set { this.Font = value; } }

        public bool IsEditorFocused { get { return this.Focused; } }

        public void FocusEditor() { this.Focus(); }

        public object EditValue
        {
            get { return this.Checked; }
            // Convert.ToBoolean takes bools, numbers (nonzero is true) and "True" or "False"; null
            // gives false.
            set { this.Checked = Convert.ToBoolean(value); }
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            this.Text = this.Checked ? this.checkedLabel : this.uncheckedLabel;
            // Raised after the label is updated, for every change, including changes made through
            // EditValue.
            EditValueChanged?.Invoke(this, e);
        }
    }
}
