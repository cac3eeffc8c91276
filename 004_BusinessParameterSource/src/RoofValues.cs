/*
 * Defines the roof data that XmlSerializer reads and writes. RoofValues holds cable and position
 * values shared by all roofs plus two lists, one of per-roof RoofConfigValues entries and one of
 * RangeValues entries, while InitAndTeachValues and RangeValues hold further flat groups. Each
 * public field becomes an XML attribute under the name in its XmlAttribute, or under the field
 * name when none is given, and the two lists become nested arrays. On reading, the serializer
 * builds each object with its parameterless constructor and then overwrites the fields found in
 * the file, so initializers supply the values for attributes a file lacks.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Business.Parameter.Source
{
    [Serializable]
    public class RoofValues
    {
        #region Constructor ^

        /// <summary>
        /// Creates an empty roof configuration list so callers can add entries at once;
        /// RangeConfiguration is not created here and stays null on a new instance until it is
        /// assigned or filled by deserialization.
        /// </summary>
        public RoofValues()
        {
            RoofConfiguration = new List<RoofConfigValues>();
        }

        #endregion

        /// <summary>
        /// Files are read by the exact attribute text RoofCableGrandient, so that string must match
        /// the spelling used in existing files.
        /// </summary>
        [XmlAttribute("RoofCableGrandient")]
        public double RoofCableGrandient = 0;

        [XmlAttribute("RoofEndPositionTolerance")]
        public double RoofEndPositionTolerance = 0;

        [XmlAttribute("RoofTotalMechanicalPlay")]
        public double RoofTotalMechanicalPlay = 0;

        [XmlAttribute("RoofDistanceForTargetPosition")]
        public double RoofDistanceForTargetPosition = 0;

        /// <summary>
        /// The only int among the shared cable values; the others are double.
        /// </summary>
        [XmlAttribute("RoofCablePositionCounter")]
        public int RoofCablePositionCounter = 0;

        [XmlAttribute("RoofCableTravelAtPosition")]
        public double RoofCableTravelAtPosition = 0;

        /// <summary>
        /// An int that is 0 on a new instance; this class does not compare it with the number of
        /// RoofConfiguration entries.
        /// </summary>
        [XmlAttribute("RoofSelection")]
        public int RoofSelection = 0;
       
        /// <summary>
        /// With no name given, XmlArray names the array element after the field, RoofConfiguration,
        /// and writes each item as a RoofConfigValues element.
        /// </summary>
        [XmlArray]
        public List<RoofConfigValues> RoofConfiguration;

        /// <summary>
        /// Serialized the same way as RoofConfiguration, with RangeValues items; while the field is
        /// null the serializer writes no array for it.
        /// </summary>
        [XmlArray]
        public List<RangeValues> RangeConfiguration;
    }

    /// <summary>
    /// Describes one roof variant: name and picture text; four soft-stop cable travel values and
    /// the start and end of the no-stop range as doubles; a flag enabling that range; and string
    /// counterparts for the two hard stops and four soft stops.
    /// </summary>
    [Serializable]
    public class RoofConfigValues
    {
        [XmlAttribute("RoofName")]
        public string RoofName = string.Empty;

        [XmlAttribute("RoofPicture")]
        public string RoofPicture = string.Empty;

        [XmlAttribute("RoofCableTravelSoftStop0")]
        public double RoofCableTravelSoftStop0 = 0;

        [XmlAttribute("RoofCableTravelSoftStop1")]
        public double RoofCableTravelSoftStop1 = 0;

        [XmlAttribute("RoofCableTravelSoftStop2")]
        public double RoofCableTravelSoftStop2 = 0;

        [XmlAttribute("RoofCableTravelSoftStop3")]
        public double RoofCableTravelSoftStop3 = 0;

        [XmlAttribute("RoofCableTravelStartOfRange")]
        public double RoofCableTravelStartOfRange = 0;

        [XmlAttribute("RoofCableTravelEndOfRange")]
        public double RoofCableTravelEndOfRange = 0;

        /// <summary>
        /// Off by default, so a file without this attribute reads as having the no-stop range
        /// disabled.
        /// </summary>
        [XmlAttribute("RoofNoStopRangeEnabled")]
        public bool RoofNoStopRangeEnabled = false;

        [XmlAttribute("RoofHardStopLeft")]
        public string RoofHardStopLeft = string.Empty;

        [XmlAttribute("RoofSoftStop0")]
        public string RoofSoftStop0 = string.Empty;

        [XmlAttribute("RoofSoftStop1")]
        public string RoofSoftStop1 = string.Empty;

        [XmlAttribute("RoofSoftStop2")]
        public string RoofSoftStop2 = string.Empty;

        [XmlAttribute("RoofSoftStop3")]
        public string RoofSoftStop3 = string.Empty;

        [XmlAttribute("RoofHardStopRight")]
        public string RoofHardStopRight = string.Empty;

        /// <summary>
        /// The field is named RoofNormalizationPosition but is written under the attribute
        /// InitAndTeachNormalizationPosition, so renaming the field alone keeps files compatible
        /// while changing the attribute text does not.
        /// </summary>
        [XmlAttribute("InitAndTeachNormalizationPosition")]
        public int RoofNormalizationPosition = 0;

        /// <summary>
        /// A bare XmlAttribute uses the field name, RoofHardStopLeftValue, as the attribute name;
        /// with no initializer the value is 0 on a new instance.
        /// </summary>
        [XmlAttribute]
        public double RoofHardStopLeftValue;

        /// <summary>
        /// Same rule as RoofHardStopLeftValue, giving the attribute name RoofHardStopRightValue.
        /// </summary>
        [XmlAttribute]
        public double RoofHardStopRightValue;
    }

    /// <summary>
    /// Holds normalization and teach-run settings as flat attributes; both flags here default to
    /// false, unlike the matching flags in BasicsValues, which default to true.
    /// </summary>
    [Serializable]
    public class InitAndTeachValues
    {
        [XmlAttribute("InitAndTeachSwitchForNormalization")]
        public int InitAndTeachSwitchForNormalization = 0;

        [XmlAttribute("InitAndTeachTargetPositionAfterNormalization")]
        public int InitAndTeachTargetPositionAfterNormalization = 0;

        [XmlAttribute("InitAndTeachNormalizationMovement")]
        public bool InitAndTeachNormalizationMovement = false;

        /// <summary>
        /// The step width and the two delays are double, while the pause time, cyclic count and
        /// target positions are int.
        /// </summary>
        [XmlAttribute("InitAndTeachStepWidth")]
        public double InitAndTeachStepWidth = 0;

        [XmlAttribute("InitAndTeachStepByStepPauseTime")]
        public int InitAndTeachStepByStepPauseTime = 0;

        [XmlAttribute("InitAndTeachRenormalizationDelay")]
        public double InitAndTeachRenormalizationDelay = 0;

        [XmlAttribute("InitAndTeachCyclicRenormalizationEnabled")]
        public bool InitAndTeachCyclicRenormalizationEnabled = false;

        [XmlAttribute("InitAndTeachCyclicRenormalizationAfter")]
        public int InitAndTeachCyclicRenormalizationAfter = 0;

        [XmlAttribute("InitAndTeachTeachRunNeccessary")]
        public bool InitAndTeachTeachRunNeccessary = false;

        [XmlAttribute("InitAndTeachFirstTargetPosition")]
        public int InitAndTeachFirstTargetPosition = 0;

        [XmlAttribute("InitAndTeachSecondTargetPosition")]
        public int InitAndTeachSecondTargetPosition = 0;

        [XmlAttribute("InitAndTeachTeachRunDelay")]
        public double InitAndTeachTeachRunDelay = 0;

        [XmlAttribute("InitAndTeachTeachForceLimit")]
        public int InitAndTeachTeachForceLimit = 0;
    }

    /// <summary>
    /// Holds per-range settings as numbered groups: nine close and nine open control entries,
    /// numbered 0 to 8, each stored both as an int and as a string ending in Str; eight open and
    /// eight close direction limits, numbered 0 to 7, as doubles; and two reverse positions and two
    /// reverse distances, each as a double with a string twin.
    /// </summary>
    [Serializable]
    public class RangeValues
    {
        /// <summary>
        /// The Str fields start as empty strings, so they are written as empty attributes rather
        /// than left out.
        /// </summary>
        [XmlAttribute("RangeAPCloseControl0Str")]
        public string RangeAPCloseControl0Str = string.Empty;

        [XmlAttribute("RangeAPCloseControl1Str")]
        public string RangeAPCloseControl1Str = string.Empty;

        [XmlAttribute("RangeAPCloseControl2Str")]
        public string RangeAPCloseControl2Str = string.Empty;

        [XmlAttribute("RangeAPCloseControl3Str")]
        public string RangeAPCloseControl3Str = string.Empty;

        [XmlAttribute("RangeAPCloseControl4Str")]
        public string RangeAPCloseControl4Str = string.Empty;

        [XmlAttribute("RangeAPCloseControl5Str")]
        public string RangeAPCloseControl5Str = string.Empty;

        [XmlAttribute("RangeAPCloseControl6Str")]
        public string RangeAPCloseControl6Str = string.Empty;

        [XmlAttribute("RangeAPCloseControl7Str")]
        public string RangeAPCloseControl7Str = string.Empty;

        [XmlAttribute("RangeAPCloseControl8Str")]
        public string RangeAPCloseControl8Str = string.Empty;

        [XmlAttribute("RangeAPOpenControl0Str")]
        public string RangeAPOpenControl0Str = string.Empty;

        [XmlAttribute("RangeAPOpenControl1Str")]
        public string RangeAPOpenControl1Str = string.Empty;

        [XmlAttribute("RangeAPOpenControl2Str")]
        public string RangeAPOpenControl2Str = string.Empty;

        [XmlAttribute("RangeAPOpenControl3Str")]
        public string RangeAPOpenControl3Str = string.Empty;

        [XmlAttribute("RangeAPOpenControl4Str")]
        public string RangeAPOpenControl4Str = string.Empty;

        [XmlAttribute("RangeAPOpenControl5Str")]
        public string RangeAPOpenControl5Str = string.Empty;

        [XmlAttribute("RangeAPOpenControl6Str")]
        public string RangeAPOpenControl6Str = string.Empty;

        [XmlAttribute("RangeAPOpenControl7Str")]
        public string RangeAPOpenControl7Str = string.Empty;

        [XmlAttribute("RangeAPOpenControl8Str")]
        public string RangeAPOpenControl8Str = string.Empty;

        /// <summary>
        /// The int controls start at 0 and are separate from the Str fields above; nothing in this
        /// class keeps a pair in step.
        /// </summary>
        [XmlAttribute("RangeAPCloseControl0")]
        public int RangeAPCloseControl0 = 0;

        [XmlAttribute("RangeAPCloseControl1")]
        public int RangeAPCloseControl1 = 0;

        [XmlAttribute("RangeAPCloseControl2")]
        public int RangeAPCloseControl2 = 0;

        [XmlAttribute("RangeAPCloseControl3")]
        public int RangeAPCloseControl3 = 0;

        [XmlAttribute("RangeAPCloseControl4")]
        public int RangeAPCloseControl4 = 0;

        [XmlAttribute("RangeAPCloseControl5")]
        public int RangeAPCloseControl5 = 0;

        [XmlAttribute("RangeAPCloseControl6")]
        public int RangeAPCloseControl6 = 0;

        [XmlAttribute("RangeAPCloseControl7")]
        public int RangeAPCloseControl7 = 0;

        [XmlAttribute("RangeAPCloseControl8")]
        public int RangeAPCloseControl8 = 0;

        [XmlAttribute("RangeAPOpenControl0")]
        public int RangeAPOpenControl0 = 0;

        [XmlAttribute("RangeAPOpenControl1")]
        public int RangeAPOpenControl1 = 0;

        [XmlAttribute("RangeAPOpenControl2")]
        public int RangeAPOpenControl2 = 0;

        [XmlAttribute("RangeAPOpenControl3")]
        public int RangeAPOpenControl3 = 0;

        [XmlAttribute("RangeAPOpenControl4")]
        public int RangeAPOpenControl4 = 0;

        [XmlAttribute("RangeAPOpenControl5")]
        public int RangeAPOpenControl5 = 0;

        [XmlAttribute("RangeAPOpenControl6")]
        public int RangeAPOpenControl6 = 0;

        [XmlAttribute("RangeAPOpenControl7")]
        public int RangeAPOpenControl7 = 0;

        [XmlAttribute("RangeAPOpenControl8")]
        public int RangeAPOpenControl8 = 0;

        /// <summary>
        /// The direction limits stop at index 7, one fewer than the control entries.
        /// </summary>
        [XmlAttribute("RangeAPDirectionOpenLimit0")]
        public double RangeAPDirectionOpenLimit0 = 0;

        [XmlAttribute("RangeAPDirectionOpenLimit1")]
        public double RangeAPDirectionOpenLimit1 = 0;

        [XmlAttribute("RangeAPDirectionOpenLimit2")]
        public double RangeAPDirectionOpenLimit2 = 0;

        [XmlAttribute("RangeAPDirectionOpenLimit3")]
        public double RangeAPDirectionOpenLimit3 = 0;

        [XmlAttribute("RangeAPDirectionOpenLimit4")]
        public double RangeAPDirectionOpenLimit4 = 0;

        [XmlAttribute("RangeAPDirectionOpenLimit5")]
        public double RangeAPDirectionOpenLimit5 = 0;

        [XmlAttribute("RangeAPDirectionOpenLimit6")]
        public double RangeAPDirectionOpenLimit6 = 0;

        [XmlAttribute("RangeAPDirectionOpenLimit7")]
        public double RangeAPDirectionOpenLimit7 = 0;

        [XmlAttribute("RangeAPDirectionCloseLimit0")]
        public double RangeAPDirectionCloseLimit0 = 0;

        [XmlAttribute("RangeAPDirectionCloseLimit1")]
        public double RangeAPDirectionCloseLimit1 = 0;

        [XmlAttribute("RangeAPDirectionCloseLimit2")]
        public double RangeAPDirectionCloseLimit2 = 0;

        [XmlAttribute("RangeAPDirectionCloseLimit3")]
        public double RangeAPDirectionCloseLimit3 = 0;

        [XmlAttribute("RangeAPDirectionCloseLimit4")]
        public double RangeAPDirectionCloseLimit4 = 0;

        [XmlAttribute("RangeAPDirectionCloseLimit5")]
        public double RangeAPDirectionCloseLimit5 = 0;

        [XmlAttribute("RangeAPDirectionCloseLimit6")]
        public double RangeAPDirectionCloseLimit6 = 0;

        [XmlAttribute("RangeAPDirectionCloseLimit7")]
        public double RangeAPDirectionCloseLimit7 = 0;

        [XmlAttribute("RangeReversePosition0")]
        public double RangeReversePosition0 = 0;

        [XmlAttribute("RangeReversePosition1")]
        public double RangeReversePosition1 = 0;

        [XmlAttribute("RangeReversePosition0Str")]
        public string RangeReversePosition0Str = string.Empty;

        [XmlAttribute("RangeReversePosition1Str")]
        public string RangeReversePosition1Str = string.Empty;

        [XmlAttribute("RangeReverseDistance0")]
        public double RangeReverseDistance0 = 0;

        [XmlAttribute("RangeReverseDistance1")]
        public double RangeReverseDistance1 = 0;

        [XmlAttribute("RangeReverseDistance0Str")]
        public string RangeReverseDistance0Str = string.Empty;

        [XmlAttribute("RangeReverseDistance1Str")]
        public string RangeReverseDistance1Str = string.Empty;
    }
}
