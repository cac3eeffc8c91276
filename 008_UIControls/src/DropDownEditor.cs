/*
 * Shows one heater setting as a read-only drop-down of translated entries and converts between the
 * selected entry and the setting's stored number. The constructor reads the setting object's text,
 * picks the matching entry list and keeps it in `_items`. `ApplyFilter` copies all or some of
 * those entries into the combo box, so it must run before anything is shown or selected.
 * `EditValue` maps the selected index to a stored number and back, with special offsets for
 * weekdays and temperature sensor choices. Every index change in the combo box is passed on to
 * listeners through `EditValueChanged`.
 */
namespace UIControls
{
    using Business.Entities;
    using Business.MultiLanguage;
    using Business.MultiLanguage.Properties;
    using DevComponents.DotNetBar;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// A drop-down editor for one setting, used through `IPropertyValueEditor`; an entry's position
    /// in its list is what gets stored, so the order of entries matters.
    /// </summary>
    public class DropDownEditor : UserControl, IPropertyValueEditor
    {
        /// <summary>
        /// The setting value being edited; its type picks the conversion in `EditValue`, and the
        /// `EditValue` setter replaces it.
        /// </summary>
        private object propertyObject;
        private IContainer components;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx1;
        /// <summary>
        /// The full, unfiltered entry list in display order; the combo box only ever holds this
        /// list or a filtered subset of it.
        /// </summary>
        private System.Collections.Generic.List<object> _items = new System.Collections.Generic.List<object>();

        /// <summary>
        /// Builds only the UI, with no entries and no setting object; `EditValue` then takes its
        /// plain index branch.
        /// </summary>
        public DropDownEditor()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Builds the entry list for the given setting; the combo box stays empty until
        /// `ApplyFilter` is called, for example with null.
        /// </summary>
        public DropDownEditor(object obj)
        {
            this.InitializeComponent();
            base.DoubleBuffered = true;
            this.propertyObject = obj;
            // The third dot-separated part of the object's text chooses the list, so "A.B.eOnOff"
            // gives "eOnOff"; text with fewer than two dots makes this indexing throw.
            string str = this.propertyObject.ToString().Split(new char[] { '.' })[2];
            // An unmatched key adds nothing, leaving the list empty.
            this._items.Clear();
            if (str.Equals("eToggleMode"))
            {
                // Each `GetRes` call fetches a translated string at construction time, so the
                // entries keep the language active then.
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_TOGGLEMODE20, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_TOGGLEMODE21, false));
            }
            else if (str.Equals("eFanlevel"))
            {
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_LEVEL1, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_LEVEL2, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_LEVEL3, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_LEVEL4, false));
            }
            else if (str.Equals("eOnOff"))
            {
                // Off comes first so that it is stored as 0 and On as 1; the order of the other
                // two-entry lists maps to 0 and 1 the same way.
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_OFF, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_ON, false));
            }
            else if (str.Equals("eYesNo"))
            {
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_NO, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_YES, false));
            }
            else if (str.Equals("eActiveInactive"))
            {
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_INACTIVE, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_ACTIVE, false));
            }
            else if (str.Equals("eSAUWBUS"))
            {
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_SAU_WBUS, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_SAU_STATUS, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.ISD_SAU_SAU2, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_SAU_WBUS_UT, false));
            }
            else if (str.Equals("eWeekDay"))
            {
                // Monday is index 0, but `EditValue` adds one for weekdays, so Monday is stored as
                // 1 and Sunday as 7.
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_MONDAY, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_TUESDAY, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_WEDNESDAY, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_THURSDAY, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_FRIDAY, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_SATURDAY, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_SUNDAY, false));
            }
            else if (str.Equals("eHeatingMode"))
            {
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_HEATING_MODE_HEATING, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_HEATING_MODE_ECO, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_HEATING_MODE_BOOST, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_HEATING_MODE_REST, false));
            }
            else if (str.Equals("eVentilationMode"))
            {
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_VENTMODE_1, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_VENTMODE_2, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_VENTMODE_3, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_VENTMODE_4, false));
            }
            else if (str.Equals("eKL15"))
            {
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_KL15_ON, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_KL15_OFF, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_KL15_TIMER, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_KL15_AUTO, false));
            }
            else if (str.Equals("eLanguages"))
            {
                // There are 20 languages, stored as 0 to 19 in the order they are added here.
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_GERMAN, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_ENGLISH, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_FRENCH, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_ITALIAN, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_SHWEDISH, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_FINNISH, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_DANISH, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_NORSE, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_RUSSIAN, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_POLNISH, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_CZECH, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_SLOVAK, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_ROMANIAN, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_SLOVENIAN, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_DUTCH, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_CHINESE, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_TURKISH, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_SPANISH, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_JAPANESE, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_KOREAN, false));
            }
            else if (str.Equals("TimeFormat"))
            {
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_TIMEFORMAT_12, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_TIMEFORMAT_24, false));
            }
            else if (str.Equals("TemperatureFormat"))
            {
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_TEMPERTUREFORMAT_F, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_TEMPERTUREFORMAT_C, false));
            }
            else if (str.Equals("eNakRetries"))
            {
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_NAKRETRIES0, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_NAKRETIRES4, false));
            }
            else if (str.Equals("Season"))
            {
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_SUMMER, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_WINTER, false));
            }
            else if (str.Equals("TimeFormatN"))
            {
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_TIMEFORMAT_12, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_TIMEFORMAT_24, false));
            }
            else if (str.Equals("TemperatureSensorPreSelection"))
            {
                // These five entries do not store their own index; `EditValue` maps positions 0 to
                // 4 to the stored numbers 0, 3, 4, 6 and 9.
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_TEMPSENSOR_PRE_AUTODETECTION, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_TEMPSENSOR_PRE_MULTICONTROL, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_TEMPSENSOR_PRE_HEATER, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_TEMPSENSOR_PRE_WBUS, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_TEMPSENSOR_PRE_UNIBOX, false));
            }
            else if (str.Equals("eStateRequest"))
            {
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_STATE_NO_REQUEST, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_STATE_WBUS_TTEVO, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_STATE_WBUS_TTZC, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_STATE_THERMO_PRO, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_STATE_AT2000, false));
            }
            else if (str.Equals("eHeatingTime"))
            {
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_HEATINGTIME1, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_HEATINGTIME2, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_HEATINGTIME3, false));
                this._items.Add(Business.MultiLanguage.Translate.GetRes<string>(() => Resource_CommonTranslation.IDS_HEATINGTIME4, false));
            }
        }

        /// <summary>
        /// Refills the combo box with the entries the selector accepts, or with all of them for
        /// null, and keeps the previous choice when its text is still present.
        /// </summary>
        public void ApplyFilter(Func<object, bool> selector)
        {
            // The selector is wrapped in a lambda so that `Where` evaluates it lazily; `ToArray`
            // below runs it once per entry.
            IEnumerable<object> datasource = (selector == null) ? this._items : this._items.Where<object>((Func<object, bool>)(a => selector(a)));
            // The text is saved before clearing because clearing the items loses the selection.
            string selectedText = this.comboBoxEx1.Text;
            this.comboBoxEx1.Items.Clear();
            this.comboBoxEx1.Items.AddRange(datasource.ToArray<object>());
            // Selection starts empty, so a previous choice that the filter removed leaves nothing
            // selected rather than a different entry.
            this.comboBoxEx1.SelectedIndex = -1;
            if (!string.IsNullOrEmpty(selectedText))
            {
                // Matching is by displayed text, because indices shift once entries are filtered
                // out; with no break, the last equal entry would win.
                for (int i = 0; i < this.comboBoxEx1.Items.Count; i++)
                {
                    // The cast holds because the constructor adds only translated strings.
                    if (((string)this.comboBoxEx1.Items[i]) == selectedText)
                    {
                        // After filtering, `EditValue` reads positions in the shown list, so the
                        // numbers match `_items` only when nothing before the chosen entry was
                        // removed.
                        this.comboBoxEx1.SelectedIndex = i;
                    }
                }
            }
        }

        /// <summary>
        /// Every index change is reported, including the reset to -1 and the reselection made by
        /// `ApplyFilter` and by the `EditValue` setter.
        /// </summary>
        private void comboBoxEx1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.OnValueChanged(e);
        }

        /// <summary>
        /// Releases the designer container; the combo box is a child control and is disposed with
        /// the control through `base.Dispose`.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Raised on every change of the combo box's selected index, whether the user chose an
        /// entry or code set `EditValue`.
        /// </summary>
        public event EventHandler EditValueChanged;

        /// <summary>
        /// Sets up the combo box as a drop-down list, so the user can only pick existing entries
        /// and cannot type free text, and wires its index-change handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBoxEx1 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            base.SuspendLayout();
            this.comboBoxEx1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.comboBoxEx1.DisplayMember = "Text";
            this.comboBoxEx1.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboBoxEx1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxEx1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.comboBoxEx1.FormattingEnabled = true;
            this.comboBoxEx1.ItemHeight = 14;
            this.comboBoxEx1.Location = new Point(-1, -2);
            this.comboBoxEx1.Name = "comboBoxEx1";
            this.comboBoxEx1.Size = new Size(0xad, 20);
            this.comboBoxEx1.Style = eDotNetBarStyle.Metro;
            this.comboBoxEx1.TabIndex = 0;
            this.comboBoxEx1.SelectedIndexChanged += new EventHandler(this.comboBoxEx1_SelectedIndexChanged);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.comboBoxEx1);
            base.Name = "DropDownEditor";
            base.Size = new Size(170, 0x10);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Copies the event to a null check first, so raising it with no subscribers does nothing.
        /// </summary>
        private void OnValueChanged(EventArgs e)
        {
            if (this.EditValueChanged != null)
            {
                this.EditValueChanged(this, e);
            }
        }

        /// <summary>
        /// Converts between the selected position and the setting's stored number; which conversion
        /// applies depends on the current setting object's type.
        /// </summary>
        public object EditValue
        {
            get
            {
                // Weekdays are stored from 1, so position 0 (Monday) gives 1 and position 6
                // (Sunday) gives 7; with nothing selected this gives 0.
                if (this.propertyObject is eWeekDay)
                {
                    return this.comboBoxEx1.SelectedIndex + 1;
                }
                // All other settings store the position itself, so nothing selected gives -1.
                if (!(this.propertyObject is TemperatureSensorPreSelection))
                {
                    return this._items.IndexOf(this.comboBoxEx1.SelectedItem);
                }
                // For sensor choices the position is translated by table, for example position 2
                // gives 4.
                switch (this.comboBoxEx1.SelectedIndex)
                {
                    case 0:
                        return 0;

                    case 1:
                        return 3;

                    case 2:
                        return 4;

                    case 3:
                        return 6;

                    case 4:
                        return 9;
                }
                // Nothing selected (-1) also ends here and gives 0, the same as the first entry.
                return 0;
            }
            set
            {
                // Stored first so that the type checks below, and later reads of the getter, use
                // the new value's type.
                this.propertyObject = value;
                if (this.propertyObject is eWeekDay)
                {
                    // Reverses the getter's offset: a stored 3 selects position 2 (Wednesday).
                    this.comboBoxEx1.SelectedIndex = ((int)value) - 1;
                }
                else if (this.propertyObject is TemperatureSensorPreSelection)
                {
                    // The position is taken from the enum member, not from its number, so each
                    // member always lands on its entry whatever its numeric value.
                    switch (((TemperatureSensorPreSelection)this.propertyObject))
                    {
                        case TemperatureSensorPreSelection.Autodetector:
                            this.comboBoxEx1.SelectedIndex = 0;
                            return;
                        case TemperatureSensorPreSelection.MultiControl:
                            this.comboBoxEx1.SelectedIndex = 1;
                            return;
                        case TemperatureSensorPreSelection.HeaterInternal:
                            this.comboBoxEx1.SelectedIndex = 2;
                            return;
                        case TemperatureSensorPreSelection.WbusExternal:
                            this.comboBoxEx1.SelectedIndex = 3;
                            return;
                        case TemperatureSensorPreSelection.UboxExternal:
                            this.comboBoxEx1.SelectedIndex = 4;
                            return;
                    }
                    // Any other member falls back to the first entry, the same default the getter
                    // uses for position 0.
                    this.comboBoxEx1.SelectedIndex = 0;
                }
                else
                {
                    // Needs the full list to hold at least value + 1 entries and `ApplyFilter` to
                    // have run; -1, or an entry filtered out, clears the selection.
                    this.comboBoxEx1.SelectedIndex = ((int)value < 0) ? -1 : this.comboBoxEx1.Items.IndexOf(this._items[(int)value]);
                }
            }
        }

        /// <summary>
        /// Reads and writes the user control's own font.
        /// </summary>
        public System.Drawing.Font EditorFont
        {
            get
            {
                return this.Font;
            }
            set
            {
                this.Font = value;
            }
        }

        /// <summary>
        /// Moves focus to the inner combo box, because the user control itself takes no input.
        /// </summary>
        public void FocusEditor()
        {
            this.comboBoxEx1.Focus();
        }

        /// <summary>
        /// Reports focus of the inner combo box, so it is true only while that box, not just the
        /// user control, has focus.
        /// </summary>
        public bool IsEditorFocused
        {
            get
            {
                return this.comboBoxEx1.Focused;
            }
        }
    }
}
