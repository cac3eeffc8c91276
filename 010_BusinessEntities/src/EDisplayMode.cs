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
        OverviewGeneral,
        OverviewText,
        Parameter,
        Raw,
        VIEW_IDENTIFIER
    }
}
