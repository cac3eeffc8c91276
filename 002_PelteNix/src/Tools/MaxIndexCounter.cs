using System;
using System.Linq;

namespace PelteNix.Tools
{
    /// <summary>
    /// Index-Gegenstück zur Speicherung des maximalen aufgetretenen Index-Werts
    /// </summary>
    internal class MaxIndexCounter
    {
        /// <summary>
        /// maximal aufgetretener Index-Wert
        /// </summary>
        private int maxIdx;


        /// <summary>
        /// maximal aufgetretener Index-Wert
        /// </summary>
        public int MaxIdx { get { return maxIdx; } }


        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="startIdx">Startindex</param>
        public MaxIndexCounter(int startIdx)
        {
            maxIdx = startIdx;
        }


        /// <summary>
        /// Übergibt einen neuen Index-Wert. Ist der Wert höher als der bekannte Wert, dann wird er übernommen.
        /// </summary>
        /// <param name="idx">zu verarbeitender Index</param>
        public void reportNewIdx(int idx)
        {
            maxIdx = Math.Max(maxIdx, idx);
        }
    }
}
