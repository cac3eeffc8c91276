namespace Business.Entities
{
    /// <summary>
    /// Data type of a Cronus parameter value.
    /// </summary>
    public enum DataTypes
    {
        Undefined,
        Int16,
        Int32,
        Int8,
        UInt16,
        UInt32,
        UInt8,
        UInt8Array
    }
}
