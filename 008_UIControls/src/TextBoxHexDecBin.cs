/*
 * A DotNetBar text box that edits an optional unsigned 32-bit value shown in hexadecimal, decimal
 * or binary. The custom button cycles the display base through the bases in AllowedValueTypes.
 * Each base change raises ValueTypeChanged, whose handler relabels the button H, D or B and
 * rewrites the text in the new base. Key presses are limited to digits of the current base. Each
 * text change parses the text into the value, clamps it to MaxValue and raises ValueChanged, and
 * Return raises ValueCommit. Setting Value writes the text, which feeds back into that parse path.
 */
using System;
using System.Linq;
using DevComponents.DotNetBar.Controls;
using System.Windows.Forms;


namespace UIControls
{
    public class TextBoxHexDecBin : TextBoxX
    {
        /// <summary>
        /// Flags let AllowedValueTypes combine several bases, while the ValueType setter reduces
        /// its input to exactly one.
        /// </summary>
        [Flags]
        public enum Type
        { 
            HEX = 1,
            DEC = 2,
            BIN = 4
        }

        #region PRIVATE PROPERTIES

        private Type _valueType;
        /// <summary>
        /// Null stands for empty text.
        /// </summary>
        private uint? _value;
        /// <summary>
        /// Upper bound checked on each text change; null means no limit.
        /// </summary>
        private uint? _maxValue;
        private Type _allowedValueTypes;

        #endregion

        #region CONSTRUCTORS

        public TextBoxHexDecBin()
            : base()
        {
            // Defaults are hexadecimal display with hexadecimal and decimal allowed. Event
            // handlers are attached after those defaults are set.
            MethodInvoker method = () =>
            {
                this.ButtonCustom.Visible = this.ButtonCustom.Enabled = true;

                this.ValueType = Type.HEX;
                this.AllowedValueTypes = Type.HEX | Type.DEC;
                this.ButtonCustomClick += (sender, args) => { this.ValueType = this.GetNextValueType(); };
                this.KeyPress += this.OnKeyPress;
                this.KeyDown += this.TextBoxHexDec_KeyDown;
                this.TextChanged += this.OnTextChanged;
                this.ValueTypeChanged += this.OnValueTypeChanged;
            };
            UpdateUI(method);
        }

        #endregion

        #region PUBLIC PROPERTIES

        public Type AllowedValueTypes
        {
            get { return this._allowedValueTypes; }
            set { this._allowedValueTypes = value; }
        }

        public uint? MaxValue 
        {
            get { return _maxValue; }
            set { _maxValue = value; }
        }

        public uint? Value
        {
            get { return this._value; }
            set
            {
                // Writes the text in the current base: 255 shows "ff" in HEX, "255" in DEC and
                // "11111111" in BIN, and null clears it. When the text actually changes,
                // TextChanged re-parses it into _value and raises ValueChanged.
                this._value = value;
                MethodInvoker method = () =>
                {
                    if (this._value.HasValue)
                    {
                        if (this.ValueType.HasFlag(Type.DEC))
                        {
                            this.Text = Convert.ToString(this._value.Value, 10);
                        }
                        else if (this.ValueType.HasFlag(Type.HEX))
                        {
                            this.Text = Convert.ToString(this._value.Value, 16);
                        }
                        else if (this.ValueType.HasFlag(Type.BIN))
                        {
                            this.Text = Convert.ToString(this._value.Value, 2);
                        }
                        else
                        {
                            this.Text = string.Empty;
                        }
                    }
                    else
                    {
                        this.Text = string.Empty;
                    }
                };
                UpdateUI(method);
            }
        }

        #endregion

        #region EVENTS

        public event EventHandler ValueTypeChanged;

        public Type ValueType
        {
            get { return _valueType; }
            set 
            {
                // HEX wins over BIN, and anything with neither becomes DEC. For example HEX|DEC
                // gives HEX, DEC|BIN gives BIN, and 0 gives DEC. The event fires on every set,
                // even when the base is unchanged.
                if (value.HasFlag(Type.HEX))
                {
                    _valueType = Type.HEX;
                }
                else if (value.HasFlag(Type.BIN))
                {
                    _valueType = Type.BIN;
                }
                else
                {
                    _valueType = Type.DEC;
                }
                this.OnValueTypeChanged();
            }
        }

        private void OnValueTypeChanged()
        {
            if (this.ValueTypeChanged != null)
            {
                this.ValueTypeChanged(this, new EventArgs());
            }
        }

        private void TextBoxHexDec_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifier keys, so only a plain Return commits; Shift+Return does
            // not.
            if (e.KeyData == Keys.Return)
            {
                OnValueCommit();
            }
        }

        #endregion

        #region EVENT HANDLERS

        /// <summary>
        /// Returns the allowed base that follows the current one in enum order, wrapping round to
        /// the first. Example: allowed HEX|DEC with current DEC; the loop passes HEX, sets the flag
        /// at DEC, finds nothing after it and returns HEX. If the current base is not allowed, the
        /// first allowed base is returned. Throws when no base is allowed.
        /// </summary>
        private Type GetNextValueType()
        {
            var useNextType = false;
            // Enum.GetValues returns the members sorted by value, so the order is HEX, DEC, BIN.
            var allowedValueTypes = Enum.GetValues(typeof(Type)).Cast<Type>().Where(a => this.AllowedValueTypes.HasFlag(a)).ToArray();
            if (!allowedValueTypes.Any())
            {
                throw new InvalidOperationException();
            }
            foreach (var type in allowedValueTypes)
            {
                if (useNextType)
                {
                    if (this.AllowedValueTypes.HasFlag(type))
                    {
                        return type;
                    }
                }
                else if (type == this.ValueType)
                {
                    useNextType = true;
                }
            }
            return allowedValueTypes[0];
        }

        private void OnValueTypeChanged(object sender, EventArgs eventArgs)
        {
            MethodInvoker method = () =>
            {
                // An empty value leaves the text untouched and only relabels the button.
                switch (this.ValueType)
                {
                    case Type.HEX:
                        this.ButtonCustom.Text = "H";
                        if (this._value.HasValue)
                        {
                            this.Text = Convert.ToString(this._value.Value, 16);
                        }
                        break;
                    case Type.DEC:
                        this.ButtonCustom.Text = "D";
                        if (this._value.HasValue)
                        {
                            this.Text = Convert.ToString(this._value.Value, 10);
                        }
                        break;
                    case Type.BIN:
                        this.ButtonCustom.Text = "B";
                        if (this._value.HasValue)
                        {
                            this.Text = Convert.ToString(this._value.Value, 2);
                        }
                        break;
                }
            };
            UpdateUI(method);
        }

        private void OnKeyPress(object sender, KeyPressEventArgs keyPressEventArgs)
        {
            switch (this.ValueType)
            {
                case Type.HEX:
                    // Backspace (char 8) always passes. Setting Handled to true swallows the
                    // character, and Uri.IsHexDigit accepts 0-9, a-f and A-F.
                    if (keyPressEventArgs.KeyChar != 8) // backspace key
                    {
                        keyPressEventArgs.Handled = !Uri.IsHexDigit(keyPressEventArgs.KeyChar);
                    }
                    break;
                case Type.DEC:
                    if (keyPressEventArgs.KeyChar != 8) // backspace key
                    {
                        Int32 num;
                        // A single character parses only when it is a digit 0-9.
                        keyPressEventArgs.Handled = !Int32.TryParse(keyPressEventArgs.KeyChar.ToString(), out num);
                    }
                    break;
                case Type.BIN:
                    if (keyPressEventArgs.KeyChar != 8) // backspace key
                    {
                        keyPressEventArgs.Handled = (keyPressEventArgs.KeyChar != '0' && keyPressEventArgs.KeyChar != '1');
                    }
                    break;
            }
        } // OnKeyPress

        private void OnTextChanged(object sender, EventArgs eventArgs)
        {
            // Parses in the current base, so "1ff" in HEX gives 511. Text that needs more than 32
            // bits, such as "100000000" in HEX, overflows. In that case the handler returns,
            // keeping the previous _value and raising no ValueChanged.
            if (!string.IsNullOrEmpty(this.Text))
            {
                try
                {
                    if (this.ValueType == Type.HEX)
                    {
                        this._value = Convert.ToUInt32(this.Text, 16);
                    }
                    else if (this.ValueType == Type.DEC)
                    {
                        this._value = Convert.ToUInt32(this.Text, 10);
                    }
                    else if (this.ValueType == Type.BIN)
                    {
                        this._value = Convert.ToUInt32(this.Text, 2);
                    }
                }
                catch (OverflowException)
                {
                    return;
                }
            }
            else
            {
                this._value = null;
            }
            // Clamping goes through Value, so the text is rewritten to the maximum, for example
            // DEC "150" with MaxValue 100 becomes "100". The nested TextChanged raises
            // ValueChanged, and this call raises it once more.
            if (this._maxValue.HasValue && this._value.HasValue &&
                (this._value > this._maxValue))
            {
                this.Value = this._maxValue;
            }
            this.OnValueChanged();
        }

        public event EventHandler ValueChanged;

        public event EventHandler ValueCommit;

        private void OnValueChanged()
        {
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raised here only by the Return key; being protected, it can also be called from derived
        /// classes.
        /// </summary>
        protected void OnValueCommit()
        {
            if (this.ValueCommit != null)
            {
                this.ValueCommit(this, EventArgs.Empty);
            }
        }

        #endregion

        #region PRIVATE HELPERS

        /// <summary>
        /// Unlike the button control's helper, this one lets exceptions from Invoke or the delegate
        /// propagate to the caller.
        /// </summary>
        private void UpdateUI(MethodInvoker uiDelegate)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(uiDelegate);
            }
            else
            {
                uiDelegate();
            }
        }

        #endregion
    }
}
