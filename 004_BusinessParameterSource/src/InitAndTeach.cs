/*
 * Holds the thirteen initialization-and-teach parameters as strings, serialized as XML attributes
 * with the same names, and fills them one at a time by name. A caller first passes a parameter
 * name to SetName, which only stores it. The value then goes to SetValueToName, which looks up the
 * stored name and writes the matching property. Five properties start with non-empty default
 * strings and the rest with empty strings, and each keeps its default until a value for that name
 * arrives.
 */
using System;
using System.Xml.Serialization;

namespace Business.Parameter.Source
{
    /// <summary>
    /// Parameter values for the "Initialization and teach" group
    /// </summary>
    [Serializable]
    public class InitAndTeach
    {
        /// <summary>
        /// Pending parameter name shared between SetName and SetValueToName. It is not reset after
        /// a value is stored, so several SetValueToName calls in a row all overwrite the same
        /// property.
        /// </summary>
        private string name = string.Empty;

        public InitAndTeach()
        {

            InitAndTeachSwitchForNormalization = string.Empty;
            InitAndTeachTargetPositionAfterNormalization = string.Empty;
            InitAndTeachNormalizationMovement = string.Empty;
            // These five defaults are fixed strings kept verbatim. They are replaced only when
            // SetValueToName receives a value under the matching name, or when deserialized XML
            // supplies that attribute after construction.
            InitAndTeachStepWidth = "ucStepWidth";
            InitAndTeachStepByStepPauseTime = "ucStepPauseTime";
            InitAndTeachRenormalizationDelay = "ucDeInitDelay";
            InitAndTeachCyclicRenormalizationEnabled = string.Empty;
            InitAndTeachCyclicRenormalizationAfter = "ucReInitCycles";
            InitAndTeachTeachRunNeccessary = string.Empty;
            InitAndTeachFirstTargetPosition = string.Empty;
            InitAndTeachSecondTargetPosition = string.Empty;
            InitAndTeachTeachRunDelay = "ucTeachDelay";
            InitAndTeachTeachForceLimit = string.Empty;
        }

        #region BAP-Accessors

        /// <summary>
        /// Property name, attribute name and the case label in SetValueToName are the same string.
        /// All three must change together, or a name sent to SetName will no longer reach this
        /// property.
        /// </summary>
        [XmlAttribute("InitAndTeachSwitchForNormalization")]
        public string InitAndTeachSwitchForNormalization { get; set; }

        [XmlAttribute("InitAndTeachTargetPositionAfterNormalization")]
        public string InitAndTeachTargetPositionAfterNormalization { get; set; }

        [XmlAttribute("InitAndTeachNormalizationMovement")]
        public string InitAndTeachNormalizationMovement { get; set; }

        [XmlAttribute("InitAndTeachStepWidth")]
        public string InitAndTeachStepWidth { get; set; }

        [XmlAttribute("InitAndTeachStepByStepPauseTime")]
        public string InitAndTeachStepByStepPauseTime { get; set; }

        [XmlAttribute("InitAndTeachRenormalizationDelay")]
        public string InitAndTeachRenormalizationDelay { get; set; }

        [XmlAttribute("InitAndTeachCyclicRenormalizationEnabled")]
        public string InitAndTeachCyclicRenormalizationEnabled { get; set; }

        [XmlAttribute("InitAndTeachCyclicRenormalizationAfter")]
        public string InitAndTeachCyclicRenormalizationAfter { get; set; }

        /// <summary>
        /// Callers must pass this name to SetName exactly as spelled here, because the attribute
        /// and the case label use the same letters.
        /// </summary>
        [XmlAttribute("InitAndTeachTeachRunNeccessary")]
        public string InitAndTeachTeachRunNeccessary { get; set; }

        [XmlAttribute("InitAndTeachFirstTargetPosition")]
        public string InitAndTeachFirstTargetPosition { get; set; }

        [XmlAttribute("InitAndTeachSecondTargetPosition")]
        public string InitAndTeachSecondTargetPosition { get; set; }

        [XmlAttribute("InitAndTeachTeachRunDelay")]
        public string InitAndTeachTeachRunDelay { get; set; }

        [XmlAttribute("InitAndTeachTeachForceLimit")]
        public string InitAndTeachTeachForceLimit { get; set; }

        #endregion

        #region Serializer

        /// <summary>
        /// Set-only, so it never appears in serialized XML. Its only effect is to choose which
        /// property the next SetValueToName writes.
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
                // Ordinal, case-sensitive comparison against thirteen labels. A name outside them,
                // including the initial empty string or null, leaves every property unchanged
                // without an error. Example: SetName = "InitAndTeachStepWidth" then SetValueToName
                // = "4" replaces the default "ucStepWidth" with "4" and touches nothing else.
                switch (this.name)
                {
                    case "InitAndTeachSwitchForNormalization":
                        this.InitAndTeachSwitchForNormalization = value;
                        break;
                    case "InitAndTeachTargetPositionAfterNormalization":
                        this.InitAndTeachTargetPositionAfterNormalization = value;
                        break;
                    case "InitAndTeachNormalizationMovement":
                        this.InitAndTeachNormalizationMovement = value;
                        break;
                    case "InitAndTeachStepWidth":
                        this.InitAndTeachStepWidth = value;
                        break;
                    case "InitAndTeachStepByStepPauseTime":
                        this.InitAndTeachStepByStepPauseTime = value;
                        break;
                    case "InitAndTeachRenormalizationDelay":
                        this.InitAndTeachRenormalizationDelay = value;
                        break;
                    case "InitAndTeachCyclicRenormalizationEnabled":
                        this.InitAndTeachCyclicRenormalizationEnabled = value;
                        break;
                    case "InitAndTeachCyclicRenormalizationAfter":
                        this.InitAndTeachCyclicRenormalizationAfter = value;
                        break;
                    case "InitAndTeachTeachRunNeccessary":
                        this.InitAndTeachTeachRunNeccessary = value;
                        break;
                    case "InitAndTeachFirstTargetPosition":
                        this.InitAndTeachFirstTargetPosition = value;
                        break;
                    case "InitAndTeachSecondTargetPosition":
                        this.InitAndTeachSecondTargetPosition = value;
                        break;
                    case "InitAndTeachTeachRunDelay":
                        this.InitAndTeachTeachRunDelay = value;
                        break;
                    case "InitAndTeachTeachForceLimit":
                        this.InitAndTeachTeachForceLimit = value;
                        break;
                }
            }
        }
        #endregion
    }
}
