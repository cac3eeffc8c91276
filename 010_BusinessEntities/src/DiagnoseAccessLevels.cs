namespace Business.Entities
{
    /// <summary>
    /// Access to a Cronus parameter: read only or read/write, with or without dongle or SAM.
    /// </summary>
    public enum DiagnoseAccessLevels
    {
        ReadDongleWrite,
        ReadDongleWriteSAM,
        ReadOnly,
        ReadOnlyDongle,
        ReadWriteDongle
    }
}
