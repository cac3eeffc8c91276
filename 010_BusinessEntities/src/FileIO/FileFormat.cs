namespace Business.Entities.FileIO
{
    /// <summary>
    /// Format of a flash or EOL data file.
    /// </summary>
    public enum FileFormat
    {
        Eol,
        EOL = Eol,
        IntelHex,
        SRecord,
        WucAsi
    }

    /// <summary>
    /// Kind of a record (line) of an Intel-HEX, S-record or EOL file.
    /// </summary>
    public enum FileRecordType
    {
        Unknown,
        ASCII,
        EndOfFile,
        ExtendedLinearAddress,
        S0,
        S1,
        S2,
        S3,
        S5,
        S7,
        S8,
        S9,
        StartLinearAddress,
        StartOfDataSection,
        StartOfExtendedLinearAddress,
        StartingExecAddr8086
    }
}
