namespace Business.Entities
{
    /// <summary>
    /// Device on the bus a telegram is sent from or to.
    /// </summary>
    public enum DiagnosticDevice
    {
        CENTRONIC_CC,
        FLASH_ADAPTER,
        Telestart
    }
}
