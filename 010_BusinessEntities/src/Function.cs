namespace Business.Entities
{
    /// <summary>
    /// Operating mode of an IPCU vehicle entry (XML attribute of IPCUDataset.xml).
    /// </summary>
    public enum Function
    {
        Default,
        PWM,
        PWM_Heigh,
        LIN,
        Lin
    }
}
