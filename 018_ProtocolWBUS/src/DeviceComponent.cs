/*
 * Models one testable device component. It holds a timer value and a physical set value, converts
 * the physical value to and from the integer code sent to the device, and mirrors both into
 * per-component fields of the global user settings. The name constructor loads the component test
 * configuration and takes the time from the matching entry, or 5; a non-zero stored global time
 * overrides it. Each AddUnit call then re-selects the first unit as DefaultUnit, and that setter
 * seeds the physical value and the code the same way. The Time and ValuePhysical setters act only
 * while TimeType and SetValueType are SETVALUE. Every write finds its settings field through a
 * chain of ShortName comparisons against translated resource names, and change events are raised
 * only after the new state is stored.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Business.Entities;
using Business.MultiLanguage;

namespace Protocol.WBUS
{
    /// <summary>
    /// The name constructor creates the data provider and loads defaults; the parameterless one
    /// leaves everything at default values. So AddUnit, SetFirstPhysicalDefaultValue and the
    /// DefaultUnit setter, which read _dataProvider and ShortName, need an instance from the name
    /// constructor. ValuePhysical and ValueCoded also need at least one AddUnit first, because they
    /// read DefaultUnit.
    /// </summary>
    [Serializable]
    public class DeviceComponent
    {
        #region Events

        /// <summary>
        /// Event das ausgelöst wird sobald der Test für eine Komponte gestartet wurde.
        /// </summary>
        public event EventHandler<ComponentTestEventArgs> DeviceComponentStarted;

        /// <summary>
        /// Event wird aufgerufen sobald sich der Wert der Komponente verändert.
        /// </summary>
        public event EventHandler<EventArgs> ValueChanged;

        /// <summary>
        /// Event wird aufgerufen sobald sich die Einheit der Komponente verändert.
        /// </summary>
        public event EventHandler<EventArgs> UnitChanged;

        /// <summary>
        /// Event wird aufgerufen sobald die Zeit der Komponente verändert wird.
        /// </summary>
        public event EventHandler<EventArgs> TimeChanged;

        /// <summary>
        /// Event wird aufgerufen sobald TimeType verändert wird.
        /// </summary>
        public event EventHandler<EventArgs> TimeTypeChanged;

        /// <summary>
        /// Event wird aufgerufen sobald SetValueType verändert wird.
        /// </summary>
        public event EventHandler<EventArgs> SetValueTypeChanged;

        /// <summary>
        /// Raised by the ValuePhysical setter only after the value has been stored in DefaultUnit,
        /// recoded and written to the global settings, so handlers reading ValuePhysical or
        /// ValueCoded already see the new numbers.
        /// </summary>
        public event EventHandler<EventArgs> PhysicalValueChanged;

        /// <summary>
        /// Event wird aufgerufen sobald DeviceComponent gestoppt wurde.
        /// </summary>
        public event EventHandler DeviceComponentStopped;

        #endregion

        #region Methods
        /// <summary>
        /// Startet den TEst für diese DeviceComponent.
        /// </summary>
        public void Start()
        {
            // Only raises the event with this component as payload; the Started flag is left
            // unchanged and changes only through its own setter. With no subscriber the call does
            // nothing.
            if (DeviceComponentStarted != null)
                DeviceComponentStarted(this, new ComponentTestEventArgs(this));
        }

        /// <summary>
        /// Public, unlike the other raisers in this class, so code outside it can announce the
        /// stop; it leaves Stopped unchanged and sends a new empty EventArgs.
        /// </summary>
        public void OnDeviceComponentStopped()
        {
            if (DeviceComponentStopped != null)
                DeviceComponentStopped(this, new EventArgs());
        }

        /// <summary>
        /// Called only from the ValuePhysical setter, after the unit, the code and the global
        /// settings have been updated.
        /// </summary>
        private void OnPhysicalValueChanged()
        {
            if (PhysicalValueChanged != null)
                PhysicalValueChanged(this, new EventArgs());
        }

        /// <summary>
        /// Called only from the private ValueCoded setter, after the physical value has been
        /// re-derived from the new code.
        /// </summary>
        private void OnValueChanged()
        {
            if (ValueChanged != null)
                ValueChanged(this, new EventArgs());
        }

        private void OnUnitChanged()
        {
            if (UnitChanged != null)
                UnitChanged(this, new EventArgs());
        }

        /// <summary>
        /// Called from the Time setter after the new time has been persisted through
        /// SetDeviceTimeValue.
        /// </summary>
        private void OnTimeChanged()
        {
            if (TimeChanged != null)
                TimeChanged(this, new EventArgs());
        }

        /// <summary>
        /// Raised by the TimeType setter on every assignment, even when the mode does not change.
        /// </summary>
        private void OnTimeTypeChanged()
        {
            if (TimeTypeChanged != null)
                TimeTypeChanged(this, new EventArgs());
        }

        /// <summary>
        /// Raised by the SetValueType setter on every assignment, even when the mode does not
        /// change.
        /// </summary>
        private void OnSetValueTypeChanged()
        {
            if (SetValueTypeChanged != null)
                SetValueTypeChanged(this, new EventArgs());
        }

        #endregion

        #region State

        /// <summary>
        /// Remembers if this component has already been started. 
        /// </summary>
        public bool Started
        {
            get { return _started; }
            set { _started = value; }
        }

        /// <summary>
        /// Remembers if this component has already been stopped.
        /// </summary>
        public bool Stopped
        {
            get { return _stopped; }
            set { _stopped = value; }
        }

        #endregion

        /// <summary>
        /// Mode of the set value. ValueCoded returns 0 for OFF, the stored code for SETVALUE and
        /// 0xFFFF for DEFAULT_SG, the same numbers as the members. The ValuePhysical setter accepts
        /// new values only in SETVALUE.
        /// </summary>
        public enum SetValueTyp
        {
            OFF = 0,
            SETVALUE = 1,
            DEFAULT_SG = 0xFFFF
        };

        /// <summary>
        /// Time reports 0 for UNLIMITED, the stored time for SETVALUE and 0xFF for DEFAULT_SG,
        /// matching the member values; only SETVALUE lets the Time setter store anything.
        /// </summary>
        public enum TimeTyp
        {
            UNLIMITED = 0,
            SETVALUE = 1,
            DEFAULT_SG = 0xFF
        };

        /// <summary>
        /// Both modes start as SETVALUE, and the constructor and the DefaultUnit setter depend on
        /// that: the Time and ValuePhysical setters they call would drop every value in any other
        /// mode.
        /// </summary>
        private SetValueTyp _setValueType = SetValueTyp.SETVALUE;
        private TimeTyp _timeType = TimeTyp.SETVALUE;

        private string _Name;

        // Ist der Brennermotor im Testmodus gestartet worden,
        // dann merke ich mir das damit in der Componentliste
        // nur die Startbutton freigegeben werden.
        private bool _started;
        private bool _stopped;

        /// <summary>
        /// Created only by the name constructor; the parameterless constructor leaves it null.
        /// Every configuration lookup in this class goes through its Instance.
        /// </summary>
        private WBusParameterDataProvider _dataProvider; 

        /// <summary>
        /// shortname. for display
        /// </summary>
        private string _shortName;

        /// <summary>
        /// Die zu dieser Komponente zugehörigen Einheiten.
        /// Jede Komponente kann mehr als eine einzige Einheit besitzen.
        /// </summary>
        private readonly List<Unit> _units = new List<Unit>();

        /// <summary>
        /// _time backs Time in SETVALUE mode. _ValueCoded holds the device code for the current
        /// physical value; ValuePhysical, SetFirstPhysicalDefaultValue and the ValueCoded setter
        /// write it directly. _DefaultUnit is the unit that every conversion and the physical value
        /// refer to.
        /// </summary>
        private int _time;
        private int _ValueCoded;
        private Unit _DefaultUnit;

        #region properties

        /// <summary>
        /// _defaultTime is what SetDefaultValues restores: the configured time, or 5. It is not
        /// updated when a non-zero global time overrides Time, so a reset returns to the
        /// configuration value. Example: configured 10 with a stored global time of 30 gives Time
        /// 30, but a reset gives 10.
        /// </summary>
        private int _defaultTime;
        private double _defaultPhysicalValue;

        public string DisplayFormat { get; set; }

        public SetValueTyp SetValueType
        {
            get
            {
                return _setValueType;
            }
            set
            {
                // The mode is stored without a change check and the value fields stay as they are,
                // so ValueCoded switches its reported result at once, and a later switch back to
                // SETVALUE exposes the old code again.
                _setValueType = value;
                OnSetValueTypeChanged();
            }
        }

        public TimeTyp TimeType
        {
            get
            {
                return _timeType;
            }
            set
            {
                // As with SetValueType, _time keeps its last value; Time only changes what it
                // reports, and TimeTypeChanged tells listeners to re-read it.
                _timeType = value;
                OnTimeTypeChanged();
            }
        }
        #endregion

        #region ctor

        /// <summary>
        /// Erzeugt ein neues Objekt vom Typ DeviceComponent mit
        /// dem angegebenen Namen.
        /// Die zugehörigen Einheiten kommen per AddUnit dazu.
        /// </summary>
        /// <param name="name"></param>
        public DeviceComponent(string name)
        {
            // ShortName must be set first. Its setter also fills Name, and CheckDefaultTimeValue
            // and the Time setter choose the settings field by comparing ShortName.
            ShortName = name;
            // Each new instance creates its own provider. AddUnit and SetFirstPhysicalDefaultValue
            // later ask the same provider's Instance for the configuration again on every call.
            _dataProvider = new WBusParameterDataProvider();
            // The result must be a List<ComponentConfiguration>: for any other type the as-cast
            // yields null, and the Find below would throw.
            List<ComponentConfiguration> ComponentTestConfiguration =
                _dataProvider.Instance.GetComponentTestConfiguration() as List<ComponentConfiguration>;

            // Matched on ComponentName against the raw name passed in, not the translated Name,
            // and without the unit. The first entry for this component therefore supplies the time
            // whatever its unit; the later value lookups also match the unit.
            ComponentConfiguration configuration =
               ComponentTestConfiguration.Find(p => p.ComponentName.Equals(name));


            // existiert für diese Komponente in der Datei ComponentTestConfiguration.cfg kein Eintrag,
            // dann benutze die Default Werte aus der odx datei
            if (configuration == null)
            {
                // No entry: _defaultTime becomes 5, and the Time setter stores 5, writes it into
                // the matching global settings field and raises TimeChanged, because _time starts
                // at 0 and the mode is SETVALUE. Unlike the branch below, a non-zero stored global
                // time is not consulted here.
                Time = _defaultTime = 5;
            }
            else
            {
                int time;
                // Parsed with int.TryParse, so the current culture's integer rules apply; texts
                // such as "abc" or "7.5" fail and take the fallback of 5.
                if (int.TryParse(configuration.Time, out time))
                {
                    // _defaultTime keeps the configured value even when CheckDefaultTimeValue then
                    // lets the stored global time win, so SetDefaultValues restores the
                    // configuration, not the user's stored time.
                    _defaultTime = time;
                    CheckDefaultTimeValue(time);
                }
                else
                {
                    // Same fallback as a missing entry: default and current time both become 5,
                    // and 5 is written into the global settings.
                    Time = _defaultTime = 5;
                }
            }
        }

        /// <summary>
        /// Seeds the physical value for the current DefaultUnit and returns nothing; the result
        /// lands in ValuePhysical through CheckDefaultValue, or only in _ValueCoded. The
        /// DefaultUnit setter calls it right after assigning the unit, so DefaultUnit is non-null
        /// there and the lookup sees the new unit.
        /// </summary>
        public void SetFirstPhysicalDefaultValue()
        {
            double value;
            List<ComponentConfiguration> ComponentTestConfiguration =
                  _dataProvider.Instance.GetComponentTestConfiguration() as List<ComponentConfiguration>;

            // Matches on ShortName and the unit's Name, while the conversion tables further down
            // key on the unit's ShortName; the two names must each fit their own lookup.
            ComponentConfiguration configuration =
                ComponentTestConfiguration.Find(p => p.ComponentName.Equals(ShortName) && p.Unit.Equals(DefaultUnit.Name));

            // Parsed culture-invariantly with NumberStyles.Any, so "2.5" gives 2.5 in every
            // locale. The comma counts as a group separator, so "12,5" gives 125.
            if (configuration != null && double.TryParse(configuration.Value, NumberStyles.Any,
                                                         CultureInfo.InvariantCulture, out value))
            {
                // The configured value goes through CheckDefaultValue, where a non-zero, different
                // global setting for this component takes precedence.
                _defaultPhysicalValue = value;
                CheckDefaultValue(value);
            }
            else
            {
                // No usable entry: the code is set to 1 and the physical default is derived from
                // it, e.g. 0.5 for the Prozent unit (1 × 0.5) or -49 for Temperatur (1 - 50).
                // ValuePhysical itself is not touched, and the DefaultUnit setter recomputes the
                // code from StoredValue right afterwards.
                _ValueCoded = 1;
                _defaultPhysicalValue = ConvertFromCodedToPhysicalValue(_ValueCoded, DefaultUnit);
            }
        }

        /// <summary>
        /// Chooses the starting physical value. ShortName is compared with each translated resource
        /// name in turn; for the matching component, its global settings field wins when it is
        /// non-zero and differs from value, otherwise value is used. Example: configured 40 with a
        /// stored MeteringPump value of 60 gives ValuePhysical 60, and a stored 0 gives 40. Either
        /// way the ValuePhysical setter writes the result back into that same field, provided the
        /// mode is SETVALUE and the value differs from StoredValue.
        /// </summary>
        private void CheckDefaultValue(double value)
        {
            // Every block has the same shape. A match with a usable stored value returns early. A
            // match without one falls through the remaining blocks, none of which match when the
            // resource names are distinct, to the final assignment.
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Brennermotor)))
            {
                // A stored 0 is treated as unset: the configured value is used instead, and the
                // ValuePhysical setter then overwrites the 0 with it.
                if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.FlameMotor.Equals(value))
                {
                    if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.FlameMotor.Equals(0))
                    {
                        ValuePhysical = GlobalDataProvider.Instance.UserSettings.GlobalSettings.FlameMotor;
                        return;
                    }
                }
            }
            // Same rule for the next component; the following blocks differ only in the resource
            // name and the settings field they read.
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Dosierpumpe_Kraftstoffabsperrventil)))
            {
                if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.MeteringPump.Equals(value))
                {
                    if(!GlobalDataProvider.Instance.UserSettings.GlobalSettings.MeteringPump.Equals(0))
                    {
                        ValuePhysical = GlobalDataProvider.Instance.UserSettings.GlobalSettings.MeteringPump;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Umwälzpumpe)))
            {
                if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.CurculatingPump.Equals(value))
                {
                    if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.CurculatingPump.Equals(0))
                    {
                        ValuePhysical = GlobalDataProvider.Instance.UserSettings.GlobalSettings.CurculatingPump;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Fahrzeuggebläse)))
            {
                if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.VehicleFan.Equals(value))
                {
                    if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.VehicleFan.Equals(0))
                    {
                        ValuePhysical = GlobalDataProvider.Instance.UserSettings.GlobalSettings.VehicleFan;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_LED_Gelb)))
            {
                if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.LEDYellow.Equals(value))
                {
                    if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.LEDYellow.Equals(0))
                    {
                        ValuePhysical = GlobalDataProvider.Instance.UserSettings.GlobalSettings.LEDYellow;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_LED_Grün)))
            {
                if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.LEDGreen.Equals(value))
                {
                    if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.LEDGreen.Equals(0))
                    {
                        ValuePhysical = GlobalDataProvider.Instance.UserSettings.GlobalSettings.LEDGreen;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Zündfunkengeber)))
            {
                if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.IgnitionSpark.Equals(value))
                {
                    if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.IgnitionSpark.Equals(0))
                    {
                        ValuePhysical = GlobalDataProvider.Instance.UserSettings.GlobalSettings.IgnitionSpark;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Kühlmittelumschaltventil)))
            {
                if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.CryoValve.Equals(value))
                {
                    if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.CryoValve.Equals(0))
                    {
                        ValuePhysical = GlobalDataProvider.Instance.UserSettings.GlobalSettings.CryoValve;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Betriebsanzeige)))
            {
                if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.PowerIndication.Equals(value))
                {
                    if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.PowerIndication.Equals(0))
                    {
                        ValuePhysical = GlobalDataProvider.Instance.UserSettings.GlobalSettings.PowerIndication;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Flammanzeige)))
            {
                if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.FlameIndication.Equals(value))
                {
                    if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.FlameIndication.Equals(0))
                    {
                        ValuePhysical = GlobalDataProvider.Instance.UserSettings.GlobalSettings.FlameIndication;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Düsenstockheizung)))
            {
                if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.DashHeating.Equals(value))
                {
                    if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.DashHeating.Equals(0))
                    {
                        ValuePhysical = GlobalDataProvider.Instance.UserSettings.GlobalSettings.DashHeating;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_LCD_Display_und_Tasten)))
            {
                if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.LCDDisplay.Equals(value))
                {
                    if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.LCDDisplay.Equals(0))
                    {
                        ValuePhysical = GlobalDataProvider.Instance.UserSettings.GlobalSettings.LCDDisplay;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Quarz)))
            {
                if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.Quarz.Equals(value))
                {
                    if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.Quarz.Equals(0))
                    {
                        ValuePhysical = GlobalDataProvider.Instance.UserSettings.GlobalSettings.Quarz;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Brennstoffvorwärmung)))
            {
                if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.FuelPreHeating.Equals(value))
                {
                    if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.FuelPreHeating.Equals(0))
                    {
                        ValuePhysical = GlobalDataProvider.Instance.UserSettings.GlobalSettings.FuelPreHeating;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Heizluftgebläse)))
            {
                if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.HeatingFan.Equals(value))
                {
                    if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.HeatingFan.Equals(0))
                    {
                        ValuePhysical = GlobalDataProvider.Instance.UserSettings.GlobalSettings.HeatingFan;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Glühstift)))
            {
                if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.GlowPlug.Equals(value))
                {
                    if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.GlowPlug.Equals(0))
                    {
                        ValuePhysical = GlobalDataProvider.Instance.UserSettings.GlobalSettings.GlowPlug;
                        return;
                    }
                }
            }
            // The second pump and the eight IO pins that follow each have their own settings field
            // and follow the same non-zero-and-different rule.
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Umwälzpumpe_2)))
            {
                if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.CirculatingPump2.Equals(value))
                {
                    if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.CirculatingPump2.Equals(0))
                    {
                        ValuePhysical = GlobalDataProvider.Instance.UserSettings.GlobalSettings.CirculatingPump2;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_IO_Pin_1)))
            {
                if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin1.Equals(value))
                {
                    if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin1.Equals(0))
                    {
                        ValuePhysical = GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin1;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_IO_Pin_2)))
            {
                if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin2.Equals(value))
                {
                    if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin2.Equals(0))
                    {
                        ValuePhysical = GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin2;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_IO_Pin_3)))
            {
                if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin3.Equals(value))
                {
                    if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin3.Equals(0))
                    {
                        ValuePhysical = GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin3;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_IO_Pin_4)))
            {
                if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin4.Equals(value))
                {
                    if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin4.Equals(0))
                    {
                        ValuePhysical = GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin4;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_IO_Pin_5)))
            {
                if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin5.Equals(value))
                {
                    if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin5.Equals(0))
                    {
                        ValuePhysical = GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin5;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_IO_Pin_6)))
            {
                if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin6.Equals(value))
                {
                    if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin6.Equals(0))
                    {
                        ValuePhysical = GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin6;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_IO_Pin_7)))
            {
                if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin7.Equals(value))
                {
                    if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin7.Equals(0))
                    {
                        ValuePhysical = GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin7;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_IO_Pin_8)))
            {
                if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin8.Equals(value))
                {
                    if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin8.Equals(0))
                    {
                        ValuePhysical = GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin8;
                        return;
                    }
                }
            }
            // Reached when no block matched, or the stored value was 0 or equal to value. For a
            // name outside the chain, SetDeviceValue finds no field, so only the unit's
            // StoredValue changes.
            ValuePhysical = value;
        }

        /// <summary>
        /// Leaves _dataProvider, ShortName, Name and DefaultUnit null and _time at 0. Members that
        /// compare ShortName, read the configuration or read DefaultUnit fail with a null reference
        /// until these are set; Time still returns 0 through the SETVALUE mode.
        /// </summary>
        public DeviceComponent()
        {
        }

        #endregion

        #region Methods
        /// <summary>
        /// Erweitert die Liste der zusätzlichen Zielzustände für diese Komponente.
        /// 
        /// 
        /// 
        /// </summary>
        /// <param name="unit">Die Zieleinheit die Hinzugefügt werden soll.</param>
        public void AddUnit(Unit unit)
        {
            // Gives the unit its default physical value from the configuration entry for this
            // component and the unit's Name, else 1. Unlike SetFirstPhysicalDefaultValue, this
            // fallback 1 is already a physical value, not a code. SetDefaultValues later restores
            // DefaultUnit from this value.
            double value;
            List<ComponentConfiguration> ComponentTestConfiguration =
                    _dataProvider.Instance.GetComponentTestConfiguration() as List<ComponentConfiguration>;
            // prüfen, ob für diese Einheit eine Speicherdatei im Verzeichnis für Testeinstellungen vorhanden ist
            ComponentConfiguration configuration =
                ComponentTestConfiguration.Find(
                p => p.ComponentName.Equals(ShortName) && p.Unit.Equals(unit.Name));
            // Same invariant parsing with NumberStyles.Any as in SetFirstPhysicalDefaultValue, so
            // the same texts are accepted or rejected for both lookups.
            if (configuration != null && double.TryParse(configuration.Value, NumberStyles.Any,
                                                         CultureInfo.InvariantCulture, out value))
            {
                unit.DefaultPhsicalValue = value;
            }
            else
            {
                unit.DefaultPhsicalValue = 1;
            }
            // No duplicate check is made, so adding the same unit twice lists it twice, and its
            // default value is overwritten by the second lookup.
            _units.Add(unit);
            if (_units.Count > 0)
            {
                // After the Add this condition always holds, so every call reassigns DefaultUnit
                // to the first unit ever added. Later units never become the default here, but
                // each call re-runs the setter, which re-seeds the physical value from
                // configuration or settings and may raise change events.
                DefaultUnit = _units.First();
            }
        }

        public override string ToString()
        {
            // Shows the translated Name rather than ShortName, so any list built from ToString
            // displays the localized text.
            return string.Format("{0}", Name);
        }
        #endregion

        #region properties

        /// <summary>
        /// longname for component . used for translatirng
        /// </summary>

        public string Name
        {
            get { return _Name; }
            // Set only by the ShortName setter within this class; assigning Name directly does not
            // change ShortName, so the two can then disagree.
            set
            {
                _Name = value;
            }
        }

        /// <summary>
        /// shortname. for display to user
        /// </summary>
        /// 

        public string ShortName
        {
            get { return _shortName; }
            set
            {
                // Name is recomputed on every assignment, so the two stay in step unless Name is
                // assigned on its own afterwards.
                _shortName = value;
                Name = Translate.TranslateString(_shortName);
            }
        }

        /// <summary>
        /// Der für die Doppelauswahl nötige <strong>CIP TIMER</strong> Wert.
        /// </summary>
        public int Time
        {
            // The reported time depends on the mode, not only on _time. With UNLIMITED it is 0 and
            // with DEFAULT_SG 0xFF even though _time keeps its last value, which reappears when
            // the mode returns to SETVALUE.
            get 
            {
                switch (TimeType)
                {
                    case TimeTyp.UNLIMITED:
                        return 0;
                    case TimeTyp.SETVALUE:
                        return _time;
                    case TimeTyp.DEFAULT_SG:
                        return 0xFF;
                    
                }
                // Reached only for a numeric TimeType value outside the enum's members.
                return 0;
            }
            set
            {
                // The check is against _time, not the mode-dependent getter. Assignments outside
                // SETVALUE are dropped silently: the value is neither stored nor persisted, and
                // TimeChanged is not raised.
                if (_time != value)
                {
                    if (TimeType == TimeTyp.SETVALUE)
                    {
                        _time = value;
                        // Persisting before raising TimeChanged means handlers already find the
                        // new time in the global settings.
                        SetDeviceTimeValue(value);
                        OnTimeChanged();
                    }
                    
                }
            }
        }

        /// <summary>
        /// Time counterpart of CheckDefaultValue, used only by the constructor. The first block
        /// whose translated name equals ShortName assigns the stored global time when that is
        /// non-zero and differs from value; otherwise the last line assigns value. Both paths go
        /// through the Time setter, which writes the chosen time back into the same field. A name
        /// with no block still gets value, but no field is written.
        /// </summary>
        private void CheckDefaultTimeValue(int value)
        {
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Brennermotor)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.FlameMotorTime != value)
                {
                    // Zero counts as unset. Example: configured 10 with FlameMotorTime 0 sets Time
                    // to 10 and stores 10 in FlameMotorTime.
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.FlameMotorTime != 0)
                    {
                        Time = GlobalDataProvider.Instance.UserSettings.GlobalSettings.FlameMotorTime;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Dosierpumpe_Kraftstoffabsperrventil)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.MeteringPumpTime != value)
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.MeteringPumpTime != 0)
                    {
                        Time = GlobalDataProvider.Instance.UserSettings.GlobalSettings.MeteringPumpTime;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Umwälzpumpe)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.CurculatingPumpTime != value)
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.CurculatingPumpTime != 0)
                    {
                        Time = GlobalDataProvider.Instance.UserSettings.GlobalSettings.CurculatingPumpTime;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Fahrzeuggebläse)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.VehicleFanTime != value)
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.VehicleFanTime != 0)
                    {
                        Time = GlobalDataProvider.Instance.UserSettings.GlobalSettings.VehicleFanTime;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_LED_Gelb)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.LEDYellowTime != value)
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.LEDYellowTime != 0)
                    {
                        Time = GlobalDataProvider.Instance.UserSettings.GlobalSettings.LEDYellowTime;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_LED_Grün)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.LEDGreenTime != value)
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.LEDGreenTime != 0)
                    {
                        Time = GlobalDataProvider.Instance.UserSettings.GlobalSettings.LEDGreenTime;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Zündfunkengeber)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.IgnitionSparkTime != value)
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.IgnitionSparkTime != 0)
                    {
                        Time = GlobalDataProvider.Instance.UserSettings.GlobalSettings.IgnitionSparkTime;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Kühlmittelumschaltventil)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.CryoValveTime != value)
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.CryoValveTime != 0)
                    {
                        Time = GlobalDataProvider.Instance.UserSettings.GlobalSettings.CryoValveTime;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Betriebsanzeige)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.PowerIndicationTime != value)
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.PowerIndicationTime != 0)
                    {
                        Time = GlobalDataProvider.Instance.UserSettings.GlobalSettings.PowerIndicationTime;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Flammanzeige)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.FlameIndicationTime != value)
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.FlameIndicationTime != 0)
                    {
                        Time = GlobalDataProvider.Instance.UserSettings.GlobalSettings.FlameIndicationTime;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Düsenstockheizung)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.DashHeatingTime != value)
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.DashHeatingTime != 0)
                    {
                        Time = GlobalDataProvider.Instance.UserSettings.GlobalSettings.DashHeatingTime;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_LCD_Display_und_Tasten)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.LCDDisplayTime != value)
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.LCDDisplayTime != 0)
                    {
                        Time = GlobalDataProvider.Instance.UserSettings.GlobalSettings.LCDDisplayTime;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Quarz)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.QuarzTime != value)
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.QuarzTime != 0)
                    {
                        Time = GlobalDataProvider.Instance.UserSettings.GlobalSettings.QuarzTime;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Brennstoffvorwärmung)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.FuelPreHeatingTime != value)
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.FuelPreHeatingTime != 0)
                    {
                        Time = GlobalDataProvider.Instance.UserSettings.GlobalSettings.FuelPreHeatingTime;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Heizluftgebläse)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.HeatingFanTime != value)
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.HeatingFanTime != 0)
                    {
                        Time = GlobalDataProvider.Instance.UserSettings.GlobalSettings.HeatingFanTime;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Glühstift)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.GlowPlugTime != value)
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.GlowPlugTime != 0)
                    {
                        Time = GlobalDataProvider.Instance.UserSettings.GlobalSettings.GlowPlugTime;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Umwälzpumpe_2)))
            {
                if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.CirculatingPump2Time.Equals(value))
                {
                    if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.CirculatingPump2Time.Equals(0))
                    {
                        Time = GlobalDataProvider.Instance.UserSettings.GlobalSettings.CirculatingPump2Time;
                        return;
                    }
                }
            }
            // The IO pin blocks follow the same rule as the components above, each with its own
            // stored time.
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_IO_Pin_1)))
            {
                if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin1Time.Equals(value))
                {
                    if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin1Time.Equals(0))
                    {
                        Time = GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin1Time;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_IO_Pin_2)))
            {
                if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin2Time.Equals(value))
                {
                    if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin2Time.Equals(0))
                    {
                        Time = GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin2Time;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_IO_Pin_3)))
            {
                if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin3Time.Equals(value))
                {
                    if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin3Time.Equals(0))
                    {
                        Time = GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin3Time;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_IO_Pin_4)))
            {
                if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin4Time.Equals(value))
                {
                    if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin4Time.Equals(0))
                    {
                        Time = GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin4Time;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_IO_Pin_5)))
            {
                if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin5Time.Equals(value))
                {
                    if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin5Time.Equals(0))
                    {
                        Time = GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin5Time;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_IO_Pin_6)))
            {
                if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin6Time.Equals(value))
                {
                    if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin6Time.Equals(0))
                    {
                        Time = GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin6Time;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_IO_Pin_7)))
            {
                if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin7Time.Equals(value))
                {
                    if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin7Time.Equals(0))
                    {
                        Time = GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin7Time;
                        return;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_IO_Pin_8)))
            {
                if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin8Time.Equals(value))
                {
                    if (!GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin8Time.Equals(0))
                    {
                        Time = GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin8Time;
                        return;
                    }
                }
            }
            // Reached on a miss, or when the stored time is unset or equal. Because the Time
            // setter ignores an unchanged _time, calling this when _time already equals value
            // writes nothing and raises no event.
            Time = value;
        }

        /// <summary>
        /// Writes a time into the global settings field of the component whose translated resource
        /// name equals ShortName; the first match returns, and a name without a block changes
        /// nothing, after 25 resource lookups. The comparison is ordinal and case-sensitive against
        /// the text Translate.GetRes returns, so ShortName must hold exactly that text. Called only
        /// from the Time setter, so it runs only for SETVALUE times.
        /// </summary>
        private void SetDeviceTimeValue(int value)
        {
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Brennermotor)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.FlameMotorTime = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Dosierpumpe_Kraftstoffabsperrventil)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.MeteringPumpTime = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Umwälzpumpe)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.CurculatingPumpTime = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Fahrzeuggebläse)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.VehicleFanTime = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_LED_Gelb)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.LEDYellowTime = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_LED_Grün)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.LEDGreenTime = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Zündfunkengeber)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.IgnitionSparkTime = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Kühlmittelumschaltventil)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.CryoValveTime = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Betriebsanzeige)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.PowerIndicationTime = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Flammanzeige)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.FlameIndicationTime = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Düsenstockheizung)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.DashHeatingTime = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_LCD_Display_und_Tasten)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.LCDDisplayTime = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Quarz)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.QuarzTime = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Brennstoffvorwärmung)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.FuelPreHeatingTime = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Heizluftgebläse)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.HeatingFanTime = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Glühstift)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.GlowPlugTime = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Umwälzpumpe_2)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.CirculatingPump2Time = value;
                return;
            }
            // The eight IO pins each map to their own time field in the same way.
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_IO_Pin_1)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin1Time = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_IO_Pin_2)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin2Time = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_IO_Pin_3)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin3Time = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_IO_Pin_4)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin4Time = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_IO_Pin_5)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin5Time = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_IO_Pin_6)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin6Time = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_IO_Pin_7)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin7Time = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_IO_Pin_8)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin8Time = value;
                return;
            }
        }

        /// <summary>
        /// Physical-value counterpart of SetDeviceTimeValue, with the same name chain and
        /// first-match return. Called only from the ValuePhysical setter, after the unit's
        /// StoredValue and the code have changed.
        /// </summary>
        private void SetDeviceValue(double value)
        {
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Brennermotor)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.FlameMotor = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Dosierpumpe_Kraftstoffabsperrventil)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.MeteringPump = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Umwälzpumpe)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.CurculatingPump = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Fahrzeuggebläse)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.VehicleFan = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_LED_Gelb)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.LEDYellow = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_LED_Grün)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.LEDGreen = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Zündfunkengeber)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.IgnitionSpark = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Kühlmittelumschaltventil)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.CryoValve = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Betriebsanzeige)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.PowerIndication = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Flammanzeige)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.FlameIndication = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Düsenstockheizung)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.DashHeating = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_LCD_Display_und_Tasten)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.LCDDisplay = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Quarz)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.Quarz = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Brennstoffvorwärmung)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.FuelPreHeating = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Heizluftgebläse)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.HeatingFan = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Glühstift)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.GlowPlug = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_Umwälzpumpe_2)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.CirculatingPump2 = value;
                return;
            }
            // IO pin values follow the same one-field-per-pin mapping as their times.
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_IO_Pin_1)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin1 = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_IO_Pin_2)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin2 = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_IO_Pin_3)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin3 = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_IO_Pin_4)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin4 = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_IO_Pin_5)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin5 = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_IO_Pin_6)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin6 = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_IO_Pin_7)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin7 = value;
                return;
            }
            if (ShortName.Equals(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Komponente_IO_Pin_8)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.IOPin8 = value;
                return;
            }
        }

        /// <summary>
        /// Physikalischen wert der aktuellen Einheit
        /// </summary>
        public double ValuePhysical
        {
            get
            {
                // Reads the current unit's StoredValue, so the value belongs to DefaultUnit;
                // switching units switches the reported value, and before the first AddUnit this
                // throws.
                return DefaultUnit.StoredValue;
            }
            set
            {
                // Equal values and any mode other than SETVALUE are ignored without an event.
                // Otherwise the unit is updated first, then the code, then the global settings,
                // and only then are handlers told.
                if (!DefaultUnit.StoredValue.Equals(value))
                {
                    if (SetValueType == SetValueTyp.SETVALUE)
                    {
                        DefaultUnit.StoredValue = value;
                        // The field is written directly instead of through ValueCoded, so the
                        // value is not converted back and ValueChanged is not raised. Example:
                        // 37.5 on the Prozent unit becomes Convert.ToInt32(75.0) = 75.
                        _ValueCoded = ConvertFromPhysicalToCodedValue(value, DefaultUnit);
                        SetDeviceValue(value);
                        OnPhysicalValueChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Kodierter Wert
        /// </summary>
        public int ValueCoded
        {
            get
            {
                // OFF reports 0 and DEFAULT_SG 0xFFFF regardless of _ValueCoded; only SETVALUE
                // exposes the converted code, and an out-of-range mode value reports 0.
                switch (SetValueType)
                {
                    case SetValueTyp.OFF:
                        return 0;
                    case SetValueTyp.SETVALUE:
                        return _ValueCoded;
                    case SetValueTyp.DEFAULT_SG:
                        return 0xFFFF;
                }
                return 0;
            }
            private set
            {
                // Used by the DefaultUnit setter. The code is stored, the physical value is
                // derived from it, and then ValueChanged is raised. If that physical value
                // differs, the ValuePhysical setter recomputes _ValueCoded from it, so the code
                // round-trips. Example: Temperatur code 70 gives 20, which codes back to 70.
                if (_ValueCoded != value)
                {
                    _ValueCoded = value;
                    ValuePhysical = ConvertFromCodedToPhysicalValue(value, DefaultUnit);
                    OnValueChanged();
                }
            }
        }

        /// <summary>
        /// Resets through the public setters, so both resets are ignored outside SETVALUE mode,
        /// both are written into the global settings and the usual events fire. The time comes from
        /// _defaultTime (configuration or 5), and the value from the DefaultPhsicalValue that
        /// AddUnit gave the unit, not from a stored global setting.
        /// </summary>
        public void SetDefaultValues()
        {
            Time = _defaultTime;
            ValuePhysical = DefaultUnit.DefaultPhsicalValue;
        }

        /// <summary>
        /// Konvertiert vom uebergebenen physikalischen Wert anhand des uebergebenen typs
        /// auf den codierten Wert, den die Steuergeraete verstehen.
        /// </summary>
        /// <param name="_value">uebergebener physikalische Wert</param>
        /// <param name="unit">Einheit</param>
        /// <returns>den codierten Wert der von den Steuergeraete verstanden wird anhand des übergebenen Typs.</returns>
        private int ConvertFromPhysicalToCodedValue(double _value, Unit unit)
        {
            // The table is rebuilt on every call, keyed by translated unit names, so a unit
            // matches only when its ShortName equals that text exactly; any other unit yields 0.
            // Add throws an ArgumentException if two resource texts are equal.
            var calcutationDef = new Dictionary<string, Func<double, int>>();

            // Scales to the device code: Amper ×10 (1.5 → 15), Hertz ×20, Prozent ×2, Spannung,
            // mOhm and Ohm ×1000, Temperatur +50 (20 → 70), the rest unchanged. Convert.ToInt32
            // rounds half to even, so 0.25 on Amper gives 2. It throws OverflowException beyond
            // the int range, e.g. Spannung 3,000,000 × 1000.
            calcutationDef.Add(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Einheit_Amper), (value) => Convert.ToInt32(value * 10));
            calcutationDef.Add(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Einheit_Digital), (value) => Convert.ToInt32(value));
            calcutationDef.Add(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Einheit_Drehzahl), (value) => Convert.ToInt32(value));
            calcutationDef.Add(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Einheit_Hertz), (value) => Convert.ToInt32(value * 20));
            calcutationDef.Add(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Einheit_Leistung), (value) => Convert.ToInt32(value));
            calcutationDef.Add(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Einheit_Prozent), (value) => Convert.ToInt32(value * 2));
            calcutationDef.Add(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Einheit_Spannung), (value) => Convert.ToInt32(value * 1000));
            calcutationDef.Add(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Einheit_Temperatur), (value) => Convert.ToInt32(value + 50));
            calcutationDef.Add(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Einheit_Volumen), (value) => Convert.ToInt32(value));
            calcutationDef.Add(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Einheit_mOhm), (value) => Convert.ToInt32(value * 1000));
            calcutationDef.Add(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Einheit_Ohm), (value) => Convert.ToInt32(value * 1000));

            if (calcutationDef.TryGetValue(unit.ShortName, out var func))
            {
                return func(_value);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Konvertiert vom uebergebenen codierten Wert auf den physikalischen anhand des uebergebenen typs
        /// den die Steuergeraete liefern.
        /// </summary>
        /// <param name="_value">uebergebener codierter Wert</param>
        /// <param name="unit">Einheit (%,leer,Ampere,°C,1/min,1/s...)</param>
        /// <returns>den physikalischen wert passend zum übergebenen Typ.</returns>
        private double ConvertFromCodedToPhysicalValue(int _value, Unit unit)
        {
            // Rebuilt per call with the same translated keys as ConvertFromPhysicalToCodedValue,
            // so both methods recognize exactly the same units.
            var calcutationDef = new Dictionary<string, Func<int,double>>();

            // Inverse scales: ×0.1, ×0.05, ×0.5, ×0.001 and -50, identity for the rest, so codes
            // map back up to double precision. Example: Hertz code 3 gives 0.15, and Amper code 15
            // gives 1.5.
            calcutationDef.Add(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Einheit_Amper), (value) => Convert.ToDouble(value * 0.1));
            calcutationDef.Add(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Einheit_Digital), (value) => Convert.ToDouble(value));
            calcutationDef.Add(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Einheit_Drehzahl), (value) => Convert.ToDouble(value));
            calcutationDef.Add(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Einheit_Hertz), (value) => Convert.ToDouble(value * 0.05));
            calcutationDef.Add(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Einheit_Leistung), (value) => Convert.ToDouble(value));
            calcutationDef.Add(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Einheit_Prozent), (value) => Convert.ToDouble(value * 0.5));
            calcutationDef.Add(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Einheit_Spannung), (value) => Convert.ToDouble(value * 0.001));
            calcutationDef.Add(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Einheit_Temperatur), (value) => Convert.ToDouble(value - 50));
            calcutationDef.Add(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Einheit_Volumen), (value) => Convert.ToDouble(value));
            calcutationDef.Add(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Einheit_mOhm), (value) => Convert.ToDouble(value * 0.001));
            calcutationDef.Add(Translate.GetRes(() => Properties.Resource_ODX_Database.VALUE_Einheit_Ohm), (value) => Convert.ToDouble(value * 0.001));

            // Unknown unit ShortNames give 0. For such a unit, the fallback in
            // SetFirstPhysicalDefaultValue produces a physical default of 0, and every code
            // converts to 0.
            if (calcutationDef.TryGetValue(unit.ShortName, out var func))
            {
                return func(_value);
            }
            else
            {
                return 0;
            }
        }

        public Unit DefaultUnit
        {
            get { return _DefaultUnit; }
            set
            {
                // Assigned before the seeding call, because SetFirstPhysicalDefaultValue and the
                // ValuePhysical setter read DefaultUnit. With a null unit, the next line throws.
                _DefaultUnit = value;
                SetFirstPhysicalDefaultValue();
                // The code is then recomputed from the unit's stored value through the private
                // ValueCoded setter, and the round trip can change StoredValue. Example: 0.25 on
                // Amper becomes code 2 (half to even), which converts back to 0.2 and is stored
                // and persisted. Subscribers see a unit switch only through PhysicalValueChanged
                // or ValueChanged, and only when these values change.
                ValueCoded = ConvertFromPhysicalToCodedValue(DefaultUnit.StoredValue, DefaultUnit);
            }
        }

        public List<Unit> ListOfUnits
        {
            // Returns the live list itself, so units added through it skip the default-value
            // lookup in AddUnit and do not reassign DefaultUnit.
            get { return _units; }
        }
        #endregion
    }
}
