/*
 * Property-grid editor of an encoded value: a list of the encodings' descriptions; the value is the
 * chosen encoding's number.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Business.Entities;
using DevComponents.DotNetBar;

namespace UIControls
{
    /// <summary>
    /// Item i of the list is the description of encodings[i], so the selected index leads directly
    /// to an encoding and its Value.
    /// </summary>
    public class CronusEncodingEditor : ComboBox, IPropertyValueEditor
    {
        private readonly List<LogicalEncoding> encodings;

        public CronusEncodingEditor(IEnumerable<LogicalEncoding> encodings, Color textColor, bool readOnly)
        {
            // The encodings are copied into a list so the indices stay fixed and the EditValue
            // setter can use FindIndex.
            this.encodings = encodings.ToList();
            // DropDownList blocks typing, so only listed encodings can be chosen.
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ForeColor = textColor;
            this.Enabled = !readOnly;
            this.Items.AddRange(this.encodings.Select(e => (object)e.Description).ToArray());
        }

        public event EventHandler EditValueChanged;

        public Font EditorFont { get { return this.Font; } set { this.Font = value; } }

        public bool IsEditorFocused { get { return this.Focused; } }

        public void FocusEditor() { this.Focus(); }

        public object EditValue
        {
            // With no selection (index -1) the value is null; otherwise it is the boxed Value of
            // the encoding at that index.
            get { return this.SelectedIndex < 0 ? (object)null : this.encodings[this.SelectedIndex].Value; }
            // A value not in the list makes FindIndex return -1, which clears the selection; if
            // several encodings share a Value, the first one is taken. For example, Values 0, 5
            // and 7 with value 5 select index 1.
            set { this.SelectedIndex = value == null ? -1 : this.encodings.FindIndex(e => e.Value == Convert.ToInt32(value)); }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            EditValueChanged?.Invoke(this, e);
        }
    }
}
