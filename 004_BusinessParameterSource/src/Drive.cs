/*
 * Holds the ten Drive parameters as strings and fills them one at a time by name. XmlSerializer
 * maps each public read/write property to an XML attribute of the same name. Code outside
 * serialization uses two steps: SetName records which parameter is meant, then SetValueToName
 * stores a value into it. The recorded name is the only state the two calls share, so they must
 * come in that order, and the name stays in effect for later values.
 */
using System;
using System.Xml.Serialization;

namespace Business.Parameter.Source
{
    /// <summary>
    /// Parameter values for the "Drive" group
    /// </summary>
    [Serializable]
    public class Drive
    {
        /// <summary>
        /// Key recorded by SetName and read by SetValueToName. It starts empty, so a value sent
        /// before any SetName matches no case and is dropped. Being private, it is not written by
        /// XmlSerializer.
        /// </summary>
        private string name = string.Empty;

        public Drive()
        {
            // Every Drive parameter starts as an empty string rather than null, which
            // XmlSerializer would leave out. A fresh instance therefore writes all ten attributes.
            DriveGearRatioFrom = string.Empty;
            DriveGearRatioTo = string.Empty;
            DriveNumberOfPinionTeeth = string.Empty;
            DriveNumberOfMagneticWheelPoles = string.Empty;
            DriveMotorRunoutCircuit = string.Empty;
            DriveCountingDirection = string.Empty;
            DriveBasicMotorDirection = string.Empty;
            DriveMotorThermoProtection = string.Empty;
            DriveMotorMaxRuntime = string.Empty;
            DriveMotorMinCooltime = string.Empty;
        }


        #region BAP-Accessors

        /// <summary>
        /// The attribute name equals both the property name and its case label in SetValueToName.
        /// Renaming one without the others separates the XML key from the by-name key.
        /// </summary>
        [XmlAttribute("DriveGearRatioFrom")]
        public string DriveGearRatioFrom { get; set; }

        [XmlAttribute("DriveGearRatioTo")]
        public string DriveGearRatioTo { get; set; }

        [XmlAttribute("DriveNumberOfPinionTeeth")]
        public string DriveNumberOfPinionTeeth { get; set; }

        [XmlAttribute("DriveNumberOfMagneticWheelPoles")]
        public string DriveNumberOfMagneticWheelPoles { get; set; }

        [XmlAttribute("DriveMotorRunoutCircuit")]
        public string DriveMotorRunoutCircuit { get; set; }

        [XmlAttribute("DriveBasicMotorDirection")]
        public string DriveBasicMotorDirection { get; set; }

        [XmlAttribute("DriveCountingDirection")]
        public string DriveCountingDirection { get; set; }

        [XmlAttribute("DriveMotorThermoProtection")]
        public string DriveMotorThermoProtection { get; set; }

        [XmlAttribute("DriveMotorMaxRuntime")]
        public string DriveMotorMaxRuntime { get; set; }

        [XmlAttribute("DriveMotorMinCooltime")]
        public string DriveMotorMinCooltime { get; set; }

        #endregion

        #region Serializer

        /// <summary>
        /// Write-only, so XmlSerializer ignores it, since it serializes only properties it can both
        /// read and write. Calling it alone changes no parameter.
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
                // Matching is exact and case-sensitive. An unknown or null name falls through
                // every case, and the value is discarded without error. Example: SetName =
                // "DriveGearRatioTo" then SetValueToName = "3" sets DriveGearRatioTo to "3" and
                // leaves the other nine unchanged.
                switch (this.name)
                {
                    case "DriveGearRatioFrom":
                        this.DriveGearRatioFrom = value;
                        break;
                    case "DriveGearRatioTo":
                        this.DriveGearRatioTo = value;
                        break;
                    case "DriveNumberOfPinionTeeth":
                        this.DriveNumberOfPinionTeeth = value;
                        break;
                    case "DriveNumberOfMagneticWheelPoles":
                        this.DriveNumberOfMagneticWheelPoles = value;
                        break;
                    case "DriveMotorRunoutCircuit":
                        this.DriveMotorRunoutCircuit = value;
                        break;
                    case "DriveBasicMotorDirection":
                        this.DriveBasicMotorDirection = value;
                        break;
                    case "DriveCountingDirection":
                        this.DriveCountingDirection = value;
                        break;
                    case "DriveMotorThermoProtection":
                        this.DriveMotorThermoProtection = value;
                        break;
                    case "DriveMotorMaxRuntime":
                        this.DriveMotorMaxRuntime = value;
                        break;
                    case "DriveMotorMinCooltime":
                        this.DriveMotorMinCooltime = value;
                        break;
                }
            }
        }
        #endregion
    }
}
