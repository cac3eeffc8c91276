/*
 * Keeps translated strings in memory by key in a concurrent dictionary, so lookups and stores from
 * several threads need no outside lock.
 */
using System.Collections.Concurrent;
using Business.MultiLanguage.source;

namespace Business.MultiLanguage
{
    public class TranslateCache : ITranslateCache
    {
        private readonly ConcurrentDictionary<string, object> translateCacheDictionary = new ConcurrentDictionary<string, object>();

        public object Find(string key)
        {
            object valueString;

            // An absent key yields null, so a caller cannot tell a missing entry from one stored
            // with a null value.
            if (translateCacheDictionary.ContainsKey(key) && translateCacheDictionary.TryGetValue(key, out valueString))
            {
                return valueString;
            }

            return null;
        }

        public void Set(string key, object value)
        {
            // An existing entry is replaced by removing it and then adding the new value, because
            // TryAdd leaves an existing key unchanged.
            if (translateCacheDictionary.ContainsKey(key))
            {
                object item;

                if (translateCacheDictionary.TryRemove(key, out item))
                {
                    translateCacheDictionary.TryAdd(key, value);
                }
            }
            else
            {
                translateCacheDictionary.TryAdd(key, value);
            }
        }

        public void ClearCache()
        {
            translateCacheDictionary.Clear();
        }
    }
}
