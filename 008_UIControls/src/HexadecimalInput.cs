/*
 * A TextBox that accepts only hexadecimal digits and regroups them into space-separated blocks of
 * _pairCount characters after every change. OnKeyPress filters keystrokes. OnTextChanged rebuilds
 * the spaced text and moves the caret to the end. The Text, RawText and ByteText getters read the
 * formatted text back in upper case, with the last group padded, or as bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DataAccess.FileIO.Parser;

namespace UIControls
{
    public class HexadecimalInput : TextBox
    {
        bool _hexInput = false;
        /// <summary>
        /// Number of hex characters per group; 2 gives "AB CD".
        /// </summary>
        int _pairCount = 2;

        public HexadecimalInput()
            : base()
        {
        }

        public HexadecimalInput(eBytesInPair pair)
            : this()
        {

            _pairCount = (int)pair;

        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // KeyChar 8 is backspace, so it passes to let deletion work; any other non-hex
            // character is swallowed by setting Handled.
            if(e.KeyChar != 8)
                e.Handled = !Uri.IsHexDigit(e.KeyChar);
            
            base.OnKeyPress(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Back)
            {
                if (this.Text.Length == 0)
                {
                    base.OnKeyDown(e);
                    return;
                }
                // this.Text is the trimmed, upper-cased value, so a base text of "AB CD " counts
                // as 5, and 5 - 2 = 3 keeps "AB ". The cut length is floored at one, so this step
                // never empties the box.
                int result = 0;
                if (this.Text[this.Text.Length - 1] == ' ')
                {
                    result = (this.Text.Length - 3);
                    this.Text = this.Text.Substring(0, result <= 0 ? 1 : result);
                }
                else
                {
                    result = (this.Text.Length - 2);
                    this.Text = this.Text.Substring(0, result <= 0 ? 1 : result);
                }
                    


            }

            base.OnKeyDown(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            int count = 0;
            string parsed = string.Empty;
            // When HexInput is true, the text is left exactly as typed and the method returns
            // after base.OnTextChanged.
            if (this._hexInput)
            {
                base.OnTextChanged(e);
                return;
            }

            // With _pairCount 2, "a1-b2c" keeps a1b2c and becomes "a1 b2 c". Writing base.Text
            // calls this method again, and that second pass yields the same string.
            foreach (char c in base.Text.Where(c => Uri.IsHexDigit(c)))
            {
                if (c != ' ')
                {
                    count++;
                    parsed += c.ToString();
                }
                if (count == _pairCount)
                {
                    parsed += " ";
                    count = 0;
                }
            }
            // Mono raises TextChanged again for the same text.
            if (base.Text != parsed)
                base.Text = parsed;

            // Rewriting the text resets the caret, so it is put back at the end for further
            // typing.
            this.Select(base.Text.Length, 0);

            base.OnTextChanged(e);
        }

        /// <summary>
        /// Re-runs the grouping on the current text; data must be non-null, and a single 0x00 byte
        /// clears the box.
        /// </summary>
        public void FitText(byte[] data)
        {
            OnTextChanged(new EventArgs());
            if (data.Length == 1 && data[0] == 0x00)
                this.Clear();
        }


        public override string Text
        {
            get
            {
                // "ab cd " is returned as "AB CD".
                return base.Text.Trim(new char[]{' '}).ToUpper();
            }
            set
            {
                base.Text = value;
            }
        }

        public virtual string RawText
        {
            get
            {
                List<string> hexStrings = this.Text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                if (hexStrings.Count > 0)
                {
                    // Only the last group is padded: "AB C" gives "AB 0C".
                    string tmp = hexStrings.Last().PadLeft(2, '0');
                    hexStrings[hexStrings.Count - 1] = tmp;
                    return string.Join(" ", hexStrings).ToUpper();
                }

                return string.Empty;
            }
        }

        public virtual byte[] ByteText
        {
            get
            {
                // Splits the raw base text, with its case as typed, into groups and hands them to
                // HexConverter.
                return HexConverter.ConvertFromHexToAscii(base.Text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
            }
        }
        
        public virtual eBytesInPair BytesInPair
        {
            get 
            {
                return (eBytesInPair)this._pairCount;
            }
            set
            { 
                // Changing the group size does not regroup existing text until the next text
                // change.
                this._pairCount = (int)value;
            }
        }

        public virtual bool HexInput
        {
            get
            {
                return this._hexInput;
            }
            set 
            {
                _hexInput = value;
            }
        }
      
    }

    
}
