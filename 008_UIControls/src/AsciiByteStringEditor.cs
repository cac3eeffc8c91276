/*
 * Property-grid editor of a byte string: its text in a box; the text typed in becomes the bytes
 * (ASCII), kept at the string's length and unit.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Business.Entities;
using DevComponents.DotNetBar;

namespace UIControls
{
    public class AsciiByteStringEditor : TextBox, IPropertyValueEditor
    {
        private readonly ParameterItem.UnitConstants unit;
        private ByteString value;

        public AsciiByteStringEditor(ParameterItem.UnitConstants unit, Color textColor)
        {
            this.unit = unit;
            this.ForeColor = textColor;
        }

        public event EventHandler EditValueChanged;

        public Font EditorFont { get { return this.Font; } set { this.Font = value; } }

        public bool IsEditorFocused { get { return this.Focused; } }

        public void FocusEditor() { this.Focus(); }

        public object EditValue
        {
            get { return this.value; }
            set
            {
                this.value = value as ByteString;
                // Trailing NUL bytes are cut off, so a zero-padded string shows only its text.
                this.Text = this.value == null ? string.Empty : this.value.ToString().TrimEnd('\0');
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Returns early when there is no value to edit, or when the text already matches the
            // value. The match case covers the Text assignment in the EditValue setter, so setting
            // EditValue raises no EditValueChanged.
            if (this.value == null || this.value.ToString().TrimEnd('\0') == this.Text)
                return;
            // The new array keeps the old length: longer text is cut off and shorter text is
            // padded with zeros. For example, "ABC" typed into an 8-byte string gives 41 42 43
            // followed by five zero bytes.
            var bytes = new byte[this.value.Value.Length];
            var typed = Encoding.ASCII.GetBytes(this.Text);
            Array.Copy(typed, bytes, Math.Min(typed.Length, bytes.Length));
            // A new ByteString replaces the old one and takes the unit passed to the constructor.
            this.value = new ByteString(bytes, this.unit);
            EditValueChanged?.Invoke(this, e);
        }
    }
}
