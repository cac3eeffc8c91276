namespace Business.MultiLanguage
{
    /// <summary>
    /// Enumeration defines possible language sources..
    /// </summary>
    public enum TranslationSource
    {
        /// <summary>
        /// ODX database is the primary source.
        /// </summary>
        ODX_DATABASE = 0,
        /// <summary>
        /// Resourcefile.resx is the primary source.
        /// </summary>
        COMMON_STRINGS = 1,
        /// <summary>
        /// Names of device components.
        /// </summary>
        Components = 2
    }

    /// <summary>
    /// Enumeration defines resource types for translation source ODX-Database.
    /// </summary>
    public enum ResType
    {
        /// <summary>
        /// Identifier panel (stable information)
        /// </summary>
        IDENTIFIER_IE = 0,
        /// <summary>
        /// Identifier panel (stable information)
        /// </summary>
        IDENTIFIER_SB = 1,  
        /// <summary>
        /// Parameter panel (read and write data)
        /// </summary>
        PARAMETER = 2,
        /// <summary>
        /// Common texts panel (service description, etc)
        /// </summary>
        SERVICE = 3,
        /// <summary>
        /// Common texts panel (Values like open, closed, not available, etc)
        /// </summary>
        VALUE = 4,
        /// <summary>
        /// Common texts panel (Common texts to prevent double entries)
        /// </summary>
        TEXT = 5,
        /// <summary>
        /// Common texts panel (Timer descriptions)
        /// </summary>
        UNITIMER = 6, 
    }
}
