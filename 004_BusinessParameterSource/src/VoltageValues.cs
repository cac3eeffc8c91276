/*
 * Holds supply voltage limits serialized as XML attributes: an int ADC accuracy and five double
 * levels for maximum, minimum, dip detection, hysteresis and the drop caused by the motor, all 0
 * when a file omits them.
 */
using System;
using System.Xml.Serialization;

namespace Business.Parameter.Source
{
    [Serializable]
    public class VoltageValues
    {
        [XmlAttribute("SupplyVoltageADCAccuracy")]
        public int SupplyVoltageADCAccuracy = 0;

        [XmlAttribute("SupplyVoltageMax")]
        public double SupplyVoltageMax = 0;

        [XmlAttribute("SupplyVoltageMin")]
        public double SupplyVoltageMin = 0;

        [XmlAttribute("SupplyVoltageDipDetectionLevel")]
        public double SupplyVoltageDipDetectionLevel = 0;

        [XmlAttribute("SupplyVoltageHysteresis")]
        public double SupplyVoltageHysteresis = 0;

        [XmlAttribute("SupplyVoltageDropByMotor")]
        public double SupplyVoltageDropByMotor = 0;
    }
}
