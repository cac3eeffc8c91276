namespace Business.Entities
{
    /// <summary>
    /// Kind of interface adapter; the name is the first part of a device code "Driver:Port".
    /// </summary>
    public enum DeviceCodes
    {
        NONE,
        USB,
        RS232,
        Rs232 = RS232,
        Serial,
        ALL
    }
}
