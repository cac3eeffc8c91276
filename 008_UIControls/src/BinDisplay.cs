/*
 * Shows one byte as eight toggle buttons, with bit 7 leftmost. It converts the byte to and from an
 * eight-character string of 0 and 1, most significant bit first. Setting DatabyteBIN updates the
 * buttons with _isEventFree cleared, so only clicks by the user raise ValueChanged. All eight
 * buttons send their CheckedChanged event to one handler.
 */
using System;

namespace UIControls
{
    public partial class BinDisplay : System.Windows.Forms.UserControl, IBinDisplay
    {
        public BinDisplay()
        {
            this.InitializeComponent();
            this.UpdateBitTexts();
        }

        /// <summary>
        /// False only while the DatabyteBIN setter runs, so the setter's own Checked changes are
        /// not reported as ValueChanged.
        /// </summary>
        private bool _isEventFree = true;

        public event EventHandler ValueChanged;

        public string DatabyteBIN
        {
            get
            {
                // Reads only Checked, from bit 7 down to bit 0; for example, bits 7 and 0 set give
                // "10000001". Button text is not read.
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append(Convert.ToInt32(this.buttonBit7.Checked));
                sb.Append(Convert.ToInt32(this.buttonBit6.Checked));
                sb.Append(Convert.ToInt32(this.buttonBit5.Checked));
                sb.Append(Convert.ToInt32(this.buttonBit4.Checked));
                sb.Append(Convert.ToInt32(this.buttonBit3.Checked));
                sb.Append(Convert.ToInt32(this.buttonBit2.Checked));
                sb.Append(Convert.ToInt32(this.buttonBit1.Checked));
                sb.Append(Convert.ToInt32(this.buttonBit0.Checked));
                return sb.ToString();
            }

            set
            {
                System.CharEnumerator _resultString = value.GetEnumerator();
                // The first character maps to bit Length-1, so the string is read most significant
                // bit first. With "101", index runs 2, 1, 0, and only bits 2 to 0 change while
                // bits 7 to 3 stay as they were. With ten characters, the first two get index 9
                // and 8 and are skipped.
                int index = value.Length - 1;
                this._isEventFree = false;
                while (_resultString.MoveNext())
                {
                    if (index == 7)
                    {
                        // Any digit other than 0 checks the button, and the character becomes its
                        // text. A character that is not a digit makes Convert.ToInt32 throw a
                        // FormatException.
                        this.buttonBit7.Checked = Convert.ToBoolean(Convert.ToInt32(_resultString.Current.ToString()));
                        this.buttonBit7.Text = _resultString.Current.ToString();
                    }

                    if (index == 6)
                    {
                        this.buttonBit6.Checked = Convert.ToBoolean(Convert.ToInt32(_resultString.Current.ToString()));
                        this.buttonBit6.Text = _resultString.Current.ToString();
                    }

                    if (index == 5)
                    {
                        this.buttonBit5.Checked = Convert.ToBoolean(Convert.ToInt32(_resultString.Current.ToString()));
                        this.buttonBit5.Text = _resultString.Current.ToString();
                    }

                    if (index == 4)
                    {
                        this.buttonBit4.Checked = Convert.ToBoolean(Convert.ToInt32(_resultString.Current.ToString()));
                        this.buttonBit4.Text = _resultString.Current.ToString();
                    }

                    if (index == 3)
                    {
                        this.buttonBit3.Checked = Convert.ToBoolean(Convert.ToInt32(_resultString.Current.ToString()));
                        this.buttonBit3.Text = _resultString.Current.ToString();
                    }

                    if (index == 2)
                    {
                        this.buttonBit2.Checked = Convert.ToBoolean(Convert.ToInt32(_resultString.Current.ToString()));
                        this.buttonBit2.Text = _resultString.Current.ToString();
                    }

                    if (index == 1)
                    {
                        this.buttonBit1.Checked = Convert.ToBoolean(Convert.ToInt32(_resultString.Current.ToString()));
                        this.buttonBit1.Text = _resultString.Current.ToString();
                    }

                    if (index == 0)
                    {
                        this.buttonBit0.Checked = Convert.ToBoolean(Convert.ToInt32(_resultString.Current.ToString()));
                        this.buttonBit0.Text = _resultString.Current.ToString();
                    }

                    index--;
                }

                this._isEventFree = true;
            }
        }

        private void ButtonBit0CheckedChanged(object sender, EventArgs e)
        {
            // All eight buttons share this handler, and the event carries this control as sender,
            // not the button that changed.
            this.UpdateBitTexts();
            if (this.ValueChanged != null && this._isEventFree)
            {
                this.ValueChanged(this, new EventArgs());
            }
        }

        private void UpdateBitTexts()
        {
            string bits = this.DatabyteBIN;
            this.buttonBit7.Text = bits.Substring(0, 1);
            this.buttonBit6.Text = bits.Substring(1, 1);
            this.buttonBit5.Text = bits.Substring(2, 1);
            this.buttonBit4.Text = bits.Substring(3, 1);
            this.buttonBit3.Text = bits.Substring(4, 1);
            this.buttonBit2.Text = bits.Substring(5, 1);
            this.buttonBit1.Text = bits.Substring(6, 1);
            this.buttonBit0.Text = bits.Substring(7, 1);
        }
    }
}
