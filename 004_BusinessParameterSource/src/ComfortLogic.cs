/*
 * Holds three comfort-logic settings as strings, each defaulting to a firmware variable name, and
 * serializes them as attributes of one XML element. A caller can also set a field by name in two
 * steps: SetName stores the key, then SetValueToName writes the value to the property with that
 * exact name.
 */
namespace Business.Parameter.Source
{
    using System;
    using System.Xml.Serialization;

        [Serializable]
        public class ComfortLogic
        {
            private string name = string.Empty;

            public ComfortLogic()
            {
                // The first two default to consecutive indices of one firmware array, and the
                // third starts empty. XmlSerializer runs this constructor before reading, so any
                // attribute missing from a file keeps its default here.
                ComfortLogicConfiguration1 = "ausComfortMatrix[0]";
                ComfortLogicConfiguration2 = "ausComfortMatrix[1]";
                ComfortLogicConfiguration3 = string.Empty;
            }

            #region XmlAttributes

            [XmlAttribute("ComfortLogicConfiguration1")]
            public string ComfortLogicConfiguration1 { get; set; }

            [XmlAttribute("ComfortLogicConfiguration2")]
            public string ComfortLogicConfiguration2 { get; set; }

            [XmlAttribute("ComfortLogicConfiguration3")]
            public string ComfortLogicConfiguration3 { get; set; }

            #endregion

            #region Set

             public string SetName
            {
                set { this.name = value; }
            }

            public string SetValueToName
            {
                set
                {
                    // A key that matches no case, or a key that was never set, falls through the
                    // switch, so the value is dropped without an error.
                    switch (this.name)
                    {
                        case "ComfortLogicConfiguration1":
                            this.ComfortLogicConfiguration1 = value;
                            break;

                        case "ComfortLogicConfiguration2":
                            this.ComfortLogicConfiguration2 = value;
                            break;

                        case "ComfortLogicConfiguration3":
                            this.ComfortLogicConfiguration3 = value;
                            break;
                    }
                }
            }

            #endregion
        }

}
