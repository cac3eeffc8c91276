namespace Business.Entities
{
    /// <summary>
    /// Direction of a value transfer between two parameter lists (Converter.StartConvertion):
    /// Active takes the fields' values of the source, Passive the source's packed values.
    /// </summary>
    public enum eConvert
    {
        Active,
        Passive
    }
}
