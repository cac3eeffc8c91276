namespace Business.Entities
{
    /// <summary>
    /// Which telegrams the communication shows.
    /// </summary>
    public enum eDisplayOption
    {
        All
    }
}
