/*
 * Holds the thirteen Switches parameters as strings, serialized as XML attributes named like the
 * properties, and sets them one at a time by name. SetName only records a parameter name.
 * SetValueToName then writes its value into the property whose name matches, so the name must be
 * recorded first. The two time properties and the seven evaluation-table rows start with fixed
 * default strings, and the other four properties start with empty strings.
 */
using System;
using System.Xml.Serialization;

namespace Business.Parameter.Source
{
    /// <summary>
    /// Parameter values for the "Switches" group
    /// </summary>
    [Serializable]
    public class Switches
    {
        /// <summary>
        /// Name chosen by the last SetName call. It is empty until then, so an early SetValueToName
        /// has no effect.
        /// </summary>
        private string name = string.Empty;

        public Switches()
        {
            SwitchKeyInterruptDetection = string.Empty;
            SwitchOneTouchDetectionLogic = string.Empty;
            // Only the two time properties get non-empty defaults here.
            // SwitchKeyInterruptDetection, SwitchOneTouchDetectionLogic and both code keys stay
            // empty until assigned.
            SwitchOneTouchDetectionTime = "ucOneTouchTime";
            SwitchStuckDetectionTime = "ucStuckDetectionTime";
            SwitchCodeKey0 = string.Empty;
            SwitchCodeKey1 = string.Empty;
            // Row defaults follow the row number: the bracketed index in each default string
            // matches the digit in the property name. For example, SwitchEvaluationTableRow3
            // starts with index [3].
            SwitchEvaluationTableRow0 = "aucSwitchEvaluationTable[0]";
            SwitchEvaluationTableRow1 = "aucSwitchEvaluationTable[1]";
            SwitchEvaluationTableRow2 = "aucSwitchEvaluationTable[2]";
            SwitchEvaluationTableRow3 = "aucSwitchEvaluationTable[3]";
            SwitchEvaluationTableRow4 = "aucSwitchEvaluationTable[4]";
            SwitchEvaluationTableRow5 = "aucSwitchEvaluationTable[5]";
            SwitchEvaluationTableRow6 = "aucSwitchEvaluationTable[6]";
        }

        #region BAP-Accessors
        /// <summary>
        /// Attribute names repeat the property names, which are also the case labels in
        /// SetValueToName. One key therefore identifies a parameter both in XML and in by-name
        /// assignment.
        /// </summary>
        [XmlAttribute("SwitchKeyInterruptDetection")]
        public string SwitchKeyInterruptDetection { get; set; }

        [XmlAttribute("SwitchOneTouchDetectionLogic")]
        public string SwitchOneTouchDetectionLogic { get; set; }

        [XmlAttribute("SwitchOneTouchDetectionTime")]
        public string SwitchOneTouchDetectionTime { get; set; }

        [XmlAttribute("SwitchStuckDetectionTime")]
        public string SwitchStuckDetectionTime { get; set; }

        [XmlAttribute("SwitchCodeKey0")]
        public string SwitchCodeKey0 { get; set; }

        [XmlAttribute("SwitchCodeKey1")]
        public string SwitchCodeKey1 { get; set; }

        [XmlAttribute("SwitchEvaluationTableRow0")]
        public string SwitchEvaluationTableRow0 { get; set; }

        [XmlAttribute("SwitchEvaluationTableRow1")]
        public string SwitchEvaluationTableRow1 { get; set; }

        [XmlAttribute("SwitchEvaluationTableRow2")]
        public string SwitchEvaluationTableRow2 { get; set; }

        [XmlAttribute("SwitchEvaluationTableRow3")]
        public string SwitchEvaluationTableRow3 { get; set; }

        [XmlAttribute("SwitchEvaluationTableRow4")]
        public string SwitchEvaluationTableRow4 { get; set; }

        [XmlAttribute("SwitchEvaluationTableRow5")]
        public string SwitchEvaluationTableRow5 { get; set; }

        [XmlAttribute("SwitchEvaluationTableRow6")]
        public string SwitchEvaluationTableRow6 { get; set; }

        #endregion

        #region Serializer

        /// <summary>
        /// This property has no getter, so it is not serialized. It only primes SetValueToName and
        /// performs no check on the name.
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
                // Matching is exact and case-sensitive. Unknown names and null select nothing, and
                // the value is discarded. Example: SetName = "SwitchEvaluationTableRow6" then
                // SetValueToName = "x" makes only that row "x". A name such as
                // "SwitchEvaluationTableRow7" changes nothing.
                switch (this.name)
                {
                    case "SwitchKeyInterruptDetection":
                        this.SwitchKeyInterruptDetection = value;
                        break;
                    case "SwitchOneTouchDetectionLogic":
                        this.SwitchOneTouchDetectionLogic = value;
                        break;
                    case "SwitchOneTouchDetectionTime":
                        this.SwitchOneTouchDetectionTime = value;
                        break;
                    case "SwitchStuckDetectionTime":
                        this.SwitchStuckDetectionTime = value;
                        break;
                    case "SwitchCodeKey0":
                        this.SwitchCodeKey0 = value;
                        break;
                    case "SwitchCodeKey1":
                        this.SwitchCodeKey1 = value;
                        break;
                    case "SwitchEvaluationTableRow0":
                        this.SwitchEvaluationTableRow0 = value;
                        break;
                    case "SwitchEvaluationTableRow1":
                        this.SwitchEvaluationTableRow1 = value;
                        break;
                    case "SwitchEvaluationTableRow2":
                        this.SwitchEvaluationTableRow2 = value;
                        break;
                    case "SwitchEvaluationTableRow3":
                        this.SwitchEvaluationTableRow3 = value;
                        break;
                    case "SwitchEvaluationTableRow4":
                        this.SwitchEvaluationTableRow4 = value;
                        break;
                    case "SwitchEvaluationTableRow5":
                        this.SwitchEvaluationTableRow5 = value;
                        break;
                    case "SwitchEvaluationTableRow6":
                        this.SwitchEvaluationTableRow6 = value;
                        break;
                }
            }
        }
        #endregion
    }
}
