namespace Protocol.WBUS.Properties {
    public partial class Resource_ODX_Translation {
        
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

        public static string SERVICE_MAB_FLASH_Read {
            get {
                return ResourceManager.GetString("SERVICE_MAB_FLASH_Read", resourceCulture);
            }
        }

        public static string SERVICE_MAB_FLASH_Write {
            get {
                return ResourceManager.GetString("SERVICE_MAB_FLASH_Write", resourceCulture);
            }
        }

        public static string SERVICE_MAB_RAM_Read {
            get {
                return ResourceManager.GetString("SERVICE_MAB_RAM_Read", resourceCulture);
            }
        }

        public static string SERVICE_MAB_RAM_Write {
            get {
                return ResourceManager.GetString("SERVICE_MAB_RAM_Write", resourceCulture);
            }
        }

        public static string SERVICE_MAB_RequestComplete {
            get {
                return ResourceManager.GetString("SERVICE_MAB_RequestComplete", resourceCulture);
            }
        }

        public static string SERVICE_MasterSlaveSystem_zuruecksetzen {
            get {
                return ResourceManager.GetString("SERVICE_MasterSlaveSystem_zuruecksetzen", resourceCulture);
            }
        }

        public static string SERVICE_Messwerte_lesen {
            get {
                return ResourceManager.GetString("SERVICE_Messwerte_lesen", resourceCulture);
            }
        }

        public static string SERVICE_RAM_lesen {
            get {
                return ResourceManager.GetString("SERVICE_RAM_lesen", resourceCulture);
            }
        }

        public static string SERVICE_RAM_schreiben {
            get {
                return ResourceManager.GetString("SERVICE_RAM_schreiben", resourceCulture);
            }
        }

        public static string SERVICE_Reset {
            get {
                return ResourceManager.GetString("SERVICE_Reset", resourceCulture);
            }
        }

        public static string SERVICE_Routine_aufrechterhalten {
            get {
                return ResourceManager.GetString("SERVICE_Routine_aufrechterhalten", resourceCulture);
            }
        }

        public static string SERVICE_SAM_aktivieren {
            get {
                return ResourceManager.GetString("SERVICE_SAM_aktivieren", resourceCulture);
            }
        }

        public static string SERVICE_SAM_deaktivieren {
            get {
                return ResourceManager.GetString("SERVICE_SAM_deaktivieren", resourceCulture);
            }
        }

        public static string SERVICE_SAM_StatusRequest {
            get {
                return ResourceManager.GetString("SERVICE_SAM_StatusRequest", resourceCulture);
            }
        }

        public static string SERVICE_Seriennummer_Pruefstandskennung_lesen {
            get {
                return ResourceManager.GetString("SERVICE_Seriennummer_Pruefstandskennung_lesen", resourceCulture);
            }
        }

        public static string SERVICE_Seriennummer_Pruefstandskennung_schreiben {
            get {
                return ResourceManager.GetString("SERVICE_Seriennummer_Pruefstandskennung_schreiben", resourceCulture);
            }
        }

        public static string SERVICE_SleepMode_aktivieren {
            get {
                return ResourceManager.GetString("SERVICE_SleepMode_aktivieren", resourceCulture);
            }
        }

        public static string SERVICE_Software_Identnummer_lesen {
            get {
                return ResourceManager.GetString("SERVICE_Software_Identnummer_lesen", resourceCulture);
            }
        }

        public static string SERVICE_Software_Stand_vonROMnachEEPROM_kopieren {
            get {
                return ResourceManager.GetString("SERVICE_Software_Stand_vonROMnachEEPROM_kopieren", resourceCulture);
            }
        }

        public static string SERVICE_Sollwerte_lesen {
            get {
                return ResourceManager.GetString("SERVICE_Sollwerte_lesen", resourceCulture);
            }
        }

        public static string SERVICE_Spannung_einmessen {
            get {
                return ResourceManager.GetString("SERVICE_Spannung_einmessen", resourceCulture);
            }
        }

        public static string SERVICE_Spannungsschwellen_lesen {
            get {
                return ResourceManager.GetString("SERVICE_Spannungsschwellen_lesen", resourceCulture);
            }
        }

        public static string SERVICE_Sparbetrieb {
            get {
                return ResourceManager.GetString("SERVICE_Sparbetrieb", resourceCulture);
            }
        }

        public static string SERVICE_SperrFunktionTransportZustand {
            get {
                return ResourceManager.GetString("SERVICE_SperrFunktionTransportZustand", resourceCulture);
            }
        }

        public static string SERVICE_Startzaehler_lesen {
            get {
                return ResourceManager.GetString("SERVICE_Startzaehler_lesen", resourceCulture);
            }
        }

        public static string SERVICE_Status_Betriebsdaten_IDs_abfragen {
            get {
                return ResourceManager.GetString("SERVICE_Status_Betriebsdaten_IDs_abfragen", resourceCulture);
            }
        }

        public static string SERVICE_Status_Betriebsdaten_lesen {
            get {
                return ResourceManager.GetString("SERVICE_Status_Betriebsdaten_lesen", resourceCulture);
            }
        }

        public static string SERVICE_Status_Betriebsdaten_Paket_anfordern {
            get {
                return ResourceManager.GetString("SERVICE_Status_Betriebsdaten_Paket_anfordern", resourceCulture);
            }
        }

        public static string SERVICE_Status_Betriebsdaten_Paket_definieren {
            get {
                return ResourceManager.GetString("SERVICE_Status_Betriebsdaten_Paket_definieren", resourceCulture);
            }
        }

        public static string SERVICE_Steuergeraet_Codierung_lesen {
            get {
                return ResourceManager.GetString("SERVICE_Steuergeraet_Codierung_lesen", resourceCulture);
            }
        }

        public static string SERVICE_Steuergeraet_Herstelldatum_lesen {
            get {
                return ResourceManager.GetString("SERVICE_Steuergeraet_Herstelldatum_lesen", resourceCulture);
            }
        }

        public static string SERVICE_Steuergeraet_Herstelldatum_schreiben {
            get {
                return ResourceManager.GetString("SERVICE_Steuergeraet_Herstelldatum_schreiben", resourceCulture);
            }
        }

        public static string SERVICE_Steuergeraet_Identnummer_lesen {
            get {
                return ResourceManager.GetString("SERVICE_Steuergeraet_Identnummer_lesen", resourceCulture);
            }
        }

        public static string SERVICE_Telestart_EEPROM_lesen {
            get {
                return ResourceManager.GetString("SERVICE_Telestart_EEPROM_lesen", resourceCulture);
            }
        }

        public static string SERVICE_Telestart_EEPROM_schreiben {
            get {
                return ResourceManager.GetString("SERVICE_Telestart_EEPROM_schreiben", resourceCulture);
            }
        }

        public static string SERVICE_Telestart_Individualcodierung_lesen {
            get {
                return ResourceManager.GetString("SERVICE_Telestart_Individualcodierung_lesen", resourceCulture);
            }
        }

        public static string SERVICE_Telestart_SenderID_schreiben {
            get {
                return ResourceManager.GetString("SERVICE_Telestart_SenderID_schreiben", resourceCulture);
            }
        }

        public static string SERVICE_TemperaturabgleichDaten_lesen {
            get {
                return ResourceManager.GetString("SERVICE_TemperaturabgleichDaten_lesen", resourceCulture);
            }
        }

        public static string SERVICE_Temperaturschaltschwellen_lesen {
            get {
                return ResourceManager.GetString("SERVICE_Temperaturschaltschwellen_lesen", resourceCulture);
            }
        }

        public static string SERVICE_Temperaturschaltschwellen_schreiben {
            get {
                return ResourceManager.GetString("SERVICE_Temperaturschaltschwellen_schreiben", resourceCulture);
            }
        }

        public static string SERVICE_Temperaturschwellen_lesen {
            get {
                return ResourceManager.GetString("SERVICE_Temperaturschwellen_lesen", resourceCulture);
            }
        }

        public static string SERVICE_Temperatursensor_lesen {
            get {
                return ResourceManager.GetString("SERVICE_Temperatursensor_lesen", resourceCulture);
            }
        }

        public static string SERVICE_Temperaturvorgabe {
            get {
                return ResourceManager.GetString("SERVICE_Temperaturvorgabe", resourceCulture);
            }
        }

        public static string SERVICE_Temperaturvorgabe_Sollwert {
            get {
                return ResourceManager.GetString("SERVICE_Temperaturvorgabe_Sollwert", resourceCulture);
            }
        }

        public static string SERVICE_Testlauf_Ergebnis_lesen {
            get {
                return ResourceManager.GetString("SERVICE_Testlauf_Ergebnis_lesen", resourceCulture);
            }
        }

        public static string SERVICE_Timer_setzen {
            get {
                return ResourceManager.GetString("SERVICE_Timer_setzen", resourceCulture);
            }
        }

        public static string SERVICE_TimerStatus_abfragen {
            get {
                return ResourceManager.GetString("SERVICE_TimerStatus_abfragen", resourceCulture);
            }
        }

        public static string SERVICE_TimerZeiten_abfragen {
            get {
                return ResourceManager.GetString("SERVICE_TimerZeiten_abfragen", resourceCulture);
            }
        }

        public static string SERVICE_Ueberspannungsschwelle_schreiben {
            get {
                return ResourceManager.GetString("SERVICE_Ueberspannungsschwelle_schreiben", resourceCulture);
            }
        }

        public static string SERVICE_Uhrzeit_abfragen {
            get {
                return ResourceManager.GetString("SERVICE_Uhrzeit_abfragen", resourceCulture);
            }
        }

        public static string SERVICE_Uhrzeit_setzen {
            get {
                return ResourceManager.GetString("SERVICE_Uhrzeit_setzen", resourceCulture);
            }
        }

        public static string SERVICE_Umwaelzpumpenfunktion_schalten {
            get {
                return ResourceManager.GetString("SERVICE_Umwaelzpumpenfunktion_schalten", resourceCulture);
            }
        }

        public static string SERVICE_Unterspannungsschwelle_schreiben {
            get {
                return ResourceManager.GetString("SERVICE_Unterspannungsschwelle_schreiben", resourceCulture);
            }
        }

        public static string SERVICE_Versionen_Hardware_Software_lesen {
            get {
                return ResourceManager.GetString("SERVICE_Versionen_Hardware_Software_lesen", resourceCulture);
            }
        }

        public static string SERVICE_Vorheitzzeit_Max_setzen {
            get {
                return ResourceManager.GetString("SERVICE_Vorheitzzeit_Max_setzen", resourceCulture);
            }
        }

        public static string SERVICE_Vorwahlzeiten_abfragen {
            get {
                return ResourceManager.GetString("SERVICE_Vorwahlzeiten_abfragen", resourceCulture);
            }
        }

        public static string SERVICE_Vorwahlzeiten_deaktivieren {
            get {
                return ResourceManager.GetString("SERVICE_Vorwahlzeiten_deaktivieren", resourceCulture);
            }
        }

        public static string SERVICE_Vorwahlzeiten_setzen {
            get {
                return ResourceManager.GetString("SERVICE_Vorwahlzeiten_setzen", resourceCulture);
            }
        }
    }
}
