namespace Business.Entities
{
    /// <summary>
    /// Bus protocol the communication runs.
    /// </summary>
    public enum ProtocolType
    {
        KLine,
        WBus
    }
}
