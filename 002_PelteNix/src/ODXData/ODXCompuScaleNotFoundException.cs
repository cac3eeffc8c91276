using System;

namespace PelteNix.ODXData
{
    /// <summary>
    /// Exception, wenn zu einer Berechnung keine passende CompuScale existiert
    /// </summary>
    public class ODXCompuScaleNotFoundException : Exception
    {
        public ODXCompuScaleNotFoundException(string message)
            : base(message)
        {

        }
    }
}
