/*
 * Holds the settings for the PWM open and close controls, the start, stop, target and ramp-step
 * levels, and the open and close ranges, all as strings. Each setting defaults to a firmware
 * variable name with an array index and is serialized as an XML attribute. Settings can be written
 * directly or by name: SetName stores a key in a private field, and SetValueToName then switches
 * on that key to pick the property. The attribute name, the switch key and the property name are
 * always the same spelling.
 */
namespace Business.Parameter.Source
{
    using System;
    using System.Xml.Serialization;

        [Serializable]
        public class PWMRanges
        {
            /// <summary>
            /// Holds the key last passed to SetName. As a private field it never reaches XML, so
            /// after construction or loading it is empty, and SetValueToName writes nothing until
            /// SetName has been called.
            /// </summary>
            private string name = string.Empty;

            /// <summary>
            /// Every property gets a default here. XmlSerializer calls this constructor and then
            /// overwrites only the attributes present in the file, so a file without PwmOpenRange3
            /// still yields "ausPwmOpenRanges[3]".
            /// </summary>
            public PWMRanges()
            {
                // The close controls have five entries, and each property's suffix 0 to 4 equals
                // the array index in its default.
                this.PwmCloseControl0 = "aucPwmCloseControl[0]";
                this.PwmCloseControl1 = "aucPwmCloseControl[1]";
                this.PwmCloseControl2 = "aucPwmCloseControl[2]";
                this.PwmCloseControl3 = "aucPwmCloseControl[3]";
                this.PwmCloseControl4 = "aucPwmCloseControl[4]";

                // The open controls mirror the close controls with five entries, indices 0 to 4.
                this.PwmOpenControl0 = "aucPwmOpenControl[0]";
                this.PwmOpenControl1 = "aucPwmOpenControl[1]";
                this.PwmOpenControl2 = "aucPwmOpenControl[2]";
                this.PwmOpenControl3 = "aucPwmOpenControl[3]";
                this.PwmOpenControl4 = "aucPwmOpenControl[4]";

                // The start, stop, target and slope levels have three entries each, indices 0 to
                // 2. Property names do not always match the variable names: PwmStartLevel defaults
                // into aucPwmStartVoltages and PwmSlopeLevel into aucPwmRampStepWidths.
                this.PwmStartLevel0 = "aucPwmStartVoltages[0]";
                this.PwmStartLevel1 = "aucPwmStartVoltages[1]";
                this.PwmStartLevel2 = "aucPwmStartVoltages[2]";

                this.PwmStopLevel0 = "aucPwmStopVoltages[0]";
                this.PwmStopLevel1 = "aucPwmStopVoltages[1]";
                this.PwmStopLevel2 = "aucPwmStopVoltages[2]";

                this.PwmTargetLevel0 = "aucPwmTargetVoltages[0]";
                this.PwmTargetLevel1 = "aucPwmTargetVoltages[1]";
                this.PwmTargetLevel2 = "aucPwmTargetVoltages[2]";

                this.PwmSlopeLevel0 = "aucPwmRampStepWidths[0]";
                this.PwmSlopeLevel1 = "aucPwmRampStepWidths[1]";
                this.PwmSlopeLevel2 = "aucPwmRampStepWidths[2]";

                // The close and open ranges have four entries each, indices 0 to 3, in an array
                // family separate from the byte-sized control and level arrays named above.
                this.PwmCloseRange0 = "ausPwmCloseRanges[0]";
                this.PwmCloseRange1 = "ausPwmCloseRanges[1]";
                this.PwmCloseRange2 = "ausPwmCloseRanges[2]";
                this.PwmCloseRange3 = "ausPwmCloseRanges[3]";

                this.PwmOpenRange0 = "ausPwmOpenRanges[0]";
                this.PwmOpenRange1 = "ausPwmOpenRanges[1]";
                this.PwmOpenRange2 = "ausPwmOpenRanges[2]";
                this.PwmOpenRange3 = "ausPwmOpenRanges[3]";
            }

            #region XmlAttributes

            /// <summary>
            /// Each attribute is named exactly like its property and like its switch key in
            /// SetValueToName. Renaming any one of the three means renaming the other two, or the
            /// XML round trip or the set-by-name path loses that setting.
            /// </summary>
            [XmlAttribute("PwmStartLevel0")]
            public string PwmStartLevel0 { get; set; }

            [XmlAttribute("PwmStartLevel1")]
            public string PwmStartLevel1 { get; set; }

            [XmlAttribute("PwmStartLevel2")]
            public string PwmStartLevel2 { get; set; }

            [XmlAttribute("PwmStopLevel0")]
            public string PwmStopLevel0 { get; set; }

            [XmlAttribute("PwmStopLevel1")]
            public string PwmStopLevel1 { get; set; }

            [XmlAttribute("PwmStopLevel2")]
            public string PwmStopLevel2 { get; set; }

            [XmlAttribute("PwmTargetLevel0")]
            public string PwmTargetLevel0 { get; set; }

            [XmlAttribute("PwmTargetLevel1")]
            public string PwmTargetLevel1 { get; set; }

            [XmlAttribute("PwmTargetLevel2")]
            public string PwmTargetLevel2 { get; set; }

            [XmlAttribute("PwmSlopeLevel0")]
            public string PwmSlopeLevel0 { get; set; }

            [XmlAttribute("PwmSlopeLevel1")]
            public string PwmSlopeLevel1 { get; set; }

            [XmlAttribute("PwmSlopeLevel2")]
            public string PwmSlopeLevel2 { get; set; }

            /// <summary>
            /// Adding an index to a group needs three matching edits: a default in the constructor,
            /// an attributed property here, and a case in SetValueToName. Without the case, writes
            /// by name to the new entry are silently ignored.
            /// </summary>
            [XmlAttribute("PwmCloseControl0")]
            public string PwmCloseControl0 { get; set; }

            [XmlAttribute("PwmCloseControl1")]
            public string PwmCloseControl1 { get; set; }

            [XmlAttribute("PwmCloseControl2")]
            public string PwmCloseControl2 { get; set; }

            [XmlAttribute("PwmCloseControl3")]
            public string PwmCloseControl3 { get; set; }

            [XmlAttribute("PwmCloseControl4")]
            public string PwmCloseControl4 { get; set; }

            [XmlAttribute("PwmOpenControl0")]
            public string PwmOpenControl0 { get; set; }

            [XmlAttribute("PwmOpenControl1")]
            public string PwmOpenControl1 { get; set; }

            [XmlAttribute("PwmOpenControl2")]
            public string PwmOpenControl2 { get; set; }

            [XmlAttribute("PwmOpenControl3")]
            public string PwmOpenControl3 { get; set; }

            [XmlAttribute("PwmOpenControl4")]
            public string PwmOpenControl4 { get; set; }

            [XmlAttribute("PwmCloseRange0")]
            public string PwmCloseRange0 { get; set; }

            [XmlAttribute("PwmCloseRange1")]
            public string PwmCloseRange1 { get; set; }

            [XmlAttribute("PwmCloseRange2")]
            public string PwmCloseRange2 { get; set; }

            [XmlAttribute("PwmCloseRange3")]
            public string PwmCloseRange3 { get; set; }

            [XmlAttribute("PwmOpenRange0")]
            public string PwmOpenRange0 { get; set; }

            [XmlAttribute("PwmOpenRange1")]
            public string PwmOpenRange1 { get; set; }

            [XmlAttribute("PwmOpenRange2")]
            public string PwmOpenRange2 { get; set; }

            [XmlAttribute("PwmOpenRange3")]
            public string PwmOpenRange3 { get; set; }

            #endregion

            #region Set

            /// <summary>
            /// This property is write-only, and XmlSerializer handles only properties with both a
            /// public getter and setter. So neither this property nor SetValueToName appears in the
            /// XML. It must be set before SetValueToName, because the key it stores picks the
            /// target.
            /// </summary>
            public string SetName
            {
                set { this.name = value; }
            }

            /// <summary>
            /// Routes the value to the property named by the stored key, using exact,
            /// case-sensitive matching. For example, SetName = "PwmCloseRange2" followed by
            /// SetValueToName = "x" makes PwmCloseRange2 "x", while the key "pwmcloserange2"
            /// changes nothing. The key is not cleared afterward, so repeated writes keep hitting
            /// the same property until SetName changes it.
            /// </summary>
            public string SetValueToName
            {
                set
                {
                    // Keys outside the listed cases, including an empty key, fall through with no
                    // assignment and no error.
                    switch (this.name)
                    {
                        case "PwmStartLevel0":
                            this.PwmStartLevel0 = value;
                            break;

                        case "PwmStartLevel1":
                            this.PwmStartLevel1 = value;
                            break;

                        case "PwmStartLevel2":
                            this.PwmStartLevel2 = value;
                            break;

                        case "PwmStopLevel0":
                            this.PwmStopLevel0 = value;
                            break;

                        case "PwmStopLevel1":
                            this.PwmStopLevel1 = value;
                            break;

                        case "PwmStopLevel2":
                            this.PwmStopLevel2 = value;
                            break;

                        case "PwmTargetLevel0":
                            this.PwmTargetLevel0 = value;
                            break;

                        case "PwmTargetLevel1":
                            this.PwmTargetLevel1 = value;
                            break;

                        case "PwmTargetLevel2":
                            this.PwmTargetLevel2 = value;
                            break;

                        case "PwmSlopeLevel0":
                            this.PwmSlopeLevel0 = value;
                            break;

                        case "PwmSlopeLevel1":
                            this.PwmSlopeLevel1 = value;
                            break;

                        case "PwmSlopeLevel2":
                            this.PwmSlopeLevel2 = value;
                            break;

                        case "PwmCloseControl0":
                            this.PwmCloseControl0 = value;
                            break;

                        case "PwmCloseControl1":
                            this.PwmCloseControl1 = value;
                            break;

                        case "PwmCloseControl2":
                            this.PwmCloseControl2 = value;
                            break;

                        case "PwmCloseControl3":
                            this.PwmCloseControl3 = value;
                            break;

                        case "PwmCloseControl4":
                            this.PwmCloseControl4 = value;
                            break;

                        case "PwmOpenControl0":
                            this.PwmOpenControl0 = value;
                            break;

                        case "PwmOpenControl1":
                            this.PwmOpenControl1 = value;
                            break;

                        case "PwmOpenControl2":
                            this.PwmOpenControl2 = value;
                            break;

                        case "PwmOpenControl3":
                            this.PwmOpenControl3 = value;
                            break;

                        case "PwmOpenControl4":
                            this.PwmOpenControl4 = value;
                            break;

                        case "PwmCloseRange0":
                            this.PwmCloseRange0 = value;
                            break;

                        case "PwmCloseRange1":
                            this.PwmCloseRange1 = value;
                            break;

                        case "PwmCloseRange2":
                            this.PwmCloseRange2 = value;
                            break;

                        case "PwmCloseRange3":
                            this.PwmCloseRange3 = value;
                            break;

                        case "PwmOpenRange0":
                            this.PwmOpenRange0 = value;
                            break;

                        case "PwmOpenRange1":
                            this.PwmOpenRange1 = value;
                            break;

                        case "PwmOpenRange2":
                            this.PwmOpenRange2 = value;
                            break;

                        case "PwmOpenRange3":
                            this.PwmOpenRange3 = value;
                            break;
                    }
                }
            }

            #endregion
        }

}
