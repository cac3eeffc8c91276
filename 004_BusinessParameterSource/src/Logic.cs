/*
 * Holds two groups of logic settings, each serialized by XmlSerializer with one attribute per
 * public field; absent attributes keep the initializer values shown.
 */
using System;
using System.Xml.Serialization;

namespace Business.Parameter.Source
{
    /// <summary>
    /// Comfort logic has an enable flag, true by default, and three int configuration values that
    /// start at 0.
    /// </summary>
    [Serializable]
    public class ComfortLogicValues
    {
        [XmlAttribute("ComfortLogicEnabled")]
        public bool ComfortLogicEnabled = true;

        [XmlAttribute("ComfortLogicConfiguration1")]
        public int ComfortLogicConfiguration1 = 0;

        [XmlAttribute("ComfortLogicConfiguration2")]
        public int ComfortLogicConfiguration2 = 0;

        [XmlAttribute("ComfortLogicConfiguration3")]
        public int ComfortLogicConfiguration3 = 0;
    }

    /// <summary>
    /// User logic has eight numbered int configurations, then a one-touch group with its own enable
    /// flag and eight more int configurations, all ints defaulting to 0.
    /// </summary>
    [Serializable]
    public class UserLogicValues
    {
        [XmlAttribute("UserLogicConfiguration1")]
        public int UserLogicConfiguration1 = 0;

        [XmlAttribute("UserLogicConfiguration2")]
        public int UserLogicConfiguration2 = 0;

        [XmlAttribute("UserLogicConfiguration3")]
        public int UserLogicConfiguration3 = 0;

        [XmlAttribute("UserLogicConfiguration4")]
        public int UserLogicConfiguration4 = 0;

        [XmlAttribute("UserLogicConfiguration5")]
        public int UserLogicConfiguration5 = 0;

        [XmlAttribute("UserLogicConfiguration6")]
        public int UserLogicConfiguration6 = 0;

        [XmlAttribute("UserLogicConfiguration7")]
        public int UserLogicConfiguration7 = 0;

        [XmlAttribute("UserLogicConfiguration8")]
        public int UserLogicConfiguration8 = 0;

        /// <summary>
        /// The one-touch attributes sit on the same element as the UserLogicConfiguration ones, so
        /// every attribute name in this class must stay distinct.
        /// </summary>
        [XmlAttribute("OneTouchLogicEnabled")]
        public bool OneTouchLogicEnabled = true;

        [XmlAttribute("OneTouchLogicConfiguration1")]
        public int OneTouchLogicConfiguration1 = 0;

        [XmlAttribute("OneTouchLogicConfiguration2")]
        public int OneTouchLogicConfiguration2 = 0;

        [XmlAttribute("OneTouchLogicConfiguration3")]
        public int OneTouchLogicConfiguration3 = 0;

        [XmlAttribute("OneTouchLogicConfiguration4")]
        public int OneTouchLogicConfiguration4 = 0;

        [XmlAttribute("OneTouchLogicConfiguration5")]
        public int OneTouchLogicConfiguration5 = 0;

        [XmlAttribute("OneTouchLogicConfiguration6")]
        public int OneTouchLogicConfiguration6 = 0;

        [XmlAttribute("OneTouchLogicConfiguration7")]
        public int OneTouchLogicConfiguration7 = 0;

        [XmlAttribute("OneTouchLogicConfiguration8")]
        public int OneTouchLogicConfiguration8 = 0;

        /// <summary>
        /// Defaults to true, like the two enable flags, and is stored under its own name without a
        /// group prefix.
        /// </summary>
        [XmlAttribute("ReactionDuringOTOperation")]
        public bool ReactionDuringOTOperation = true;
    }
}
