/*
 * Turns raw bytes into text according to a unit: BCD digits, ASCII, UTF-8 or spaced hex. It also
 * decodes single BCD bytes to numbers for subclasses such as CronusVersion. Equality compares only
 * the byte contents.
 */
namespace Business.Entities
{
    using System;
    using System.Linq;
    using System.Text;

    public class ByteString
	{
        /// <summary>
        /// The data.
        /// </summary>
        private readonly byte[] value;

        /// <summary>
        /// The data containing unit.
        /// </summary>
        private readonly ParameterItem.UnitConstants unit;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:ByteString"/> class.
        /// </summary>
        /// <param name="value">
        /// The data.
        /// </param>
        /// <param name="unit">
        /// The unit.
        /// </param>
        public ByteString(byte[] value, ParameterItem.UnitConstants unit)
		{
		    // Keeps the caller's array itself, not a copy, so later changes to that array show up
		    // in this object.
		    this.value = value;
            this.unit = unit;
		}

        /// <summary>
        /// Gets the data value.
        /// </summary>
        public byte[] Value
        {
            get
            {
                return this.value;
            }
        }

        /// <summary>
        /// Gets the unit.
        /// </summary>
        public ParameterItem.UnitConstants Unit
        {
            get
            {
                return this.unit;
            }
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            switch (this.unit)
            {
                case ParameterItem.UnitConstants.BCD:
                    // Two digits per byte, high nibble first; 0x12 0x3A gives "123?".
                    return string.Join(string.Empty, this.value.Select(a => this.GetDigits(a)));

                case ParameterItem.UnitConstants.ASCII:
                    return Encoding.ASCII.GetString(this.value);

                case ParameterItem.UnitConstants.UTF8:
                    return Encoding.UTF8.GetString(this.value);
                case ParameterItem.UnitConstants.Array:
                    // Hex pairs separated by spaces; 0x01 0xAB gives "01 AB".
                    return BitConverter.ToString(this.value).Replace('-', ' ');

                default:
                    // Units not listed here render as an empty string.
                    return string.Empty;
            }
        }

        protected string GetDigits(byte input)
        {
            byte lowBits = (byte)(input & 0x0F); // lower 4 Bits (0x0Y)
            byte highBits = (byte)((input >> 4) & 0x0F); // higher 4 Bits (0xY0)

            string parameterString = string.Empty;

            // highBits
            if (highBits > 9)
            {
                parameterString += "?";
            }
            else
            {
                // Adding 48 maps the values 0 to 9 onto the characters '0' to '9'; nibbles above 9
                // are shown as "?".
                parameterString += Convert.ToChar(highBits + 48);
            }

            // lowBits
            if (lowBits > 9)
            {
                parameterString += "?";
            }
            else
            {
                parameterString += Convert.ToChar(lowBits + 48);
            }

            return parameterString;
        }

        public int GetValue(int index)
        {
            // An out-of-range index returns 0, the same result as a 0x00 byte.
            if (index < 0 || index >= this.Value.Length)
            {
                // index out of bounds
                return 0;
            }

            var lowTen = (byte) (this.Value[index] & 0x0F); // Wert ganz rechts 10^0
            // High nibble times ten plus low nibble; 0x47 gives 47. Nibbles above 9 are not
            // rejected, so 0x1A gives 20.
            return (byte) ((this.Value[index] >> 4) & 0x0F) * 10 + lowTen;
            
        }

        /// <summary>
        /// Check if object is equal.
        /// </summary>
        /// <param name="other">
        /// The other.
        /// </param>
        /// <returns>
        /// Return true if both values are same.
        /// </returns>
        public override bool Equals(object other)
        {
            // Both are null
            if (this.Value == null && other == null)
            {
                return true;
            }

            // This is null
            if (this.Value == null)
            {
                return false;
            }

            // The unit is not compared, so equal bytes with different units count as equal.
            ByteString otherByteString = other as ByteString;
            if (otherByteString == null)
            {
                return false;
            }

            return this.Value.SequenceEqual(otherByteString.Value);
        }

        /// <summary>
        /// Get Hash.
        /// </summary>
        /// <returns>
        /// Return Hash.
        /// </returns>
        public override int GetHashCode()
        {
            return this.Value.Aggregate(17, (hash, b) => unchecked((hash * 31) + b));
        }
	}
}
