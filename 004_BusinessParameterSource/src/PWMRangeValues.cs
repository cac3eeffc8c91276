/*
 * Stores the PWM parameter set as flat numeric values, which XmlSerializer writes as attributes on
 * a single element. The values fall into groups: three start, three stop and three target levels
 * as doubles, and three integer slope levels. They also include five integer close and five
 * integer open controls, and four close and four open ranges as doubles. Each property simply
 * reads and writes its own backing field with no checks, so every value is kept as given and stays
 * 0 until set.
 */
using System;
using System.Xml.Serialization;

namespace Business.Parameter.Source
{
    /// <summary>
    /// Has no explicit constructor, so C# supplies a public parameterless one. That lets
    /// XmlSerializer create the object and leaves every field at 0.
    /// </summary>
    [Serializable]
    public class PWMRangeValues
    {
        /// <summary>
        /// Backing fields. XmlSerializer maps public members only, so the attribute names in the
        /// XML come from the identically named XmlAttribute markers on the properties below.
        /// </summary>
        [XmlAttribute("PwmStartLevel0")]
        private double pwmStartLevel0;
        [XmlAttribute("PwmStartLevel1")]
        private double pwmStartLevel1;
        [XmlAttribute("PwmStartLevel2")]
        private double pwmStartLevel2;
        [XmlAttribute("PwmStopLevel0")]
        private double pwmStopLevel0;
        [XmlAttribute("PwmStopLevel1")]
        private double pwmStopLevel1;
        [XmlAttribute("PwmStopLevel2")]
        private double pwmStopLevel2;
        [XmlAttribute("PwmTargetLevel0")]
        private double pwmTargetLevel0;
        [XmlAttribute("PwmTargetLevel1")]
        private double pwmTargetLevel1;
        [XmlAttribute("PwmTargetLevel2")]
        private double pwmTargetLevel2;
        /// <summary>
        /// Slope levels are int, unlike the double start, stop and target levels, so their XML
        /// values must parse as whole numbers.
        /// </summary>
        [XmlAttribute("PwmSlopeLevel0")]
        private int pwmSlopeLevel0;
        [XmlAttribute("PwmSlopeLevel1")]
        private int pwmSlopeLevel1;
        [XmlAttribute("PwmSlopeLevel2")]
        private int pwmSlopeLevel2;
        /// <summary>
        /// Five close and five open controls, indices 0 to 4, against only four ranges per
        /// direction further down.
        /// </summary>
        [XmlAttribute("PwmCloseControl0")]
        private int pwmCloseControl0;
        [XmlAttribute("PwmCloseControl1")]
        private int pwmCloseControl1;
        [XmlAttribute("PwmCloseControl2")]
        private int pwmCloseControl2;
        [XmlAttribute("PwmCloseControl3")]
        private int pwmCloseControl3;
        [XmlAttribute("PwmCloseControl4")]
        private int pwmCloseControl4;
        [XmlAttribute("PwmOpenControl0")]
        private int pwmOpenControl0;
        [XmlAttribute("PwmOpenControl1")]
        private int pwmOpenControl1;
        [XmlAttribute("PwmOpenControl2")]
        private int pwmOpenControl2;
        [XmlAttribute("PwmOpenControl3")]
        private int pwmOpenControl3;
        [XmlAttribute("PwmOpenControl4")]
        private int pwmOpenControl4;
        /// <summary>
        /// Range indices per direction run from 0 to 3.
        /// </summary>
        [XmlAttribute("PwmCloseRange0")]
        private double pwmCloseRange0;
        [XmlAttribute("PwmCloseRange1")]
        private double pwmCloseRange1;
        [XmlAttribute("PwmCloseRange2")]
        private double pwmCloseRange2;
        [XmlAttribute("PwmCloseRange3")]
        private double pwmCloseRange3;
        [XmlAttribute("PwmOpenRange0")]
        private double pwmOpenRange0;
        [XmlAttribute("PwmOpenRange1")]
        private double pwmOpenRange1;
        [XmlAttribute("PwmOpenRange2")]
        private double pwmOpenRange2;
        [XmlAttribute("PwmOpenRange3")]
        private double pwmOpenRange3;

        /// <summary>
        /// Written as an XML attribute of the same name. The setter stores the value without any
        /// range check, so negative numbers, NaN or infinity pass through unchanged.
        /// </summary>
        [XmlAttribute("PwmStartLevel0")]
        public double PwmStartLevel0
        {
            set
            {
                pwmStartLevel0 = value;
            }
            get
            {
                return pwmStartLevel0;
            }
        }
        [XmlAttribute("PwmStartLevel1")]
        public double PwmStartLevel1
        {
            set
            {
                pwmStartLevel1 = value;
            }
            get
            {
                return pwmStartLevel1;
            }
        }
        [XmlAttribute("PwmStartLevel2")]
        public double PwmStartLevel2
        {
            set
            {
                pwmStartLevel2 = value;
            }
            get
            {
                return pwmStartLevel2;
            }
        }
        [XmlAttribute("PwmStopLevel0")]
        public double PwmStopLevel0
        {
            set
            {
                pwmStopLevel0 = value;
            }
            get
            {
                return pwmStopLevel0;
            }
        }
        [XmlAttribute("PwmStopLevel1")]
        public double PwmStopLevel1
        {
            set
            {
                pwmStopLevel1 = value;
            }
            get
            {
                return pwmStopLevel1;
            }
        }
        [XmlAttribute("PwmStopLevel2")]
        public double PwmStopLevel2
        {
            set
            {
                pwmStopLevel2 = value;
            }
            get
            {
                return pwmStopLevel2;
            }
        }
        [XmlAttribute("PwmTargetLevel0")]
        public double PwmTargetLevel0
        {
            set
            {
                pwmTargetLevel0 = value;
            }
            get
            {
                return pwmTargetLevel0;
            }
        }
        [XmlAttribute("PwmTargetLevel1")]
        public double PwmTargetLevel1
        {
            set
            {
                pwmTargetLevel1 = value;
            }
            get
            {
                return pwmTargetLevel1;
            }
        }
        [XmlAttribute("PwmTargetLevel2")]
        public double PwmTargetLevel2
        {
            set
            {
                pwmTargetLevel2 = value;
            }
            get
            {
                return pwmTargetLevel2;
            }
        }
        /// <summary>
        /// Int-typed: an attribute value such as 1.5 cannot be read into it, so deserializing the
        /// enclosing object fails rather than rounding.
        /// </summary>
        [XmlAttribute("PwmSlopeLevel0")]
        public int PwmSlopeLevel0
        {
            set
            {
                pwmSlopeLevel0 = value;
            }
            get
            {
                return pwmSlopeLevel0;
            }
        }
        [XmlAttribute("PwmSlopeLevel1")]
        public int PwmSlopeLevel1
        {
            set
            {
                pwmSlopeLevel1 = value;
            }
            get
            {
                return pwmSlopeLevel1;
            }
        }
        [XmlAttribute("PwmSlopeLevel2")]
        public int PwmSlopeLevel2
        {
            set
            {
                pwmSlopeLevel2 = value;
            }
            get
            {
                return pwmSlopeLevel2;
            }
        }
        /// <summary>
        /// Close controls 0 to 4 and open controls 0 to 4 follow the same plain pattern. Nothing in
        /// this class links a control index to a range or level index.
        /// </summary>
        [XmlAttribute("PwmCloseControl0")]
        public int PwmCloseControl0
        {
            set
            {
                pwmCloseControl0 = value;
            }
            get
            {
                return pwmCloseControl0;
            }
        }
        [XmlAttribute("PwmCloseControl1")]
        public int PwmCloseControl1
        {
            set
            {
                pwmCloseControl1 = value;
            }
            get
            {
                return pwmCloseControl1;
            }
        }
        [XmlAttribute("PwmCloseControl2")]
        public int PwmCloseControl2
        {
            set
            {
                pwmCloseControl2 = value;
            }
            get
            {
                return pwmCloseControl2;
            }
        }
        [XmlAttribute("PwmCloseControl3")]
        public int PwmCloseControl3
        {
            set
            {
                pwmCloseControl3 = value;
            }
            get
            {
                return pwmCloseControl3;
            }
        }
        [XmlAttribute("PwmCloseControl4")]
        public int PwmCloseControl4
        {
            set
            {
                pwmCloseControl4 = value;
            }
            get
            {
                return pwmCloseControl4;
            }
        }
        [XmlAttribute("PwmOpenControl0")]
        public int PwmOpenControl0
        {
            set
            {
                pwmOpenControl0 = value;
            }
            get
            {
                return pwmOpenControl0;
            }
        }
        [XmlAttribute("PwmOpenControl1")]
        public int PwmOpenControl1
        {
            set
            {
                pwmOpenControl1 = value;
            }
            get
            {
                return pwmOpenControl1;
            }
        }
        [XmlAttribute("PwmOpenControl2")]
        public int PwmOpenControl2
        {
            set
            {
                pwmOpenControl2 = value;
            }
            get
            {
                return pwmOpenControl2;
            }
        }
        [XmlAttribute("PwmOpenControl3")]
        public int PwmOpenControl3
        {
            set
            {
                pwmOpenControl3 = value;
            }
            get
            {
                return pwmOpenControl3;
            }
        }
        [XmlAttribute("PwmOpenControl4")]
        public int PwmOpenControl4
        {
            set
            {
                pwmOpenControl4 = value;
            }
            get
            {
                return pwmOpenControl4;
            }
        }
        /// <summary>
        /// Ranges are doubles like the levels, with four per direction, and are likewise stored
        /// without limits.
        /// </summary>
        [XmlAttribute("PwmCloseRange0")]
        public double PwmCloseRange0
        {
            set
            {
                pwmCloseRange0 = value;
            }
            get
            {
                return pwmCloseRange0;
            }
        }
        [XmlAttribute("PwmCloseRange1")]
        public double PwmCloseRange1
        {
            set
            {
                pwmCloseRange1 = value;
            }
            get
            {
                return pwmCloseRange1;
            }
        }
        [XmlAttribute("PwmCloseRange2")]
        public double PwmCloseRange2
        {
            set
            {
                pwmCloseRange2 = value;
            }
            get
            {
                return pwmCloseRange2;
            }
        }
        [XmlAttribute("PwmCloseRange3")]
        public double PwmCloseRange3
        {
            set
            {
                pwmCloseRange3 = value;
            }
            get
            {
                return pwmCloseRange3;
            }
        }
        [XmlAttribute("PwmOpenRange0")]
        public double PwmOpenRange0
        {
            set
            {
                pwmOpenRange0 = value;
            }
            get
            {
                return pwmOpenRange0;
            }
        }
        [XmlAttribute("PwmOpenRange1")]
        public double PwmOpenRange1
        {
            set
            {
                pwmOpenRange1 = value;
            }
            get
            {
                return pwmOpenRange1;
            }
        }
        [XmlAttribute("PwmOpenRange2")]
        public double PwmOpenRange2
        {
            set
            {
                pwmOpenRange2 = value;
            }
            get
            {
                return pwmOpenRange2;
            }
        }
        /// <summary>
        /// Last attribute of the set. A new value needs a public property with its own XmlAttribute
        /// name, because the serializer reads the properties, not the fields.
        /// </summary>
        [XmlAttribute("PwmOpenRange3")]
        public double PwmOpenRange3
        {
            set
            {
                pwmOpenRange3 = value;
            }
            get
            {
                return pwmOpenRange3;
            }
        }
    }
}
