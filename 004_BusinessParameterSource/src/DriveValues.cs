/*
 * Holds drive and motor settings that XmlSerializer writes as attributes, one per public field
 * under the given name. A missing attribute keeps the initializer: thermo protection off, both
 * direction flags true, and every count and time 0. The gear ratio is split into an int From part
 * and a double To part.
 */
using System;
using System.Xml.Serialization;

namespace Business.Parameter.Source
{
    [Serializable]
    public class DriveValues
    {        
        [XmlAttribute("DriveMotorThermoProtection")]
        public bool DriveMotorThermoProtection = false;

        [XmlAttribute("DriveGearRatioFrom")]
        public int DriveGearRatioFrom = 0;

        [XmlAttribute("DriveGearRatioTo")]
        public double DriveGearRatioTo = 0;

        [XmlAttribute("DriveBasicMotorDirection")]
        public bool DriveBasicMotorDirection = true;

        [XmlAttribute("DriveMotorMaxRuntime")]
        public int DriveMotorMaxRuntime = 0;

        [XmlAttribute("DriveMotorMinCooltime")]
        public int DriveMotorMinCooltime = 0;

        [XmlAttribute("DriveMotorRunoutCircuit")]
        public int DriveMotorRunoutCircuit = 0;

        [XmlAttribute("DriveCountingDirection")]
        public bool DriveCountingDirection = true;

        [XmlAttribute("DriveNumberOfMagneticWheelPoles")]
        public int DriveNumberOfMagneticWheelPoles = 0;

        [XmlAttribute("DriveNumberOfPinionTeeth")]
        public int DriveNumberOfPinionTeeth = 0;
    }
}
