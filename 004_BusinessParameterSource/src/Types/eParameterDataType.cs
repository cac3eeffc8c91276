namespace Business.Entities
{
    /// <summary>
    /// Data type of a controller parameter: from the range column of the CSV list (Byte, SByte,
    /// UInt16, INT16, UInt32, INT32, Bitmask), from the firmware name prefix (UINT8, SINT8,
    /// UINT16, SINT16, FLOAT), or the checksum. Names that differ only in case are one type.
    /// </summary>
    public enum eParameterDataType
    {
        NONE,
        Unknown,
        Bitmask,
        Byte,
        SByte,
        INT16,
        UInt16,
        INT32,
        UInt32,
        UINT8,
        SINT8,
        SINT16,
        SINT32,
        FLOAT,
        CheckSum,
        UINT16 = UInt16,
        UINT32 = UInt32,
        CHECKSUM = CheckSum
    }
}
