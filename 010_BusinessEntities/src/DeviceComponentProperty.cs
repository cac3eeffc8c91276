/*
 * Builds a component from its short name and keeps its target value and run time in step with the
 * component test configuration list and the user's global settings. The constructor and AddUnit
 * look up configuration entries by component name, and also by unit name for values. Assigning
 * DefaultUnit loads the configured default, lets a nonzero saved global setting override it, and
 * derives the coded value. Writes to ValuePhysical and Time act only in SETVALUE mode: they
 * convert physical values to device-coded integers with a per-unit scale, store the number in the
 * matching GlobalSettings field and raise change events. At least one unit must be added before a
 * value is read or written, since ValuePhysical dereferences DefaultUnit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Business.MultiLanguage;
using Business.MultiLanguage.Properties;

namespace Business.Entities
{
    /// <summary>
    /// Describes a DeviceComponent.
    /// </summary>
    [Serializable]
    public partial class DeviceComponent
    {
        #region private other fields

        /// <summary>
        /// this is _List<Unit>
        /// </summary>
        private List<Unit> _units = new List<Unit>();

        #endregion private other fields

        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceComponent"/> class.
        /// </summary>
        public DeviceComponent()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceComponent" /> class.
        /// </summary>
        /// <param name="name">The name.</param>
        public DeviceComponent(string name)
        {
            // The ShortName setter also fills Name with its translation; it must run first because
            // the configuration lookup and CheckDefaultTimeValue compare against ShortName.
            ShortName = name;
            // The provider's result must be a List<ComponentConfiguration>, since the as-cast
            // yields null for any other type and Find is then called on it.
            var configurations = ParameterDataProvider.Instance.GetComponentTestConfiguration() as List<ComponentConfiguration>;
            // Find returns the first entry whose ComponentName equals the short name exactly
            // (ordinal, case-sensitive), or null when none does.
            var config = configurations.Find(p => p.ComponentName.Equals(name));
            if (config != null)
            {
                int time;
                // The configured time is text; a parse failure falls back to 5, just like a
                // missing entry.
                if (int.TryParse(config.Time, out time))
                {
                    // The configured number becomes the reset target for SetDefaultValues, even
                    // when a saved global time overrides what Time receives now.
                    _defaultTime = time;
                    // TimeType is still SETVALUE from its field initializer here, so the Time
                    // writes inside take effect; a name matching none of the listed components
                    // leaves Time at its initial 0.
                    CheckDefaultTimeValue(time);
                }
                else
                {
                    // Chained assignment: _defaultTime becomes 5 first, then Time is set to 5,
                    // which also writes 5 into the matching global time field and raises
                    // TimeChanged.
                    Time = _defaultTime = 5;
                }
            }
            else
            {
                // Same fallback when no configuration entry names this component.
                Time = _defaultTime = 5;
            }
        }

        /// <summary>
        /// set the first Physical Default Value
        /// </summary>
        public void SetFirstPhysicalDefaultValue()
        {
            // Called from the DefaultUnit setter, so DefaultUnit already holds the new unit; the
            // entry must match both the component short name and the unit's Name.
            var configurations = ParameterDataProvider.Instance.GetComponentTestConfiguration() as List<ComponentConfiguration>;
            var config = configurations.Find(p =>p.ComponentName.Equals(this.ShortName) && p.Unit.Equals(this.DefaultUnit.Name));
            double value;
            // A missing entry and unparsable text both lead to the else branch; double.TryParse
            // reads the text with the current culture's number format.
            if (config != null && double.TryParse(config.Value, out value))
            {
                // CheckDefaultValue then writes ValuePhysical, which may replace this configured
                // number with a saved global setting.
                _defaultPhysicalValue = value;
                CheckDefaultValue(value);
            }
            else
            {
                // The fallback writes the field directly, so no event fires and no global setting
                // changes. The default becomes coded 1 converted back in the current unit: for
                // example 0.1 for the Amper unit, -49 for Temperatur, and 0 for a unit without a
                // converter.
                _ValueCoded = 1;
                _defaultPhysicalValue = ConvertFromCodedToPhysicalValue(_ValueCoded, DefaultUnit);
            }
        }

        /// <summary>
        /// Checks the default value.
        /// </summary>
        /// <param name="value">The value.</param>
        private void CheckDefaultValue(double value)
        {
            // Each block below compares ShortName with one translated component resource. On a
            // match it picks the saved GlobalSettings value when that value is nonzero, and
            // otherwise the configured value; the inner equality test yields the same number on
            // both branches. The pick goes through ValuePhysical, so it is stored only in SETVALUE
            // mode and only when it differs from StoredValue, and it is written back to the same
            // global field. Example: configured 40 and saved 55 give 55; saved 0 gives 40.
            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Brennermotor, false)))
            {
                // Zero in a global setting is treated as nothing saved, so the configured value is
                // used; a user value of exactly 0 therefore never overrides the configuration.
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.FlameMotor == 0)
                {
                    ValuePhysical = value;
                }
                else
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.FlameMotor != value)
                    {
                        ValuePhysical = GlobalDataProvider.Instance.UserSettings.GlobalSettings.FlameMotor;
                    }
                    else
                    {
                        ValuePhysical = value;
                    }
                }
            }
            // The blocks are separate ifs rather than else-ifs, so every one is evaluated and a
            // resource translation is fetched for each on every call.
            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Dosierpumpe_Kraftstoffabsperrventil, false)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.MeteringPump == 0)
                {
                    ValuePhysical = value;
                }
                else
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.MeteringPump != value)
                    {
                        ValuePhysical = GlobalDataProvider.Instance.UserSettings.GlobalSettings.MeteringPump;
                    }
                    else
                    {
                        ValuePhysical = value;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Umwälzpumpe, false)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.CurculatingPump == 0)
                {
                    ValuePhysical = value;
                }
                else
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.CurculatingPump != value)
                    {
                        ValuePhysical = GlobalDataProvider.Instance.UserSettings.GlobalSettings.CurculatingPump;
                    }
                    else
                    {
                        ValuePhysical = value;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Fahrzeuggebläse, false)))
            {

                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.VehicleFan == 0)
                {
                    ValuePhysical = value;
                }
                else
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.VehicleFan != value)
                    {
                        ValuePhysical = GlobalDataProvider.Instance.UserSettings.GlobalSettings.VehicleFan;
                    }
                    else
                    {
                        ValuePhysical = value;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_LED_Gelb, false)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.LEDYellow == 0)
                {
                    ValuePhysical = value;
                }
                else
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.LEDYellow != value)
                    {
                        ValuePhysical = GlobalDataProvider.Instance.UserSettings.GlobalSettings.LEDYellow;
                    }
                    else
                    {
                        ValuePhysical = value;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_LED_Grün, false)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.LEDGreen == 0)
                {
                    ValuePhysical = value;
                }
                else
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.LEDGreen != value)
                    {
                        ValuePhysical = GlobalDataProvider.Instance.UserSettings.GlobalSettings.LEDGreen;
                    }
                    else
                    {
                        ValuePhysical = value;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Zündfunkengeber, false)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.IgnitionSpark == 0)
                {
                    ValuePhysical = value;
                }
                else
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.IgnitionSpark != value)
                    {
                        ValuePhysical = GlobalDataProvider.Instance.UserSettings.GlobalSettings.IgnitionSpark;
                    }
                    else
                    {
                        ValuePhysical = value;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Kühlmittelumschaltventil, false)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.CryoValve == 0)
                {
                    ValuePhysical = value;
                }
                else
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.CryoValve != value)
                    {
                        ValuePhysical = GlobalDataProvider.Instance.UserSettings.GlobalSettings.CryoValve;
                    }
                    else
                    {
                        ValuePhysical = value;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Betriebsanzeige, false)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.PowerIndication == 0)
                {
                    ValuePhysical = value;
                }
                else
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.PowerIndication != value)
                    {
                        ValuePhysical = GlobalDataProvider.Instance.UserSettings.GlobalSettings.PowerIndication;
                    }
                    else
                    {
                        ValuePhysical = value;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Flammanzeige, false)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.FlameIndication == 0)
                {
                    ValuePhysical = value;
                }
                else
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.FlameIndication != value)
                    {
                        ValuePhysical = GlobalDataProvider.Instance.UserSettings.GlobalSettings.FlameIndication;
                    }
                    else
                    {
                        ValuePhysical = value;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Düsenstockheizung, false)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.DashHeating == 0)
                {
                    ValuePhysical = value;
                }
                else
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.DashHeating != value)
                    {
                        ValuePhysical = GlobalDataProvider.Instance.UserSettings.GlobalSettings.DashHeating;
                    }
                    else
                    {
                        ValuePhysical = value;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_LCD_Display_und_Tasten, false)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.LCDDisplay == 0)
                {
                    ValuePhysical = value;
                }
                else
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.LCDDisplay != value)
                    {
                        ValuePhysical = GlobalDataProvider.Instance.UserSettings.GlobalSettings.LCDDisplay;
                    }
                    else
                    {
                        ValuePhysical = value;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Quarz, false)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.Quarz == 0)
                {
                    ValuePhysical = value;
                }
                else
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.Quarz != value)
                    {
                        ValuePhysical = GlobalDataProvider.Instance.UserSettings.GlobalSettings.Quarz;
                    }
                    else
                    {
                        ValuePhysical = value;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Brennstoffvorwärmung, false)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.FuelPreHeating == 0)
                {
                    ValuePhysical = value;
                }
                else
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.FuelPreHeating != value)
                    {
                        ValuePhysical = GlobalDataProvider.Instance.UserSettings.GlobalSettings.FuelPreHeating;
                    }
                    else
                    {
                        ValuePhysical = value;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Heizluftgebläse, false)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.HeatingFan == 0)
                {
                    ValuePhysical = value;
                }
                else
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.HeatingFan != value)
                    {
                        ValuePhysical = GlobalDataProvider.Instance.UserSettings.GlobalSettings.HeatingFan;
                    }
                    else
                    {
                        ValuePhysical = value;
                    }
                }
            }
            // Last block; a ShortName matching none of these leaves ValuePhysical unchanged, so
            // StoredValue keeps whatever the unit already carried.
            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Glühstift, false)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.GlowPlug == 0)
                {
                    ValuePhysical = value;
                }
                else
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.GlowPlug != value)
                    {
                        ValuePhysical = GlobalDataProvider.Instance.UserSettings.GlobalSettings.GlowPlug;
                    }
                    else
                    {
                        ValuePhysical = value;
                    }
                }
            }
        }

        #endregion constructor

        #region public Methods

        /// <summary>
        /// Adds the unit.
        /// </summary>
        /// <param name="unit">The unit.</param>
        public void AddUnit(Unit unit)
        {
            // Looks up this component's configured default in the given unit; unit.Name is matched
            // here, while the converters key on unit.ShortName.
            var configurations = ParameterDataProvider.Instance.GetComponentTestConfiguration() as List<ComponentConfiguration>;
            var config = configurations.Find(p => p.ComponentName.Equals(this.ShortName) && p.Unit.Equals(unit.Name));
            double value;
            // A missing or unparsable entry gives the unit a default physical value of 1, unlike
            // the coded-1 fallback in SetFirstPhysicalDefaultValue.
            if (config != null && double.TryParse(config.Value, out value))
            {
                // Kept on the unit itself so SetDefaultValues can later reset ValuePhysical to it
                // for whichever unit is default.
                unit.DefaultPhsicalValue = value;
            }
            else
            {
                unit.DefaultPhsicalValue = 1;
            }
            // Added before DefaultUnit is assigned, so the list is never empty when First is
            // called.
            _units.Add(unit);

            if (_units.Count > 0)
            {
                // Re-assigned on every call, always with the first unit added. Each AddUnit
                // therefore re-runs the DefaultUnit setter, which reloads the configured default,
                // applies any saved global override and recomputes the coded value. Units added
                // later stay in ListOfUnits but never become DefaultUnit through this method.
                DefaultUnit = _units.First();
            }
        }

        /// <summary>
        /// Returns a <see cref="string" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="string" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // Shows the translated Name rather than ShortName, so displayed text is the localized
            // component name.
            return string.Format("{0}", Name);
        }

        #endregion public Methods

        #region public Property

        /// <summary>
        /// Gets or sets the component name.
        /// </summary>
        /// <value>
        /// The component name.
        /// </value>
        private string _Name;
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                // Normally filled by the ShortName setter; setting Name directly does not change
                // ShortName, which is what all lookups compare against.
                _Name = value;
            }
        }
        /// <summary>
        /// Gets or sets the component short name.
        /// </summary>
        /// <value>
        /// The component short name.
        /// </value>
        private string _shortName;
        public string ShortName
        {
            get
            {
                return _shortName;
            }
            set
            {
                // The untranslated name is kept because configuration entries and the component
                // resource comparisons all match against ShortName.
                _shortName = value;
                // Translated with the Components source each time ShortName changes, overwriting
                // any Name set earlier.
                Name = Translate.TranslateString(_shortName, TranslationSource.Components);
            }
        }

        /// <summary>
        /// Gets or sets the time.
        /// </summary>
        /// <value>
        /// The time.
        /// </value>
        private int _time;
        public int Time
        {
            get
            {
                // The reported time depends on TimeType rather than on the stored field alone: 0
                // for UNLIMITED, 255 for DEFAULT_SG, and the stored time only for SETVALUE.
                switch (TimeType)
                {
                    case TimeTyp.UNLIMITED:
                        return 0;
                    case TimeTyp.SETVALUE:
                        return _time;
                    case TimeTyp.DEFAULT_SG:
                        return 255;
                    default:
                        // Reached only for a TimeTyp value outside the three named members, such
                        // as a cast integer; Debug.Assert is compiled out of release builds, which
                        // then just return 0.
                        System.Diagnostics.Debug.Assert(false, "Unknown type of time");
                        return 0;
                }
            }
            set
            {
                // Writes are dropped unless TimeType is SETVALUE, and an unchanged value raises
                // nothing. Example: with _time at 5, Time = 5 does nothing, while Time = 10 stores
                // 10, copies it to the component's global time field and raises TimeChanged.
                if (_time == value || TimeType != TimeTyp.SETVALUE) return;
                _time = value;
                // Stored in global settings before the event, so the global time is already
                // updated when TimeChanged handlers run.
                SetDeviceTimeValue(value);
                OnTimeChanged();
            }
        }

        /// <summary>
        /// Checks the default value.
        /// </summary>
        /// <param name="value">The value.</param>
        private void CheckDefaultTimeValue(int value)
        {
            // Mirrors CheckDefaultValue for run times: a nonzero saved time setting wins over the
            // configured time, and zero means nothing was saved. Each pick goes through the Time
            // setter, so it is stored only in SETVALUE mode and only when it differs from the
            // current time, and the chosen number is written back to the same global field.
            // Example: configured 5 with FlameMotorTime 30 gives Time 30; FlameMotorTime 0 gives
            // 5.
            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Brennermotor, false)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.FlameMotorTime == 0)
                {
                    Time = value;
                }
                else
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.FlameMotorTime != value)
                    {
                        Time = GlobalDataProvider.Instance.UserSettings.GlobalSettings.FlameMotorTime;
                    }
                    else
                    {
                        Time = value;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Dosierpumpe_Kraftstoffabsperrventil, false)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.MeteringPumpTime == 0)
                {
                    Time = value;
                }
                else
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.MeteringPumpTime != value)
                    {
                        Time = GlobalDataProvider.Instance.UserSettings.GlobalSettings.MeteringPumpTime;
                    }
                    else
                    {
                        Time = value;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Umwälzpumpe, false)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.CurculatingPumpTime == 0)
                {
                    Time = value;
                }
                else
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.CurculatingPumpTime != value)
                    {
                        Time = GlobalDataProvider.Instance.UserSettings.GlobalSettings.CurculatingPumpTime;
                    }
                    else
                    {
                        Time = value;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Fahrzeuggebläse, false)))
            {

                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.VehicleFanTime == 0)
                {
                    Time = value;
                }
                else
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.VehicleFanTime != value)
                    {
                        Time = GlobalDataProvider.Instance.UserSettings.GlobalSettings.VehicleFanTime;
                    }
                    else
                    {
                        Time = value;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_LED_Gelb, false)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.LEDYellowTime == 0)
                {
                    Time = value;
                }
                else
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.LEDYellowTime != value)
                    {
                        Time = GlobalDataProvider.Instance.UserSettings.GlobalSettings.LEDYellowTime;
                    }
                    else
                    {
                        Time = value;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_LED_Grün, false)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.LEDGreenTime == 0)
                {
                    Time = value;
                }
                else
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.LEDGreenTime != value)
                    {
                        Time = GlobalDataProvider.Instance.UserSettings.GlobalSettings.LEDGreenTime;
                    }
                    else
                    {
                        Time = value;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Zündfunkengeber, false)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.IgnitionSparkTime == 0)
                {
                    Time = value;
                }
                else
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.IgnitionSparkTime != value)
                    {
                        Time = GlobalDataProvider.Instance.UserSettings.GlobalSettings.IgnitionSparkTime;
                    }
                    else
                    {
                        Time = value;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Kühlmittelumschaltventil, false)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.CryoValveTime == 0)
                {
                    Time = value;
                }
                else
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.CryoValveTime != value)
                    {
                        Time = GlobalDataProvider.Instance.UserSettings.GlobalSettings.CryoValveTime;
                    }
                    else
                    {
                        Time = value;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Betriebsanzeige, false)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.PowerIndicationTime == 0)
                {
                    Time = value;
                }
                else
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.PowerIndicationTime != value)
                    {
                        Time = GlobalDataProvider.Instance.UserSettings.GlobalSettings.PowerIndicationTime;
                    }
                    else
                    {
                        Time = value;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Flammanzeige, false)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.FlameIndicationTime == 0)
                {
                    Time = value;
                }
                else
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.FlameIndicationTime != value)
                    {
                        Time = GlobalDataProvider.Instance.UserSettings.GlobalSettings.FlameIndicationTime;
                    }
                    else
                    {
                        Time = value;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Düsenstockheizung, false)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.DashHeatingTime == 0)
                {
                    Time = value;
                }
                else
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.DashHeatingTime != value)
                    {
                        Time = GlobalDataProvider.Instance.UserSettings.GlobalSettings.DashHeatingTime;
                    }
                    else
                    {
                        Time = value;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_LCD_Display_und_Tasten, false)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.LCDDisplayTime == 0)
                {
                    Time = value;
                }
                else
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.LCDDisplayTime != value)
                    {
                        Time = GlobalDataProvider.Instance.UserSettings.GlobalSettings.LCDDisplayTime;
                    }
                    else
                    {
                        Time = value;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Quarz, false)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.QuarzTime == 0)
                {
                    Time = value;
                }
                else
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.QuarzTime != value)
                    {
                        Time = GlobalDataProvider.Instance.UserSettings.GlobalSettings.QuarzTime;
                    }
                    else
                    {
                        Time = value;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Brennstoffvorwärmung, false)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.FuelPreHeatingTime == 0)
                {
                    Time = value;
                }
                else
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.FuelPreHeatingTime != value)
                    {
                        Time = GlobalDataProvider.Instance.UserSettings.GlobalSettings.FuelPreHeatingTime;
                    }
                    else
                    {
                        Time = value;
                    }
                }
            }
            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Heizluftgebläse, false)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.HeatingFanTime == 0)
                {
                    Time = value;
                }
                else
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.HeatingFanTime != value)
                    {
                        Time = GlobalDataProvider.Instance.UserSettings.GlobalSettings.HeatingFanTime;
                    }
                    else
                    {
                        Time = value;
                    }
                }
            }
            // Last block; a ShortName matching none of these leaves Time untouched.
            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Glühstift, false)))
            {
                if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.GlowPlugTime == 0)
                {
                    Time = value;
                }
                else
                {
                    if (GlobalDataProvider.Instance.UserSettings.GlobalSettings.GlowPlugTime != value)
                    {
                        Time = GlobalDataProvider.Instance.UserSettings.GlobalSettings.GlowPlugTime;
                    }
                    else
                    {
                        Time = value;
                    }
                }
            }
        }

        /// <summary>
        /// Copies a run time into the GlobalSettings field paired with this component's resource
        /// name, and writes nothing for a name that matches no block. Only the Time setter calls
        /// it, so a write happens only for a real change in SETVALUE mode.
        /// </summary>
        private void SetDeviceTimeValue(int value)
        {
            // The translated resource is fetched again in every block on every call; string.Equals
            // here is ordinal and case-sensitive.
            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Brennermotor, false)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.FlameMotorTime = value;
            }
            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Dosierpumpe_Kraftstoffabsperrventil, false)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.MeteringPumpTime = value;
            }

            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Umwälzpumpe, false)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.CurculatingPumpTime = value;
            }

            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Fahrzeuggebläse, false)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.VehicleFanTime = value;
            }

            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_LED_Gelb, false)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.LEDYellowTime = value;
            }

            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_LED_Grün, false)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.LEDGreenTime = value;
            }

            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Zündfunkengeber, false)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.IgnitionSparkTime = value;
            }

            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Kühlmittelumschaltventil, false)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.CryoValveTime = value;
            }

            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Betriebsanzeige, false)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.PowerIndicationTime = value;
            }

            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Flammanzeige, false)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.FlameIndicationTime = value;
            }

            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Düsenstockheizung, false)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.DashHeatingTime = value;
            }

            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_LCD_Display_und_Tasten, false)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.LCDDisplayTime = value;
            }

            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Quarz, false)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.QuarzTime = value;
            }

            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Brennstoffvorwärmung, false)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.FuelPreHeatingTime = value;
            }

            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Heizluftgebläse, false)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.HeatingFanTime = value;
            }

            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Glühstift, false)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.GlowPlugTime = value;
            }
        }

        /// <summary>
        /// Same mapping as SetDeviceTimeValue but for the physical value in the current default
        /// unit. The saved number carries no unit, so CheckDefaultValue later applies it to
        /// whichever unit is default at that time.
        /// </summary>
        private void SetDeviceValue(double value)
        {
            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Brennermotor, false)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.FlameMotor = value;
            }
            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Dosierpumpe_Kraftstoffabsperrventil, false)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.MeteringPump = value;
            }

            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Umwälzpumpe, false)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.CurculatingPump = value;
            }

            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Fahrzeuggebläse, false)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.VehicleFan = value;
            }

            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_LED_Gelb, false)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.LEDYellow = value;
            }

            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_LED_Grün, false)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.LEDGreen = value;
            }

            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Zündfunkengeber, false)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.IgnitionSpark = value;
            }

            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Kühlmittelumschaltventil, false)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.CryoValve = value;
            }

            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Betriebsanzeige, false)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.PowerIndication = value;
            }

            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Flammanzeige, false)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.FlameIndication = value;
            }

            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Düsenstockheizung, false)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.DashHeating = value;
            }

            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_LCD_Display_und_Tasten, false)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.LCDDisplay = value;
            }

            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Quarz, false)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.Quarz = value;
            }

            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Brennstoffvorwärmung, false)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.FuelPreHeating = value;
            }

            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Heizluftgebläse, false)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.HeatingFan = value;
            }

            if (ShortName.Equals(Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Komponente_Glühstift, false)))
            {
                GlobalDataProvider.Instance.UserSettings.GlobalSettings.GlowPlug = value;
            }
        }

        /// <summary>
        /// Gets or sets the value physical.
        /// </summary>
        /// <value>
        /// The value physical.
        /// </value>
        public double ValuePhysical
        {
            get
            {
                // Reads through DefaultUnit, so a component with no unit added throws
                // NullReferenceException here; unlike ValueCoded, the getter ignores SetValueType.
                return DefaultUnit.StoredValue;
            }
            set
            {
                // Ignored when the value is unchanged or the mode is OFF or DEFAULT_SG; in those
                // cases the unit's StoredValue and the global setting keep their previous numbers.
                if (DefaultUnit.StoredValue != value && SetValueType == SetValueTyp.SETVALUE)
                {
                    DefaultUnit.StoredValue = value;
                    // Writes the field rather than ValueCoded, because the ValueCoded setter
                    // assigns ValuePhysical and would re-enter this setter; for example, in the
                    // Amper unit 2.5 gives coded 25.
                    _ValueCoded = ConvertFromPhysicalToCodedValue(value, DefaultUnit);
                    // Persists the physical number, not the coded one, into the component's global
                    // field, then notifies; ValueChanged is not raised on this path even though
                    // the coded field changed.
                    SetDeviceValue(value);
                    OnPhysicalValueChanged();
                }
            }
        }
        

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        private int _ValueCoded;
        public int ValueCoded
        {
            get
            {
                // Reports by mode: 0 for OFF, 65535 for DEFAULT_SG, and the stored coded value
                // only for SETVALUE.
                switch (SetValueType)
                {
                    case SetValueTyp.OFF:
                        return 0;
                    case SetValueTyp.SETVALUE:
                        return _ValueCoded;
                    case SetValueTyp.DEFAULT_SG:
                        return 65535;
                    default:
                        // Reached only for a SetValueTyp outside the named members; release builds
                        // skip the assert and report 0.
                        System.Diagnostics.Debug.Assert(false, "Unknown type of value");
                        return 0;
                }
            }
            // Private, and only the DefaultUnit setter assigns it.
            private set
            {
                // Compares against the raw field, not the mode-dependent getter, so the check
                // behaves the same in every mode.
                if (_ValueCoded == value)
                    return;

                _ValueCoded = value;
                // The physical number is derived from the coded one, and its setter then
                // recomputes _ValueCoded from that number. For example, Prozent coded 49 becomes
                // 24.5 and converts back to 49. In OFF or DEFAULT_SG mode the ValuePhysical setter
                // does nothing, and only the field changes.
                ValuePhysical = ConvertFromCodedToPhysicalValue(value, DefaultUnit);
                OnValueChanged();
            }
        }

        /// <summary>
        /// Sets the default values for this DeviceComponent.
        /// </summary>
        public void SetDefaultValues()
        {
            // Both assignments go through setters, so they act only in SETVALUE mode and overwrite
            // the saved global settings with the defaults; _defaultTime is the configured time or
            // 5.
            Time = _defaultTime;
            // Uses the DefaultPhsicalValue that AddUnit stored on the unit; DefaultUnit must
            // already be set or this read throws NullReferenceException.
            ValuePhysical = DefaultUnit.DefaultPhsicalValue;
        }

        /// <summary>
        /// Converts the physical value to coded value.
        /// </summary>
        /// <param name="_value">The _value.</param>
        /// <param name="unit">The unit.</param>
        /// <returns>the coded value</returns>
        private int ConvertFromPhysicalToCodedValue(double _value, Unit unit)
        {
            // The table is rebuilt, with a translated lookup for each key, on every conversion.
            // Convert.ToInt32 rounds to the nearest integer with ties to even, and throws
            // OverflowException outside the int range. Examples: Amper 2.34 gives 23, Prozent
            // 12.25 gives 24 (24.5 rounds to even), Temperatur 20 gives 70, Spannung 12.6 gives
            // 12600, Hertz 1.5 gives 30.
            var dictConverters = new Dictionary<string, Func<double, int>>()
                {
                    {Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Einheit_Amper, false), value => Convert.ToInt32(value * 10)},
                    {Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Einheit_Digital, false), value => Convert.ToInt32(value)},
                    {Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Einheit_Drehzahl, false), value => Convert.ToInt32(value)},
                    {Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Einheit_Hertz, false), value => Convert.ToInt32(value * 20)},
                    {Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Einheit_Leistung, false), value => Convert.ToInt32(value)},
                    {Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Einheit_Prozent, false), value => Convert.ToInt32(value*2)},
                    {Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Einheit_Spannung, false), value => Convert.ToInt32(value * 1000)},
                    {Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Einheit_Temperatur, false), value => Convert.ToInt32(value + 50)},
                    {Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Einheit_Volumen, false), value => Convert.ToInt32(value)},
                    {Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Einheit_mOhm, false), value => Convert.ToInt32(value * 1000)},
                    {Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Einheit_Ohm, false), value => Convert.ToInt32(value)}
                };
            Func<double, int> selectedConverter;
            // Keys are matched against unit.ShortName, so a unit whose ShortName is none of these
            // translations takes the else branch.
            if (dictConverters.TryGetValue(unit.ShortName, out selectedConverter))
            {
                return selectedConverter(_value);
            }
            else
            {
                // An unknown unit yields coded 0 rather than an error, so ValueCoded reads 0 in
                // SETVALUE mode for such a unit.
                return 0;
            }
        }

        /// <summary>
        /// Converts the coded value to plysical value.
        /// </summary>
        /// <param name="_value">The _value.</param>
        /// <param name="unit">The unit.</param>
        /// <returns>the Physicalvalue</returns>
        private double ConvertFromCodedToPhysicalValue(int _value, Unit unit)
        {
            // Inverse scaling of ConvertFromPhysicalToCodedValue with the same keys. Examples:
            // Amper 25 gives 2.5, Hertz 30 gives 1.5, Prozent 49 gives 24.5, Temperatur 70 gives
            // 20, and Spannung or mOhm 12600 gives 12.6. Multiplying by 0.1, 0.05 or 0.001 is
            // binary floating point, so 3 * 0.1 gives 0.30000000000000004. This matters because
            // the ValuePhysical setter compares values with !=.
            var dictConverters = new Dictionary<string, Func<int, double>>()
                {
                    {Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Einheit_Amper, false), value => Convert.ToDouble(value * 0.1)},
                    {Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Einheit_Digital, false), value => Convert.ToDouble(value)},
                    {Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Einheit_Drehzahl, false), value => Convert.ToDouble(value)},
                    {Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Einheit_Hertz, false), value => Convert.ToDouble(value * 0.05)},
                    {Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Einheit_Leistung, false), value => Convert.ToDouble(value)},
                    {Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Einheit_Prozent, false), value => Convert.ToDouble(value * 0.5)},
                    {Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Einheit_Spannung, false), value => Convert.ToDouble(value * 0.001)},
                    {Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Einheit_Temperatur, false), value => Convert.ToDouble(value - 50)},
                    {Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Einheit_Volumen, false), value => Convert.ToDouble(value)},
                    {Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Einheit_mOhm, false), value => Convert.ToDouble(value * 0.001)},
                    {Translate.GetRes<string>(() => Resource_ODX_Database.VALUE_Einheit_Ohm, false), value => Convert.ToDouble(value)}
                };
            Func<int, double> selectedConverter;
            // Looked up by unit.ShortName, while configuration matching in AddUnit and
            // SetFirstPhysicalDefaultValue uses unit.Name.
            if (dictConverters.TryGetValue(unit.ShortName, out selectedConverter))
            {
                return selectedConverter(_value);
            }
            else
            {
                // Unknown units map to physical 0, which the fallback in
                // SetFirstPhysicalDefaultValue then takes as the default.
                return 0;
            }
        }

        #endregion public Property

        #region private fields

        /// <summary>
        /// Gets or sets the default unit.
        /// </summary>
        /// <value>
        /// The default unit.
        /// </value>
        private Unit _DefaultUnit;
        public Unit DefaultUnit
        {
            get
            {
                return _DefaultUnit;
            }
            set
            {
                // The order matters: the field must hold the new unit before
                // SetFirstPhysicalDefaultValue runs, because that method looks up the
                // configuration by DefaultUnit.Name and writes ValuePhysical into this unit's
                // StoredValue.
                _DefaultUnit = value;
                SetFirstPhysicalDefaultValue();
                // Recomputes the coded value from the unit's stored physical value; in the
                // Temperatur unit, StoredValue 20 gives coded 70. This usually equals what the
                // ValuePhysical setter already stored, so ValueChanged fires only when it differs,
                // for example after the coded-1 fallback.
                ValueCoded = ConvertFromPhysicalToCodedValue(DefaultUnit.StoredValue, DefaultUnit);
            }
        }

        /// <summary>
        /// Gets or sets the default value of time.
        /// </summary>
        /// <value>
        /// The default value of time.
        /// </value>
        private int _defaultTime;

        /// <summary>
        /// Gets or sets the default value of physical.
        /// </summary>
        /// <value>
        /// The default value of physical.
        /// </value>
        private double _defaultPhysicalValue;

        /// <summary>
        /// Gets the list of units.
        /// </summary>
        /// <value>
        /// The list of units.
        /// </value>
        public List<Unit> ListOfUnits
        {
            get
            {
                // Returns the live list, so units added through it skip AddUnit's configuration
                // lookup and do not change DefaultUnit.
                return _units;
            }
        }

        #endregion private fields
    }
}
