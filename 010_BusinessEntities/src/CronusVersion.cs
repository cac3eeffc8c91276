/*
 * Formats BCD bytes as a dotted version; the base always gets the BCD unit, while the separate
 * unit field picks the layout.
 */
namespace Business.Entities
{
    public class CronusVersion : ByteString
	{
        private readonly ParameterItem.UnitConstants unit;

        public CronusVersion(byte[] value, ParameterItem.UnitConstants unit)
            : base(value, ParameterItem.UnitConstants.BCD)
		{
            this.unit = unit;
        }

        public override string ToString()
        {
            int year = 0;
            int month = 0;
            int day = 0;

            // BCD_3 with exactly three bytes turns 0x12 0x05 0x01 into "12.5.1", because GetValue
            // drops leading zeros. BCD_2 with two bytes gives "12.5". Any other unit or length
            // falls back to the plain digit string "120501".
            switch (this.unit)
            {
                case ParameterItem.UnitConstants.BCD_3:
                    if (this.Value.Length != 3)
                    {
                        // Cannot convert to version
                        return base.ToString();
                    }

                    year = this.GetValue(0);
                    month = this.GetValue(1);
                    day = this.GetValue(2);
                    return string.Format("{0}.{1}.{2}", year, month, day);

                case ParameterItem.UnitConstants.BCD_2:
                    if (this.Value.Length != 2)
                    {
                        // Cannot convert to version
                        return base.ToString();
                    }

                    year = this.GetValue(0);
                    month = this.GetValue(1);
                    return string.Format("{0}.{1}", year, month);

                default:
                    return base.ToString();
            }
        }
    }
}
