using System;
using System.Xml.Serialization;

namespace Business.Parameter.Source
{
    /// <summary>
    /// All UserLogic parameters
    /// </summary>
    [Serializable]
    public class UserLogic
    {
        public UserLogic()
        {
            OneTouchLogicConfiguration1 = "ausOneTouchMatrix[0]";
            OneTouchLogicConfiguration2 = "ausOneTouchMatrix[1]";
            OneTouchLogicConfiguration3 = "ausOneTouchMatrix[2]";
            OneTouchLogicConfiguration4 = "ausOneTouchMatrix[3]";
            OneTouchLogicConfiguration5 = "ausOneTouchMatrix[4]";
            OneTouchLogicConfiguration6 = "ausOneTouchMatrix[5]";
            OneTouchLogicConfiguration7 = "ausOneTouchMatrix[6]";
            OneTouchLogicConfiguration8 = "ausOneTouchMatrix[7]";
            UserLogicConfiguration1 = "ausManualMatrix[0]";
            UserLogicConfiguration2 = "ausManualMatrix[1]";
            UserLogicConfiguration3 = "ausManualMatrix[2]";
            UserLogicConfiguration4 = "ausManualMatrix[3]";
            UserLogicConfiguration5 = "ausManualMatrix[4]";
            UserLogicConfiguration6 = "ausManualMatrix[5]";
            UserLogicConfiguration7 = "ausManualMatrix[6]";
            UserLogicConfiguration8 = "ausManualMatrix[7]";
        }

        #region Attributes
        /// <summary>
        /// Gets or sets the one touch logic configuration1.
        /// </summary>
        [XmlAttribute("OneTouchLogicConfiguration1")]
        public string OneTouchLogicConfiguration1 { get; set; }

        /// <summary>
        /// Gets or sets the one touch logic configuration2.
        /// </summary>
        [XmlAttribute("OneTouchLogicConfiguration2")]
        public string OneTouchLogicConfiguration2 { get; set; }

        /// <summary>
        /// Gets or sets the one touch logic configuration3.
        /// </summary>
        [XmlAttribute("OneTouchLogicConfiguration3")]
        public string OneTouchLogicConfiguration3 { get; set; }

        /// <summary>
        /// Gets or sets the one touch logic configuration4.
        /// </summary>
        [XmlAttribute("OneTouchLogicConfiguration4")]
        public string OneTouchLogicConfiguration4 { get; set; }

        /// <summary>
        /// Gets or sets the one touch logic configuration5.
        /// </summary>
        [XmlAttribute("OneTouchLogicConfiguration5")]
        public string OneTouchLogicConfiguration5 { get; set; }

        /// <summary>
        /// Gets or sets the one touch logic configuration6.
        /// </summary>
        [XmlAttribute("OneTouchLogicConfiguration6")]
        public string OneTouchLogicConfiguration6 { get; set; }

        /// <summary>
        /// Gets or sets the one touch logic configuration7.
        /// </summary>
        [XmlAttribute("OneTouchLogicConfiguration7")]
        public string OneTouchLogicConfiguration7 { get; set; }

        /// <summary>
        /// Gets or sets the one touch logic configuration8.
        /// </summary>
        [XmlAttribute("OneTouchLogicConfiguration8")]
        public string OneTouchLogicConfiguration8 { get; set; }

        /// <summary>
        /// Gets or sets the user logic configuration1.
        /// </summary>
        [XmlAttribute("UserLogicConfiguration1")]
        public string UserLogicConfiguration1 { get; set; }

        /// <summary>
        /// Gets or sets the user logic configuration2.
        /// </summary>
        [XmlAttribute("UserLogicConfiguration2")]
        public string UserLogicConfiguration2 { get; set; }

        /// <summary>
        /// Gets or sets the user logic configuration3.
        /// </summary>
        [XmlAttribute("UserLogicConfiguration3")]
        public string UserLogicConfiguration3 { get; set; }

        /// <summary>
        /// Gets or sets the user logic configuration4.
        /// </summary>
        [XmlAttribute("UserLogicConfiguration4")]
        public string UserLogicConfiguration4 { get; set; }

        /// <summary>
        /// Gets or sets the user logic configuration5.
        /// </summary>
        [XmlAttribute("UserLogicConfiguration5")]
        public string UserLogicConfiguration5 { get; set; }

        /// <summary>
        /// Gets or sets the user logic configuration6.
        /// </summary>
        [XmlAttribute("UserLogicConfiguration6")]
        public string UserLogicConfiguration6 { get; set; }

        /// <summary>
        /// Gets or sets the user logic configuration7.
        /// </summary>
        [XmlAttribute("UserLogicConfiguration7")]
        public string UserLogicConfiguration7 { get; set; }

        /// <summary>
        /// Gets or sets the user logic configuration8.
        /// </summary>
        [XmlAttribute("UserLogicConfiguration8")]
        public string UserLogicConfiguration8 { get; set; }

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
                        case "OneTouchLogicConfiguration1":
                            this.OneTouchLogicConfiguration1 = value;
                            break;
                        case "OneTouchLogicConfiguration2":
                            this.OneTouchLogicConfiguration2 = value;
                            break;
                        case "OneTouchLogicConfiguration3":
                            this.OneTouchLogicConfiguration3 = value;
                            break;
                        case "OneTouchLogicConfiguration4":
                            this.OneTouchLogicConfiguration4 = value;
                            break;
                        case "OneTouchLogicConfiguration5":
                            this.OneTouchLogicConfiguration5 = value;
                            break;
                        case "OneTouchLogicConfiguration6":
                            this.OneTouchLogicConfiguration6 = value;
                            break;
                        case "OneTouchLogicConfiguration7":
                            this.OneTouchLogicConfiguration7 = value;
                            break;
                        case "OneTouchLogicConfiguration8":
                            this.OneTouchLogicConfiguration8 = value;
                            break;
                        case "UserLogicConfiguration1":
                            this.UserLogicConfiguration1 = value;
                            break;
                        case "UserLogicConfiguration2":
                            this.UserLogicConfiguration2 = value;
                            break;
                        case "UserLogicConfiguration3":
                            this.UserLogicConfiguration3 = value;
                            break;
                        case "UserLogicConfiguration4":
                            this.UserLogicConfiguration4 = value;
                            break;
                        case "UserLogicConfiguration5":
                            this.UserLogicConfiguration5 = value;
                            break;
                        case "UserLogicConfiguration6":
                            this.UserLogicConfiguration6 = value;
                            break;
                        case "UserLogicConfiguration7":
                            this.UserLogicConfiguration7 = value;
                            break;
                        case "UserLogicConfiguration8":
                            this.UserLogicConfiguration8 = value;
                            break;
                    }
                }
            }
        }
        #endregion
    }
}
