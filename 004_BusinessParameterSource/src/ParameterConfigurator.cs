/*
 * Groups eleven settings sections into one object that XmlSerializer writes as a root element with
 * one child element per section. Each section is created in the constructor and exposed through a
 * plain get/set property over a private field. The properties do no checking, so a caller can swap
 * in a loaded section or assign null.
 */
namespace Business.Parameter.Source
{
	using System.Xml.Serialization;
    using System;

	[Serializable]
	public class ParameterConfigurator
	{
		#region Internal Classes

		/// <summary>
		/// These are the backing fields for the section properties. XmlSerializer reads and writes
		/// through the public properties, not through these fields.
		/// </summary>
		[XmlIgnore]
		private Basics _basics;

		[XmlIgnore]
		private Voltage _voltage;

		[XmlIgnore]
		private InitAndTeach _initAndTeach;

		[XmlIgnore]
		private InputSignals _inputSignals;

		[XmlIgnore]
		private Switches _switches;

		[XmlIgnore]
		private Drive _drive;

		[XmlIgnore]
		private Roof _roof;

		[XmlIgnore]
		private ConfigRanges _configRanges;

		[XmlIgnore]
		private UserLogic _userLogic;

		[XmlIgnore]
		private ComfortLogic _comfortLogic;

		[XmlIgnore]
		private PWMRanges _pwmRanges;
		#endregion

		#region Properties

		/// <summary>
		/// With no name given, each element takes its property's name, so the PWMRanges section
		/// appears as element PwmRanges. Renaming a property renames its element, and older files'
		/// element is then ignored, leaving that section at its constructor defaults.
		/// </summary>
		[XmlElement]
		public Basics Basics
		{
			get
			{
                return this._basics;
			}
            set
            {
				this._basics = value;
            }
		}

		[XmlElement]
		public Voltage Voltage
		{
			get
			{
                return this._voltage;
			}
            set
            {
				this._voltage = value;
            }
		}

		[XmlElement]
		public InitAndTeach InitAndTeach
		{
			get
			{
                return this._initAndTeach;
			}
			set
			{
                this._initAndTeach = value;
			}
		}

		[XmlElement]
		public InputSignals InputSignals
		{
			get
			{
                return this._inputSignals;
			}
			set
			{
                this._inputSignals = value;
			}
		}

		[XmlElement]
		public Switches Switches
		{
			get
			{
                return this._switches;
			}
			set
			{
                this._switches = value;
			}
        }

        [XmlElement]
        public Drive Drive
        {
            get
            {
                return this._drive;
            }
            set
            {
                this._drive = value;
            }
        }

        [XmlElement]
        public Roof Roof
        {
            get
            {
                return this._roof;
            }
            set
            {
                this._roof = value;
            }
        }

        [XmlElement]
        public ConfigRanges ConfigRanges
        {
            get
            {
                return this._configRanges;
            }
            set
            {
                this._configRanges = value;
            }
        }

        [XmlElement]
        public UserLogic UserLogic
        {
            get
            {
                return this._userLogic;
            }
            set
            {
                this._userLogic = value;
            }
        }

        [XmlElement]
        public ComfortLogic ComfortLogic
        {
            get
            {
                return this._comfortLogic;
            }
            set
            {
                this._comfortLogic = value;
            }
        }

        [XmlElement]
        public PWMRanges PwmRanges
        {
            get
            {
                return this._pwmRanges;
            }
            set
            {
                this._pwmRanges = value;
            }
        }
		#endregion

		#region Construction

		/// <summary>
		/// Creating every section here means a new configuration serializes complete and no section
		/// is null unless a caller assigns null. On load XmlSerializer runs this constructor first,
		/// so a section whose element is absent keeps these fresh instances.
		/// </summary>
		public ParameterConfigurator()
		{
		    _basics = new Basics();
		    _voltage = new Voltage();
		    _initAndTeach = new InitAndTeach();
		    _inputSignals = new InputSignals();
		    _switches = new Switches();
		    _drive = new Drive();
		    _roof = new Roof();
		    _configRanges = new ConfigRanges();
            _userLogic = new UserLogic();
            _comfortLogic = new ComfortLogic();
            _pwmRanges = new PWMRanges();
		}
		#endregion
	}
}
