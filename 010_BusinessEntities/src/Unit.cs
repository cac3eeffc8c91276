/*
 * Holds a measurement unit's name and the numeric limits for its values. The constructor stores
 * the given short name, and the ShortName setter also derives the translated Name from it. The
 * constructor then compares that short name with the translated resource text of each known unit
 * kind to pick a minimum, maximum, step and display format. The limits are only set during
 * construction, while the default physical value, stored value and ID are plain storage that
 * callers fill.
 */
using System;
using Business.MultiLanguage;
using Business.MultiLanguage.Properties;

namespace Business.Entities
{
    [Serializable]
    public class Unit
    {
        private double _defaultPhsicalValue;
        public double DefaultPhsicalValue
        {
            get
            {
                return _defaultPhsicalValue;
            }
            set
            {
                _defaultPhsicalValue = value;
            }
        }
        public Unit(string name)
        {
            // This must come first: every branch below compares against ShortName, and its setter
            // also fills Name.
            ShortName = name;

            // The branches are checked in order and the first text match wins. A name matching
            // none of them leaves Minimun, Maximum and Increment at 0 and DisplayFormat null.
            if (Translate.GetRes(() => Resource_ODX_Database.VALUE_Einheit_Amper) == ShortName)
            {
                //Amper
                Minimun = 0.1;
                // From 0.1 up to 25.4 in steps of 0.1 gives 253 steps, so 254 selectable values.
                Maximum = 25.4;
                Increment = 0.1;
                // With a step of 0.1 this format shows one decimal, so 0.1 is displayed as
                // "0.1".
                DisplayFormat = "0.0";
            }
            else if (Translate.GetRes(() => Resource_ODX_Database.VALUE_Einheit_Digital) == ShortName)
            {
                //Digital
                Minimun = 1;
                // Minimun and Maximum are both 1, so the range holds only the single value 1.
                Maximum = 1;
                Increment = 1;
                DisplayFormat = "0";
            }
            else  if (Translate.GetRes(() => Resource_ODX_Database.VALUE_Einheit_Drehzahl) == ShortName)
            {
                //Drehzahl
                Minimun = 1;
                Maximum = 65534;
                Increment = 1;
                DisplayFormat = "0";
            }
            else if (Translate.GetRes(() => Resource_ODX_Database.VALUE_Einheit_Hertz) == ShortName)
            {
                //Hertz
                Minimun = 0.1;
                Maximum = 12.7;
                Increment = 0.1;
                DisplayFormat = "0.0";
            }
            else if (Translate.GetRes(() => Resource_ODX_Database.VALUE_Einheit_Leistung) == ShortName)
            {
                //Leistung
                Minimun = 1;
                Maximum = 65534;
                Increment = 1;
                DisplayFormat = "0";
            }
            else if (Translate.GetRes(() => Resource_ODX_Database.VALUE_Einheit_mOhm) == ShortName)
            {
                //mOhm
                Minimun = 1;
                Maximum = 65500;
                Increment = 1;
                // Unlike the other integer-step units, this one uses a one-decimal format, so 12
                // is displayed as "12.0".
                DisplayFormat = "0.0";
            }
            else if (Translate.GetRes(() => Resource_ODX_Database.VALUE_Einheit_Prozent) == ShortName)
            {
                //Prozent
                Minimun = 1;
                Maximum = 100;
                // Half steps give 1, 1.5, 2 and so on up to 100, and the one-decimal format shows
                // each of them exactly, for example 37.5.
                Increment = 0.5;
                DisplayFormat = "0.0";
            }
            else if (Translate.GetRes(() => Resource_ODX_Database.VALUE_Einheit_Spannung) == ShortName)
            {
                //Spannung
                Minimun = 0.1;
                Maximum = 65.5;
                Increment = 0.1;
                DisplayFormat = "0.0";
            }
            else if (Translate.GetRes(() => Resource_ODX_Database.VALUE_Einheit_Temperatur) == ShortName)
            {
                //Temperatur
                Minimun = -49;
                // This is the only range with a negative lower bound: -49 to 204 in steps of 1
                // gives 254 values.
                Maximum = 204;
                Increment = 1;
                DisplayFormat =  "0";
            }
            else if (Translate.GetRes(() => Resource_ODX_Database.VALUE_Einheit_Volumen) == ShortName)
            {
                //Volumen
                Minimun = 1;
                Maximum = 254;
                Increment = 1;
                DisplayFormat = "0";
            }
            else if (Translate.GetRes(() => Resource_ODX_Database.VALUE_Einheit_Ohm) == ShortName)
            {
                //Ohm
                 Minimun = 0.1;
                // Steps of 0.1 run from 0.1 up to 254, and each is shown with one decimal.
                Maximum = 254;
                Increment = 0.1;
                DisplayFormat = "0.0";
            }
        }
        public double Minimun { get; private set; }
        public double Maximum { get; private set; }
        public double Increment { get; private set; }
        public string DisplayFormat { get; private set; }
        
        private string _sName;
        public string Name
        {
            get { return _sName; }
        }

        private string _shortName;
        public string ShortName
        {
            get { return _shortName; }
            set 
            {
                _shortName = value;
                // Name has no setter of its own and is recomputed on every ShortName change, so
                // the two stay consistent.
                _sName = Translate.TranslateString(_shortName);
            }
        }

        /// <summary>
        /// This is kept apart from DefaultPhsicalValue; nothing in this class reads or compares the
        /// two.
        /// </summary>
        private double _StoredValue;
        public double StoredValue
        {
            get { return _StoredValue; }
            set { _StoredValue = value; }
        }

        /// <summary>
        /// The ID stays 0 until a caller assigns one.
        /// </summary>
        private int _iID = 0;
        public int ID
        {
            get
            {
                return _iID;
            }
            set
            {
                _iID = value;
            }
        }

        public override string ToString()
        {
            // Wraps the translated Name in square brackets, so a Name of X gives "[X]" and a null
            // Name gives "[]".
            return string.Format("[{0}]", _sName);
        }  
    }
}
