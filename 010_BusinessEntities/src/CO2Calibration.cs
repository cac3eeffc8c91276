/*
 * Holds three log entry parameters for a cold CO2 reading (the measured value and its lower and
 * upper bounds), each behind a plain get/set property with no checks.
 */
namespace Business.Entities
{
    public class CO2Calibration
    {
        private LogEntryParameter _CO2MaximumValue;
        private LogEntryParameter _CO2MinimumValue;
        /// <summary>
        /// Backs CO2ColdValue and stays null until that property is assigned.
        /// </summary>
        private LogEntryParameter _CO2Value;

        public LogEntryParameter CO2ColdValue
        {
            get { return _CO2Value; }
            set { _CO2Value = value; }
        }

        public LogEntryParameter CO2ColdMinimumValue
        {
            get { return _CO2MinimumValue; }
            set { _CO2MinimumValue = value; }
        }

        public LogEntryParameter CO2ColdMaximumValue
        {
            get { return _CO2MaximumValue; }
            set { _CO2MaximumValue = value; }
        }
    }
}
