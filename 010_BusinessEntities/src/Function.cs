namespace Business.Entities
{
    /// <summary>
    /// Operating mode of an IPCU vehicle entry (XML attribute of IPCUDataset.xml): PWM low side
    /// (Default), PWM high side or LIN; the IPCU telegrams and the IPCU job name the last two in two ways.
    /// </summary>
    public enum Function
    {
        Default,
        PWM,
        PWM_Heigh = PWM,
        LIN,
        Lin = LIN
    }
}
