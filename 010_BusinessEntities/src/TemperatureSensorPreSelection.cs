/*
 * Which temperature sensor a heater setting preselects, under the numbers the setting stores.
 */
namespace Business.Entities
{
    public enum TemperatureSensorPreSelection
    {
        Autodetector = 0,
        MultiControl = 3,
        HeaterInternal = 4,
        WbusExternal = 6,
        UboxExternal = 9
    }
}
