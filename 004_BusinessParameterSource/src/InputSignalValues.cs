/*
 * Holds input signal settings serialized as XML attributes. There are five switch inputs, numbered
 * 0 to 4, each with a text label and a bool field of the same name ending in Var, plus two monitor
 * flags and a car speed flag. When a file omits an attribute, the label keeps its initializer text
 * and the flag stays true.
 */
using System;
using System.Xml.Serialization;

namespace Business.Parameter.Source
{
    [Serializable]
    public class InputSignalValues
    {
        [XmlAttribute("InputSignalSwitch0")]
        public string InputSignalSwitch0 = "Open";

        [XmlAttribute("InputSignalSwitch1")]
        public string InputSignalSwitch1 = "Close";

        [XmlAttribute("InputSignalSwitch2")]
        public string InputSignalSwitch2 = "Tilt";

        [XmlAttribute("InputSignalSwitch3")]
        public string InputSignalSwitch3 = "Global Close";

        [XmlAttribute("InputSignalSwitch4")]
        public string InputSignalSwitch4 = "OP Permission";

        [XmlAttribute("InputSignalSwitch0Var")]
        public bool InputSignalSwitch0Var = true;
        
        [XmlAttribute("InputSignalSwitch1Var")]
        public bool InputSignalSwitch1Var = true;
        
        [XmlAttribute("InputSignalSwitch2Var")]
        public bool InputSignalSwitch2Var = true;
        
        [XmlAttribute("InputSignalSwitch3Var")]
        public bool InputSignalSwitch3Var = true;
        
        [XmlAttribute("InputSignalSwitch4Var")]
        public bool InputSignalSwitch4Var = true;
        
        [XmlAttribute("InputSignalMon1")]
        public bool InputSignalMon1 = true;
        
        [XmlAttribute("InputSignalMon2")]
        public bool InputSignalMon2 = true;
        
        [XmlAttribute("InputSignalCarSpeed")]
        public bool InputSignalCarSpeed = true;
    }
}
