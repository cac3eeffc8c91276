/*
 * Property-grid editor of a number in steps between a minimum and a maximum: a track bar with the
 * value and its unit beside it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace UIControls
{
    /// <summary>
    /// Integer positions 0 to Maximum stand for minimum + position × step, and a label on the right
    /// shows the current value with its unit.
    /// </summary>
    public class CronusUnitTrackBarEditor : UserControl, IPropertyValueEditor
    {
        private readonly TrackBar trackBar = new TrackBar { Dock = DockStyle.Fill, TickStyle = TickStyle.None, AutoSize = false };
        private readonly Label label = new Label { Dock = DockStyle.Right, Width = 70, TextAlign = ContentAlignment.MiddleRight };
        private readonly string unit;
        private readonly double minimum;
        private readonly double step;

        public CronusUnitTrackBarEditor(string unit, double minimum, double maximum, double step, Color textColor, bool readOnly)
        {
            this.unit = unit;
            this.minimum = minimum;
            this.step = step;
            // Maximum is the rounded number of steps in the range, with the track bar's Minimum
            // left at 0. For example, minimum 0, maximum 10 and step 0.5 give a Maximum of 20.
            // Step must not be 0.
            this.trackBar.Maximum = (int)Math.Round((maximum - minimum) / step);
            this.trackBar.Enabled = !readOnly;
            this.label.ForeColor = textColor;
            this.Controls.Add(this.trackBar);
            this.Controls.Add(this.label);
            // Any change of position, whether by the user or through EditValue, refreshes the
            // label first and then raises EditValueChanged.
            this.trackBar.ValueChanged += (s, e) => { this.ShowValue(); EditValueChanged?.Invoke(this, e); };
            // Shows the starting position 0, which is the minimum, before any change is made.
            this.ShowValue();
        }

        public event EventHandler EditValueChanged;

        public Font EditorFont { get { return this.Font; } set { this.Font = value; } }

        public bool IsEditorFocused { get { return this.trackBar.Focused; } }

        public void FocusEditor() { this.trackBar.Focus(); }

        public object EditValue
        {
            // Returns a boxed double; for example, minimum 0, step 0.5 and position 7 give 3.5.
            get { return this.minimum + this.trackBar.Value * this.step; }
            // Rounds the value to the nearest step and clamps it to 0..Maximum, so out-of-range
            // values land on an end. For example, 3.7 with minimum 0 and step 0.5 gives 7.4, which
            // rounds to position 7, shown as 3.5.
            set { this.trackBar.Value = Math.Max(0, Math.Min(this.trackBar.Maximum, (int)Math.Round((Convert.ToDouble(value) - this.minimum) / this.step))); }
        }

        private void ShowValue()
        {
            // Trim drops the trailing blank when unit is empty.
            this.label.Text = string.Format("{0} {1}", this.EditValue, this.unit).Trim();
        }
    }
}
