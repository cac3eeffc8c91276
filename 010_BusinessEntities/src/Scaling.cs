/*
 * Maps unit codes 0 to 6 to display names in one shared static dictionary.
 */
using System.Collections.Generic;

namespace Business.Entities
{
    public class Scaling
    {
        /// <summary>
        /// Its indexer throws KeyNotFoundException for a code outside 0 to 6.
        /// </summary>
        public static Dictionary<int, string> Unit = new Dictionary<int, string>()
        {
            { 0, "AD-Changer" },
            { 1, "DA-Changer" },
            { 2, "Position (1/%s Rev)" },
            { 3, "Acceleration" },
            { 4, "Velocity" },
            { 5, "Deceleration" },
            { 6, "Voltage" }
        };
    }
}
