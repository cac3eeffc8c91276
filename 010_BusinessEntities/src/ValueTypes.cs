namespace Business.Entities
{
    /// <summary>
    /// Kinds of a Cronus parameter value (ParameterItem.ValueTypev), combined as flags.
    /// </summary>
    [System.Flags]
    public enum ValueTypes
    {
        None = 0
    }
}
