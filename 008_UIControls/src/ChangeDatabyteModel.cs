/*
 * Keeps one data byte as a single integer and exposes it as decimal, hexadecimal, ASCII and binary
 * text, each parsed back into that integer when set. Invalid or empty input stores the sentinel
 * 999, which the getters show as empty text, or as eight zeros for binary. Each setter first
 * compares the incoming text with its own getter and reparses only when they differ, so text that
 * already matches the stored byte leaves it as it is.
 */
namespace UIControls
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using Business.Entities;

    /// <summary>
    /// IChangeDatabyteModel Implementation
    /// </summary>
    public class ChangeDatabyteModel : PropertyChangedEvent, IChangeDatabyteModel
    {
        /// <summary>
        /// Sentinel for having no valid byte; 999 lies outside 0 to 255, so it can never collide
        /// with a real value.
        /// </summary>
        private const int ErrorValue = 999;

        private int _newDatabyte;

        private bool _enabledDatabyteTextBoxes;

        private int NewDatabyte
        {
            get
            {
                return _newDatabyte;
            }

            set
            {
                _newDatabyte = value;
                // Only this one notification is raised, whichever display property was set.
                this.OnPropertyChanged(PropertyNames.NewValuesForDatabyteText);
            }
        }

        public string DatabyteDEZ
        {
            get
            {
                if (this.NewDatabyte == ErrorValue)
                {
                    return string.Empty;
                }

                return this.NewDatabyte.ToString();
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.NewDatabyte = ErrorValue;
                    return;
                }

                if (value != this.DatabyteDEZ)
                {
                    int d;
                    if (int.TryParse(value, out d))
                    {
                        // Out-of-range numbers such as 300 parse fine but are stored as the
                        // sentinel, so the decimal box then reads empty.
                        if (d >= 0 && d <= 255)
                        {
                            this.NewDatabyte = d;
                        }
                        else
                        {
                            this.NewDatabyte = ErrorValue;
                        }
                    }
                    else
                    {
                        this.NewDatabyte = ErrorValue;
                    }
                }
            }
        }

        public string DatabyteHEX
        {
            get
            {
                if (this.NewDatabyte == ErrorValue)
                {
                    return string.Empty;
                }

                // Uppercase with no padding: 10 gives "A", not "0A".
                return $"{this.NewDatabyte:X}";
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.NewDatabyte = ErrorValue;
                    return;
                }

                if (value != this.DatabyteHEX)
                {
                    int d;

                    // Parses bare hex digits: "FF" gives 255, while "1FF" gives 511 and fails the
                    // range check.
                    if (int.TryParse(value, NumberStyles.AllowHexSpecifier, null, out d) && d >= 0 && d <= 255)
                    {
                        this.NewDatabyte = d;
                    }
                    else
                    {
                        this.NewDatabyte = ErrorValue;
                    }
                }
            }
        }

        public string DatabyteASCII
        {
            get
            {
                if (this.NewDatabyte == ErrorValue)
                {
                    return string.Empty;
                }

                byte[] hexString = { Convert.ToByte(this.DatabyteDEZ, 10) };

                // Bytes above 127 have no ASCII character, so a value such as 200 shows as empty
                // text instead.
                if (hexString[0] <= 127)
                {
                    return Encoding.ASCII.GetString(hexString);
                }

                return string.Empty;
            }

            set
            {
                if (value != this.DatabyteASCII && !string.IsNullOrEmpty(value))
                {
                    // Takes the code of the first character only, so "AB" stores 65.
                    this.NewDatabyte = value[0] <= 255 ? Convert.ToInt32(Convert.ToString((int)value.ToCharArray()[0], 10)) : ErrorValue;
                }
                else if (string.IsNullOrEmpty(value))
                {
                    this.NewDatabyte = ErrorValue;
                }
            }
        }

        public string DatabyteBIN
        {
            get
            {
                string returnValue;
                if (this.NewDatabyte == ErrorValue)
                {
                    // Unlike the other getters, the sentinel shows as eight zeros here rather than
                    // as empty text.
                    returnValue = "00000000";
                }
                else
                {
                    // Left-padded to eight digits, so 5 becomes "00000101".
                    returnValue = Convert.ToString(Convert.ToByte(this.DatabyteDEZ), 2).PadLeft(8, '0');
                }

                return returnValue;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.NewDatabyte = ErrorValue;
                    return;
                }

                if (this.DatabyteBIN != value)
                {
                    // Accepts up to eight characters made only of 0 and 1: "101" stores 5, while
                    // "102" or nine digits store the sentinel.
                    if (value.Length <= 8 && value.ToList().Count(s => s != '1' && s != '0') == 0)
                    {
                        this.NewDatabyte = Convert.ToInt32(value, 2);
                    }
                    else
                    {
                        this.NewDatabyte = ErrorValue;
                    }
                }
            }
        }

        /// <summary>
        /// Raises its own notification on every set, even when the value is unchanged.
        /// </summary>
        public bool EnabledDatabyteTextBoxes
        {
            get
            {
                return this._enabledDatabyteTextBoxes;
            }

            set
            {
                _enabledDatabyteTextBoxes = value;
                OnPropertyChanged(PropertyNames.EnableDatabyteTestBoxes);
            }
        }
    }
}
