namespace Business.Entities
{
    /// <summary>
    /// Kind of a parameter document (ParameterCollection.DocType).
    /// </summary>
    public enum eDocumentType
    {
        Parameterset
    }
}
