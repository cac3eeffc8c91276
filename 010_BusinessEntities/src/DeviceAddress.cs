namespace Business.Entities
{
    /// <summary>
    /// Bus address (nibble) of the heater.
    /// </summary>
    public enum DeviceAddress
    {
        ADR_4 = 4
    }
}
