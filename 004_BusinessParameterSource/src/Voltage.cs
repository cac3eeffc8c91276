/*
 * Holds six supply-voltage parameters as strings, serialized as XML attributes with the same
 * names, and Clear restores their defaults. Values are set by name through SetName then
 * SetValueToName, which share the private name field. The constructor runs Clear first and only
 * then builds Iterator from the six current values.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Business.Parameter.Source
{
    /// <summary>
    /// Parameter values for the "Voltage" group
    /// </summary>
    [Serializable]
    public class Voltage
    {
        /// <summary>
        /// Holds the six strings captured at construction, in the listed order. Assigning a
        /// property later replaces that property's reference but not the list entry, so the list
        /// keeps the defaults. It is private and marked XmlIgnore, so it is not written to XML.
        /// </summary>
        [XmlIgnore]
        private readonly List<object> Iterator;
        private string name = string.Empty;

        public Voltage()
        {
            // Clear must come before the list is built. Before it runs the properties are null,
            // and the list would capture six nulls.
            Clear();
            Iterator = new List<object>() {
                this.SupplyVoltageADCAccuracy,
                this.SupplyVoltageDipDetectionLevel,
                this.SupplyVoltageDropByMotor,
                this.SupplyVoltageHysteresis,
                this.SupplyVoltageMax,
                this.SupplyVoltageMin
            };
        }

        /// <summary>
        /// Can be called at any time to return all six properties to their defaults. It does not
        /// touch the stored name, so a pending SetName still applies to the next SetValueToName.
        /// </summary>
        public void Clear()
        {
            this.SupplyVoltageADCAccuracy = string.Empty;
            this.SupplyVoltageDipDetectionLevel = string.Empty;
            this.SupplyVoltageDropByMotor = "ucMotorVoltageDrop";
            this.SupplyVoltageHysteresis = "ucSupplyHysteresis";
            this.SupplyVoltageMax = "ucMaximumSupplyVoltage";
            this.SupplyVoltageMin = "ucMinimumSupplyVoltage";
        }

        #region BAP-Accessors

        [XmlAttribute("SupplyVoltageADCAccuracy")]
        public string SupplyVoltageADCAccuracy { get; set; }

        [XmlAttribute("SupplyVoltageMax")]
        public string SupplyVoltageMax { get; set; }

        [XmlAttribute("SupplyVoltageMin")]
        public string SupplyVoltageMin { get; set; }

        [XmlAttribute("SupplyVoltageDipDetectionLevel")]
        public string SupplyVoltageDipDetectionLevel { get; set; }

        [XmlAttribute("SupplyVoltageHysteresis")]
        public string SupplyVoltageHysteresis { get; set; }

        [XmlAttribute("SupplyVoltageDropByMotor")]
        public string SupplyVoltageDropByMotor { get; set; }

        #endregion

        #region Serializer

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
                // Six labels, one per property. Any other name, including empty or null, leaves
                // all values unchanged. Example: SetName = "SupplyVoltageMax" then SetValueToName
                // = "16" replaces the "ucMaximumSupplyVoltage" default with "16".
                switch (this.name)
                {
                    case "SupplyVoltageADCAccuracy":
                        this.SupplyVoltageADCAccuracy = value;
                        break;
                    case "SupplyVoltageMax":
                        this.SupplyVoltageMax = value;
                        break;
                    case "SupplyVoltageMin":
                        this.SupplyVoltageMin = value;
                        break;
                    case "SupplyVoltageHysteresis":
                        this.SupplyVoltageHysteresis = value;
                        break;
                    case "SupplyVoltageDropByMotor":
                        this.SupplyVoltageDropByMotor = value;
                        break;
                    case "SupplyVoltageDipDetectionLevel":
                        this.SupplyVoltageDipDetectionLevel = value;
                        break;
                }
            }
        }
        #endregion
    }
}
