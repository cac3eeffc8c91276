/*
 * Maps service names to foreground and background colours for highlighting telegrams. A filter can
 * be built from stored strings of the form name|foreground|background and written back as
 * three-part strings. It is deserialized through the dictionary serialization constructor and
 * copied with Clone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Collections.Specialized;

namespace Business.Entities
{
    /// <summary>
    /// Class of a dictionary - key is the name of the service, value the ColorSettings
    /// </summary>
    [Serializable]
    public class TelegramFilter : Dictionary<string, ColorSettings>
    {
        public TelegramFilter() : base() {}

        public TelegramFilter(StringCollection filter)
        {
            foreach (var s in filter)
            {
                var de = new DictionaryEntry();

                var arr = s.Split(new[] { "|" }, StringSplitOptions.None);

                // Entries that do not split into exactly three parts are skipped. For
                // "Service|Red|White" the key is Service, with foreground Red and background
                // White.
                if (arr.Length == 3)
                {
                    de.Key = arr[0];
                    var cs = new ColorSettings
                                 {
                                     Foreground = System.Drawing.Color.FromName(arr[1]),
                                     Background = System.Drawing.Color.FromName(arr[2])
                                 };
                    // Assigning through the indexer lets a later entry with the same name replace
                    // an earlier one instead of throwing.
                    this[arr[0]] = cs;
                }
            }
        }

        /// <summary>
        /// Returns the filter as a string array.
        /// </summary>
        /// <returns></returns>
        public string[] ToStringArray()
        {
            var values = new List<string>();

            foreach (var filterEntry in this)
            {
                var str = String.Format("{0}|{1}|{2}",filterEntry.Key, filterEntry.Value.Foreground.Name, filterEntry.Value.Background.Name);
                values.Add(str);
            }

            return values.ToArray();
        }

        /// <summary>
        /// Dictionary implements ISerializable, so a derived class needs this constructor to be
        /// deserialized.
        /// </summary>
        public TelegramFilter(SerializationInfo info, StreamingContext context) : base(info, context) {}
        
        public TelegramFilter Clone()
        {
            return DeepCopy<TelegramFilter>.Clone(this);
        }
    }
}
