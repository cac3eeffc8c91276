namespace Business.Entities
{
    /// <summary>
    /// Device on the bus a telegram is sent from or to.
    /// </summary>
    public enum DiagnosticDevice
    {
        HEATER,
        FLASH_ADAPTER,
        CENTRONIC_CC,
        Telestart
    }
}
