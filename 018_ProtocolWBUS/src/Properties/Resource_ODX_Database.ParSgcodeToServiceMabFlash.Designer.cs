namespace Protocol.WBUS.Properties {
    public partial class Resource_ODX_Database {

        public static string PAR_SGCODE_UP_Codierung_in_RP_bei_Zuheizer {
            get {
                return ResourceManager.GetString("PAR_SGCODE_UP_Codierung_in_RP_bei_Zuheizer", resourceCulture);
            }
        }
        
        public static string PAR_SGCODE_Zeiten_setzen_und_aktivieren_m46 {
            get {
                return ResourceManager.GetString("PAR_SGCODE_Zeiten_setzen_und_aktivieren_m46", resourceCulture);
            }
        }
        
        public static string PAR_SGCODE_ZeitgesteuerteUSA {
            get {
                return ResourceManager.GetString("PAR_SGCODE_ZeitgesteuerteUSA", resourceCulture);
            }
        }
        
        public static string PAR_SGCODE_Zuendfunkengeber {
            get {
                return ResourceManager.GetString("PAR_SGCODE_Zuendfunkengeber", resourceCulture);
            }
        }
        
        public static string PAR_SollwertTemperatur {
            get {
                return ResourceManager.GetString("PAR_SollwertTemperatur", resourceCulture);
            }
        }
        
        public static string PAR_Spannung {
            get {
                return ResourceManager.GetString("PAR_Spannung", resourceCulture);
            }
        }
        
        public static string PAR_Speicherbank {
            get {
                return ResourceManager.GetString("PAR_Speicherbank", resourceCulture);
            }
        }
        
        public static string PAR_SpeicherbankEnde {
            get {
                return ResourceManager.GetString("PAR_SpeicherbankEnde", resourceCulture);
            }
        }
        
        public static string PAR_SpeicherbankStart {
            get {
                return ResourceManager.GetString("PAR_SpeicherbankStart", resourceCulture);
            }
        }
        
        public static string PAR_Startadresse {
            get {
                return ResourceManager.GetString("PAR_Startadresse", resourceCulture);
            }
        }
        
        public static string PAR_Status {
            get {
                return ResourceManager.GetString("PAR_Status", resourceCulture);
            }
        }
        
        public static string PAR_StatusHeizgeraeteverriegelung {
            get {
                return ResourceManager.GetString("PAR_StatusHeizgeraeteverriegelung", resourceCulture);
            }
        }
        
        public static string PAR_StatusRuhezeitflag {
            get {
                return ResourceManager.GetString("PAR_StatusRuhezeitflag", resourceCulture);
            }
        }
        
        public static string PAR_StatusStartabmagerungsflag {
            get {
                return ResourceManager.GetString("PAR_StatusStartabmagerungsflag", resourceCulture);
            }
        }
        
        public static string PAR_StatusStoerflag {
            get {
                return ResourceManager.GetString("PAR_StatusStoerflag", resourceCulture);
            }
        }
        
        public static string PAR_Stoerzaehlerstand_Standheizen {
            get {
                return ResourceManager.GetString("PAR_Stoerzaehlerstand_Standheizen", resourceCulture);
            }
        }
        
        public static string PAR_Stoerzaehlerstand_Zuheizen {
            get {
                return ResourceManager.GetString("PAR_Stoerzaehlerstand_Zuheizen", resourceCulture);
            }
        }
        
        public static string PAR_Strecke {
            get {
                return ResourceManager.GetString("PAR_Strecke", resourceCulture);
            }
        }
        
        public static string PAR_Stunde {
            get {
                return ResourceManager.GetString("PAR_Stunde", resourceCulture);
            }
        }
        
        public static string PAR_Sunday {
            get {
                return ResourceManager.GetString("PAR_Sunday", resourceCulture);
            }
        }
        
        public static string PAR_SW_Identnummer {
            get {
                return ResourceManager.GetString("PAR_SW_Identnummer", resourceCulture);
            }
        }
        
        public static string PAR_SW_IdentnummerIndex {
            get {
                return ResourceManager.GetString("PAR_SW_IdentnummerIndex", resourceCulture);
            }
        }
        
        public static string PAR_SW_Stand_EEPROM_Jahr {
            get {
                return ResourceManager.GetString("PAR_SW_Stand_EEPROM_Jahr", resourceCulture);
            }
        }
        
        public static string PAR_SW_Stand_EEPROM_KW {
            get {
                return ResourceManager.GetString("PAR_SW_Stand_EEPROM_KW", resourceCulture);
            }
        }
        
        public static string PAR_SW_Stand_EEPROM_Major {
            get {
                return ResourceManager.GetString("PAR_SW_Stand_EEPROM_Major", resourceCulture);
            }
        }
        
        public static string PAR_SW_Stand_EEPROM_Minor {
            get {
                return ResourceManager.GetString("PAR_SW_Stand_EEPROM_Minor", resourceCulture);
            }
        }
        
        public static string PAR_SW_Stand_EEPROM_Tag {
            get {
                return ResourceManager.GetString("PAR_SW_Stand_EEPROM_Tag", resourceCulture);
            }
        }
        
        public static string PAR_SW_Stand_Jahr {
            get {
                return ResourceManager.GetString("PAR_SW_Stand_Jahr", resourceCulture);
            }
        }
        
        public static string PAR_SW_Stand_KW {
            get {
                return ResourceManager.GetString("PAR_SW_Stand_KW", resourceCulture);
            }
        }
        
        public static string PAR_SW_Stand_ROM_Jahr {
            get {
                return ResourceManager.GetString("PAR_SW_Stand_ROM_Jahr", resourceCulture);
            }
        }
        
        public static string PAR_SW_Stand_ROM_KW {
            get {
                return ResourceManager.GetString("PAR_SW_Stand_ROM_KW", resourceCulture);
            }
        }
        
        public static string PAR_SW_Stand_ROM_Major {
            get {
                return ResourceManager.GetString("PAR_SW_Stand_ROM_Major", resourceCulture);
            }
        }
        
        public static string PAR_SW_Stand_ROM_MajorVersion {
            get {
                return ResourceManager.GetString("PAR_SW_Stand_ROM_MajorVersion", resourceCulture);
            }
        }
        
        public static string PAR_SW_Stand_ROM_Minor {
            get {
                return ResourceManager.GetString("PAR_SW_Stand_ROM_Minor", resourceCulture);
            }
        }
        
        public static string PAR_SW_Stand_ROM_MinorVersion {
            get {
                return ResourceManager.GetString("PAR_SW_Stand_ROM_MinorVersion", resourceCulture);
            }
        }
        
        public static string PAR_SW_Stand_ROM_Tag {
            get {
                return ResourceManager.GetString("PAR_SW_Stand_ROM_Tag", resourceCulture);
            }
        }
        
        public static string PAR_SW_Version_Major {
            get {
                return ResourceManager.GetString("PAR_SW_Version_Major", resourceCulture);
            }
        }
        
        public static string PAR_SW_Version_Minor {
            get {
                return ResourceManager.GetString("PAR_SW_Version_Minor", resourceCulture);
            }
        }
        
        public static string PAR_Tag {
            get {
                return ResourceManager.GetString("PAR_Tag", resourceCulture);
            }
        }
        
        public static string PAR_Teilenummer {
            get {
                return ResourceManager.GetString("PAR_Teilenummer", resourceCulture);
            }
        }
        
        public static string PAR_Temperatur {
            get {
                return ResourceManager.GetString("PAR_Temperatur", resourceCulture);
            }
        }
        
        public static string PAR_Thursday {
            get {
                return ResourceManager.GetString("PAR_Thursday", resourceCulture);
            }
        }
        
        public static string PAR_Tuesday {
            get {
                return ResourceManager.GetString("PAR_Tuesday", resourceCulture);
            }
        }
        
        public static string PAR_Überspannungsschwelle {
            get {
                return ResourceManager.GetString("PAR_Überspannungsschwelle", resourceCulture);
            }
        }
        
        public static string PAR_ÜberspannungsschwelleZeitfenster {
            get {
                return ResourceManager.GetString("PAR_ÜberspannungsschwelleZeitfenster", resourceCulture);
            }
        }
        
        public static string PAR_Ueberspannung_Maximalwert {
            get {
                return ResourceManager.GetString("PAR_Ueberspannung_Maximalwert", resourceCulture);
            }
        }
        
        public static string PAR_Ueberspannung_Minimalwert {
            get {
                return ResourceManager.GetString("PAR_Ueberspannung_Minimalwert", resourceCulture);
            }
        }
        
        public static string PAR_ungueltigeAngabe {
            get {
                return ResourceManager.GetString("PAR_ungueltigeAngabe", resourceCulture);
            }
        }
        
        public static string PAR_Unterspannung_Maximalwert {
            get {
                return ResourceManager.GetString("PAR_Unterspannung_Maximalwert", resourceCulture);
            }
        }
        
        public static string PAR_Unterspannung_Minimalwert {
            get {
                return ResourceManager.GetString("PAR_Unterspannung_Minimalwert", resourceCulture);
            }
        }
        
        public static string PAR_Unterspannungsschwelle {
            get {
                return ResourceManager.GetString("PAR_Unterspannungsschwelle", resourceCulture);
            }
        }
        
        public static string PAR_UnterspannungsschwelleZeitfenster {
            get {
                return ResourceManager.GetString("PAR_UnterspannungsschwelleZeitfenster", resourceCulture);
            }
        }
        
        public static string PAR_VerriegelungsArt {
            get {
                return ResourceManager.GetString("PAR_VerriegelungsArt", resourceCulture);
            }
        }
        
        public static string PAR_Volumen {
            get {
                return ResourceManager.GetString("PAR_Volumen", resourceCulture);
            }
        }
        
        public static string PAR_WBusMajor {
            get {
                return ResourceManager.GetString("PAR_WBusMajor", resourceCulture);
            }
        }
        
        public static string PAR_WBusMinor {
            get {
                return ResourceManager.GetString("PAR_WBusMinor", resourceCulture);
            }
        }
        
        public static string PAR_WBusVersion {
            get {
                return ResourceManager.GetString("PAR_WBusVersion", resourceCulture);
            }
        }
        
        public static string PAR_Wednesday {
            get {
                return ResourceManager.GetString("PAR_Wednesday", resourceCulture);
            }
        }
        
        public static string PAR_Wert {
            get {
                return ResourceManager.GetString("PAR_Wert", resourceCulture);
            }
        }
        
        public static string PAR_Zahl {
            get {
                return ResourceManager.GetString("PAR_Zahl", resourceCulture);
            }
        }
        
        public static string PAR_Zeitvorgabe {
            get {
                return ResourceManager.GetString("PAR_Zeitvorgabe", resourceCulture);
            }
        }
        
        public static string PAR_Zustandsnummer {
            get {
                return ResourceManager.GetString("PAR_Zustandsnummer", resourceCulture);
            }
        }
        
        public static string PAR_Zustandsnummer1 {
            get {
                return ResourceManager.GetString("PAR_Zustandsnummer1", resourceCulture);
            }
        }
        
        public static string PAR_Zustandsnummer2 {
            get {
                return ResourceManager.GetString("PAR_Zustandsnummer2", resourceCulture);
            }
        }
      
        public static string SERVICE_AdaptionsvorgangStarterbatterie_einleiten {
            get {
                return ResourceManager.GetString("SERVICE_AdaptionsvorgangStarterbatterie_einleiten", resourceCulture);
            }
        }
        
        public static string SERVICE_AdWandler_lesen {
            get {
                return ResourceManager.GetString("SERVICE_AdWandler_lesen", resourceCulture);
            }
        }
        
        public static string SERVICE_Anlernvorgang_abgeschlossen {
            get {
                return ResourceManager.GetString("SERVICE_Anlernvorgang_abgeschlossen", resourceCulture);
            }
        }
        
        public static string SERVICE_Anlernvorgang_Anzahl_lesen {
            get {
                return ResourceManager.GetString("SERVICE_Anlernvorgang_Anzahl_lesen", resourceCulture);
            }
        }
        
        public static string SERVICE_Anlernvorgang_starten {
            get {
                return ResourceManager.GetString("SERVICE_Anlernvorgang_starten", resourceCulture);
            }
        }
        
        public static string SERVICE_AUS {
            get {
                return ResourceManager.GetString("SERVICE_AUS", resourceCulture);
            }
        }
        
        public static string SERVICE_Ausgabewerte_lesen {
            get {
                return ResourceManager.GetString("SERVICE_Ausgabewerte_lesen", resourceCulture);
            }
        }
        
        public static string SERVICE_Ausgaenge_lesen {
            get {
                return ResourceManager.GetString("SERVICE_Ausgaenge_lesen", resourceCulture);
            }
        }
        
        public static string SERVICE_AussprungInFlashloader {
            get {
                return ResourceManager.GetString("SERVICE_AussprungInFlashloader", resourceCulture);
            }
        }
        
        public static string SERVICE_Batterie_Betriebsstundenzaehler_zuruecksetzen {
            get {
                return ResourceManager.GetString("SERVICE_Batterie_Betriebsstundenzaehler_zuruecksetzen", resourceCulture);
            }
        }
        
        public static string SERVICE_Betriebsdaten_Historydaten_zuruecksetzen {
            get {
                return ResourceManager.GetString("SERVICE_Betriebsdaten_Historydaten_zuruecksetzen", resourceCulture);
            }
        }
        
        public static string SERVICE_Betriebsdaten_lesen {
            get {
                return ResourceManager.GetString("SERVICE_Betriebsdaten_lesen", resourceCulture);
            }
        }
        
        public static string SERVICE_Boostbetrieb {
            get {
                return ResourceManager.GetString("SERVICE_Boostbetrieb", resourceCulture);
            }
        }
        
        public static string SERVICE_Brenndauer_lesen {
            get {
                return ResourceManager.GetString("SERVICE_Brenndauer_lesen", resourceCulture);
            }
        }
        
        public static string SERVICE_Brennluftgeblaese_CO2_Einstellung {
            get {
                return ResourceManager.GetString("SERVICE_Brennluftgeblaese_CO2_Einstellung", resourceCulture);
            }
        }
        
        public static string SERVICE_Brennluftgeblaese_Kalteinstellung {
            get {
                return ResourceManager.GetString("SERVICE_Brennluftgeblaese_Kalteinstellung", resourceCulture);
            }
        }
        
        public static string SERVICE_Brennstoffsensor_einmessen {
            get {
                return ResourceManager.GetString("SERVICE_Brennstoffsensor_einmessen", resourceCulture);
            }
        }
        
        public static string SERVICE_Brennstoffsensorwert_lesen {
            get {
                return ResourceManager.GetString("SERVICE_Brennstoffsensorwert_lesen", resourceCulture);
            }
        }
        
        public static string SERVICE_Brennstoffvorwaermung_lesen {
            get {
                return ResourceManager.GetString("SERVICE_Brennstoffvorwaermung_lesen", resourceCulture);
            }
        }
        
        public static string SERVICE_BTFM_beenden {
            get {
                return ResourceManager.GetString("SERVICE_BTFM_beenden", resourceCulture);
            }
        }
        
        public static string SERVICE_BTFM_BlankCheck {
            get {
                return ResourceManager.GetString("SERVICE_BTFM_BlankCheck", resourceCulture);
            }
        }
        
        public static string SERVICE_BTFM_BlockRead {
            get {
                return ResourceManager.GetString("SERVICE_BTFM_BlockRead", resourceCulture);
            }
        }
        
        public static string SERVICE_BTFM_BlockWrite {
            get {
                return ResourceManager.GetString("SERVICE_BTFM_BlockWrite", resourceCulture);
            }
        }
        
        public static string SERVICE_BTFM_EEPROM_lesen {
            get {
                return ResourceManager.GetString("SERVICE_BTFM_EEPROM_lesen", resourceCulture);
            }
        }
        
        public static string SERVICE_BTFM_EEPROM_schreiben {
            get {
                return ResourceManager.GetString("SERVICE_BTFM_EEPROM_schreiben", resourceCulture);
            }
        }
        
        public static string SERVICE_BTFM_einleiten {
            get {
                return ResourceManager.GetString("SERVICE_BTFM_einleiten", resourceCulture);
            }
        }
        
        public static string SERVICE_BTFM_FlashErase {
            get {
                return ResourceManager.GetString("SERVICE_BTFM_FlashErase", resourceCulture);
            }
        }
        
        public static string SERVICE_BTFM_IdCheck {
            get {
                return ResourceManager.GetString("SERVICE_BTFM_IdCheck", resourceCulture);
            }
        }
        
        public static string SERVICE_BTFM_Speicherbankwechsel {
            get {
                return ResourceManager.GetString("SERVICE_BTFM_Speicherbankwechsel", resourceCulture);
            }
        }
        
        public static string SERVICE_CO2_Einstellung_abbrechen {
            get {
                return ResourceManager.GetString("SERVICE_CO2_Einstellung_abbrechen", resourceCulture);
            }
        }
        
        public static string SERVICE_CO2_Einstellung_lesen {
            get {
                return ResourceManager.GetString("SERVICE_CO2_Einstellung_lesen", resourceCulture);
            }
        }
        
        public static string SERVICE_CO2_Kalteinstellung_Brennluftgeblaese {
            get {
                return ResourceManager.GetString("SERVICE_CO2_Kalteinstellung_Brennluftgeblaese", resourceCulture);
            }
        }
        
        public static string SERVICE_CO2_Warmeinstellung_beenden {
            get {
                return ResourceManager.GetString("SERVICE_CO2_Warmeinstellung_beenden", resourceCulture);
            }
        }
        
        public static string SERVICE_CO2_Warmeinstellung_Brennluftgeblaese {
            get {
                return ResourceManager.GetString("SERVICE_CO2_Warmeinstellung_Brennluftgeblaese", resourceCulture);
            }
        }
        
        public static string SERVICE_CO2_Warmeinstellung_starten {
            get {
                return ResourceManager.GetString("SERVICE_CO2_Warmeinstellung_starten", resourceCulture);
            }
        }
        
        public static string SERVICE_CO2_Warmeinstellung_Status_lesen {
            get {
                return ResourceManager.GetString("SERVICE_CO2_Warmeinstellung_Status_lesen", resourceCulture);
            }
        }
        
        public static string SERVICE_DauerBisAbfahrtzeitUndKomfortstufe_setzen {
            get {
                return ResourceManager.GetString("SERVICE_DauerBisAbfahrtzeitUndKomfortstufe_setzen", resourceCulture);
            }
        }
        
        public static string SERVICE_EEPROM_lesen {
            get {
                return ResourceManager.GetString("SERVICE_EEPROM_lesen", resourceCulture);
            }
        }
        
        public static string SERVICE_EEPROM_schreiben {
            get {
                return ResourceManager.GetString("SERVICE_EEPROM_schreiben", resourceCulture);
            }
        }
        
        public static string SERVICE_EIN_EMV {
            get {
                return ResourceManager.GetString("SERVICE_EIN_EMV", resourceCulture);
            }
        }
        
        public static string SERVICE_EIN_Kaltstart {
            get {
                return ResourceManager.GetString("SERVICE_EIN_Kaltstart", resourceCulture);
            }
        }
        
        public static string SERVICE_EIN_Lueften {
            get {
                return ResourceManager.GetString("SERVICE_EIN_Lueften", resourceCulture);
            }
        }
        
        public static string SERVICE_EIN_nichtDominant {
            get {
                return ResourceManager.GetString("SERVICE_EIN_nichtDominant", resourceCulture);
            }
        }
        
        public static string SERVICE_EIN_Standheizen {
            get {
                return ResourceManager.GetString("SERVICE_EIN_Standheizen", resourceCulture);
            }
        }
        
        public static string SERVICE_EIN_Temperatur {
            get {
                return ResourceManager.GetString("SERVICE_EIN_Temperatur", resourceCulture);
            }
        }
        
        public static string SERVICE_EIN_TemperaturUndMode {
            get {
                return ResourceManager.GetString("SERVICE_EIN_TemperaturUndMode", resourceCulture);
            }
        }
        
        public static string SERVICE_EIN_Umwaelzpumpe {
            get {
                return ResourceManager.GetString("SERVICE_EIN_Umwaelzpumpe", resourceCulture);
            }
        }
        
        public static string SERVICE_EIN_Zuheizen {
            get {
                return ResourceManager.GetString("SERVICE_EIN_Zuheizen", resourceCulture);
            }
        }
        
        public static string SERVICE_Eingangsinformation_lesen {
            get {
                return ResourceManager.GetString("SERVICE_Eingangsinformation_lesen", resourceCulture);
            }
        }
        
        public static string SERVICE_Einschaltdauer_setzen {
            get {
                return ResourceManager.GetString("SERVICE_Einschaltdauer_setzen", resourceCulture);
            }
        }
        
        public static string SERVICE_Einstellungen_lesen {
            get {
                return ResourceManager.GetString("SERVICE_Einstellungen_lesen", resourceCulture);
            }
        }
        
        public static string SERVICE_Einstellungen_LIN_schreiben {
            get {
                return ResourceManager.GetString("SERVICE_Einstellungen_LIN_schreiben", resourceCulture);
            }
        }
        
        public static string SERVICE_Einstellungen_PWM_schreiben {
            get {
                return ResourceManager.GetString("SERVICE_Einstellungen_PWM_schreiben", resourceCulture);
            }
        }
        
        public static string SERVICE_EinstellungenAusgabewerte_lesen {
            get {
                return ResourceManager.GetString("SERVICE_EinstellungenAusgabewerte_lesen", resourceCulture);
            }
        }
        
        public static string SERVICE_Einzeit_lesen {
            get {
                return ResourceManager.GetString("SERVICE_Einzeit_lesen", resourceCulture);
            }
        }
        
        public static string SERVICE_ElektrischerSelbsttest {
            get {
                return ResourceManager.GetString("SERVICE_ElektrischerSelbsttest", resourceCulture);
            }
        }
        
        public static string SERVICE_Entwicklermodus {
            get {
                return ResourceManager.GetString("SERVICE_Entwicklermodus", resourceCulture);
            }
        }
        
        public static string SERVICE_EolChkSumBereich_auslesen {
            get {
                return ResourceManager.GetString("SERVICE_EolChkSumBereich_auslesen", resourceCulture);
            }
        }
        
        public static string SERVICE_EolParametersatz_Identnummer_lesen {
            get {
                return ResourceManager.GetString("SERVICE_EolParametersatz_Identnummer_lesen", resourceCulture);
            }
        }
        
        public static string SERVICE_Fehler_erweiterteUmgebungsdaten_lesen {
            get {
                return ResourceManager.GetString("SERVICE_Fehler_erweiterteUmgebungsdaten_lesen", resourceCulture);
            }
        }
        
        public static string SERVICE_Fehler_gespeichert_mit_FehlerZaehler_lesen {
            get {
                return ResourceManager.GetString("SERVICE_Fehler_gespeichert_mit_FehlerZaehler_lesen", resourceCulture);
            }
        }
        
        public static string SERVICE_Fehler_lesen {
            get {
                return ResourceManager.GetString("SERVICE_Fehler_lesen", resourceCulture);
            }
        }
        
        public static string SERVICE_Fehler_loeschen {
            get {
                return ResourceManager.GetString("SERVICE_Fehler_loeschen", resourceCulture);
            }
        }
        
        public static string SERVICE_Fehler_Umgebungsbedingungen_lesen {
            get {
                return ResourceManager.GetString("SERVICE_Fehler_Umgebungsbedingungen_lesen", resourceCulture);
            }
        }
        
        public static string SERVICE_Fehler_zuletzt_gespeichert_lesen {
            get {
                return ResourceManager.GetString("SERVICE_Fehler_zuletzt_gespeichert_lesen", resourceCulture);
            }
        }
        
        public static string SERVICE_FehlerMitUmgebungsdaten_lesen {
            get {
                return ResourceManager.GetString("SERVICE_FehlerMitUmgebungsdaten_lesen", resourceCulture);
            }
        }
        
        public static string SERVICE_Flammwaechter_Kalibrierwiderstand_schreiben {
            get {
                return ResourceManager.GetString("SERVICE_Flammwaechter_Kalibrierwiderstand_schreiben", resourceCulture);
            }
        }
        
        public static string SERVICE_Funktionszustand_lesen {
            get {
                return ResourceManager.GetString("SERVICE_Funktionszustand_lesen", resourceCulture);
            }
        }
        
        public static string SERVICE_GeraetespezifischeDaten_IDs_abfragen {
            get {
                return ResourceManager.GetString("SERVICE_GeraetespezifischeDaten_IDs_abfragen", resourceCulture);
            }
        }
        
        public static string SERVICE_GeraetespezifischeDaten_lesen {
            get {
                return ResourceManager.GetString("SERVICE_GeraetespezifischeDaten_lesen", resourceCulture);
            }
        }
        
        public static string SERVICE_GeraetespezifischeDaten_schreiben {
            get {
                return ResourceManager.GetString("SERVICE_GeraetespezifischeDaten_schreiben", resourceCulture);
            }
        }
        
        public static string SERVICE_GeraetespezifischeDaten_veraenderbareIDs_abfragen {
            get {
                return ResourceManager.GetString("SERVICE_GeraetespezifischeDaten_veraenderbareIDs_abfragen", resourceCulture);
            }
        }
        
        public static string SERVICE_Gluehstift_einmessen {
            get {
                return ResourceManager.GetString("SERVICE_Gluehstift_einmessen", resourceCulture);
            }
        }
        
        public static string SERVICE_GluehstiftAustausch {
            get {
                return ResourceManager.GetString("SERVICE_GluehstiftAustausch", resourceCulture);
            }
        }
        
        public static string SERVICE_Heizablauf_Flags_Counter_zuruecksetzen {
            get {
                return ResourceManager.GetString("SERVICE_Heizablauf_Flags_Counter_zuruecksetzen", resourceCulture);
            }
        }

        public static string SERVICE_Heizgeraet_entriegeln {
            get {
                return ResourceManager.GetString("SERVICE_Heizgeraet_entriegeln", resourceCulture);
            }
        }
        
        public static string SERVICE_Heizgeraet_Herstelldatum_lesen {
            get {
                return ResourceManager.GetString("SERVICE_Heizgeraet_Herstelldatum_lesen", resourceCulture);
            }
        }
        
        public static string SERVICE_Heizgeraet_Herstelldatum_schreiben {
            get {
                return ResourceManager.GetString("SERVICE_Heizgeraet_Herstelldatum_schreiben", resourceCulture);
            }
        }
        
        public static string SERVICE_Heizgeraet_Kennung_lesen {
            get {
                return ResourceManager.GetString("SERVICE_Heizgeraet_Kennung_lesen", resourceCulture);
            }
        }
        
        public static string SERVICE_Heizgeraet_Testlauf {
            get {
                return ResourceManager.GetString("SERVICE_Heizgeraet_Testlauf", resourceCulture);
            }
        }
        
        public static string SERVICE_Heizleistungsvorgabe_Prozent {
            get {
                return ResourceManager.GetString("SERVICE_Heizleistungsvorgabe_Prozent", resourceCulture);
            }
        }
        
        public static string SERVICE_Heizleistungsvorgabe_Watt {
            get {
                return ResourceManager.GetString("SERVICE_Heizleistungsvorgabe_Watt", resourceCulture);
            }
        }
        
        public static string SERVICE_Herstellerkennung_lesen {
            get {
                return ResourceManager.GetString("SERVICE_Herstellerkennung_lesen", resourceCulture);
            }
        }
        
        public static string SERVICE_Historydaten_lesen {
            get {
                return ResourceManager.GetString("SERVICE_Historydaten_lesen", resourceCulture);
            }
        }
        
        public static string SERVICE_Identifikationsdaten_Einstellungen_IDs_abfragen {
            get {
                return ResourceManager.GetString("SERVICE_Identifikationsdaten_Einstellungen_IDs_abfragen", resourceCulture);
            }
        }
        
        public static string SERVICE_Identifikationsdaten_Einstellungen_lesen {
            get {
                return ResourceManager.GetString("SERVICE_Identifikationsdaten_Einstellungen_lesen", resourceCulture);
            }
        }
        
        public static string SERVICE_IO_Test {
            get {
                return ResourceManager.GetString("SERVICE_IO_Test", resourceCulture);
            }
        }
        
        public static string SERVICE_Kommando_aufrechterhalten {
            get {
                return ResourceManager.GetString("SERVICE_Kommando_aufrechterhalten", resourceCulture);
            }
        }

        public static string SERVICE_Komponenten_PhysGroessen_lesen {
            get {
                return ResourceManager.GetString("SERVICE_Komponenten_PhysGroessen_lesen", resourceCulture);
            }
        }
        
        public static string SERVICE_Komponententest {
            get {
                return ResourceManager.GetString("SERVICE_Komponententest", resourceCulture);
            }
        }
        
        public static string SERVICE_Komponententest_allg {
            get {
                return ResourceManager.GetString("SERVICE_Komponententest_allg", resourceCulture);
            }
        }
        
        public static string SERVICE_Komponententest_allg1 {
            get {
                return ResourceManager.GetString("SERVICE_Komponententest_allg1", resourceCulture);
            }
        }
        
        public static string SERVICE_Komponententest_allg2 {
            get {
                return ResourceManager.GetString("SERVICE_Komponententest_allg2", resourceCulture);
            }
        }
        
        public static string SERVICE_Komponententest_Brennermotor_Drehzahl {
            get {
                return ResourceManager.GetString("SERVICE_Komponententest_Brennermotor_Drehzahl", resourceCulture);
            }
        }
        
        public static string SERVICE_Komponententest_Brennermotor_Prozent {
            get {
                return ResourceManager.GetString("SERVICE_Komponententest_Brennermotor_Prozent", resourceCulture);
            }
        }
        
        public static string SERVICE_Komponententest_Brennstoffvorwaermung {
            get {
                return ResourceManager.GetString("SERVICE_Komponententest_Brennstoffvorwaermung", resourceCulture);
            }
        }
        
        public static string SERVICE_Komponententest_digital {
            get {
                return ResourceManager.GetString("SERVICE_Komponententest_digital", resourceCulture);
            }
        }
        
        public static string SERVICE_Komponententest_Dosierpumpe_Kraftstoffabsperrventil {
            get {
                return ResourceManager.GetString("SERVICE_Komponententest_Dosierpumpe_Kraftstoffabsperrventil", resourceCulture);
            }
        }
        
        public static string SERVICE_Komponententest_Gluehstift {
            get {
                return ResourceManager.GetString("SERVICE_Komponententest_Gluehstift", resourceCulture);
            }
        }
        
        public static string SERVICE_Komponententest_Heizluftgeblaese {
            get {
                return ResourceManager.GetString("SERVICE_Komponententest_Heizluftgeblaese", resourceCulture);
            }
        }
        
        public static string SERVICE_Komponententest_Umwaelzpumpe {
            get {
                return ResourceManager.GetString("SERVICE_Komponententest_Umwaelzpumpe", resourceCulture);
            }
        }
        
        public static string SERVICE_Kraftstoffpumpendruck_einstellen {
            get {
                return ResourceManager.GetString("SERVICE_Kraftstoffpumpendruck_einstellen", resourceCulture);
            }
        }
        
        public static string SERVICE_Kraftstoffvariante_schreiben {
            get {
                return ResourceManager.GetString("SERVICE_Kraftstoffvariante_schreiben", resourceCulture);
            }
        }
        
        public static string SERVICE_Kunden_Identnummer_lesen {
            get {
                return ResourceManager.GetString("SERVICE_Kunden_Identnummer_lesen", resourceCulture);
            }
        }
        
        public static string SERVICE_Leitungsbefuellung {
            get {
                return ResourceManager.GetString("SERVICE_Leitungsbefuellung", resourceCulture);
            }
        }
        
        public static string SERVICE_Lueftenzeit_lesen {
            get {
                return ResourceManager.GetString("SERVICE_Lueftenzeit_lesen", resourceCulture);
            }
        }
        
        public static string SERVICE_MAB_beenden {
            get {
                return ResourceManager.GetString("SERVICE_MAB_beenden", resourceCulture);
            }
        }
        
        public static string SERVICE_MAB_einleiten {
            get {
                return ResourceManager.GetString("SERVICE_MAB_einleiten", resourceCulture);
            }
        }
        
        public static string SERVICE_MAB_EOL_Read {
            get {
                return ResourceManager.GetString("SERVICE_MAB_EOL_Read", resourceCulture);
            }
        }
        
        public static string SERVICE_MAB_EOL_Write {
            get {
                return ResourceManager.GetString("SERVICE_MAB_EOL_Write", resourceCulture);
            }
        }
        
        public static string SERVICE_MAB_FLASH_BlankCheck {
            get {
                return ResourceManager.GetString("SERVICE_MAB_FLASH_BlankCheck", resourceCulture);
            }
        }
        
        public static string SERVICE_MAB_FLASH_Erase {
            get {
                return ResourceManager.GetString("SERVICE_MAB_FLASH_Erase", resourceCulture);
            }
        }
    }
}
