using System.Linq;

namespace Business.MultiLanguage.source
{
    /// <summary>
    /// Interface for caching translations
    /// </summary>
    public interface ITranslateCache
    {
        /// <summary>
        /// Gets cached translation by key
        /// </summary>
        /// <param name="key">Lookup key</param>
        /// <returns>Cached translation</returns>
        object Find(string key);
        
        /// <summary>
        /// Method for caching translation lookups.
        /// </summary>
        /// <param name="key">Unique key for lookup</param>
        /// <param name="value">Translated string</param>
        void Set(string key,object value);

        /// <summary>
        /// Clears all caches
        /// </summary>
        void ClearCache();
    }
}
