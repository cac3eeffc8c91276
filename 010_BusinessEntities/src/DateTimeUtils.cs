/*
 * Converts between DateTime and Unix seconds counted from a UTC epoch, and between DateTime and
 * the six-byte time layout of hour, minute, second, day, month and two-digit year. ToCronusTime
 * and FromCronusDateTime use the same byte order.
 */
namespace Business.Entities
{
    using System;

    public static class DateTimeUtils
    {
        static readonly DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static DateTime FromUnixTime(long unixTime)
        {
            return DateTimeUtils.epoch.AddSeconds(unixTime);
        }

        public static long ToUnixTime(DateTime dateTime)
        {
            // Subtracting DateTime values ignores Kind, and Convert.ToInt64 rounds fractional
            // seconds to the nearest whole number.
            return Convert.ToInt64((dateTime - DateTimeUtils.epoch).TotalSeconds);
        }

        public static ByteString ToCronusTime(DateTime dateTime)
        {
            return new ByteString(new System.Collections.Generic.List<byte>
                                        {
                                            Convert.ToByte(dateTime.Hour),
                                            Convert.ToByte(dateTime.Minute),
                                            Convert.ToByte(dateTime.Second),
                                            Convert.ToByte(dateTime.Day),
                                            Convert.ToByte(dateTime.Month),
                                            Convert.ToByte(dateTime.Year % 100)
                                        }.ToArray(),
                                        ParameterItem.UnitConstants.Array);
        }

        public static DateTime FromCronusDateTime(CronusDateTime cronusTime)
        {
            // The array must hold at least six bytes, or these reads throw
            // IndexOutOfRangeException.
            int hour = cronusTime.Value[0];
            int minute = cronusTime.Value[1];
            int second = cronusTime.Value[2];
            int day = cronusTime.Value[3];
            int month = cronusTime.Value[4];
            int year = cronusTime.Value[5];

            DateTime dt;

            // TryParse only checks that the parts form a real date, for example that the month is
            // not 13. The value itself is then built directly. Invalid input is logged and yields
            // default(DateTime), which is DateTime.MinValue.
            if (DateTime.TryParse(2000 + year + "-" + month + "-" + day + " " + hour + ":" + minute + ":" + second,
                                    out dt))
            {
                return new DateTime(2000 + year, month, day, hour, minute, second);
            }

            GlobalDataProvider.Instance.WriteLogMessage("Cannot read CRONUS time");
            return default(DateTime);
        }
    }
}
