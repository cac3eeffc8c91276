/*
 * Wraps a date-time byte array and renders it through DateTimeUtils.FromCronusDateTime.
 */
namespace Business.Entities
{
    using System;
    using System.Threading;

    public class CronusDateTime : ByteString
	{
        public CronusDateTime(byte[] value)
            : base(value, ParameterItem.UnitConstants.Array)
        {
        }

        public override string ToString()
        {
            var datetime = DateTimeUtils.FromCronusDateTime(this);
            // The decoded value has unspecified kind, which ToLocalTime treats as UTC.
            datetime = datetime.ToLocalTime();
            return datetime.ToString(Thread.CurrentThread.CurrentCulture.DateTimeFormat);
        }
    }
}
