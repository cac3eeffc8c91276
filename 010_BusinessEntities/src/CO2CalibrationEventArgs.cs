/*
 * Event data carrying three CO2 calibration bytes (factor, minimum and maximum), set by the
 * constructor and writable afterwards.
 */
using System;

namespace Business.Entities
{
    public class CO2CalibrationEventArgs : EventArgs
    {
        public byte Factor { get; set; }
        public byte Minimum { get; set; }
        public byte Maximum { get; set; }

        public CO2CalibrationEventArgs(byte factor, byte minimum, byte maximum)
        {
            Factor = factor;
            Minimum = minimum;
            Maximum = maximum;
        }
    }
}
