/*
 * Day of the week of a heater setting, stored from 1 (Monday) to 7 (Sunday).
 */
namespace Business.Entities
{
    public enum eWeekDay
    {
        Monday = 1,
        Tuesday,
        Wednesday,
        Thursday,
        Friday,
        Saturday,
        Sunday
    }
}
