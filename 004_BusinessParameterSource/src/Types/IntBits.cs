namespace Business.Entities
{
    /// <summary>
    /// A 32-bit value whose bits are read and set by index (bit 0 is the lowest).
    /// </summary>
    public struct IntBits
    {
        private int _value;

        public IntBits(int value)
        {
            _value = value;
        }

        /// <summary>
        /// From a parameter's value text, a decimal number (as the converter writes it).
        /// </summary>
        public IntBits(string value) : this(int.Parse(value))
        {
        }

        public int Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public bool this[int bit]
        {
            get { return (_value & (1 << bit)) != 0; }
            set
            {
                if (value)
                    _value |= 1 << bit;
                else
                    _value &= ~(1 << bit);
            }
        }
    }
}
