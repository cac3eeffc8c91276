namespace Business.Entities
{
    /// <summary>
    /// Memory a Cronus parameter lives in (ParameterItem.MemoryAccess); read from the parameter files by value.
    /// </summary>
    public enum MemoryAccessLevels
    {
        // XmlSerializer reflects no enum without a member, and so no ParameterContainerFile.
        None = 0
    }
}
