/*
 * Describes a measurement unit by its display name and derives its editing limits from that name.
 * The constructor stores the name through ShortName, whose setter also computes the translated
 * Name. It then compares the name against a sequence of localized resource strings to pick
 * Minimun, Maximum, Increment and DisplayFormat. Those four values can be set only here, while
 * ShortName, StoredValue, DefaultPhsicalValue and ID stay freely writable.
 */
using System;

namespace Protocol.WBUS
{
    [Serializable]
    public class Unit
    {
        #region Fields
        private double _defaultPhsicalValue;
        #endregion

        public double DefaultPhsicalValue
        {
            get { return _defaultPhsicalValue; }
            set { _defaultPhsicalValue = value; }
        }

        /// <summary>
        /// Each branch compares with ordinal, case-sensitive string equality, and the first match
        /// wins. If no resource string matches, Minimun, Maximum and Increment stay 0 and
        /// DisplayFormat stays null.
        /// </summary>
        public Unit(string name)
        {
            // Assigning through the property rather than the field also fills _sName, so Name is
            // ready before the range checks run.
            ShortName = name;

            if (Business.MultiLanguage.Translate.GetRes<string>(() => Properties.Resource_ODX_Database.VALUE_Einheit_Amper, false) == ShortName)
            {
                Minimun = 0.1;
                Maximum = 25.4;
                Increment = 0.1;
                DisplayFormat = "0.0";
            }
            else if (Business.MultiLanguage.Translate.GetRes<string>(() => Properties.Resource_ODX_Database.VALUE_Einheit_Digital, false) == ShortName)
            {
                Minimun = 1;
                // Minimun and Maximum are both 1, so this range admits a single value.
                Maximum = 1;
                Increment = 1;
                DisplayFormat = "0";
            }
            else if (Business.MultiLanguage.Translate.GetRes<string>(() => Properties.Resource_ODX_Database.VALUE_Einheit_Drehzahl, false) == ShortName ||
                Business.MultiLanguage.Translate.GetRes<string>(() => Properties.Resource_ODX_Database.VALUE_Einheit_Leistung, false) == ShortName)
            {
                Minimun = 1;
                Maximum = 65534;
                Increment = 1;
                DisplayFormat = "0";
            }
            else if (Business.MultiLanguage.Translate.GetRes<string>(() => Properties.Resource_ODX_Database.VALUE_Einheit_Hertz, false) == ShortName)
            {
                Minimun = 0.1;
                Maximum = 12.7;
                Increment = 0.1;
                DisplayFormat = "0.0";
            }
            else if (Business.MultiLanguage.Translate.GetRes<string>(() => Properties.Resource_ODX_Database.VALUE_Einheit_mOhm, false) == ShortName)
            {
                Minimun = 1;
                Maximum = 65500;
                Increment = 1;
                DisplayFormat = "0.0";
            }
            else if (Business.MultiLanguage.Translate.GetRes<string>(() => Properties.Resource_ODX_Database.VALUE_Einheit_Prozent, false) == ShortName)
            {
                Minimun = 1;
                Maximum = 100;
                Increment = 0.5;
                DisplayFormat = "0.0";
            }
            else if (Business.MultiLanguage.Translate.GetRes<string>(() => Properties.Resource_ODX_Database.VALUE_Einheit_Spannung, false) == ShortName)
            {
                Minimun = 0.1;
                Maximum = 65.5;
                Increment = 0.1;
                DisplayFormat = "0.0";
            }
            else if (Business.MultiLanguage.Translate.GetRes<string>(() => Properties.Resource_ODX_Database.VALUE_Einheit_Temperatur, false) == ShortName)
            {
                // This is the only branch that allows a negative value. Its range runs from -49 to
                // 204 in steps of 1.
                Minimun = -49;
                Maximum = 204;
                Increment = 1;
                DisplayFormat = "0";
            }
            else if (Business.MultiLanguage.Translate.GetRes<string>(() => Properties.Resource_ODX_Database.VALUE_Einheit_Volumen, false) == ShortName)
            {
                Minimun = 1;
                Maximum = 254;
                Increment = 1;
                DisplayFormat = "0";
            }
            else if (Business.MultiLanguage.Translate.GetRes<string>(() => Properties.Resource_ODX_Database.VALUE_Einheit_Ohm, false) == ShortName)
            {
                Minimun = 0.1;
                Maximum = 254;
                Increment = 0.1;
                DisplayFormat = "0.0";
            }
        }

        /// <summary>Minimum value of the unit</summary>
        public double Minimun
        {
            get;
            // The setter is private, so these limits are fixed at construction. Assigning
            // ShortName later updates Name but does not recompute them.
            private set;
        }
        /// <summary>Maximum value of the unit</summary>
        public double Maximum
        {
            get;
            private set;
        }
        /// <summary>Increment of the unit value</summary>
        public double Increment
        {
            get;
            private set;
        }
        /// <summary>Format of the output value</summary>
        public string DisplayFormat
        {
            get;
            private set;
        }

        #region Fields

        /// <summary>
        /// This backing field for Name is written only by the ShortName setter.
        /// </summary>
        private string _sName;


        #endregion

        /// <summary>
        /// Name of the unit , for example "Kelvin"
        /// </summary>
        public string Name
        {
            get
            {
                return _sName;
            }
        }

        private string _shortName;
        public string ShortName
        {
            get { return _shortName; }
            // Name is always rederived from the new short name here. For example, if
            // TranslateString maps a name to "Kelvin", Name becomes "Kelvin".
            set
            {
                _shortName = value;
                _sName =
                    Business.MultiLanguage.Translate.TranslateString(_shortName);
            }
        }

        private double _StoredValue;

        public double StoredValue
        {
            get { return _StoredValue; }
            set { _StoredValue = value; }
        }
        private int _iID;

        /// <summary>
        /// Unique identifying number
        /// </summary>
        public int ID
        {
            get { return _iID; }
            set { _iID = value; }
        }

        public override string ToString()
        {
            // This wraps the translated name in brackets, so a Name of "Kelvin" gives "[Kelvin]".
            // A null name gives "[]" because string.Format writes null arguments as empty text.
            return string.Format("[{0}]", _sName);
        }
    }
}
