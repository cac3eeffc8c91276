using System;
using System.Xml.Serialization;

namespace Business.Parameter.Source
{
    /// <summary>
    /// All config ranges parameters
    /// </summary>
    [Serializable]
    public class ConfigRanges
    {
        public ConfigRanges()
        {
            RangeAPCloseControl0 = "aucApCloseControl[0]";
            RangeAPCloseControl1 = "aucApCloseControl[1]";
            RangeAPCloseControl2 = "aucApCloseControl[2]";
            RangeAPCloseControl3 = "aucApCloseControl[3]";
            RangeAPCloseControl4 = "aucApCloseControl[4]";
            RangeAPCloseControl5 = "aucApCloseControl[5]";
            RangeAPCloseControl6 = "aucApCloseControl[6]";
            RangeAPCloseControl7 = "aucApCloseControl[7]";
            RangeAPCloseControl8 = "aucApCloseControl[8]";
            RangeAPOpenControl0 = "aucApOpenControl[0]";
            RangeAPOpenControl1 = "aucApOpenControl[1]";
            RangeAPOpenControl2 = "aucApOpenControl[2]";
            RangeAPOpenControl3 = "aucApOpenControl[3]";
            RangeAPOpenControl4 = "aucApOpenControl[4]";
            RangeAPOpenControl5 = "aucApOpenControl[5]";
            RangeAPOpenControl6 = "aucApOpenControl[6]";
            RangeAPOpenControl7 = "aucApOpenControl[7]";
            RangeAPOpenControl8 = "aucApOpenControl[8]";
            RangeAPDirectionCloseLimit0 = "ausAntiPinchCloseRanges[0]";
            RangeAPDirectionCloseLimit1 = "ausAntiPinchCloseRanges[1]";
            RangeAPDirectionCloseLimit2 = "ausAntiPinchCloseRanges[2]";
            RangeAPDirectionCloseLimit3 = "ausAntiPinchCloseRanges[3]";
            RangeAPDirectionCloseLimit4 = "ausAntiPinchCloseRanges[4]";
            RangeAPDirectionCloseLimit5 = "ausAntiPinchCloseRanges[5]";
            RangeAPDirectionCloseLimit6 = "ausAntiPinchCloseRanges[6]";
            RangeAPDirectionCloseLimit7 = "ausAntiPinchCloseRanges[7]";
            RangeAPDirectionOpenLimit0 = "ausAntiPinchOpenRanges[0]";
            RangeAPDirectionOpenLimit1 = "ausAntiPinchOpenRanges[1]";
            RangeAPDirectionOpenLimit2 = "ausAntiPinchOpenRanges[2]";
            RangeAPDirectionOpenLimit3 = "ausAntiPinchOpenRanges[3]";
            RangeAPDirectionOpenLimit4 = "ausAntiPinchOpenRanges[4]";
            RangeAPDirectionOpenLimit5 = "ausAntiPinchOpenRanges[5]";
            RangeAPDirectionOpenLimit6 = "ausAntiPinchOpenRanges[6]";
            RangeAPDirectionOpenLimit7 = "ausAntiPinchOpenRanges[7]";
            RangeReverseDistance0 = "aucReverseDistances[0]";
            RangeReverseDistance1 = "aucReverseDistances[1]";
            RangeReversePosition0 = "aucReversePositions[0]";
            RangeReversePosition1 = "aucReversePositions[1]";
        }

        #region Attributes
        /// <summary>
        /// Gets or sets the range ap close control0.
        /// </summary>
        [XmlAttribute("RangeAPCloseControl0")]
        public string RangeAPCloseControl0 { get; set; }

        /// <summary>
        /// Gets or sets the range ap close control1.
        /// </summary>
        [XmlAttribute("RangeAPCloseControl1")]
        public string RangeAPCloseControl1 { get; set; }

        /// <summary>
        /// Gets or sets the range ap close control2.
        /// </summary>
        [XmlAttribute("RangeAPCloseControl2")]
        public string RangeAPCloseControl2 { get; set; }

        /// <summary>
        /// Gets or sets the range ap close control3.
        /// </summary>
        [XmlAttribute("RangeAPCloseControl3")]
        public string RangeAPCloseControl3 { get; set; }

        /// <summary>
        /// Gets or sets the range ap close control4.
        /// </summary>
        [XmlAttribute("RangeAPCloseControl4")]
        public string RangeAPCloseControl4 { get; set; }

        /// <summary>
        /// Gets or sets the range ap close control5.
        /// </summary>
        [XmlAttribute("RangeAPCloseControl5")]
        public string RangeAPCloseControl5 { get; set; }

        /// <summary>
        /// Gets or sets the range ap close control6.
        /// </summary>
        [XmlAttribute("RangeAPCloseControl6")]
        public string RangeAPCloseControl6 { get; set; }

        /// <summary>
        /// Gets or sets the range ap close control7.
        /// </summary>
        [XmlAttribute("RangeAPCloseControl7")]
        public string RangeAPCloseControl7 { get; set; }

        /// <summary>
        /// Gets or sets the range ap close control8.
        /// </summary>
        [XmlAttribute("RangeAPCloseControl8")]
        public string RangeAPCloseControl8 { get; set; }

        /// <summary>
        /// Gets or sets the range ap open control0.
        /// </summary>
        [XmlAttribute("RangeAPOpenControl0")]
        public string RangeAPOpenControl0 { get; set; }

        /// <summary>
        /// Gets or sets the range ap open control1.
        /// </summary>
        [XmlAttribute("RangeAPOpenControl1")]
        public string RangeAPOpenControl1 { get; set; }

        /// <summary>
        /// Gets or sets the range ap open control2.
        /// </summary>
        [XmlAttribute("RangeAPOpenControl2")]
        public string RangeAPOpenControl2 { get; set; }

        /// <summary>
        /// Gets or sets the range ap open control3.
        /// </summary>
        [XmlAttribute("RangeAPOpenControl3")]
        public string RangeAPOpenControl3 { get; set; }

        /// <summary>
        /// Gets or sets the range ap open control4.
        /// </summary>
        [XmlAttribute("RangeAPOpenControl4")]
        public string RangeAPOpenControl4 { get; set; }

        /// <summary>
        /// Gets or sets the range ap open control5.
        /// </summary>
        [XmlAttribute("RangeAPOpenControl5")]
        public string RangeAPOpenControl5 { get; set; }

        /// <summary>
        /// Gets or sets the range ap open control6.
        /// </summary>
        [XmlAttribute("RangeAPOpenControl6")]
        public string RangeAPOpenControl6 { get; set; }

        /// <summary>
        /// Gets or sets the range ap open control7.
        /// </summary>
        [XmlAttribute("RangeAPOpenControl7")]
        public string RangeAPOpenControl7 { get; set; }

        /// <summary>
        /// Gets or sets the range ap open control8.
        /// </summary>
        [XmlAttribute("RangeAPOpenControl8")]
        public string RangeAPOpenControl8 { get; set; }

        /// <summary>
        /// Gets or sets the range ap direction open limit0.
        /// </summary>
        [XmlAttribute("RangeAPDirectionOpenLimit0")]
        public string RangeAPDirectionOpenLimit0 { get; set; }

        /// <summary>
        /// Gets or sets the range ap direction open limit1.
        /// </summary>
        [XmlAttribute("RangeAPDirectionOpenLimit1")]
        public string RangeAPDirectionOpenLimit1 { get; set; }

        /// <summary>
        /// Gets or sets the range ap direction open limit2.
        /// </summary>
        [XmlAttribute("RangeAPDirectionOpenLimit2")]
        public string RangeAPDirectionOpenLimit2 { get; set; }

        /// <summary>
        /// Gets or sets the range ap direction open limit3.
        /// </summary>
        [XmlAttribute("RangeAPDirectionOpenLimit3")]
        public string RangeAPDirectionOpenLimit3 { get; set; }

        /// <summary>
        /// Gets or sets the range ap direction open limit4.
        /// </summary>
        [XmlAttribute("RangeAPDirectionOpenLimit4")]
        public string RangeAPDirectionOpenLimit4 { get; set; }

        /// <summary>
        /// Gets or sets the range ap direction open limit5.
        /// </summary>
        [XmlAttribute("RangeAPDirectionOpenLimit5")]
        public string RangeAPDirectionOpenLimit5 { get; set; }

        /// <summary>
        /// Gets or sets the range ap direction open limit6.
        /// </summary>
        [XmlAttribute("RangeAPDirectionOpenLimit6")]
        public string RangeAPDirectionOpenLimit6 { get; set; }

        /// <summary>
        /// Gets or sets the range ap direction open limit7.
        /// </summary>
        [XmlAttribute("RangeAPDirectionOpenLimit7")]
        public string RangeAPDirectionOpenLimit7 { get; set; }

        /// <summary>
        /// Gets or sets the range ap direction close limit0.
        /// </summary>
        [XmlAttribute("RangeAPDirectionCloseLimit0")]
        public string RangeAPDirectionCloseLimit0 { get; set; }

        /// <summary>
        /// Gets or sets the range ap direction close limit1.
        /// </summary>
        [XmlAttribute("RangeAPDirectionCloseLimit1")]
        public string RangeAPDirectionCloseLimit1 { get; set; }

        /// <summary>
        /// Gets or sets the range ap direction close limit2.
        /// </summary>
        [XmlAttribute("RangeAPDirectionCloseLimit2")]
        public string RangeAPDirectionCloseLimit2 { get; set; }

        /// <summary>
        /// Gets or sets the range ap direction close limit3.
        /// </summary>
        [XmlAttribute("RangeAPDirectionCloseLimit3")]
        public string RangeAPDirectionCloseLimit3 { get; set; }

        /// <summary>
        /// Gets or sets the range ap direction close limit4.
        /// </summary>
        [XmlAttribute("RangeAPDirectionCloseLimit4")]
        public string RangeAPDirectionCloseLimit4 { get; set; }

        /// <summary>
        /// Gets or sets the range ap direction close limit5.
        /// </summary>
        [XmlAttribute("RangeAPDirectionCloseLimit5")]
        public string RangeAPDirectionCloseLimit5 { get; set; }

        /// <summary>
        /// Gets or sets the range ap direction close limit6.
        /// </summary>
        [XmlAttribute("RangeAPDirectionCloseLimit6")]
        public string RangeAPDirectionCloseLimit6 { get; set; }

        /// <summary>
        /// Gets or sets the range ap direction close limit7.
        /// </summary>
        [XmlAttribute("RangeAPDirectionCloseLimit7")]
        public string RangeAPDirectionCloseLimit7 { get; set; }

        /// <summary>
        /// Gets or sets the range reverse position0.
        /// </summary>
        [XmlAttribute("RangeReversePosition0")]
        public string RangeReversePosition0 { get; set; }

        /// <summary>
        /// Gets or sets the range reverse position1.
        /// </summary>
        [XmlAttribute("RangeReversePosition1")]
        public string RangeReversePosition1 { get; set; }

        /// <summary>
        /// Gets or sets the range reverse distance0.
        /// </summary>
        [XmlAttribute("RangeReverseDistance0")]
        public string RangeReverseDistance0 { get; set; }

        /// <summary>
        /// Gets or sets the range reverse distance1.
        /// </summary>
        [XmlAttribute("RangeReverseDistance1")]
        public string RangeReverseDistance1 { get; set; }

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
                        case "RangeAPCloseControl0":
                            this.RangeAPCloseControl0 = value;
                            break;
                        case "RangeAPCloseControl1":
                            this.RangeAPCloseControl1 = value;
                            break;
                        case "RangeAPCloseControl2":
                            this.RangeAPCloseControl2 = value;
                            break;
                        case "RangeAPCloseControl3":
                            this.RangeAPCloseControl3 = value;
                            break;
                        case "RangeAPCloseControl4":
                            this.RangeAPCloseControl4 = value;
                            break;
                        case "RangeAPCloseControl5":
                            this.RangeAPCloseControl5 = value;
                            break;
                        case "RangeAPCloseControl6":
                            this.RangeAPCloseControl6 = value;
                            break;
                        case "RangeAPCloseControl7":
                            this.RangeAPCloseControl7 = value;
                            break;
                        case "RangeAPCloseControl8":
                            this.RangeAPCloseControl8 = value;
                            break;
                        case "RangeAPOpenControl0":
                            this.RangeAPOpenControl0 = value;
                            break;
                        case "RangeAPOpenControl1":
                            this.RangeAPOpenControl1 = value;
                            break;
                        case "RangeAPOpenControl2":
                            this.RangeAPOpenControl2 = value;
                            break;
                        case "RangeAPOpenControl3":
                            this.RangeAPOpenControl3 = value;
                            break;
                        case "RangeAPOpenControl4":
                            this.RangeAPOpenControl4 = value;
                            break;
                        case "RangeAPOpenControl5":
                            this.RangeAPOpenControl5 = value;
                            break;
                        case "RangeAPOpenControl6":
                            this.RangeAPOpenControl6 = value;
                            break;
                        case "RangeAPOpenControl7":
                            this.RangeAPOpenControl7 = value;
                            break;
                        case "RangeAPOpenControl8":
                            this.RangeAPOpenControl8 = value;
                            break;
                        case "RangeAPDirectionOpenLimit0":
                            this.RangeAPDirectionOpenLimit0 = value;
                            break;
                        case "RangeAPDirectionOpenLimit1":
                            this.RangeAPDirectionOpenLimit1 = value;
                            break;
                        case "RangeAPDirectionOpenLimit2":
                            this.RangeAPDirectionOpenLimit2 = value;
                            break;
                        case "RangeAPDirectionOpenLimit3":
                            this.RangeAPDirectionOpenLimit3 = value;
                            break;
                        case "RangeAPDirectionOpenLimit4":
                            this.RangeAPDirectionOpenLimit4 = value;
                            break;
                        case "RangeAPDirectionOpenLimit5":
                            this.RangeAPDirectionOpenLimit5 = value;
                            break;
                        case "RangeAPDirectionOpenLimit6":
                            this.RangeAPDirectionOpenLimit6 = value;
                            break;
                        case "RangeAPDirectionOpenLimit7":
                            this.RangeAPDirectionOpenLimit7 = value;
                            break;
                        case "RangeAPDirectionCloseLimit0":
                            this.RangeAPDirectionCloseLimit0 = value;
                            break;
                        case "RangeAPDirectionCloseLimit1":
                            this.RangeAPDirectionCloseLimit1 = value;
                            break;
                        case "RangeAPDirectionCloseLimit2":
                            this.RangeAPDirectionCloseLimit2 = value;
                            break;
                        case "RangeAPDirectionCloseLimit3":
                            this.RangeAPDirectionCloseLimit3 = value;
                            break;
                        case "RangeAPDirectionCloseLimit4":
                            this.RangeAPDirectionCloseLimit4 = value;
                            break;
                        case "RangeAPDirectionCloseLimit5":
                            this.RangeAPDirectionCloseLimit5 = value;
                            break;
                        case "RangeAPDirectionCloseLimit6":
                            this.RangeAPDirectionCloseLimit6 = value;
                            break;
                        case "RangeAPDirectionCloseLimit7":
                            this.RangeAPDirectionCloseLimit7 = value;
                            break;
                        case "RangeReversePosition0":
                            this.RangeReversePosition0 = value;
                            break;
                        case "RangeReversePosition1":
                            this.RangeReversePosition1 = value;
                            break;
                        case "RangeReverseDistance0":
                            this.RangeReverseDistance0 = value;
                            break;
                        case "RangeReverseDistance1":
                            this.RangeReverseDistance1 = value;
                            break;
                    }
                }
            }
        }
        #endregion
    }
}
