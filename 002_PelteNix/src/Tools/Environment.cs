using System;

namespace PelteNix.Tools
{
    /// <summary>
    /// Eigenschaften der laufenden .Net-Umgebung
    /// </summary>
    public static class Environment
    {
        /// <summary>
        /// Prozess läuft im 64Bit-Modus?
        /// </summary>
        public static bool Is64BitProcess
        {
            get
            {
                return (IntPtr.Size == 8);
            }
        }
    }
}
