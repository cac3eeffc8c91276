namespace Business.Entities
{
    /// <summary>
    /// Baud rate of the diagnostic line; the value is the rate itself, handed to the driver as (int).
    /// </summary>
    public enum Baudrate
    {
        BR_19200 = 19200,
        BR2400 = 2400,
        b2400 = BR2400,
        Baudrate_2400 = BR2400
    }
}
