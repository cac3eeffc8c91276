namespace Business.Entities
{
    /// <summary>
    /// How the physical value of a parameter is shown.
    /// </summary>
    public enum PhysicalType
    {
        Numeric,
        BYTEFIELD,
        Hex,
        HexArray
    }
}
