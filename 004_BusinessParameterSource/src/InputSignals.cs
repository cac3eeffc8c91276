/*
 * Holds eight input-signal parameters and eight detection thresholds as strings, serialized as XML
 * attributes with the same names. Values are written by name. SetName stores the target parameter
 * name in a private field, and SetValueToName then copies its value into whichever of the sixteen
 * properties has that name. The two calls share only that field, so they must come in that order.
 * Input-signal properties start with indexed default strings, and threshold properties start with
 * empty strings.
 */
using System;
using System.Xml.Serialization;

namespace Business.Parameter.Source
{
    /// <summary>
    /// Parameter values for the "Input signals" group
    /// </summary>
    [Serializable]
    public class InputSignals
    {
        /// <summary>
        /// Current lookup key. It stays as set until the next SetName, and it starts empty, so
        /// nothing is written before a name is chosen.
        /// </summary>
        private string name = string.Empty;

        public InputSignals()
        {
            // The eight input-signal defaults share one prefix and carry the suffixes .0 to .7 in
            // declaration order, ending with InputSignalCarSpeed at .7. Every default is a
            // different string.
            InputSignalSwitch0Var = "f8SwitchActiveLevels.0";
            InputSignalSwitch1Var = "f8SwitchActiveLevels.1";
            InputSignalSwitch2Var = "f8SwitchActiveLevels.2";
            InputSignalSwitch3Var = "f8SwitchActiveLevels.3";
            InputSignalSwitch4Var = "f8SwitchActiveLevels.4";
            InputSignalMon1 = "f8SwitchActiveLevels.5";
            InputSignalMon2 = "f8SwitchActiveLevels.6";
            InputSignalCarSpeed = "f8SwitchActiveLevels.7";
            // Threshold properties default to empty strings, not null, so each has a value to
            // write as an attribute.
            DetectionThresholdSwitch0Var = string.Empty;
            DetectionThresholdSwitch1Var = string.Empty;
            DetectionThresholdSwitch2Var = string.Empty;
            DetectionThresholdSwitch3Var = string.Empty;
            DetectionThresholdSwitch4Var = string.Empty;
            DetectionThresholdMon1 = string.Empty;
            DetectionThresholdMon2 = string.Empty;
            DetectionThresholdCarSpeed = string.Empty;
        }

        #region BAP-Accessors

        /// <summary>
        /// Each attribute name equals its property name and its case label below. That shared key
        /// string drives both the XML attribute and SetValueToName.
        /// </summary>
        [XmlAttribute("InputSignalSwitch0Var")]
        public string InputSignalSwitch0Var { get; set; }

        [XmlAttribute("InputSignalSwitch1Var")]
        public string InputSignalSwitch1Var { get; set; }

        [XmlAttribute("InputSignalSwitch2Var")]
        public string InputSignalSwitch2Var { get; set; }

        [XmlAttribute("InputSignalSwitch3Var")]
        public string InputSignalSwitch3Var { get; set; }

        [XmlAttribute("InputSignalSwitch4Var")]
        public string InputSignalSwitch4Var { get; set; }

        [XmlAttribute("InputSignalMon1")]
        public string InputSignalMon1 { get; set; }

        [XmlAttribute("InputSignalMon2")]
        public string InputSignalMon2 { get; set; }

        [XmlAttribute("InputSignalCarSpeed")]
        public string InputSignalCarSpeed { get; set; }

        [XmlAttribute("DetectionThresholdSwitch0Var")]
        public string DetectionThresholdSwitch0Var { get; set; }

        [XmlAttribute("DetectionThresholdSwitch1Var")]
        public string DetectionThresholdSwitch1Var { get; set; }

        [XmlAttribute("DetectionThresholdSwitch2Var")]
        public string DetectionThresholdSwitch2Var { get; set; }

        [XmlAttribute("DetectionThresholdSwitch3Var")]
        public string DetectionThresholdSwitch3Var { get; set; }

        [XmlAttribute("DetectionThresholdSwitch4Var")]
        public string DetectionThresholdSwitch4Var { get; set; }

        [XmlAttribute("DetectionThresholdMon1")]
        public string DetectionThresholdMon1 { get; set; }

        [XmlAttribute("DetectionThresholdMon2")]
        public string DetectionThresholdMon2 { get; set; }

        [XmlAttribute("DetectionThresholdCarSpeed")]
        public string DetectionThresholdCarSpeed { get; set; }

        #endregion

        #region Serializer

        /// <summary>
        /// Write-only, so XmlSerializer skips it because it has no getter. It stores the name
        /// without checking it against the sixteen known ones.
        /// </summary>
        public string SetName
        {
            set
            {
                this.name = value;
            }
        }

        public string SetValueToName
        {
            set
            {
                // Unknown names, names differing only in case, and null match no label, so the
                // value is dropped silently. Example: SetName = "DetectionThresholdMon2" then
                // SetValueToName = "12" sets only DetectionThresholdMon2. Sending "13" next
                // overwrites it with "13", because the name is still stored.
                switch (this.name)
                {
                    case "InputSignalSwitch0Var":
                        this.InputSignalSwitch0Var = value;
                        break;
                    case "InputSignalSwitch1Var":
                        this.InputSignalSwitch1Var = value;
                        break;
                    case "InputSignalSwitch2Var":
                        this.InputSignalSwitch2Var = value;
                        break;
                    case "InputSignalSwitch3Var":
                        this.InputSignalSwitch3Var = value;
                        break;
                    case "InputSignalSwitch4Var":
                        this.InputSignalSwitch4Var = value;
                        break;
                    case "InputSignalMon1":
                        this.InputSignalMon1 = value;
                        break;
                    case "InputSignalMon2":
                        this.InputSignalMon2 = value;
                        break;
                    case "InputSignalCarSpeed":
                        this.InputSignalCarSpeed = value;
                        break;
                    case "DetectionThresholdSwitch0Var":
                        this.DetectionThresholdSwitch0Var = value;
                        break;
                    case "DetectionThresholdSwitch1Var":
                        this.DetectionThresholdSwitch1Var = value;
                        break;
                    case "DetectionThresholdSwitch2Var":
                        this.DetectionThresholdSwitch2Var = value;
                        break;
                    case "DetectionThresholdSwitch3Var":
                        this.DetectionThresholdSwitch3Var = value;
                        break;
                    case "DetectionThresholdSwitch4Var":
                        this.DetectionThresholdSwitch4Var = value;
                        break;
                    case "DetectionThresholdMon1":
                        this.DetectionThresholdMon1 = value;
                        break;
                    case "DetectionThresholdMon2":
                        this.DetectionThresholdMon2 = value;
                        break;
                    case "DetectionThresholdCarSpeed":
                        this.DetectionThresholdCarSpeed = value;
                        break;
                }
            }
        }
        #endregion
    }
}
