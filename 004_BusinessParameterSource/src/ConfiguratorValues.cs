/*
 * Holds the full configurator data set as one XML-serializable object tree and can fill parts of
 * it with built-in defaults. The parameterless constructor creates an empty instance of every
 * section so that no property starts out null. The bool constructor chains to it and then adds the
 * default switch, roof and range tables. CreateSwitchDefaults appends to the Switches list, while
 * CreateRoofDefaults and CreateRangeDefaults each replace one list on the RoofValues section. The
 * default methods write into objects created by the constructor, so Switches and RoofValues must
 * be non-null when they run.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Business.Parameter.Source
{
    /// <summary>
    /// Root object of the configuration, where each public property becomes one child element under
    /// XmlSerializer. XmlSerializer needs the public parameterless constructor below to rebuild an
    /// instance. [Serializable] covers runtime serialization, which works on the fields instead.
    /// </summary>
    [Serializable]
    public class ConfiguratorValues
    {
        /// <summary>
        /// Backing fields for the properties below. XmlSerializer processes only public members, so
        /// these never reach the XML on their own, and XmlIgnore only makes that explicit.
        /// </summary>
        [XmlIgnore]
        private BasicsValues basics;
        /// <summary>
        /// After CreateSwitchDefaults on a fresh instance, this holds five entries, each with seven
        /// configuration slots.
        /// </summary>
        [XmlIgnore]
        private List<SwitchValues> switches;
        [XmlIgnore]
        private ConfigIndex configIndex;
        [XmlIgnore]
        private VoltageValues voltages;
        [XmlIgnore]
        private DriveValues drives;
        [XmlIgnore]
        private InputSignalValues inputSignalValues;
        [XmlIgnore]
        private ComfortLogicValues comfortLogicValues;
        [XmlIgnore]
        private UserLogicValues userLogicValues;
        /// <summary>
        /// Carries both the roof-type table and the range table, which CreateRoofDefaults and
        /// CreateRangeDefaults fill.
        /// </summary>
        [XmlIgnore]
        private RoofValues roofValues;
        [XmlIgnore]
        private InitAndTeachValues initAndTeachValues;
        [XmlIgnore]
        private PWMRangeValues pwmRangeValues;


        /// <summary>
        /// Each section is written as a child element named after its property. The setters store
        /// whatever reference they get, including null, with no checks.
        /// </summary>
        [XmlElement]
        public BasicsValues Basics
        {
            get { return basics; }
            set { basics = value; }
        }
        /// <summary>
        /// Serialized as a Switches wrapper element with one child per list entry. Setting this to
        /// null makes a later CreateSwitchDefaults call throw a NullReferenceException at the first
        /// Add.
        /// </summary>
        [XmlArray]
        public List<SwitchValues> Switches
        {
            get { return switches; }
            set { switches = value; }
        }
        [XmlElement]
        public ConfigIndex ConfigIndex
        {
            get { return configIndex; }
            set { configIndex = value; }
        }
        [XmlElement]
        public VoltageValues Voltages
        {
            get { return voltages; }
            set { voltages = value; }
        }
        [XmlElement]
        public DriveValues Drives
        {
            get { return drives; }
            set { drives = value; }
        }
        [XmlElement]
        public InputSignalValues InputSignalValues
        {
            get { return inputSignalValues; }
            set { inputSignalValues = value; }
        }
        [XmlElement]
        public ComfortLogicValues ComfortLogicValues
        {
            get { return comfortLogicValues; }
            set { comfortLogicValues = value; }
        }
        [XmlElement]
        public UserLogicValues UserLogicValues
        {
            get { return userLogicValues; }
            set { userLogicValues = value; }
        }
        /// <summary>
        /// CreateRoofDefaults and CreateRangeDefaults dereference this section directly, so setting
        /// it to null makes both calls throw.
        /// </summary>
        [XmlElement]
        public RoofValues RoofValues
        {
            get { return roofValues; }
            set { roofValues = value; }
        }
        [XmlElement]
        public InitAndTeachValues InitAndTeachValues
        {
            get { return initAndTeachValues; }
            set { initAndTeachValues = value; }
        }
        /// <summary>
        /// The XML element takes its name PwmRangeValues from this property, not from the
        /// PWMRangeValues type.
        /// </summary>
        [XmlElement]
        public PWMRangeValues PwmRangeValues
        {
            get { return pwmRangeValues; }
            set { pwmRangeValues = value; }
        }

        /// <summary>
        /// Builds a populated instance. this() first creates every section, and only then are the
        /// switch, roof and range defaults added, in that order.
        /// </summary>
        public ConfiguratorValues(bool defaultValues) : this()
        {
            // switches is still the empty list created by this(), so the five defaults land at
            // indices 0 to 4.
            CreateSwitchDefaults();
            CreateRoofDefaults();
            CreateRangeDefaults();
        }

        /// <summary>
        /// Appends five switch definitions, then gives each of them seven default
        /// SwitchConfigValues entries. It appends rather than replacing the list. On a second call
        /// the list grows to ten, but the loop again reaches indices 0 to 4 only, so those gain
        /// seven more slots (fourteen each) while entries 5 to 9 keep empty configuration lists.
        /// </summary>
        public void CreateSwitchDefaults()
        {
            // Each switch names four codes, and positions with no function carry placeholder
            // strings rather than empty ones. SwitchConfiguration starts as an empty list so the
            // loop below can add to it.
            switches.Add(new SwitchValues()
                                {
                                    SwitchName = "2-Button switch, Time discrimination",
                                    SwitchPicture = "./Images/2-Button-Switch-TD.png",
                                    SwitchCode0 = "Open",
                                    SwitchCode1 = "Close",
                                    SwitchCode2 = "Unused1",
                                    SwitchCode3 = "Unused2",
                                    SwitchConfiguration = new List<SwitchConfigValues>()
                                });
            switches.Add(new SwitchValues()
                                {
                                    SwitchName = "3-Button switch, Time discrimination",
                                    SwitchPicture = "./Images/3-Button-Switch-TD.png",
                                    SwitchCode0 = "Open",
                                    SwitchCode1 = "Close",
                                    SwitchCode2 = "Tilt",
                                    SwitchCode3 = "Unused",
                                    SwitchConfiguration = new List<SwitchConfigValues>()
                                });
            // Same four codes as the first entry; only the name and picture differ.
            switches.Add(new SwitchValues()
                                {
                                    SwitchName = "2-Button switch, double detent",
                                    SwitchPicture = "./Images/2-Button-Switch-DD.png",
                                    SwitchCode0 = "Open",
                                    SwitchCode1 = "Close",
                                    SwitchCode2 = "Unused1",
                                    SwitchCode3 = "Unused2",
                                    SwitchConfiguration = new List<SwitchConfigValues>()
                                });
            // Shares its codes with the 3-button time-discrimination entry; only the name and
            // picture differ.
            switches.Add(new SwitchValues()
                                {
                                    SwitchName = "3-Button switch, BMW",
                                    SwitchPicture = "./Images/3-Button-Switch-BMW.png",
                                    SwitchCode0 = "Open",
                                    SwitchCode1 = "Close",
                                    SwitchCode2 = "Tilt",
                                    SwitchCode3 = "Unused",
                                    SwitchConfiguration = new List<SwitchConfigValues>()
                                });
            // The user-specific entry has an empty picture path, unlike the four predefined
            // entries, which point to relative image paths.
            switches.Add(new SwitchValues()
                                {
                                    SwitchName = "User specific switch",
                                    SwitchPicture = "",
                                    SwitchCode0 = "Open",
                                    SwitchCode1 = "Close",
                                    SwitchCode2 = "Unused1",
                                    SwitchCode3 = "Unused2",
                                    SwitchConfiguration = new List<SwitchConfigValues>()
                                });
            // The bound 5 matches the five entries added just above. switches[i] relies on those
            // being the first five in the list.
            for (int i = 0; i < 5; i++)
            {
                // Seven slots per switch, each a freshly constructed SwitchConfigValues carrying
                // that type's own defaults, so no two switches share a slot object.
                switches[i].SwitchConfiguration.Add(new SwitchConfigValues());
                switches[i].SwitchConfiguration.Add(new SwitchConfigValues());
                switches[i].SwitchConfiguration.Add(new SwitchConfigValues());
                switches[i].SwitchConfiguration.Add(new SwitchConfigValues());
                switches[i].SwitchConfiguration.Add(new SwitchConfigValues());
                switches[i].SwitchConfiguration.Add(new SwitchConfigValues());
                switches[i].SwitchConfiguration.Add(new SwitchConfigValues());
            }
        }
        /// <summary>
        /// Replaces the roof-type list with six fresh entries, so calling it again resets the table
        /// instead of duplicating it. Each entry names a left hard stop, soft stops 0 to 3 and a
        /// right hard stop, plus a name and a picture path. RoofNormalizationPosition is 0 in every
        /// entry.
        /// </summary>
        public void CreateRoofDefaults()
        {
            // Assigning a new list first discards any roof table already present, for example one
            // loaded from XML, before the defaults are added.
            roofValues.RoofConfiguration = new List<RoofConfigValues>();
            // The only entry whose left hard stop and soft stop 0 are tilt positions. The other
            // five all start from a Closed hard stop and a Closed soft stop 0.
            roofValues.RoofConfiguration.Add(new RoofConfigValues()
                                                    {
                                                        RoofHardStopLeft = "Hard Stop Tilt Up",
                                                        RoofSoftStop0 = "Tilt Up",
                                                        RoofSoftStop1 = "Closed",
                                                        RoofSoftStop2 = "Slide Comfort",
                                                        RoofSoftStop3 = "Slide Open",
                                                        RoofHardStopRight = "Hard Stop Slide Open",
                                                        RoofName = "Sliding/Tilt-up roof",
                                                        RoofPicture = "./Images/Sliding-Tilt-up-Roof.png",
                                                        RoofNormalizationPosition = 0
                                                    });
            // This entry and the next two share the Closed/Vent stop layout and differ only in
            // name and picture.
            roofValues.RoofConfiguration.Add(new RoofConfigValues()
                                                    {
                                                        RoofHardStopLeft = "Hard Stop Closed",
                                                        RoofSoftStop0 = "Closed",
                                                        RoofSoftStop1 = "Vent",
                                                        RoofSoftStop2 = "Slide Comfort",
                                                        RoofSoftStop3 = "Slide Open",
                                                        RoofHardStopRight = "Hard Stop Slide Open",
                                                        RoofName = "Sliding roof",
                                                        RoofPicture = "./Images/Sliding-Roof.png",
                                                        RoofNormalizationPosition = 0
                                                    });
            roofValues.RoofConfiguration.Add(new RoofConfigValues()
                                                    {
                                                        RoofHardStopLeft = "Hard Stop Closed",
                                                        RoofSoftStop0 = "Closed",
                                                        RoofSoftStop1 = "Vent",
                                                        RoofSoftStop2 = "Slide Comfort",
                                                        RoofSoftStop3 = "Slide Open",
                                                        RoofHardStopRight = "Hard Stop Slide Open",
                                                        RoofName = "Folding roof",
                                                        RoofPicture = "./Images/Folding-Roof.png",
                                                        RoofNormalizationPosition = 0
                                                    });
            roofValues.RoofConfiguration.Add(new RoofConfigValues()
                                                    {
                                                        RoofHardStopLeft = "Hard Stop Closed",
                                                        RoofSoftStop0 = "Closed",
                                                        RoofSoftStop1 = "Vent",
                                                        RoofSoftStop2 = "Slide Comfort",
                                                        RoofSoftStop3 = "Slide Open",
                                                        RoofHardStopRight = "Hard Stop Slide Open",
                                                        RoofName = "Laminar roof",
                                                        RoofPicture = "./Images/Laminar-Roof.png",
                                                        RoofNormalizationPosition = 0
                                                    });
            // Uses Tilt Up rather than Vent as soft stop 1, as does the user-specific entry below.
            roofValues.RoofConfiguration.Add(new RoofConfigValues()
                                                    {
                                                        RoofHardStopLeft = "Hard Stop Closed",
                                                        RoofSoftStop0 = "Closed",
                                                        RoofSoftStop1 = "Tilt Up",
                                                        RoofSoftStop2 = "Slide Comfort",
                                                        RoofSoftStop3 = "Slide Open",
                                                        RoofHardStopRight = "Hard Stop Slide Open",
                                                        RoofName = "Spoiler roof",
                                                        RoofPicture = "./Images/Spoiler-Roof.png",
                                                        RoofNormalizationPosition = 0
                                                    });
            // Same stops as the spoiler entry above; only the name and the empty picture path
            // differ.
            roofValues.RoofConfiguration.Add(new RoofConfigValues()
                                                    {
                                                        RoofHardStopLeft = "Hard Stop Closed",
                                                        RoofSoftStop0 = "Closed",
                                                        RoofSoftStop1 = "Tilt Up",
                                                        RoofSoftStop2 = "Slide Comfort",
                                                        RoofSoftStop3 = "Slide Open",
                                                        RoofHardStopRight = "Hard Stop Slide Open",
                                                        RoofName = "User specific roof",
                                                        RoofPicture = "",
                                                        RoofNormalizationPosition = 0
                                                    });
        }
        /// <summary>
        /// Replaces the range list on RoofValues with six fresh entries, so repeated calls reset it
        /// rather than grow it. For reverse positions and distances, each entry pairs a display
        /// string with a number; for example, "Reverse 20mm" goes with 20 and "Stop" with 0. Each
        /// entry also sets three open and three close limits plus four open and four close control
        /// labels. In every entry shown, the three open limits and the three close limits each rise
        /// from index 0 to 2, such as -69, -15, 0 and 0, 20, 270 in the first.
        /// </summary>
        public void CreateRangeDefaults()
        {
            roofValues.RangeConfiguration = new List<RangeValues>();
            // The only entry with negative values: reverse position 0 is -79, and open limits 0
            // and 1 are -69 and -15.
            roofValues.RangeConfiguration.Add(new RangeValues()
                                        {
                                            RangeReversePosition0Str = "Reverse to tilt up",
                                            RangeReversePosition0 = -79,
                                            RangeReversePosition1Str = "Reverse to slide open",
                                            RangeReversePosition1 = 370,
                                            RangeReverseDistance0Str = "Reverse 20mm",
                                            RangeReverseDistance0 = 20,
                                            RangeReverseDistance1Str = "Stop",
                                            RangeReverseDistance1 = 0,
                                            RangeAPDirectionOpenLimit0 = -69,
                                            RangeAPDirectionOpenLimit1 = -15,
                                            RangeAPDirectionOpenLimit2 = 0,
                                            RangeAPDirectionCloseLimit0 = 0,
                                            RangeAPDirectionCloseLimit1 = 20,
                                            RangeAPDirectionCloseLimit2 = 270,
                                            RangeAPOpenControl0Str = "SD tilt down",
                                            RangeAPOpenControl1Str = "AP tilt down",
                                            RangeAPOpenControl2Str = "SD tilt down",
                                            RangeAPOpenControl3Str = "SD slide open",
                                            RangeAPCloseControl0Str = "SD tilt up",
                                            RangeAPCloseControl1Str = "SD slide close",
                                            RangeAPCloseControl2Str = "AP slide close",
                                            RangeAPCloseControl3Str = "SD slide close"
                                        });
            // Slots labelled unused still carry numeric values, for example reverse position 1 =
            // 600 here.
            roofValues.RangeConfiguration.Add(new RangeValues()
                                        {
                                            RangeReversePosition0Str = "Reverse to tilt up",
                                            RangeReversePosition0 = 355,
                                            RangeReversePosition1Str = "unused",
                                            RangeReversePosition1 = 600,
                                            RangeReverseDistance0Str = "Reverse 20mm",
                                            RangeReverseDistance0 = 20,
                                            RangeReverseDistance1Str = "Stop",
                                            RangeReverseDistance1 = 0,
                                            RangeAPDirectionOpenLimit0 = 700,
                                            RangeAPDirectionOpenLimit1 = 701,
                                            RangeAPDirectionOpenLimit2 = 702,
                                            RangeAPDirectionCloseLimit0 = 5,
                                            RangeAPDirectionCloseLimit1 = 255,
                                            RangeAPDirectionCloseLimit2 = 700,
                                            RangeAPOpenControl0Str = "SD slide open",
                                            RangeAPOpenControl1Str = "unused",
                                            RangeAPOpenControl2Str = "unused",
                                            RangeAPOpenControl3Str = "unused",
                                            RangeAPCloseControl0Str = "SD slide close",
                                            RangeAPCloseControl1Str = "AP slide close",
                                            RangeAPCloseControl2Str = "SD slide close",
                                            RangeAPCloseControl3Str = "unused"
                                        });
            // The close limits 700, 701, 702 repeat the open limits exactly, and only control slot
            // 0 in each direction has a label other than unused.
            roofValues.RangeConfiguration.Add(new RangeValues()
                                        {
                                            RangeReversePosition0Str = "Reverse to tilt up",
                                            RangeReversePosition0 = 600,
                                            RangeReversePosition1Str = "unused",
                                            RangeReversePosition1 = 600,
                                            RangeReverseDistance0Str = "Reverse 100mm",
                                            RangeReverseDistance0 = 100,
                                            RangeReverseDistance1Str = "Stop",
                                            RangeReverseDistance1 = 0,
                                            RangeAPDirectionOpenLimit0 = 700,
                                            RangeAPDirectionOpenLimit1 = 701,
                                            RangeAPDirectionOpenLimit2 = 702,
                                            RangeAPDirectionCloseLimit0 = 700,
                                            RangeAPDirectionCloseLimit1 = 701,
                                            RangeAPDirectionCloseLimit2 = 702,
                                            RangeAPOpenControl0Str = "SD slide open",
                                            RangeAPOpenControl1Str = "unused",
                                            RangeAPOpenControl2Str = "unused",
                                            RangeAPOpenControl3Str = "unused",
                                            RangeAPCloseControl0Str = "SD slide close",
                                            RangeAPCloseControl1Str = "unused",
                                            RangeAPCloseControl2Str = "unused",
                                            RangeAPCloseControl3Str = "unused"
                                        });
            // The only entry where reverse position 0 (60) equals close limit 0 and is labelled as
            // a vent position.
            roofValues.RangeConfiguration.Add(new RangeValues()
                                        {
                                            RangeReversePosition0Str = "Reverse to vent",
                                            RangeReversePosition0 = 60,
                                            RangeReversePosition1Str = "Reverse to slide open",
                                            RangeReversePosition1 = 600,
                                            RangeReverseDistance0Str = "Reverse 100mm",
                                            RangeReverseDistance0 = 100,
                                            RangeReverseDistance1Str = "Stop",
                                            RangeReverseDistance1 = 0,
                                            RangeAPDirectionOpenLimit0 = 700,
                                            RangeAPDirectionOpenLimit1 = 701,
                                            RangeAPDirectionOpenLimit2 = 702,
                                            RangeAPDirectionCloseLimit0 = 60,
                                            RangeAPDirectionCloseLimit1 = 700,
                                            RangeAPDirectionCloseLimit2 = 701,
                                            RangeAPOpenControl0Str = "SD slide open",
                                            RangeAPOpenControl1Str = "unused",
                                            RangeAPOpenControl2Str = "unused",
                                            RangeAPOpenControl3Str = "unused",
                                            RangeAPCloseControl0Str = "SD vent down",
                                            RangeAPCloseControl1Str = "SD slide close",
                                            RangeAPCloseControl2Str = "unused",
                                            RangeAPCloseControl3Str = "unused"
                                        });
            // This entry and the next are identical field for field.
            roofValues.RangeConfiguration.Add(new RangeValues()
                                        {
                                            RangeReversePosition0Str = "Reverse to tilt up",
                                            RangeReversePosition0 = 75,
                                            RangeReversePosition1Str = "Reverse to slide open",
                                            RangeReversePosition1 = 500,
                                            RangeReverseDistance0Str = "Reverse 100mm",
                                            RangeReverseDistance0 = 100,
                                            RangeReverseDistance1Str = "Stop",
                                            RangeReverseDistance1 = 0,
                                            RangeAPDirectionOpenLimit0 = 75,
                                            RangeAPDirectionOpenLimit1 = 600,
                                            RangeAPDirectionOpenLimit2 = 601,
                                            RangeAPDirectionCloseLimit0 = 5,
                                            RangeAPDirectionCloseLimit1 = 72,
                                            RangeAPDirectionCloseLimit2 = 80,
                                            RangeAPOpenControl0Str = "SD tilt up",
                                            RangeAPOpenControl1Str = "SD slide open",
                                            RangeAPOpenControl2Str = "unused",
                                            RangeAPOpenControl3Str = "unused",
                                            RangeAPCloseControl0Str = "SD tilt down",
                                            RangeAPCloseControl1Str = "AP tilt down",
                                            RangeAPCloseControl2Str = "SD slide close",
                                            RangeAPCloseControl3Str = "AP slide close"
                                        });
            roofValues.RangeConfiguration.Add(new RangeValues()
                                        {
                                            RangeReversePosition0Str = "Reverse to tilt up",
                                            RangeReversePosition0 = 75,
                                            RangeReversePosition1Str = "Reverse to slide open",
                                            RangeReversePosition1 = 500,
                                            RangeReverseDistance0Str = "Reverse 100mm",
                                            RangeReverseDistance0 = 100,
                                            RangeReverseDistance1Str = "Stop",
                                            RangeReverseDistance1 = 0,
                                            RangeAPDirectionOpenLimit0 = 75,
                                            RangeAPDirectionOpenLimit1 = 600,
                                            RangeAPDirectionOpenLimit2 = 601,
                                            RangeAPDirectionCloseLimit0 = 5,
                                            RangeAPDirectionCloseLimit1 = 72,
                                            RangeAPDirectionCloseLimit2 = 80,
                                            RangeAPOpenControl0Str = "SD tilt up",
                                            RangeAPOpenControl1Str = "SD slide open",
                                            RangeAPOpenControl2Str = "unused",
                                            RangeAPOpenControl3Str = "unused",
                                            RangeAPCloseControl0Str = "SD tilt down",
                                            RangeAPCloseControl1Str = "AP tilt down",
                                            RangeAPCloseControl2Str = "SD slide close",
                                            RangeAPCloseControl3Str = "AP slide close"
                                        });
        }

        /// <summary>
        /// Creates an empty instance of every section, so right after construction no property
        /// getter returns null. XmlSerializer calls this before filling properties from XML, and
        /// the bool constructor chains here before adding defaults.
        /// </summary>
        public ConfiguratorValues()
        {
            basics = new BasicsValues();
            switches = new List<SwitchValues>();
            configIndex = new ConfigIndex();
            voltages = new VoltageValues();
            drives = new DriveValues();
            inputSignalValues = new InputSignalValues();
            comfortLogicValues = new ComfortLogicValues();
            userLogicValues = new UserLogicValues();
            roofValues = new RoofValues();
            initAndTeachValues = new InitAndTeachValues();
            pwmRangeValues = new PWMRangeValues();
        }
    }
}
