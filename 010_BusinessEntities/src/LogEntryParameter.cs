/*
 * Holds one logged measurement: its identifier, a name translated on demand, its value, unit and
 * coded bytes, plus one display-mode object per view type. Changes to the value or unit raise
 * ParameterChanged, while Enabled and display-mode changes raise ParameterViewChanged. Name and
 * ShortCut are split out of a single translated string, and ArrayIndex is read from and written
 * into the bracket text of ShortName. For byte-field parameters, ShortNameValue and Value are
 * derived from CodedValue, so CodedValue must be set before ShortNameValue.
 */
namespace Business.Entities
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Xml.Serialization;
	using static PelteNix.ODXData.ODXConstraints;
	using PelteNix.Tools;
	using Business.MultiLanguage;
	using System.Drawing;

	/// <summary>
	/// Parameter object to include the functionality
	/// </summary>
	[Serializable]
	public class LogEntryParameter
	{
		public enum ValueType
		{
			CODED = 0,
			CODED_BYTE_ARRAY = 1,
			PHYSICAL = 2,
			RAW = 3,
			NOTHING = 4,
			// names used by the ASAM communication (009)
			ConstraintViolation = 5,
			Physiacal = PHYSICAL,
			Coded = CODED,
			Raw = RAW,
			ByteArray = CODED_BYTE_ARRAY,
			// names used by the W-BUS jobs (013, 018)
			Single = CODED, Decimal = PHYSICAL, Text = PHYSICAL
		}

		/// <summary>
		/// Full qualified identifier of the parameter.
		/// </summary>
		public ParaName ID { get; set; }

        /// <summary>
        /// Indicates whether the parameter is bool
        /// </summary>
        public bool IsBool { get; set; }

        /// <summary>
        /// Indicates whether the parameter is integer
        /// </summary>
        public bool IsInteger { get; set; }

        /// <summary>
        /// Binary serialization skips this field, so a deserialized parameter starts with Enabled
        /// false.
        /// </summary>
        [NonSerialized]
		bool _enabled;

		/// <summary>
		/// Whether or not this parameter is currently enabled;
		/// disabled parameters will not appear in the report grid view.
		/// </summary>
		[XmlIgnore]
		public bool Enabled
		{
			get
			{
				return _enabled;
			}
			// Views are told only on a real change, and only while the parameter is Valid;
			// disabling an invalid parameter stays silent.
			set
			{
				// Yes, this is the correct equality condition.
				if (_enabled != value)
				{
					_enabled = value;

					if (Valid)
					{
						// Observable event -- signal view that its enabled-state changed.
						this.OnParameterViewChanged(this);
					}
				}
			}
		}

		/// <summary>
		/// Full qualified name of the parameter
		/// </summary>
		[XmlIgnore]
		public string FullQualifiedName { get; set; }

		/// <summary>
		/// ECU validity of the parameter
		/// </summary>
		[XmlIgnore]
		public Validity OdxValidity { get; set; }

		/// <summary>
		/// Identifier type of parameter
		/// </summary>
		public IdentifierType IdentifierType { get; set; }

		/// <summary>
		/// Whether or not this parameter is a logging session
		/// key.
		/// </summary>
		[XmlIgnore]
		public bool IsIdentifierKey
		{
			get
			{
				// True only when a VIEW_IDENTIFIER mode is registered and that DisplayIdentifier
				// reports Exists.
				return _displayMode.ContainsKey(EDisplayMode.VIEW_IDENTIFIER)
					&& (_displayMode[EDisplayMode.VIEW_IDENTIFIER] as DisplayIdentifier).Exists;
			}
		}

		/// <summary>
		/// Whether or not a logging session key is actively containing data.
		/// </summary>
		public bool IsIdentifierActive
		{
			get
			{
				// Same lookup as IsIdentifierKey, but it reads the Active flag instead of Exists.
				return _displayMode.ContainsKey(EDisplayMode.VIEW_IDENTIFIER)
					&& (_displayMode[EDisplayMode.VIEW_IDENTIFIER] as DisplayIdentifier).Active;
			}
		}

		/// <summary>
		/// Name and ShortCut both overwrite this with the latest translation of ID, so it only
		/// caches the last lookup.
		/// </summary>
		string _sName = string.Empty;

		/// <summary>
		/// What name and shortcut are translated from: the ID, or for a parameter without ID (NONE: no
		/// valid name) its ODX short name, where it has one.
		/// </summary>
		private string TranslationId => this.ID == ParaName.NONE && !string.IsNullOrEmpty(this.ShortName) ? this.ShortName : this.ID.ToString();

		/// <summary>
		/// Long name of the parameter
		/// </summary>
		[XmlIgnore]
		public string Name
		{
			get
			{
				_sName = Translate.TranslateString(this.TranslationId);
				// The translation holds the long name and the shortcut separated by "##", so
				// "Engine speed ## RPM" gives Name "Engine speed".
				return _sName == string.Empty
					? _sName
					: _sName.Split(new[] { "##" }, StringSplitOptions.RemoveEmptyEntries)[0].Trim();
			}
		}

		/// <summary>
		/// Parameter type
		/// </summary>
		public ParameterType ParameterType { get; set; }

		/// <summary>
		/// Not serialized, so the identifier grouping has to be restored after deserialization.
		/// </summary>
		[NonSerialized]
		LogEntryParameter _parentIdentifier = null;

		/// <summary>
		/// The identifier this parameter will be grouped by in the "Identifier" view.
		/// </summary>
		[XmlIgnore]
		public LogEntryParameter ParentIdentifier
		{
			get { return _parentIdentifier; }
			set
			{
				_parentIdentifier = value;
			}
		}

		/// <summary>
		/// Short cut of the parameter
		/// </summary>
		[XmlIgnore]
		public string ShortCut
		{
			get
			{
				_sName = Translate.TranslateString(this.TranslationId);
				// Empty pieces are dropped, so a blank translation gives an empty array and
				// returns an empty string.
				string[] nameArray = _sName.Split(new[] { "##" }, StringSplitOptions.RemoveEmptyEntries);
				if (nameArray.Length == 0)
				{
					return string.Empty;
				}
				// For "Engine speed ## RPM" this returns "RPM"; with no "##" the whole trimmed
				// translation serves as the shortcut.
				return nameArray.Length > 1 ? nameArray[1].Trim() : nameArray[0].Trim();
			}
		}

		/// <summary>
		/// Short name of the parameter where no array informations are included
		/// </summary>
		[XmlAttribute]
		public string ShortNameWithoutArrayInformation
		{
			get
			{
				string shortName = this.ShortName;

				if (shortName.Contains("[") && shortName.Contains("]"))
				{
					// Skips the closing bracket and one separator character: for "Engine[2].Rpm",
					// ']' is at index 8, so the text from index 10, "Rpm", is kept.
					int lenToSplit = Math.Min(shortName.IndexOf("]", StringComparison.Ordinal) + 2, shortName.Length);
					shortName = shortName.Substring(lenToSplit, shortName.Length - lenToSplit);
				}

				return shortName;
			}
		}

		/// <summary>
		/// Array index of short name
		/// </summary>
		[XmlAttribute]
		public int ArrayIndex
		{
			get
			{
				int arrayIndex = -1;
				string shortName = this.ShortName;

				// Without brackets the result stays -1, which marks a non-array parameter.
				if (shortName.Contains("[") && shortName.Contains("]"))
				{
					int firstIndex = shortName.IndexOf("[", StringComparison.Ordinal);
					int lastIndex = shortName.IndexOf("]", StringComparison.Ordinal);

					// Takes the text between the first '[' and the first ']', so "Engine[2].Rpm"
					// yields "2"; Convert.ToInt32 throws a FormatException when that text is not
					// an integer.
					shortName = shortName.Substring(firstIndex + 1, lastIndex - firstIndex - 1);
					arrayIndex = Convert.ToInt32(shortName);
				}

				return arrayIndex;
			}
			set
			{
				string name = ShortName;
				if (name.Contains("[") && name.Contains("]"))
				{
					// Splitting on both bracket characters turns "A[2]B" into three pieces and
					// "A[2]B[5]C" into five; only the first index is replaced in either case.
					string[] splitted = name.Split("[]".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
					if (splitted.Length == 3)
					{
						ShortName = string.Format("{0}[{1}]{2}", splitted[0], value.ToString(), splitted[2]);
					}

					// Any other piece count, such as "A[2]" with two pieces, leaves ShortName
					// unchanged.
					if (splitted.Length == 5)
					{
						ShortName = string.Format("{0}[{1}]{2}[{3}]{4}", splitted[0], value.ToString(), splitted[2], splitted[3], splitted[4]);
					}
				}
			}
		}
		string _sShortName = string.Empty;

		[XmlAttribute]
		public string ShortName
		{
			get
			{
				// Because of the null guard in the setter and the trim here, ShortName is never
				// null and never has surrounding spaces.
				return _sShortName.Trim();
			}
			set
			{
				_sShortName = value ?? string.Empty;
			}
		}

		string _sShortNameValue = string.Empty;

		/// <summary>
		/// Short name value of the parameter
		/// </summary>
		[XmlAttribute]
		public string ShortNameValue
		{
			get
			{
			    // For byte fields the stored text is ignored and the hex of CodedValue is
			    // returned, with no separators between bytes.
			    return this.PhysicalType == PhysicalType.BYTEFIELD 
                    ? Coder.ByteArrayToHexString(this.CodedValue as byte[], "") 
                    : _sShortNameValue.Trim();
			}
			set
			{
                // For byte fields the passed value is ignored; both the stored text and Value come
                // from CodedValue, so CodedValue must already be set.
                if (this.PhysicalType == PhysicalType.BYTEFIELD)
                {
                    _sShortNameValue = Coder.ByteArrayToHexString(this.CodedValue as byte[], "");
                    Value = _sShortNameValue;
                }
                else
                {
                    _sShortNameValue = value ?? string.Empty;
                    // The raw text is kept as given, while Value gets its translation and may
                    // raise ParameterChanged.
                    Value = Translate.TranslateString(value);
                }
			}
		}

		/// <summary>
		/// Value type of the parameter
		/// </summary>
		public ValueType ShortNameValueType { get; set; }

		/// <summary>
		/// Category om the parameter
		/// </summary>
		public string Category { get; set; }

		/// <summary>
		/// Marks such as CustomerReport (the parameter goes into the customer report).
		/// </summary>
		public ParameterProperties Properties { get; set; }

		string _sUnitOfMeasurement = string.Empty;

		/// <summary>
		/// Unit of measurement
		/// </summary>
		[XmlIgnore]
		public string UnitOfMeasurement
		{
			get
			{
				// A stored unit of "km/h" is returned as "[km/h]", and an empty unit as an empty
				// string.
				return
					string.IsNullOrEmpty(_sUnitOfMeasurement)
						? string.Empty
						: string.Format("[{0}]", _sUnitOfMeasurement);
			}
			set
			{
				// Compares against the raw stored unit, so assigning the same text twice notifies
				// only once.
				if (_sUnitOfMeasurement != value)
				{
					_sUnitOfMeasurement = value;
					// Generic notification.
					OnParameterChanged(this, new EventArgs());
				}
			}
		}

		string _sUnitOfMeasurementName = string.Empty;

		/// <summary>
		/// Short name of the unit of measurements
		/// </summary>
		[XmlIgnore]
		public string UnitOfMeasurementShortName
		{
			get { return _sUnitOfMeasurementName ?? string.Empty; }
			set
			{
				_sUnitOfMeasurementName = value;
				// The untranslated short name is kept here and the translated text becomes the
				// displayed unit, which raises ParameterChanged when it differs.
				this.UnitOfMeasurement = Translate.TranslateString(value);
			}
		}

		string _sValue = string.Empty;

		/// <summary>
		/// Value
		/// </summary>
		[XmlIgnore]
		public string Value
		{
			get
			{
				return _sValue ?? string.Empty;
			}
			// Only ShortNameValue writes Value, so every value change passes through translation
			// or the byte-field hex path.
			private set
			{
				// Null is normalized to an empty string and only notifies if the value was not
				// already empty.
				if (value == null)
				{
					if (_sValue != string.Empty)
					{
						_sValue = string.Empty;
						OnParameterChanged(this, new EventArgs());
					}
				}
				else if (_sValue != value)
				{
					_sValue = value;
					OnParameterChanged(this, new EventArgs());
				}
			}
		}

		/// <summary>
		/// Hex string representation of the coded value
		/// </summary>
        [XmlIgnore]
        public string CodedValueString { get; set; }

		///<summary>
		/// Holds the display modes that are registered for this parameter.
		/// For each type of view (e.g. text view, trend view, led view, etc.)
		/// there can (and should) be only one display mode registered.
		/// </summary>
		readonly Dictionary<EDisplayMode, IDisplayMode> _displayMode =
			new Dictionary<EDisplayMode, IDisplayMode>();

		/// <summary>
		/// Gets the string representation of this parameter.
		/// </summary>
		public override string ToString()
		{
			// Combines the translated name, the current value and the bracketed unit, for example
			// "Engine speed 800 [1/min]".
			return this.Name + " " + this.Value + " " + this.UnitOfMeasurement;
		}


		public LogEntryParameter()
		{
			this.ShortNameValueType = ValueType.PHYSICAL;
			// Valid starts true, so Enabled changes notify views unless Valid is cleared.
			this.Valid = true;
		}

		/// <summary>
		/// Chains to the three-argument constructor with an empty value, then stores IsBool and
		/// IsInteger.
		/// </summary>
		public LogEntryParameter(ParaName id, String shortname, LogEntryParameterCategory category,
								 bool ExistsInParameterView, bool IsStandardIdentifier,
								 bool ExistsInTrendView, bool IsActiveInTrendView, bool ExistsInBarView,
								 bool ExistsInTextView, bool ExistsInLEDView, bool IsBool, bool IsInteger,
								 int MinValue, int MaxValue, Color ColorLED, Color ColorTrend,
								 bool IsVisibleInReport, bool IsVisibleWithoutDongle)
			: this(id, shortname, string.Empty)
		{
			this.IsBool = IsBool;
			this.IsInteger = IsInteger;
		}

		public LogEntryParameter(ParaName id, string shortnamevalue)
			: this()
		{
			this.ID = id;
			this.ShortNameValue = shortnamevalue;
		}

		/// <summary>
		/// No handler can be attached during construction, so the ParameterChanged raised while
		/// setting the value reaches no one.
		/// </summary>
		public LogEntryParameter(ParaName id, string shortname, string shortnamevalue)
			: this()
		{
			this.ShortNameValue = shortnamevalue;
			this.ShortName = shortname;
			this.ID = id;
		}

		/// <summary>
		/// Returns a new list each call, so callers may change it without affecting the registered
		/// modes.
		/// </summary>
		public List<IDisplayMode> GetListOfDisplayModes()
		{
			var val = _displayMode.Values.GetEnumerator();
			var modes = new List<IDisplayMode>();
			while (val.MoveNext())
			{
				modes.Add(val.Current);
			}
			return modes;
		}

		/// <summary>
		/// Observable event -- public part.
		/// Register to this event to be notified of changes in the
		/// parameter value or its display information
		/// (color, warning margins, etc.)
		/// </summary>
		[field: NonSerialized]
		public event EventHandler<EventArgs> ParameterChanged;

		/// <summary>
		/// Coded value of the parameter; setting it also updates CodedValueString.
		/// </summary>
		public object CodedValue
		{
			get
			{
			    return _codedValue;
			}
            set
			{
			    _codedValue = value;

				// A byte array becomes upper-case two-digit hex separated by spaces, e.g. {0x0A,
				// 0xFF} gives "0A FF".
				if (_codedValue as byte[] != null)
				{
					string name = string.Empty;
					byte[] b = _codedValue as byte[];

					foreach (byte by in b)
					{
						name += String.Format("{0:X2}", by) + " ";
					}

                    this.CodedValueString = name.Trim();
				}
				else
				{
                    // Integer values are formatted as at least two hex digits, so 10 becomes "0A";
                    // a null value gives an empty string.
                    this.CodedValueString = string.Format("{0:X2}", _codedValue);
				}
			}
		}
	    object _codedValue;

        /// <summary>
		/// Observable event -- raising part.
		/// Notifies the subscribed controls about changed parameter values
		/// and changed parameter display characteristics (color settings, warning limits).
		/// </summary>
		public void OnParameterChanged(object sender, EventArgs e)
		{
			// Public so that other code can trigger a refresh with its own sender; does nothing
			// when there are no subscribers.
			if (ParameterChanged != null)
			{
				ParameterChanged(sender, e);
			}
		}

		/// <summary>
		/// Observable event -- public part.
		/// Register to this event to be notified of changes in the
		/// enabled state of the parameter.
		/// </summary> 
		[field: NonSerialized]
		public event EventHandler<ContainerEventArgs<LogEntryParameter>> ParameterViewChanged;

		/// <summary>	
		/// Observable event -- non-public part.
		/// Notifies subscribed controls about changes in the enabled
		/// state of the parameter.
		/// </summary>
		void OnParameterViewChanged(LogEntryParameter parameter)
		{
			if (this.ParameterViewChanged != null)
			{
				// The event's sender is always this parameter, and the parameter is also passed in
				// the event arguments.
				this.ParameterViewChanged(this, new ContainerEventArgs<LogEntryParameter>(parameter));
			}
		}

		/// <summary>
		/// Determines whether this parameter has a display 
		/// for the specified mode.
		/// </summary>     
		public bool IsDisplayMode(EDisplayMode mode)
		{
			return _displayMode.ContainsKey(mode);
		}

		/// <summary>
		/// Gets the display set mode for the specified view type.
		/// </summary>
		public IDisplayMode GetDisplayMode(EDisplayMode mode)
		{
			return _displayMode.ContainsKey(mode)
				? _displayMode[mode]
				: null;
		}

		/// <summary>
		/// Sets the display mode for the specitifed display type.
		/// </summary>
		public void SetDisplayMode(EDisplayMode mode, IDisplayMode displayMode)
		{
			// For a view type that is already registered, the existing object takes over the new
			// settings through Replace, so its subscription and Parameter link stay as they are.
			if (_displayMode.ContainsKey(mode))
			{
				_displayMode[mode].Replace(displayMode);
			}
			else
			{
				// From this point on, whenever the display settings (e.g. the color)
				// of the parameter are changed, the parameter has to notify its
				// registered views.
				displayMode.Parameter = this;
				// The handler captures this parameter; it stays subscribed as long as the display
				// mode lives, since nothing unsubscribes it.
				displayMode.DisplayChanged += (sender, args) =>
				{
					OnParameterViewChanged(this);
				};

				_displayMode.Add(mode, displayMode);

				// Raised after the handler is attached and the mode is added, so views receive an
				// initial ParameterViewChanged for the new display.
				displayMode.OnDisplayChanged();
			}
		}

		public PhysicalType PhysicalType { get; set; }
		public bool PhysicalTypeIsNumeric { get; set; }

		/// <summary>
		/// Whether or not this parameter is valid in the current logging process.
		/// </summary>
		public bool Valid { get; set; }
		public string DesiredValueID { get; set; }
		/// <summary>
		/// Used in only CSV Debug and CSV file.
		/// </summary>
		public LogEntryParameter DesiredParameterObject { get; set; }
		public LogEntryParameter CurrentParameterObject { get; set; }
		/// <summary>
		/// It's used in only CSV Debug and CSV file. 
		/// </summary>
		public double LogEntryID { get; set; }
	}
}
