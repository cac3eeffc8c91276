/*
 * Routes static calls to one shared TranslateCache instance, so every caller sees the same entries
 * and ClearCache empties them for all.
 */
namespace Business.MultiLanguage.source
{
    public static class TranslateCacheManager
    {
        private static ITranslateCache translateCache = new TranslateCache();

        public static object Find(string key)
        {
            return translateCache.Find(key);
        }

        public static void Set(string key, object value)
        {
            translateCache.Set(key, value);
        }

        public static void ClearCache()
        {
            translateCache.ClearCache();
        }
    }
}
