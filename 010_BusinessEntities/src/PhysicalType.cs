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
        // a byte field of the database is read as a hex array
        HexArray = BYTEFIELD
    }
}
