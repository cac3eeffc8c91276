using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace PelteNix.Tools
{
    /// <summary>
    /// Gemeinsam genutzte Werkzeug-Methoden des Tools AS.ODX-CommLib
    /// </summary>
    public static class PelteNix_Tools
    {
        /// <summary>
        /// String mit dem anzuzeigenden Wert für den Wert "Anyvalue"
        /// </summary>
        public const string ANYVALUE_DISPLAYSTRING_NULLVALUE = "*NULL*";


        /// <summary>
        /// wandelt die angegebenen Strings zu einen String um, die Strings sind durch den angegebenen Trennstring getrennt
        /// </summary>
        /// <param name="strings">anzuzeigende Strings</param>
        /// <param name="separator">Trennstring zwischen den Strings, kann auch ein leerer String sein</param>
        /// <returns>anzuzeigender String</returns>
        public static string StringsToString(IEnumerable<String> strings, string separator)
        {
            return StringsToString(strings, separator, 0, Int32.MaxValue);
        }


         /// <summary>
        /// wandelt die angegebenen Strings zu einen String um, die Strings sind durch den angegebenen Trennstring getrennt
        /// </summary>
        /// <param name="strings">anzuzeigende Strings</param>
        /// <param name="separator">Trennstring zwischen den Strings, kann auch ein leerer String sein</param>
        /// <param name="startIdx">Index des ersten zu beachtenden Strings</param>
        /// <param name="count">Anzahl an Strings, die beachtet werden sollen</param>
        /// <returns>anzuzeigender String</returns>
        public static string StringsToString(IEnumerable<String> strings, string separator, int startIdx, int count)
        {
            int c = 0;
            int i = 0;
            int last = startIdx + count - 1;
            StringBuilder sbRes = new StringBuilder();

            foreach (string s in strings)
            {
                if (c > last)
                {
                    break;
                }
                if (c >= startIdx)
                {
                    if (i > 0)
                    {
                        sbRes.Append(separator);
                    }
                    sbRes.Append(s);
                    i++;
                }
                c++;
            }
            return sbRes.ToString();
        }
    }
}
