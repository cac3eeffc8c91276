namespace Business.MultiLanguage.Properties {
    using System;
    
    public partial class Resource_CommonTranslation {
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Maximal {0} UniTimer sind schon gestartet. Keinen neuen UniTimer starten! ähnelt.
        /// </summary>
        public static string IDS_UNITIMER_MAX_TIMERCOUNT_REACHED_MSG {
            get {
                return ResourceManager.GetString("IDS_UNITIMER_MAX_TIMERCOUNT_REACHED_MSG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die UniTimer Einstellungen erfolgreich gelesen ähnelt.
        /// </summary>
        public static string IDS_UNITIMER_READED_SUCCESS {
            get {
                return ResourceManager.GetString("IDS_UNITIMER_READED_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Uni-Timer Einstellungen wurden aus INI-Datei gelesen ähnelt.
        /// </summary>
        public static string IDS_UNITIMER_SETTINGS_READED {
            get {
                return ResourceManager.GetString("IDS_UNITIMER_SETTINGS_READED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstellungen für UniTimer wurden in Datei geschrieben ähnelt.
        /// </summary>
        public static string IDS_UNITIMER_SETTINGS_WRITTEN_TO_FILE {
            get {
                return ResourceManager.GetString("IDS_UNITIMER_SETTINGS_WRITTEN_TO_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die UniTimer Smart Control Daten erfolgreich gelesen ähnelt.
        /// </summary>
        public static string IDS_UNITIMER_SMARTCONTROL_READED_SUCCESS {
            get {
                return ResourceManager.GetString("IDS_UNITIMER_SMARTCONTROL_READED_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unsafed report(s) of the customer &amp;apos;{0}&amp;apos; were found. Save them before starting the update tool! ähnelt.
        /// </summary>
        public static string IDS_UNSAFED_CUSTOMER_REPORTS_FOUND {
            get {
                return ResourceManager.GetString("IDS_UNSAFED_CUSTOMER_REPORTS_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Update abgebrochen ähnelt.
        /// </summary>
        public static string IDS_UPDATER_CANCELED {
            get {
                return ResourceManager.GetString("IDS_UPDATER_CANCELED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aufspielen bestätigen ähnelt.
        /// </summary>
        public static string IDS_UPDATER_CONFIRM {
            get {
                return ResourceManager.GetString("IDS_UPDATER_CONFIRM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Daten ggf. vorher sichern! - Jetzt Daten auf {0} aufspielen? ähnelt.
        /// </summary>
        public static string IDS_UPDATER_CONFIRM_TEXT {
            get {
                return ResourceManager.GetString("IDS_UPDATER_CONFIRM_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aufspielen ähnelt.
        /// </summary>
        public static string IDS_UPDATER_EXECUTE {
            get {
                return ResourceManager.GetString("IDS_UPDATER_EXECUTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aufspielen fehlgeschlagen ähnelt.
        /// </summary>
        public static string IDS_UPDATER_HAS_FAILED {
            get {
                return ResourceManager.GetString("IDS_UPDATER_HAS_FAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Laden der Gerätekonfiguration fehlgeschlagen ähnelt.
        /// </summary>
        public static string IDS_UPDATER_LOAD_CONFIG_FAILED {
            get {
                return ResourceManager.GetString("IDS_UPDATER_LOAD_CONFIG_FAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Laden der Gerätekonfiguration vor dem Ausführen des Flash-Vorgangs wird von  Update Tool &amp; Instat &lt;= 2.1.18.4.48 nicht unterstützt.
        ///
        ///Bitte starten Sie den Flash-Vorgang erneut ähnelt.
        /// </summary>
        public static string IDS_UPDATER_LOAD_CONFIG_FLASHING_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("IDS_UPDATER_LOAD_CONFIG_FLASHING_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Projekt `{0}` definiert keine Konfiguration, die passend zu der Konfiguration des Geräts sind. ähnelt.
        /// </summary>
        public static string IDS_UPDATER_NO_MATCHING_CONFIG {
            get {
                return ResourceManager.GetString("IDS_UPDATER_NO_MATCHING_CONFIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bitte die Soap.Projectconfig überprüfen! Die Gesamtzahl für zu flashende Konfigurationen ist: {0} ähnelt.
        /// </summary>
        public static string IDS_UPDATER_NUM_CONFIGS_TOTAL {
            get {
                return ResourceManager.GetString("IDS_UPDATER_NUM_CONFIGS_TOTAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lese Konfiguration {0}/{1} ähnelt.
        /// </summary>
        public static string IDS_UPDATER_READ_HEATER_CONFIG {
            get {
                return ResourceManager.GetString("IDS_UPDATER_READ_HEATER_CONFIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bereit ähnelt.
        /// </summary>
        public static string IDS_UPDATER_READY {
            get {
                return ResourceManager.GetString("IDS_UPDATER_READY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Update gestartet für Kundenprojekt `{0}` mit {1} Kundenkonfiguration(en) ähnelt.
        /// </summary>
        public static string IDS_UPDATER_SESSION_STARTED {
            get {
                return ResourceManager.GetString("IDS_UPDATER_SESSION_STARTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Update für Kundenprojekt `{0}` beendet ähnelt.
        /// </summary>
        public static string IDS_UPDATER_SESSION_STOPPED {
            get {
                return ResourceManager.GetString("IDS_UPDATER_SESSION_STOPPED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aufspielen erfolgreich ähnelt.
        /// </summary>
        public static string IDS_UPDATER_SUCCESS {
            get {
                return ResourceManager.GetString("IDS_UPDATER_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die USB driver mismatch detected ähnelt.
        /// </summary>
        public static string IDS_USB_DRIVER_ERROR {
            get {
                return ResourceManager.GetString("IDS_USB_DRIVER_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The USB driver and %PRODUKT_NAME% is not matching perfectly. Please reconnect de USB Cable! ähnelt.
        /// </summary>
        public static string IDS_USB_DRIVER_ERROR_MSG {
            get {
                return ResourceManager.GetString("IDS_USB_DRIVER_ERROR_MSG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wert ähnelt.
        /// </summary>
        public static string IDS_VALUE {
            get {
                return ResourceManager.GetString("IDS_VALUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wert nicht verfügbaren ähnelt.
        /// </summary>
        public static string IDS_VALUE_NA {
            get {
                return ResourceManager.GetString("IDS_VALUE_NA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Heizen ähnelt.
        /// </summary>
        public static string IDS_VENTMODE_1 {
            get {
                return ResourceManager.GetString("IDS_VENTMODE_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lüften ähnelt.
        /// </summary>
        public static string IDS_VENTMODE_2 {
            get {
                return ResourceManager.GetString("IDS_VENTMODE_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kühlen ähnelt.
        /// </summary>
        public static string IDS_VENTMODE_3 {
            get {
                return ResourceManager.GetString("IDS_VENTMODE_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ventilation ähnelt.
        /// </summary>
        public static string IDS_VENTMODE_4 {
            get {
                return ResourceManager.GetString("IDS_VENTMODE_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehleranzeige ähnelt.
        /// </summary>
        public static string IDS_VIEW_ERROR {
            get {
                return ResourceManager.GetString("IDS_VIEW_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kennzeichnung ähnelt.
        /// </summary>
        public static string IDS_VIEW_IDENTIFIER {
            get {
                return ResourceManager.GetString("IDS_VIEW_IDENTIFIER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Betriebsinformation ähnelt.
        /// </summary>
        public static string IDS_VIEW_OPERATIONAL_INFORMATION {
            get {
                return ResourceManager.GetString("IDS_VIEW_OPERATIONAL_INFORMATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Übersicht ähnelt.
        /// </summary>
        public static string IDS_VIEW_OVERVIEW {
            get {
                return ResourceManager.GetString("IDS_VIEW_OVERVIEW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Protokoll ähnelt.
        /// </summary>
        public static string IDS_VIEW_PROTOCOL {
            get {
                return ResourceManager.GetString("IDS_VIEW_PROTOCOL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitverlauf ähnelt.
        /// </summary>
        public static string IDS_VIEW_TRENDGRAPHIC {
            get {
                return ResourceManager.GetString("IDS_VIEW_TRENDGRAPHIC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WBus version is old, not all operating data could be read ähnelt.
        /// </summary>
        public static string IDS_WARN_OLD_WB_MONITOR {
            get {
                return ResourceManager.GetString("IDS_WARN_OLD_WB_MONITOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Warnung ähnelt.
        /// </summary>
        public static string IDS_WARNING {
            get {
                return ResourceManager.GetString("IDS_WARNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WB-Bus (WBVersion: {0}, SAU: {1}) ähnelt.
        /// </summary>
        public static string IDS_WBUS_VERSION_INFO {
            get {
                return ResourceManager.GetString("IDS_WBUS_VERSION_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mittwoch ähnelt.
        /// </summary>
        public static string IDS_WEDNESDAY {
            get {
                return ResourceManager.GetString("IDS_WEDNESDAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Changes:
        ///{1}
        /// ähnelt.
        /// </summary>
        public static string IDS_WHATS_NEW_TEXT {
            get {
                return ResourceManager.GetString("IDS_WHATS_NEW_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neue Version ähnelt.
        /// </summary>
        public static string IDS_WHATS_NEW_TITLE {
            get {
                return ResourceManager.GetString("IDS_WHATS_NEW_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Winter ähnelt.
        /// </summary>
        public static string IDS_WINTER {
            get {
                return ResourceManager.GetString("IDS_WINTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beim Schreiben der aktuellen Werten trat folgende Fehler auf: ähnelt.
        /// </summary>
        public static string IDS_WRITE_ERROR_ON_FOLLOWING_PARAMETER {
            get {
                return ResourceManager.GetString("IDS_WRITE_ERROR_ON_FOLLOWING_PARAMETER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schreiben schlug fehl, ID Bereich ist fehlerhaft! ähnelt.
        /// </summary>
        public static string IDS_WRITE_ID_ERROR {
            get {
                return ResourceManager.GetString("IDS_WRITE_ID_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle Werten sind erfolgreich geschrieben ähnelt.
        /// </summary>
        public static string IDS_WRITING_OK {
            get {
                return ResourceManager.GetString("IDS_WRITING_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die False WBVersion current: by:{0},{1},{2},{3},{4},{5},{6},in:{7},{8},{9},{10},{11},{12},{13} ähnelt.
        /// </summary>
        public static string IDS_WRONG_WBUSVERSION {
            get {
                return ResourceManager.GetString("IDS_WRONG_WBUSVERSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die current by:{0},{1},{2},{3},{4},{5},{6},requested:{7},{8},{9},{10},{11},{12},{13} ähnelt.
        /// </summary>
        public static string IDS_WRONG_WBUSVERSION_REQUEST {
            get {
                return ResourceManager.GetString("IDS_WRONG_WBUSVERSION_REQUEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ja ähnelt.
        /// </summary>
        public static string IDS_YES {
            get {
                return ResourceManager.GetString("IDS_YES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sicherheitsabschaltung ähnelt.
        /// </summary>
        public static string ISD_SAU_SAU2 {
            get {
                return ResourceManager.GetString("ISD_SAU_SAU2", resourceCulture);
            }
        }
    }
}
