namespace Business.Entities
{
    /// <summary>
    /// How an identification parameter is read and shown.
    /// </summary>
    public enum IdentifierType
    {
        Normal,
        Block,
        CallbackForCheckECU,
        Device,
        ECUNr,
        ECUSelection,
        EvaluationValue,
        Field,
        Instantly,
        ManuellEingabe,
        NoIdentifier,
        RequestByShortName,
        Setting,
        Tester,
        WBUS_META
    }
}
