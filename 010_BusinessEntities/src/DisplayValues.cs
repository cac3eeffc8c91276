namespace Business.Entities
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using MultiLanguage;

    /// <summary>
    /// Basis class for display
    /// </summary>
    [Serializable()]
    public abstract class DisplayBasics : IDisplayMode
    {
        private bool exists;

        /// <summary>
        /// Initializes a new instance of the <see cref="DisplayBasics" /> class.
        /// </summary>
        protected DisplayBasics()
        {
            this.PositionIndex = -1;
        }

        /// <summary>
        /// Event Handler for display changes
        /// </summary>
        [field: NonSerialized]
        public event EventHandler DisplayChanged;

        /// <summary>
        /// replace the current instance by another DisplayMode class
        /// </summary>
        /// <param name="displayMode"></param>
        public virtual void Replace(IDisplayMode displayMode)
        {
            this.PositionIndex = displayMode.PositionIndex;
            this.Exists = displayMode.Exists;
        }

        /// <summary>
        /// Gets or sets the log entry parameter
        /// </summary>
        [Browsable(false)]
        public LogEntryParameter Parameter { get; set; }

        /// <summary>
        /// Gets or sets flag whether or not display the object
        /// </summary>
        [DefaultValue(false)]
        [DisplayName("Anzeige")]
        public virtual bool Exists
        {
            get
            {
                return this.exists;
            }

            set
            {
                if (this.exists != value)
                {
                    this.exists = value;
                    this.OnDisplayChanged();
                }
            }
        }

        /// <summary>
        /// Fires event DisplayChanged
        /// </summary>
        public void OnDisplayChanged()
        {
            if (this.DisplayChanged != null)
            {
                this.DisplayChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Gets or sets the position index
        /// </summary>
        public virtual int PositionIndex { get; set; }
    }

    /// <summary>
    /// Class represents a general type of output
    /// </summary>
    [Serializable()]
    public class DisplayGeneral : DisplayBasics
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DisplayGeneral" /> class.
        /// </summary>
        public DisplayGeneral()
            : base()
        {
        }

        /// <summary>
        /// Gets or sets visibility of the output without dongle
        /// </summary>
        [Category("Sichtbarkeiten")]
        [DefaultValue(false)]
        [DisplayName("Ohne Dongle")]
        public bool VisibleWithoutDongle { get; set; }

        /// <summary>
        /// Gets or sets visibility of the output by costumer logging
        /// </summary>
        [Category("Sichtbarkeiten")]
        [DefaultValue(false)]
        [DisplayName("Kundenprotokoll")]
        public bool VisibleInCostumerReport { get; set; }

        /// <summary>
        /// Gets or sets visibility of the output by logging
        /// </summary>
        [Category("Sichtbarkeiten")]
        [DefaultValue(false)]
        [DisplayName("Messwerteprotokoll")]
        public bool VisibleInMeasurementReport { get; set; }

        /// <inheritdoc />
        [Browsable(false)]
        public override bool Exists
        {
            get
            {
                return base.Exists;
            }

            set
            {
                base.Exists = value;
            }
        }

        /// <inheritdoc />
        public override void Replace(IDisplayMode displayMode)
        {
            base.Replace(displayMode);

            var displayClass = displayMode as DisplayGeneral;

            if (displayClass == null)
            {
                return;
            }

            this.VisibleWithoutDongle = displayClass.VisibleWithoutDongle;
            this.VisibleInCostumerReport = displayClass.VisibleInCostumerReport;
            this.VisibleInMeasurementReport = displayClass.VisibleInMeasurementReport;
        }
    }

    /// <summary>
    /// Class represents a identifier by WTT Logging
    /// </summary>
    [Serializable()]
    public class DisplayIdentifier : DisplayBasics
    {
        [NonSerialized()]
        private List<LogEntryParameter> identifierValue;

        private bool active;

        /// <summary>
        /// Initializes a new instance of the <see cref="DisplayIdentifier" /> class.
        /// </summary>
        public DisplayIdentifier()
            : base()
        {
        }

        /// <summary>
        /// Triggers when an identifier value is added
        /// </summary>
        [field: NonSerialized]
        public event EventHandler<EventArgs> IdentifierValueAdded;

        /// <summary>
        /// Triggers before an identifier value is removed
        /// </summary>
        [field: NonSerialized]
        public event EventHandler<LogEntryParameterEventArgs> IdentifierValueBeforeRemoved;

        /// <summary>
        /// Triggers when Active property is changed
        /// </summary>
        [field: NonSerialized]
        public event EventHandler<BoolEventArgs> ActiveChanged;

        /// <summary>
        /// Raises the IdentifierValueRemoved Event
        /// </summary>
        /// <param name="para">LogEntryParameter</param>
        private void OnIdentifierValueRemoved(LogEntryParameter para)
        {   
            if (this.IdentifierValueBeforeRemoved != null)
            {
                this.IdentifierValueBeforeRemoved(this, new LogEntryParameterEventArgs(para));
            }
        }

        /// <summary>
        /// raises the IdentifierValuesAdded event
        /// </summary>
        private void OnIdentifierValuesAdded()
        {
            if (this.IdentifierValueAdded != null)
            {
                this.IdentifierValueAdded(this, new EventArgs());
            }
        }

        /// <summary>
        /// Gets a readonly list of all log entries for this identifier
        /// </summary>
        [Browsable(false)]
        public List<LogEntryParameter> ListOfIdentifierValue
        {
            get { return this.identifierValue ?? (this.identifierValue = new List<LogEntryParameter>()); }
        }

        /// <summary>
        /// Gets or sets flag whether or not identifier should be surpressed by logging
        /// </summary>
        [Category("Identifier Optionen")]
        [DefaultValue(false)]
        [DisplayName("Aktiv")]
        [Description("Gibt an ob der Identifier ausgelesen werden soll, wenn er zur Verfügung steht.")]
        public bool Active
        {
            get
            {
                return this.active;
            }

            set
            {
                if (this.active != value)
                {
                    this.active = value;
                    if (this.ActiveChanged != null)
                    {
                        this.ActiveChanged(this.Parameter, new BoolEventArgs(this.active));
                    }

                    if (!this.active && this.ListOfIdentifierValue != null)
                    {
                        for (int i = 0; i < this.ListOfIdentifierValue.Count; this.RemoveIdentifierValue(this.ListOfIdentifierValue[this.ListOfIdentifierValue.Count - 1]))
                        {
                        }
                    }
                }
            }
        }

        private void RemoveIdentifierValue(LogEntryParameter para)
        {
            if (this.ListOfIdentifierValue != null)
            {
                this.OnIdentifierValueRemoved(para);
                if (this.ListOfIdentifierValue.Remove(para))
                {
                    para.Enabled = false;
                }
            }
        }

        public void AddIdentifierValue(LogEntryParameter para)
        {
            if (this.Active)
            {
                this.ListOfIdentifierValue.Add(para);
                this.OnIdentifierValuesAdded();
            }
        }

        /// <inheritdoc />
        [Browsable(false)]
        public override bool Exists
        {
            get
            {
                return base.Exists;
            }

            set
            {
                base.Exists = value;
            }
        }

        /// <inheritdoc />
        [Browsable(false)]
        public override int PositionIndex
        {
            get
            {
                return base.PositionIndex;
            }

            set
            {
                base.PositionIndex = value;
            }
        }

        /// <inheritdoc />
        public override void Replace(IDisplayMode displayMode)
        {
            base.Replace(displayMode);

            var displayClass = displayMode as DisplayIdentifier;

            if (displayClass == null)
            {
                return;
            }

            this.Active = displayClass.Active;
            this.Exists = displayClass.Exists;
        }
    }

    /// <summary>
    /// Class represents the bar chart of an output
    /// </summary>
    [Serializable()]
    [TypeConverter(typeof(DisplayBarChartConverter))]
    public class DisplayBarChart : DisplayBasics
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DisplayBarChart" /> class.
        /// </summary>
        public DisplayBarChart()
            : base()
        {
            // Default just for avoiding typeConvert exceptions.
            this.DefaultMinValue = 0;
            this.DefaultMaxValue = 20;
        }

        /// <summary>
        /// Gets or sets the color of the bar
        /// </summary>
        [Browsable(false)]
        public Color BarColor { get; set; }

        /// <summary>
        /// Gets or sets the default min value
        /// </summary>
        [Category("Balkendiagramm Optionen")]
        [DisplayName("Minimumwert")]
        [Description("Gibt den Minimumwert eines Balkens an. Wenn ein Werte ausserhalb dieses Grenzewertes ausgelesen wird, skaliert sich das Control automatisch.")]
        public int DefaultMinValue { get; set; }

        /// <summary>
        /// Gets or sets the default max value
        /// </summary>
        [Category("Balkendiagramm Optionen")]
        [DisplayName("Maximumwert")]
        [Description("Gibt den Maximum eines Balkens an. Wenn ein Werte ausserhalb dieses Grenzewertes ausgelesen wird, skaliert sich das Control automatisch.")]
        public int DefaultMaxValue { get; set; }

        /// <inheritdoc />
        [Category("Balkendiagramm Optionen")]
        [Description("Gibt an ob der Parameter als Balken dargestellt werden soll, wenn er ausgelesen wird.")]
        public override bool Exists
        {
            get
            {
                return base.Exists;
            }

            set
            {
                base.Exists = value;
            }
        }

        /// <inheritdoc />
        [Category("Balkendiagramm Optionen")]
        [DefaultValue(0)]
        [DisplayName("Position")]
        [Description("Gibt die Position des Balkens in der Liste an, wenn der Parameter ausgelesen wird. Index beginnt bei 0")]
        public override int PositionIndex
        {
            get
            {
                return base.PositionIndex;
            }

            set
            {
                base.PositionIndex = value;
            }
        }

        /// <inheritdoc />
        public override void Replace(IDisplayMode displayMode)
        {
            base.Replace(displayMode);

            var displayClass = displayMode as DisplayBarChart;

            if (displayClass == null)
            {
                return;
            }

            this.BarColor = displayClass.BarColor;
            this.DefaultMaxValue = displayClass.DefaultMaxValue;
            this.DefaultMinValue = displayClass.DefaultMinValue;
            this.Exists = displayClass.Exists;
        }
    }

    /// <summary>
    /// Class represents a LED of an output
    /// </summary>
    [Serializable()]
    public class DisplayLED : DisplayBasics
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DisplayLED" /> class.
        /// </summary>
        public DisplayLED()
            : base()
        {
            this.LEDColor = Color.Green;
        }

        /// <inheritdoc />
        [Category("LED Optionen")]
        [DefaultValue(0)]
        [DisplayName("Position")]
        [Description("Gibt die Position der LED in der Liste an, wenn der Parameter ausgelesen wird. Index beginnt bei 0")]
        public override int PositionIndex
        {
            get
            {
                return base.PositionIndex;
            }

            set
            {
                base.PositionIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets the LED color
        /// </summary>
        public Color LEDColor { get; set; }

        /// <inheritdoc />
        [Category("Balkendiagramm Optionen")]
        [Description("Gibt an ob der Parameter als Balken dargestellt werden soll, wenn er ausgelesen wird.")]
        public override bool Exists
        {
            get
            {
                return base.Exists;
            }

            set
            {
                base.Exists = value;
            }
        }

        /// <inheritdoc />
        public override void Replace(IDisplayMode displayMode)
        {
            base.Replace(displayMode);

            var displayClass = displayMode as DisplayLED;

            if (displayClass == null)
            {
                return;
            }

            this.LEDColor = displayClass.LEDColor;
        }
    }

    /// <summary>
    /// Class represents a text output
    /// </summary>
    [Serializable()]
    public class DisplayText : DisplayBasics
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DisplayText" /> class.
        /// </summary>
        public DisplayText()
            : base()
        {
        }

        /// <summary>
        /// Gets a value indiccating whether or not show unit
        /// </summary>
        public bool ShowUnit { get; set; }

        /// <summary>
        /// Gets a value indicaqtin whether or not show name of the parameter
        /// </summary>
        public bool ShowName { get; set; }

        /// <inheritdoc />
        public override void Replace(IDisplayMode displayMode)
        {
            base.Replace(displayMode);

            var displayClass = displayMode as DisplayText;

            if (displayClass == null)
            {
                return;
            }

            this.ShowName = displayClass.ShowName;
            this.ShowUnit = displayClass.ShowUnit;
        }
    }

    /// <summary>
    /// Class represents a text LED output
    /// </summary>
    [Serializable()]
    public class DisplayTextLED : DisplayBasics
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DisplayTextLED" /> class.
        /// </summary>
        public DisplayTextLED()
            : base()
        {
        }

        /// <summary>
        /// Gets or sets LED color for a text LED display
        /// </summary>
        public Color TextLEDColor { get; set; }

        /// <inheritdoc />
        public override void Replace(IDisplayMode displayMode)
        {
            base.Replace(displayMode);

            var displayClass = displayMode as DisplayTextLED;

            if (displayClass == null)
            {
                return;
            }

            this.TextLEDColor = displayClass.TextLEDColor;
        }
    }

    /// <summary>
    /// Class represents a trend output
    /// </summary>
    [Serializable()]
    public class DisplayTrend : DisplayBasics
    {
        private bool graphActive;

        /// <summary>
        /// Initializes a new instance of the <see cref="DisplayTrend" /> class.
        /// </summary>
        public DisplayTrend()
            : base()
        {
        }

        /// <summary>
        /// Event handler for the graph active changes
        /// </summary>
        [field: NonSerialized]
        public event EventHandler GraphActiveChanged;

        /// <summary>
        /// Gets or sets the trend color
        /// </summary>
        public Color TrendColor { get; set; }

        /// <summary>
        /// Gets or sets smallest displayed value in trends
        /// </summary>
        public int MinScale { get; set; }

        /// <summary>
        /// Gets or sets biggest displayed value in trends
        /// </summary>
        public int MaxScale { get; set; }

        /// <summary>
        /// Gets or sets flag whether or not the graph is active
        /// </summary>
        public bool GraphActive
        {
            get
            {
                return this.graphActive;
            }

            set
            {
                if (this.graphActive != value)
                {
                    this.graphActive = value;
                    if (this.GraphActiveChanged != null)
                    {
                        this.GraphActiveChanged(this, new EventArgs());
                    }
                }
            }
        }

        /// <inheritdoc />
        public override void Replace(IDisplayMode displayMode)
        {
            base.Replace(displayMode);

            var displayClass = displayMode as DisplayTrend;

            if (displayClass == null)
            {
                return;
            }

            this.GraphActive = displayClass.GraphActive;
            this.TrendColor = displayClass.TrendColor;
            this.MinScale = displayClass.MinScale;
            this.MaxScale = displayClass.MaxScale;
        }
    }

    /// <summary>
    /// Class represents a parameter output
    /// </summary>
    [Serializable()]
    public class DisplayParameter : DisplayBasics
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DisplayParameter" /> class.
        /// </summary>
        public DisplayParameter()
            : base()
        {
            this.ParameterCategory = string.Empty;
        }

        /// <summary>
        /// Gets or sets the category for the parameter
        /// </summary>
        public string ParameterCategory { get; set; }

        /// <inheritdoc />
        public override void Replace(IDisplayMode displayMode)
        {
            base.Replace(displayMode);

            var displayClass = displayMode as DisplayParameter;

            if (displayClass == null)
            {
                return;
            }

            if (this.ParameterCategory != displayClass.ParameterCategory)
            {
                this.ParameterCategory = displayClass.ParameterCategory;
            }
        }
    }

    /// <summary>
    /// Converter for Collection Editor
    /// </summary>
    internal class DisplayBarChartConverter : TypeConverter
    {
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] filter)
        {
            return TypeDescriptor.GetProperties(value, filter);
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
