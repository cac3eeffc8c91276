/*
 * Loads values into an ApplicationSettingsBase instance from the applicationSettings section named
 * after the instance's full type name. The section is read from the configuration file of the
 * assembly that defines that type. Each element's text is converted to the declared property type
 * and assigned to the matching SettingsPropertyValue. Empty, unknown or unsupported entries count
 * as skipped, and conversion failures count as errors. The counts are logged through the optional
 * message manager. The method returns the number of values set, or -1 when the group, section or
 * element collection is missing.
 */
using System;
using System.Globalization;
using AS.Logging;
using System.Configuration;
using System.Reflection;

namespace PelteNix.Tools
{
    /// <summary>
    /// Eigenschaften des Tools AS.ODX-CommLib
    /// </summary>
    public static class Configurations
    {
        /// <summary>
        /// liest Konfigurationsdatei der Klasse ein
        /// </summary>
        /// <param name="settings">zu ladende Konfiguration (typischerweise: this.Settings)</param>
        /// <param name="msgMgr">Messagemanager für Log-Ausgaben</param>
        /// <returns>Anzahl geladener Konfigurationswerte</returns>
        public static int LoadConfiguration(ApplicationSettingsBase settings, AsMessageManager msgMgr)
        {
            // Typ-Informationen ermitteln
            Type type = settings.GetType();
            // The section lookup uses the namespace-qualified name, so a section keyed by the bare
            // class name is not found. The configuration is opened for the defining assembly's
            // location, which need not be the running executable.
            string className = type.FullName;

            // Konfiguration für den aktuellen Typ ermitteln
            Configuration config = ConfigurationManager.OpenExeConfiguration(type.Assembly.Location);

            // applicationSettings-Gruppe (s. Standard-App.config-Dateien) ermitteln
            ConfigurationSectionGroup cfgSecGrp = config.SectionGroups["applicationSettings"];
            if (cfgSecGrp == null)
            {
                Log(msgMgr, AsMessageCategory.Internal, "Konfig-Datei \"" + config.FilePath + "\" nicht vorhanden");
                // A return of -1 tells a missing file or group apart from a readable file that set
                // nothing, which returns 0.
                return -1;
            }

            // Einstellungs-Sektion ermitteln
            ConfigurationSection cfgSec = cfgSecGrp.Sections[className];
            if (cfgSec == null)
            {
                Log(msgMgr, AsMessageCategory.Internal, "Konfig-Datei \"" + config.FilePath + "\": kein Abschnitt für Klasse \"" + className + "\" vorhanden");
                return -1;
            }

            // The settings elements sit under the section's default property with the empty name.
            PropertyInformation ccePropInfo = cfgSec.ElementInformation.Properties[string.Empty];
            if (ccePropInfo == null)
            {
                Log(msgMgr, AsMessageCategory.Internal, "Konfig-Datei \"" + config.FilePath + "\": keine Elemente in Abschnitt der Klasse \"" + className + "\" vorhanden");
                return -1;
            }

            // This cast is outside the try block, so a value of another type throws out of the
            // method.
            SettingElementCollection setElemColl = (SettingElementCollection)ccePropInfo.Value;

            // Every element ends up in exactly one of these three counters, except the skips that
            // continue before the try block, which are counted there too.
            int countOkValues = 0;
            int countSkippedValues = 0;
            int countErrorValues = 0;

            // SettingsElement's der aktuellen <section> auslesen
            // Entsprechende Eigenschaften der übergebenen Settings-Instanz (applicationSettings) setzen
            foreach (SettingElement el in setElemColl)
            {
                string eigName = el.Name;                   // Name der Eigenschaft der cfg-Klasse
                // Only the text content of the value element is used; any surrounding XML markup
                // is dropped.
                string sValue = el.Value.ValueXml.InnerText;    // aktueller String-Wert der Eigenschaft aus der Datei
                if (String.IsNullOrEmpty(sValue))
                {
                    countSkippedValues++;
                    // Empty values leave the property at its existing or default value.
                    continue;   // leere Eigenschaftenwerte der Datei interessieren nicht => verwende Defaults
                }

                SettingsProperty sProp = settings.Properties[eigName];
                if (sProp == null)
                {
                    countSkippedValues++;
                    continue;   // unbekannte Eigenschaftenwerte in der Datei interessieren nicht
                }

                SettingsPropertyValue sPropVal = settings.PropertyValues[eigName];
                if (sPropVal == null)
                {
                    // PropertyValues can lack an entry for a property that has not been read yet.
                    // Calling the getter through reflection can populate it, so the lookup is
                    // repeated. If the entry is still absent, the element is skipped.
                    PropertyInfo eigPropInfo = type.GetProperty(eigName);
                    if (eigPropInfo != null)
                    {
                        eigPropInfo.GetValue(settings, null);
                        sPropVal = settings.PropertyValues[eigName];
                    }
                    if (sPropVal == null)
                    {
                        countSkippedValues++;
                        continue;
                    }
                }

                object v;       // Wert vom richtigen Type für die Eigenschaft
                try
                {
                    // The branches cover string, bool, char, the eight integer types, Single,
                    // Double, Decimal and DateTime. Any other property type is skipped, not
                    // counted as an error.
                    Type eigType = sProp.PropertyType;
                    // String-Wert von der Eigenschaft in passenden Typ für die Eigenschaft umwandeln
                    // Die aufgelisteten Typen sind die .Net-Simple-Types: http://msdn.microsoft.com/de-de/library/system.singleconvert.aspx
                    if (eigType == typeof(string))
                    {
                        v = sValue;
                    }
                    else if (eigType == typeof(bool))
                    {
                        // Convert.ToBoolean accepts only "True" or "False", case-insensitively. A
                        // value such as "1" throws and is counted as an error.
                        v = Convert.ToBoolean(sValue);
                    }
                    else if (eigType == typeof(char))
                    {
                        // The string must be exactly one character long; a longer one throws and
                        // counts as an error.
                        v = Convert.ToChar(sValue);
                    }
                    else if (eigType == typeof(Byte))
                    {
                        // Out-of-range text throws OverflowException and is counted as an error;
                        // for example, "300" for a Byte property.
                        v = Convert.ToByte(sValue);
                    }
                    else if (eigType == typeof(SByte))
                    {
                        v = Convert.ToSByte(sValue);
                    }
                    else if (eigType == typeof(UInt16))
                    {
                        v = Convert.ToUInt16(sValue);
                    }
                    else if (eigType == typeof(Int16))
                    {
                        v = Convert.ToInt16(sValue);
                    }
                    else if (eigType == typeof(UInt32))
                    {
                        v = Convert.ToUInt32(sValue);
                    }
                    else if (eigType == typeof(Int32))
                    {
                        v = Convert.ToInt32(sValue);
                    }
                    else if (eigType == typeof(UInt64))
                    {
                        v = Convert.ToUInt64(sValue);
                    }
                    else if (eigType == typeof(Int64))
                    {
                        v = Convert.ToInt64(sValue);
                    }
                    else if (eigType == typeof(Single))
                    {
                        // The floating-point types parse with the invariant culture, so "1.5"
                        // reads the same on every system locale. The integer and DateTime
                        // conversions use the current culture.
                        v = Convert.ToSingle(sValue, CultureInfo.InvariantCulture);
                    }
                    else if (eigType == typeof(Double))
                    {
                        v = Convert.ToDouble(sValue, CultureInfo.InvariantCulture);
                    }
                    else if (eigType == typeof(Decimal))
                    {
                        v = Convert.ToDecimal(sValue, CultureInfo.InvariantCulture);
                    }
                    else if (eigType == typeof(DateTime))
                    {
                        v = Convert.ToDateTime(sValue);
                    }
                    else
                    {
                        // This continue runs inside the try block, so an unsupported type only
                        // increments the skip count.
                        countSkippedValues++;
                        continue;
                    }
                }
                catch (Exception)
                {
                    // Any conversion exception is swallowed, and the property keeps its previous
                    // value.
                    countErrorValues++;
                    continue;
                }

                // Eigenschaft mit gelesenem Wert setzen
                sPropVal.PropertyValue = v;
                countOkValues++;
            }
            // Any error raises the log category to Error. Skipped entries alone still log as
            // Internal.
            Log(msgMgr, (countErrorValues > 0) ? AsMessageCategory.Error : AsMessageCategory.Internal, "Konfig-Datei \"" + config.FilePath + "\" gelesen (OK: " + countOkValues + ", übersprungen: " + countSkippedValues + ", Fehler: " + countErrorValues + ")");
            return countOkValues;
        }

        /// <summary>
        /// When msgMgr is null, logging is silently dropped, so loading works without a message
        /// manager.
        /// </summary>
        private static void Log(AsMessageManager msgMgr, AsMessageCategory msgCat, string msgText)
        {
            if (msgMgr != null)
            {
                msgMgr.addMsg(msgCat, msgText);
            }
        }
    }
}
