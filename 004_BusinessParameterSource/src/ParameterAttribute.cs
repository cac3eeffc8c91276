/*
 * Defines the serializable data types of a parameter set. ParameterAttribute extends ParameterData
 * with string XML attributes and with SubItems, which hold array elements or bitmask bits. Its
 * string indexer maps column names to properties and forwards every name to ParameterData's
 * indexer, and Dispose resets it for reuse. ParameterCollection is the XML root that groups
 * attributes, locations, units and header and configurator data. Basics sets one of two settings
 * by name through SetName followed by SetValueToName.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using Business.Entities;

namespace Business.Parameter.Source
{
    /// <summary>
    /// Unterklasse von  ParameterData enthaelt alle Attribute welche ein Parameter 
    /// eines Parametersets enthalten kann.
    /// </summary>
    [Serializable]
    public class ParameterAttribute : ParameterData
    {
        /// <summary>
        /// Filled in the constructor before the defaults below are assigned, so it holds the
        /// property values seen at that moment.
        /// </summary>
        [XmlIgnore]
        private List<string> items;
        /// <summary>
        /// Leaves strings empty rather than null, so callers such as Converter can use Contains,
        /// Split and Equals on them at once.
        /// </summary>
        public ParameterAttribute()
        {
            SubItems = new List<ParameterData>();
            items = new List<string>();
            items.AddRange(new string[] { ID.ToString(), Location, Name, Address.ToString(), Description, SpecificDescription, TypeKey,
            Unit, Value, DriveValue, SourceFile, History, Group, ArraySize.ToString(), Bitmask.ToString(), Min, Max});
            Location = string.Empty;
            SpecificDescription = string.Empty;
            Group = string.Empty;
            History = string.Empty;
            SourceFile = string.Empty;
            Unit = string.Empty;
            DataType = string.Empty;
            TypeKey = string.Empty;
            ArraySize = 0;
            Bitmask = 0;
        }

        [XmlAttribute("Location")]
        public string Location { get; set; }
        [XmlAttribute("SpecificDescription")]
        public string SpecificDescription { get; set; }
        [XmlAttribute("Group")]
        public string Group { get; set; }
        [XmlAttribute("History")]
        public string History { get; set; }
        [XmlAttribute("SourceFile")]
        public string SourceFile { get; set; }
        [XmlAttribute("Unit")]
        public string Unit { get; set; }
        [XmlAttribute("InvertUnit")]
        public string InvertUnit { get; set; }
        [XmlAttribute("TypeKey")]
        public string TypeKey { get; set; }
        [XmlAttribute("DataType")]
        public string DataType { get; set; }
        /// <summary>
        /// One ParameterData per array element or per bitmask bit.
        /// </summary>
        [XmlArray("SubItems")]
        public List<ParameterData> SubItems { get; set; }
        /// <summary>
        /// Only for parameters with none basic datatype  (array).
        /// </summary>
        [XmlAttribute("ArraySize")]
        public int ArraySize { get; set; }

        /// <summary>
        /// Only for parameters with none basic datatype (bitmask).
        /// </summary>
        [XmlAttribute("Bitmask")]
        public int Bitmask { get; set; }
        /// <summary>
        /// Returns the eParameterDataType of the parameter
        /// </summary>
        /// <returns></returns>
        public eParameterDataType GetDataType()
        {
            // A null or empty DataType yields NONE; any other text goes through the name lookup.
            if (DataType == null || string.IsNullOrEmpty(DataType))
                return eParameterDataType.NONE;
            return ParameterDataType.GetTypeByName(DataType);
        }

        /// <summary>
        /// ParameterAttribute StandardObject.
        /// Use only for creating column headers by using reflection.
        /// </summary>
        [XmlIgnore]
        public override string this[string name]
        {
            // Names not listed, such as "Name" or "Value", are answered by ParameterData's
            // indexer.
            get
            {
                switch (name)
                {
                    case "Location":
                        return Location;
                    case "Description":
                        return Description;
                    case "SpecificDescription":
                        return SpecificDescription;
                    case "Group":
                        return Group;
                    case "History":
                        return History;
                    case "SourceFile":
                        return SourceFile;
                    case "Unit":
                        return Unit;

                    case "TypeKey":
                        return TypeKey;
                    case "DataType":
                        return DataType;
                    case "ArraySize":
                        return ArraySize.ToString();

                    case "Bitmask":
                        return Bitmask.ToString();
                }
                return base[name];
            }
            // After the switch, every name is also passed to ParameterData's indexer. ArraySize
            // and Bitmask must parse as integers, or ArgumentException is thrown before that
            // forward happens.
            set
            {
                switch (name)
                {
                    case "Location":
                        Location = value;
                        break;
                    case "Description":
                        Description = value;
                        break;
                    case "SpecificDescription":
                        SpecificDescription = value;
                        break;
                    case "Group":
                        Group = value;
                        break;
                    case "History":
                        History = value;
                        break;
                    case "SourceFile":
                        SourceFile = value;
                        break;
                    case "Unit":
                        Unit = value;
                        break;
                    case "TypeKey":
                        TypeKey = value;
                        break;
                    case "DataType":
                        DataType = value;
                        break;
                    case "ArraySize":
                        int tmpSize;
                        if (int.TryParse(value, out tmpSize))
                        {
                            ArraySize = tmpSize;
                        }
                        else
                        {
                            throw new ArgumentException();
                        }
                        break;
                    case "Bitmask":
                        int tmpBit;
                        if (int.TryParse(value, out tmpBit))
                        {
                            Bitmask = tmpBit;
                        }
                        else
                        {
                            throw new ArgumentException();
                        }
                        break;
                }
                base[name] = value;
            }
        }
        /// <summary>
        /// Resets the instance so it can be refilled, as Converter does for each row.
        /// SpecificDescription, DataType and InvertUnit are not touched here.
        /// </summary>
        public override void Dispose()
        {
            ArraySize = 0;
            Bitmask = 0;
            Address = 0;
            Description = string.Empty;
            Group = string.Empty;
            History = string.Empty;
            Location = string.Empty;
            SourceFile = string.Empty;
            TypeKey = string.Empty;
            Unit = string.Empty;
            SubItems.Clear();
            base.Dispose();
        }

        /// <summary>
        /// Column names in a fixed order, including Name, Value, ID, Min and Max, which the indexer
        /// leaves to ParameterData.
        /// </summary>
        public static List<string> Columns()
        {
            return new List<string>() { "Name", "Location","Address", "Description", "SpecificDescription", 
            "DataType","Value","SourceFile","Unit","TypeKey","History","Group","ID","Bitmask","ArraySize","Min","Max"};
        }
    }

    [Serializable]
    [XmlRoot]
    public class ParameterCollection:IDisposable
    {
        #region member
        [XmlIgnore]
        private List<ParameterAttribute> _attribute;
        [XmlIgnore]
        private List<ParameterLocation> _location;
        [XmlIgnore]
        private List<ParameterUnit> _unit;
        [XmlIgnore]
        private bool _controllerReaded;
        [XmlIgnore]
        private ParameterConfigurator _configurator;
        [XmlIgnore]
        private ConfiguratorValues _configValues;
        #endregion

        /// <summary>
        /// Ignored because the cNotation 0x010... is not allowed.
        /// </summary>
        [XmlIgnore]
        public bool ControllerReaded
        {
            get { return _controllerReaded; }
            set { _controllerReaded = value; }
        }

        /// <summary>
        /// Serializer needs a standard ctor because of members that are defined as object.
        /// ParameterCollection is a single element of a .parset
        /// </summary>
        public ParameterCollection()
        {
            Attribute = new List<ParameterAttribute>();
            Location = new List<ParameterLocation>();
            Unit = new List<ParameterUnit>();
            HeaderInformation = new ParameterHeaderInformation();
            Configurator = new ParameterConfigurator();
            ConfigValues = new ConfiguratorValues();
            RootFolder = string.Empty;
            ProjectName = string.Empty;
        }
        /// <summary>
        /// True=> Default values
        /// </summary>
        /// <param name="defaultValues"></param>
        public ParameterCollection(bool defaultValues)
        {
            Attribute = new List<ParameterAttribute>();
            Location = new List<ParameterLocation>();
            Unit = new List<ParameterUnit>();
            HeaderInformation = new ParameterHeaderInformation();
            Configurator = new ParameterConfigurator();
            ConfigValues = new ConfiguratorValues(defaultValues);
            RootFolder = string.Empty;
            ProjectName = string.Empty;
        }

        #region properties
        [XmlAttribute("DocType")]
        public eDocumentType DocType { get; set; }
        [XmlAttribute("RootFolder")]
        public string RootFolder { get; set; }
        [XmlAttribute("ProjectName")]
        public string ProjectName { get; set; }
        [XmlArray]
        public List<ParameterAttribute> Attribute
        {
            get { return _attribute; }
            set { _attribute = value; }
        }
        [XmlArray]
        public List<ParameterLocation> Location
        {
            get { return _location; }
            set { _location = value; }
        }

        [XmlIgnore]
        public List<ParameterUnit> Unit
        {
            get { return _unit; }
            set { _unit = value; }
        }
        [XmlIgnore]
        public ParameterDocument Document { get; set; }
        [XmlElement]
        public ParameterHeaderInformation HeaderInformation { get; set; }
        [XmlElement]
        public ParameterConfigurator Configurator
        {
            get { return _configurator; }
            set { _configurator = value; }
        }
        [XmlElement]
        public ConfiguratorValues ConfigValues { get { return _configValues; } set { _configValues = value; } }
        #endregion

        /// <summary>
        /// Clears the lists in place and resets the header and names. Configurator, ConfigValues,
        /// DocType and Document are kept.
        /// </summary>
        public void Dispose()
        {
            Attribute.Clear();
            Location.Clear();
            Unit.Clear();
            HeaderInformation = new ParameterHeaderInformation();
            RootFolder = string.Empty;
            ProjectName = string.Empty;
        }
    }

    /// <summary>
    /// Two string settings that can be assigned by name.
    /// </summary>
    [Serializable]
    public class Basics
    {
        /// <summary>
        /// Target chosen by SetName and read by SetValueToName.
        /// </summary>
        string name = string.Empty;

        public Basics()
        {
            BasicParameterVersion = string.Empty;
            BasicPowerDownDelay = string.Empty;
        }

        [XmlAttribute("BasicParameterVersion")]
        public string BasicParameterVersion { get; set; }

        [XmlAttribute("BasicPowerDownDelay")]
        public string BasicPowerDownDelay { get; set; }

        /// <summary>
        /// Write-only; call it before SetValueToName.
        /// </summary>
        public string SetName { set { name = value; } }
        public string SetValueToName
        {
            set
            {
                // Names other than the two listed are ignored, and so is the value.
                switch (name)
                {
                    case "BasicParameterVersion":
                        BasicParameterVersion = value;
                        break;
                    case "BasicPowerDownDelay":
                        BasicPowerDownDelay = value;
                        break;
                }
            }
        }
    }
}
