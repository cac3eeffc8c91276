/*
 * Defines the switch settings that XmlSerializer writes as attributes. SwitchValues holds the
 * switch-wide name, picture, detection and code settings plus a list of SwitchConfigValues
 * entries, each a signal combination with its flags. ConfigIndex pairs a switch index with a roof
 * index.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Business.Parameter.Source
{
    [Serializable]
    public class SwitchValues
    {
        #region Constructor

        public SwitchValues()
        {
            // Seven is only the starting capacity; the list is empty after construction and can
            // grow past seven entries.
            SwitchConfiguration = new List<SwitchConfigValues>(7);
        }

        #endregion

        /// <summary>
        /// SwitchName, SwitchPicture and the four SwitchCode strings are properties without
        /// initializers, so they are null on a new instance, and the serializer writes no attribute
        /// for them until they are set.
        /// </summary>
        [XmlAttribute("SwitchName")]
        public string SwitchName { get; set; }

        [XmlAttribute("SwitchPicture")]
        public string SwitchPicture { get; set; }

        [XmlAttribute("SwitchKeyInterruptDetection")]
        public bool SwitchKeyInterruptDetection = false;

        [XmlAttribute("SwitchOneTouchDetectionLogic")]
        public bool SwitchOneTouchDetectionLogic = false;

        [XmlAttribute("SwitchOneTouchDetectionTime")]
        public int SwitchOneTouchDetectionTime = 0;

        [XmlAttribute("SwitchStuckDetectionTime")]
        public int SwitchStuckDetectionTime = 0;

        [XmlAttribute("SwitchCodeKey0")]
        public int SwitchCodeKey0 = 0;

        [XmlAttribute("SwitchCodeKey1")]
        public int SwitchCodeKey1 = 0;

        [XmlAttribute("SwitchCode0")]
        public string SwitchCode0 { get; set; }

        [XmlAttribute("SwitchCode1")]
        public string SwitchCode1 { get; set; }

        [XmlAttribute("SwitchCode2")]
        public string SwitchCode2 { get; set; }

        [XmlAttribute("SwitchCode3")]
        public string SwitchCode3 { get; set; }

        [XmlArray]
        public List<SwitchConfigValues> SwitchConfiguration { get; set; }
    }

    [Serializable]
    public class SwitchConfigValues
    {
        /// <summary>
        /// The attribute text SwitchSignaCombination lacks the l of the field name, and files are
        /// matched on that text rather than on the field name.
        /// </summary>
        [XmlAttribute("SwitchSignaCombination")]
        public int SwitchSignalCombination = 0;

        [XmlAttribute("SwitchCombinationErrorFlag")]
        public bool SwitchCombinationErrorFlag = false;

        [XmlAttribute("SwitchOneTouchTimer")]
        public bool SwitchOneTouchTimer = false;

        [XmlAttribute("SwitchCodeSelection")]
        public bool SwitchCodeSelection = false;

        [XmlAttribute("SwitchOneTouchFlag")]
        public bool SwitchOneTouchFlag = false;

        [XmlAttribute("SwitchRaiseAntiPinch")]
        public bool SwitchRaiseAntiPinch = false;

        [XmlAttribute("SwitchStore")]
        public bool SwitchStore = false;
    }

    /// <summary>
    /// Both indices are plain int fields and are 0 on a new instance.
    /// </summary>
    public class ConfigIndex
    {
        [XmlAttribute("SwitchIndex")]
        public int SwitchIndex;

        [XmlAttribute("RoofIndex")]
        public int RoofIndex;
    }
}
