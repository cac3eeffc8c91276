using System;
using System.Xml.Serialization;

namespace Business.Parameter.Source
{
    /// <summary>
    /// All roof movements parameters
    /// </summary>
    [Serializable]
    public class Roof
    {
        public Roof()
        {
            RoofCableGrandient = string.Empty;
            RoofTotalMechanicalPlay = "ucRoofPlay";
            RoofEndPositionTolerance = "ucPositionTolerance";
            RoofDistanceForTargetPosition = "ucDiveThroughDistance";
            RoofCablePositionCounter = string.Empty;
            RoofCableTravelAtPosition = string.Empty;
            RoofSoftStop0 = "ausTargetPositions[0]";
            RoofSoftStop1 = "ausTargetPositions[1]";
            RoofSoftStop2 = "ausTargetPositions[2]";
            RoofSoftStop3 = "ausTargetPositions[3]";
            RoofUnderflow = string.Empty;
            RoofOverflow = string.Empty;
            RoofHardStopLeft = string.Empty;
            RoofHardStopRight = string.Empty;
            RoofCableTravelStartOfRange = "usNoStopPositionLeft";
            RoofCableTravelEndOfRange = "usNoStopPositionRight";
        }

        #region Attributes

        /// <summary>
        /// Gets or sets the roof cable gradient.
        /// </summary>
        [XmlAttribute("RoofCableGrandient")]
        public string RoofCableGrandient { get; set; }

        /// <summary>
        /// Gets or sets the roof total mechanical play.
        /// </summary>
        [XmlAttribute("RoofTotalMechanicalPlay")]
        public string RoofTotalMechanicalPlay { get; set; }

        /// <summary>
        /// Gets or sets the roof end position tolerance.
        /// </summary>
        [XmlAttribute("RoofEndPositionTolerance")]
        public string RoofEndPositionTolerance { get; set; }

        /// <summary>
        /// Gets or sets the roof distance for target position.
        /// </summary>
        [XmlAttribute("RoofDistanceForTargetPosition")]
        public string RoofDistanceForTargetPosition { get; set; }

        /// <summary>
        /// Gets or sets the roof cable position counter.
        /// </summary>
        [XmlAttribute("RoofCablePositionCounter")]
        public string RoofCablePositionCounter { get; set; }

        /// <summary>
        /// Gets or sets the roof cable travel at position.
        /// </summary>
        [XmlAttribute("RoofCableTravelAtPosition")]
        public string RoofCableTravelAtPosition { get; set; }

        /// <summary>
        /// Gets or sets the roof soft stop0.
        /// </summary>
        [XmlAttribute("RoofSoftStop0")]
        public string RoofSoftStop0 { get; set; }

        /// <summary>
        /// Gets or sets the roof soft stop1.
        /// </summary>
        [XmlAttribute("RoofSoftStop1")]
        public string RoofSoftStop1 { get; set; }

        /// <summary>
        /// Gets or sets the roof soft stop2.
        /// </summary>
        [XmlAttribute("RoofSoftStop2")]
        public string RoofSoftStop2 { get; set; }

        /// <summary>
        /// Gets or sets the roof soft stop3.
        /// </summary>
        [XmlAttribute("RoofSoftStop3")]
        public string RoofSoftStop3 { get; set; }

        /// <summary>
        /// Gets or sets the roof underflow.
        /// </summary>
        [XmlAttribute("RoofUnderflow")]
        public string RoofUnderflow { get; set; }

        /// <summary>
        /// Gets or sets the roof overflow.
        /// </summary>
        [XmlAttribute("RoofOverflow")]
        public string RoofOverflow { get; set; }

        /// <summary>
        /// Gets or sets the roof hard stop left.
        /// </summary>
        [XmlAttribute("RoofHardStopLeft")]
        public string RoofHardStopLeft { get; set; }

        /// <summary>
        /// Gets or sets the roof hard stop right.
        /// </summary>
        [XmlAttribute("RoofHardStopRight")]
        public string RoofHardStopRight { get; set; }

        /// <summary>
        /// Gets or sets the roof cable travel start of range.
        /// </summary>
        [XmlAttribute("RoofCableTravelStartOfRange")]
        public string RoofCableTravelStartOfRange { get; set; }

        /// <summary>
        /// Gets or sets the roof cable travel end of range.
        /// </summary>
        [XmlAttribute("RoofCableTravelEndOfRange")]
        public string RoofCableTravelEndOfRange { get; set; }

        private string name = string.Empty;
        public string SetName
        {
            set
            {
                name = value;
            }
        }
        /// <summary>
        /// Sets the value to name.
        /// </summary>
        public string SetValueToName
        {
            set
            {
                string name = this.name;
                if (name != null)
                {
                    switch (name)
                    {
                        case "RoofCableGrandient":
                            this.RoofCableGrandient = value;
                            break;
                        case "RoofTotalMechanicalPlay":
                            this.RoofTotalMechanicalPlay = value;
                            break;
                        case "RoofEndPositionTolerance":
                            this.RoofEndPositionTolerance = value;
                            break;
                        case "RoofDistanceForTargetPosition":
                            this.RoofDistanceForTargetPosition = value;
                            break;
                        case "RoofCablePositionCounter":
                            this.RoofCablePositionCounter = value;
                            break;
                        case "RoofCableTravelAtPosition":
                            this.RoofCableTravelAtPosition = value;
                            break;
                        case "RoofCableTravelStartOfRange":
                            this.RoofCableTravelStartOfRange = value;
                            break;
                        case "RoofCableTravelEndOfRange":
                            this.RoofCableTravelEndOfRange = value;
                            break;
                    }
                }
            }
        }
        #endregion
    }
}
