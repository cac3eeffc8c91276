using System;
using System.Reflection;
using System.Collections.Generic;
using AS.Logging;

namespace PelteNix.Drivers
{
    /// <summary>
    /// "Manager"-Klasse, die die Treiber läd.
    /// </summary>
    public class DriverManager
    {
        /// <summary>
        /// Eine statische Instanz dieser Klasse
        /// </summary>
        private static DriverManager currentInstance = new DriverManager();

        /// <summary>
        /// Die statische (oben definierte) Instanz dieser Klasse
        /// </summary>
        public static DriverManager CurrentInstance
        {
            get { return currentInstance; }
        }

        /// <summary>
        /// AsMessageManager für Systemmeldungen
        /// </summary>
        internal AsMessageManager msgMgrSystem = null;

        /// <summary>
        /// Cache für die Typen der verwendeten Klassen
        /// </summary>
        private Dictionary<string, Type> driverTypeCache = new Dictionary<string, Type>();

        /// <summary>
        /// Sperrvariable für den Cache, damit der Zugriff durch mehrere Threads nicht zu 
        /// Fehlern führt
        /// </summary>
        private object driverTypeCacheLock = new object();


        /// <summary>
        /// Privater Standardkonstruktor, damit der Konstruktor nicht von außerhalb dieser Klasse
        /// aufgerufen werden kann.
        /// </summary>
        private DriverManager()
        {

        }

        /// <summary>
        /// Methode, die das Laden einer Klasse übernimmt. Wenn die Klasse nicht geladen ist,
        /// wird dies gemacht.
        /// </summary>
        /// <param name="driverShortName"></param>
        /// <returns></returns>
        public Type getDriverType(String driverShortName)
        {
            lock (driverTypeCacheLock)
            {
                string driverClassName = getDriverClassName(driverShortName);


                string driverAssemblyName = getDriverAssemblyName(driverShortName);


                String typeFullName = "PelteNix.Drivers." + driverClassName;
                logSystemMsg(AsMessageCategory.DEBUG, "DriverManager: Suche Klasse \"" + typeFullName + "\"");

                Type driverType = driverTypeCache.ContainsKey(driverClassName) ? driverTypeCache[driverClassName] : null;

                if (driverType == null)
                {
                    // Suchen des Typs
                    driverType = Type.GetType(typeFullName);

                    // Typ gefunden ?
                    if (driverType == null)
                    {
                        logSystemMsg(AsMessageCategory.DEBUG, "DriverManager: Öffne Assembly \"" + driverAssemblyName +
                            "\" (" + AppDomain.CurrentDomain.BaseDirectory + ") ...");

                        try
                        {


                            // Laden der Assembly
                            Assembly assembly = AppDomain.CurrentDomain.Load(new AssemblyName(driverAssemblyName));
                            AssemblyFileVersionAttribute fileVersionAttr = Attribute.GetCustomAttribute(assembly,
                                typeof(AssemblyFileVersionAttribute)) as AssemblyFileVersionAttribute;
                            string versionInfo = fileVersionAttr == null ? "AssVersion: " + assembly.GetName().Version
                                : "FileVersion: " + fileVersionAttr.Version;
                            logSystemMsg(AsMessageCategory.INFO, "DriverManager: Assembly \"" + driverAssemblyName +
                                "\" (" + versionInfo + ") (Pfad: " + assembly.Location + ") geladen");

                            driverType = assembly.GetType(typeFullName);

                        }
                        catch (Exception e)
                        {
                            logSystemMsg(AsMessageCategory.DEBUG, "DriverManager: Assembly \"" + driverAssemblyName +
                                "\" öffnen: " + e.Message);
                        }

                        if (driverType == null)
                        {
                            return null;
                        }
                    }
                    driverTypeCache.Add(driverClassName, driverType);
                }
                return driverType;
            }
        }

        /// <summary>
        /// Methode, die einen Treiber vom gewünschten Typ zurückliefert.
        /// </summary>
        /// <param name="driverPortCode">
        /// Der genaue Treiber und Port (Dieser String hat die Form "Treiber-Kurzbezeichnung:Port" )
        /// </param>
        /// <returns>Der zu dieser Kurzbezeichnung passende Treiber</returns>
        public ComDriver getDriver(string driverPortCode, AsMessageManager msgMgr, List<Type> allowedDriverTypes)
        {
            string[] splitCode = driverPortCode.Split(new char[] { ':' },
                StringSplitOptions.RemoveEmptyEntries);
            if (splitCode.Length != 2)
            {
                throw new ArgumentException("Ungültiger Driver-Port-Code");
            }
            
            string driverName = splitCode[0];
            string portName = splitCode[1];

            Type driverType = getDriverType(driverName);

            if (driverType == null)
            {
                throw new ArgumentException("Treiber \"" + driverName + "\" nicht installiert");
            }
            if (!driverType.IsSubclassOf(typeof(ComDriver)))
            {
                throw new ArgumentException("Treiber \"" + driverName +"\" (Typ: " + driverType + ") ist nicht vom korrekten Typ");
            }
            
            if (allowedDriverTypes != null && allowedDriverTypes.Count > 0)
            {
                bool assignable = false;
                foreach (Type t in allowedDriverTypes)
                {
                    if (t.IsAssignableFrom(driverType))
                    {
                        assignable = true;
                        break;
                    }
                    // else check next allowedDriverType
                }
                

                if (!assignable)
                {
                    throw new Exception("DriverPortCode \"" + driverPortCode +
                            "\" liefert einen Treiber (Typ: " + driverType.Name + ") mit dem das Protokoll nicht arbeiten kann");

                }
            }

            try
            {
                return
                     (ComDriver)driverType.GetConstructor(new Type[] {typeof(AsMessageManager), typeof(string) }).
                        Invoke(new object[] {msgMgr, portName });
            }
            catch (Exception e)
            {
                String exceptionMessage;
                if (e.InnerException == null)
                {
                    exceptionMessage = e.Message;
                }
                else
                {
                    exceptionMessage = e.InnerException.Message;
                }
                throw new Exception("Fehler bei Instanziierung des Treibers \"" + driverName + "\": " + exceptionMessage);
            }
        }

        /// <summary>
        /// Kurzmethode zum Eintragen einer Message, falls ein AsMessageManager angegeben wurde
        /// </summary>
        /// <param name="msgCat">Message-Kategorie der Message</param>
        /// <param name="msg">Anzuhängende Message</param>
        private void logSystemMsg(AsMessageCategory msgCat, string msg)
        {
            if (this.msgMgrSystem != null)
            {
                this.msgMgrSystem.addMsg(msgCat, msg);
            }
        }

        /// <summary>
        /// Ermittelt den Namen der Assembly aus dem Kurznamen des Treibers
        /// </summary>
        /// <param name="driverShortName"></param>
        /// <returns></returns>
        private string getDriverAssemblyName(String driverShortName)
        {
            //Den String hinter dem letzten Unterstrich des Kurznamens finden
            int lastIndexUnderscore = driverShortName.LastIndexOf('_');

            //Kein "Unterstrich" gefunden
            if (lastIndexUnderscore == -1)
            {
                //Es wird nur '_Driver' angehängt
                return driverShortName + "_Driver";
            }

            //"Unterstrich" gefunden -> Teil vor dem letzten "Unterstrich" verwenden
            return driverShortName.Substring(0, lastIndexUnderscore) + "_Driver";
        }

        /// <summary>
        /// Ermittelt den Klassennamen aus dem Kurznamen des Treibers
        /// </summary>
        /// <param name="driverShortName"></param>
        /// <returns></returns>
        private string getDriverClassName(String driverShortName)
        {
            //Klassennamen durch Anhängen von '_Driver' an den Kurznamen erhalten
            return driverShortName + "_Driver";
        }
    }
}
