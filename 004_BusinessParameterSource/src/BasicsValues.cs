/*
 * Holds the basic project settings that XmlSerializer writes as attributes of one element, each
 * public field under the attribute name in its XmlAttribute. The serializer first builds the
 * object with the parameterless constructor, so an attribute missing from a file keeps the
 * initializer value here. The three name fields default to their own names, the three PVCS fields
 * to short labels, and all eight flags to true.
 */
using System;
using System.Xml.Serialization;

namespace Business.Parameter.Source
{
    [Serializable]
    public class BasicsValues
    {
        [XmlAttribute("BasicProjectName")]
        public string BasicProjectName = "BasicProjectName";

        [XmlAttribute("BasicHardwareName")]
        public string BasicHardwareName = "BasicHardwareName";

        [XmlAttribute("BasicHardwareVersion")]
        public string BasicHardwareVersion = "BasicHardwareVersion";

        [XmlAttribute("BasicPVCSVersion")]
        public string BasicPVCSVersion = "Version";

        [XmlAttribute("BasicPVCSLastChange")]
        public string BasicPVCSLastChange = "LastChange";

        [XmlAttribute("BasicPVCSAutor")]
        public string BasicPVCSAutor = "Autor";

        [XmlAttribute("BasicAntiPinch")]
        public bool BasicAntiPinch = true;

        [XmlAttribute("BasicCarSpeedComp")]
        public bool BasicCarSpeedComp = true;

        [XmlAttribute("BasicNormalizationMovement")]
        public bool BasicNormalizationMovement = true;

        [XmlAttribute("BasicTeachRunNeccessary")]
        public bool BasicTeachRunNeccessary = true;

        [XmlAttribute("BasicOneTouchFunction")]
        public bool BasicOneTouchFunction = true;
        
        [XmlAttribute("BasicComfortFunction")]
        public bool BasicComfortFunction = true;
        
        [XmlAttribute("BasicMotorThermoProtection")]
        public bool BasicMotorThermoProtection = true;
        
        [XmlAttribute("BasicPPLClockSupervision")]
        public bool BasicPPLClockSupervision = true;
    }
}
