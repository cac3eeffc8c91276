namespace Business.Entities
{
    /// <summary>
    /// View a display mode of a parameter belongs to.
    /// </summary>
    public enum EDisplayMode
    {
        Bar,
        Datenbank,
        DisplayText,
        General,
        Graph,
        History,
        Identifier,
        LED,
        OverviewText,
        Parameter,
        OverviewGeneral = General, // the parameter view's nodes read the visibility without dongle under this name
        // the identifier view's nodes and the parameter's identifier flags read its DisplayIdentifier under these names
        Raw = Identifier,
        VIEW_IDENTIFIER = Identifier
    }
}
