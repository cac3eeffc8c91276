namespace Business.Entities
{
    /// <summary>
    /// Source a parameter list is imported from (Converter).
    /// </summary>
    public enum eImportSource
    {
        CSV,
        XML
    }
}
