namespace Protocol.WBUS.Properties {
    public partial class Resource_ODX_Translation {

        public static string ID_SB_ZählerFehlerErststart {
            get {
                return ResourceManager.GetString("ID_SB_ZählerFehlerErststart", resourceCulture);
            }
        }
        
        public static string ID_SB_ZählerFlammeAus {
            get {
                return ResourceManager.GetString("ID_SB_ZählerFlammeAus", resourceCulture);
            }
        }
        
        public static string ID_SB_ZählerHeizen {
            get {
                return ResourceManager.GetString("ID_SB_ZählerHeizen", resourceCulture);
            }
        }
        
        public static string ID_SB_ZählerKomponentenfehler {
            get {
                return ResourceManager.GetString("ID_SB_ZählerKomponentenfehler", resourceCulture);
            }
        }
        
        public static string ID_SB_ZählerKurzschlussKühlmittelpumpe2 {
            get {
                return ResourceManager.GetString("ID_SB_ZählerKurzschlussKühlmittelpumpe2", resourceCulture);
            }
        }
        
        public static string ID_SB_ZählerNeustartfehlgeschlagen {
            get {
                return ResourceManager.GetString("ID_SB_ZählerNeustartfehlgeschlagen", resourceCulture);
            }
        }
        
        public static string ID_SB_ZählerRAMP_DNs {
            get {
                return ResourceManager.GetString("ID_SB_ZählerRAMP_DNs", resourceCulture);
            }
        }
        
        public static string ID_SB_ZählerRAMP_UPs {
            get {
                return ResourceManager.GetString("ID_SB_ZählerRAMP_UPs", resourceCulture);
            }
        }
        
        public static string ID_SB_ZählerStarts {
            get {
                return ResourceManager.GetString("ID_SB_ZählerStarts", resourceCulture);
            }
        }
        
        public static string ID_SB_ZählerStartwiederholungen {
            get {
                return ResourceManager.GetString("ID_SB_ZählerStartwiederholungen", resourceCulture);
            }
        }
        
        public static string ID_SB_ZählerWechselVomStandheizerZumZuheizer {
            get {
                return ResourceManager.GetString("ID_SB_ZählerWechselVomStandheizerZumZuheizer", resourceCulture);
            }
        }
        
        public static string ID_SB_ZeitgesteuerteUSABetriebsstundenBatterie {
            get {
                return ResourceManager.GetString("ID_SB_ZeitgesteuerteUSABetriebsstundenBatterie", resourceCulture);
            }
        }
        
        public static string ID_SB_ZeitgesteuerteUSAgespeicherteLaufzeit {
            get {
                return ResourceManager.GetString("ID_SB_ZeitgesteuerteUSAgespeicherteLaufzeit", resourceCulture);
            }
        }
        
        public static string ID_SB_ZeitInSekundenImAktuellenHeizungszustand {
            get {
                return ResourceManager.GetString("ID_SB_ZeitInSekundenImAktuellenHeizungszustand", resourceCulture);
            }
        }
        
        public static string ID_SB_Zustandsnummer1 {
            get {
                return ResourceManager.GetString("ID_SB_Zustandsnummer1", resourceCulture);
            }
        }
        
        public static string ID_SB_Zustandsnummern {
            get {
                return ResourceManager.GetString("ID_SB_Zustandsnummern", resourceCulture);
            }
        }
        
        public static string IDS_SENSOR_ALL {
            get {
                return ResourceManager.GetString("IDS_SENSOR_ALL", resourceCulture);
            }
        }
        
        public static string IDS_SENSOR_BLOWOUT {
            get {
                return ResourceManager.GetString("IDS_SENSOR_BLOWOUT", resourceCulture);
            }
        }
        
        public static string IDS_SENSOR_CONCUCTORBOARD {
            get {
                return ResourceManager.GetString("IDS_SENSOR_CONCUCTORBOARD", resourceCulture);
            }
        }
        
        public static string IDS_SENSOR_COOLANT {
            get {
                return ResourceManager.GetString("IDS_SENSOR_COOLANT", resourceCulture);
            }
        }
        
        public static string IDS_SENSOR_ETHANOL {
            get {
                return ResourceManager.GetString("IDS_SENSOR_ETHANOL", resourceCulture);
            }
        }
        
        public static string IDS_SENSOR_EXHAUST {
            get {
                return ResourceManager.GetString("IDS_SENSOR_EXHAUST", resourceCulture);
            }
        }
        
        public static string IDS_SENSOR_FLAME {
            get {
                return ResourceManager.GetString("IDS_SENSOR_FLAME", resourceCulture);
            }
        }
        
        public static string IDS_SENSOR_FUEL {
            get {
                return ResourceManager.GetString("IDS_SENSOR_FUEL", resourceCulture);
            }
        }
        
        public static string IDS_SENSOR_INTEMP {
            get {
                return ResourceManager.GetString("IDS_SENSOR_INTEMP", resourceCulture);
            }
        }
        
        public static string IDS_SENSOR_OUTTEMP {
            get {
                return ResourceManager.GetString("IDS_SENSOR_OUTTEMP", resourceCulture);
            }
        }
        
        public static string IDS_SENSOR_OVERHEAT {
            get {
                return ResourceManager.GetString("IDS_SENSOR_OVERHEAT", resourceCulture);
            }
        }
        
        public static string IDS_SENSOR_PRESSURE {
            get {
                return ResourceManager.GetString("IDS_SENSOR_PRESSURE", resourceCulture);
            }
        }
        
        public static string IDS_SENSOR_VOLTAGE {
            get {
                return ResourceManager.GetString("IDS_SENSOR_VOLTAGE", resourceCulture);
            }
        }
        
        public static string IE_BrennstoffsensorEinmesswert {
            get {
                return ResourceManager.GetString("IE_BrennstoffsensorEinmesswert", resourceCulture);
            }
        }
        
        public static string IE_DataDictionaryRevision {
            get {
                return ResourceManager.GetString("IE_DataDictionaryRevision", resourceCulture);
            }
        }
        
        public static string IE_EOLParametersatzIdentnummer {
            get {
                return ResourceManager.GetString("IE_EOLParametersatzIdentnummer", resourceCulture);
            }
        }
        
        public static string IE_FehlerStatusBit_aktuell {
            get {
                return ResourceManager.GetString("IE_FehlerStatusBit_aktuell", resourceCulture);
            }
        }
        
        public static string IE_FehlerStatusBit_gespeichert {
            get {
                return ResourceManager.GetString("IE_FehlerStatusBit_gespeichert", resourceCulture);
            }
        }
        
        public static string IE_FehlerStatusBit_ursächlich {
            get {
                return ResourceManager.GetString("IE_FehlerStatusBit_ursächlich", resourceCulture);
            }
        }
        
        public static string IE_FehlerStatusBit_ursaechlich {
            get {
                return ResourceManager.GetString("IE_FehlerStatusBit_ursaechlich", resourceCulture);
            }
        }
        
        public static string IE_HardwareIdentnummer {
            get {
                return ResourceManager.GetString("IE_HardwareIdentnummer", resourceCulture);
            }
        }
        
        public static string IE_HardwareStand {
            get {
                return ResourceManager.GetString("IE_HardwareStand", resourceCulture);
            }
        }
        
        public static string IE_HeizgeraeteIdentifikationEinschaltbefehle {
            get {
                return ResourceManager.GetString("IE_HeizgeraeteIdentifikationEinschaltbefehle", resourceCulture);
            }
        }
        
        public static string IE_HeizgeraeteIdentifikationEinschaltbefehle_Boost {
            get {
                return ResourceManager.GetString("IE_HeizgeraeteIdentifikationEinschaltbefehle_Boost", resourceCulture);
            }
        }
        
        public static string IE_HeizgeraeteIdentifikationEinschaltbefehle_Lueften {
            get {
                return ResourceManager.GetString("IE_HeizgeraeteIdentifikationEinschaltbefehle_Lueften", resourceCulture);
            }
        }
        
        public static string IE_HeizgeraeteIdentifikationEinschaltbefehle_nichtdominant {
            get {
                return ResourceManager.GetString("IE_HeizgeraeteIdentifikationEinschaltbefehle_nichtdominant", resourceCulture);
            }
        }
        
        public static string IE_HeizgeraeteIdentifikationEinschaltbefehle_Solltemperatur_und_Mode {
            get {
                return ResourceManager.GetString("IE_HeizgeraeteIdentifikationEinschaltbefehle_Solltemperatur_und_Mode", resourceCulture);
            }
        }
        
        public static string IE_HeizgeraeteIdentifikationEinschaltbefehle_Sparbetrieb_Eco {
            get {
                return ResourceManager.GetString("IE_HeizgeraeteIdentifikationEinschaltbefehle_Sparbetrieb_Eco", resourceCulture);
            }
        }
        
        public static string IE_HeizgeraeteIdentifikationEinschaltbefehle_Standheizen {
            get {
                return ResourceManager.GetString("IE_HeizgeraeteIdentifikationEinschaltbefehle_Standheizen", resourceCulture);
            }
        }
        
        public static string IE_HeizgeraeteIdentifikationEinschaltbefehle_UPFA {
            get {
                return ResourceManager.GetString("IE_HeizgeraeteIdentifikationEinschaltbefehle_UPFA", resourceCulture);
            }
        }
        
        public static string IE_HeizgeraeteIdentifikationEinschaltbefehle_Zuheizen {
            get {
                return ResourceManager.GetString("IE_HeizgeraeteIdentifikationEinschaltbefehle_Zuheizen", resourceCulture);
            }
        }
        
        public static string IE_HeizgeraeteIdentifikationGeraeteart {
            get {
                return ResourceManager.GetString("IE_HeizgeraeteIdentifikationGeraeteart", resourceCulture);
            }
        }
        
        public static string IE_HeizgeraeteIdentifikationGeraeteart_Heizmedium {
            get {
                return ResourceManager.GetString("IE_HeizgeraeteIdentifikationGeraeteart_Heizmedium", resourceCulture);
            }
        }
        
        public static string IE_HeizgeraeteIdentifikationGeraeteart_Standheizen {
            get {
                return ResourceManager.GetString("IE_HeizgeraeteIdentifikationGeraeteart_Standheizen", resourceCulture);
            }
        }
        
        public static string IE_HeizgeraeteIdentifikationGeraeteart_Zuheizen {
            get {
                return ResourceManager.GetString("IE_HeizgeraeteIdentifikationGeraeteart_Zuheizen", resourceCulture);
            }
        }
        
        public static string IE_HeizgeraeteIdentifikationHandelsname {
            get {
                return ResourceManager.GetString("IE_HeizgeraeteIdentifikationHandelsname", resourceCulture);
            }
        }
        
        public static string IE_HeizgeraeteIdentifikationHeizleistung {
            get {
                return ResourceManager.GetString("IE_HeizgeraeteIdentifikationHeizleistung", resourceCulture);
            }
        }
        
        public static string IE_HeizgeraeteIdentifikationKomponenten {
            get {
                return ResourceManager.GetString("IE_HeizgeraeteIdentifikationKomponenten", resourceCulture);
            }
        }
        
        public static string IE_HeizgeraeteIdentifikationKomponenten_AnalogerFahrzeuggeblaeseAusgang {
            get {
                return ResourceManager.GetString("IE_HeizgeraeteIdentifikationKomponenten_AnalogerFahrzeuggeblaeseAusgang", resourceCulture);
            }
        }
        
        public static string IE_HeizgeraeteIdentifikationKomponenten_Flammwaechter {
            get {
                return ResourceManager.GetString("IE_HeizgeraeteIdentifikationKomponenten_Flammwaechter", resourceCulture);
            }
        }
        
        public static string IE_HeizgeraeteIdentifikationKomponenten_Gluehstift {
            get {
                return ResourceManager.GetString("IE_HeizgeraeteIdentifikationKomponenten_Gluehstift", resourceCulture);
            }
        }
        
        public static string IE_HeizgeraeteIdentifikationKomponenten_Kraftstoffabsperrventil {
            get {
                return ResourceManager.GetString("IE_HeizgeraeteIdentifikationKomponenten_Kraftstoffabsperrventil", resourceCulture);
            }
        }
        
        public static string IE_HeizgeraeteIdentifikationKomponenten_Kraftstoffpumpe {
            get {
                return ResourceManager.GetString("IE_HeizgeraeteIdentifikationKomponenten_Kraftstoffpumpe", resourceCulture);
            }
        }
        
        public static string IE_HeizgeraeteIdentifikationKomponenten_Kühlmittelpumpe_1 {
            get {
                return ResourceManager.GetString("IE_HeizgeraeteIdentifikationKomponenten_Kühlmittelpumpe_1", resourceCulture);
            }
        }
        
        public static string IE_HeizgeraeteIdentifikationKomponenten_Kühlmittelpumpe_2 {
            get {
                return ResourceManager.GetString("IE_HeizgeraeteIdentifikationKomponenten_Kühlmittelpumpe_2", resourceCulture);
            }
        }
        
        public static string IE_HeizgeraeteIdentifikationKomponenten_Kühlmittelumschaltventil {
            get {
                return ResourceManager.GetString("IE_HeizgeraeteIdentifikationKomponenten_Kühlmittelumschaltventil", resourceCulture);
            }
        }
        
        public static string IE_HeizgeraeteIdentifikationKomponenten_Schaltausgang {
            get {
                return ResourceManager.GetString("IE_HeizgeraeteIdentifikationKomponenten_Schaltausgang", resourceCulture);
            }
        }
        
        public static string IE_HeizgeraeteIdentifikationModesUndFunktionen {
            get {
                return ResourceManager.GetString("IE_HeizgeraeteIdentifikationModesUndFunktionen", resourceCulture);
            }
        }
        
        public static string IE_HeizgeraeteIdentifikationModesUndFunktionen_ADR_Mode {
            get {
                return ResourceManager.GetString("IE_HeizgeraeteIdentifikationModesUndFunktionen_ADR_Mode", resourceCulture);
            }
        }
        
        public static string IE_HeizgeraeteIdentifikationModesUndFunktionen_Dauerheizen {
            get {
                return ResourceManager.GetString("IE_HeizgeraeteIdentifikationModesUndFunktionen_Dauerheizen", resourceCulture);
            }
        }
        
        public static string IE_HeizgeraeteIdentifikationModesUndFunktionen_ElektrischerSelbsttest {
            get {
                return ResourceManager.GetString("IE_HeizgeraeteIdentifikationModesUndFunktionen_ElektrischerSelbsttest", resourceCulture);
            }
        }
        
        public static string IE_HeizgeraeteIdentifikationModesUndFunktionen_EthanolgehaltKorrektur {
            get {
                return ResourceManager.GetString("IE_HeizgeraeteIdentifikationModesUndFunktionen_EthanolgehaltKorrektur", resourceCulture);
            }
        }
        
        public static string IE_HeizgeraeteIdentifikationModesUndFunktionen_FlashenUeberCan {
            get {
                return ResourceManager.GetString("IE_HeizgeraeteIdentifikationModesUndFunktionen_FlashenUeberCan", resourceCulture);
            }
        }
        
        public static string IE_HeizgeraeteIdentifikationModesUndFunktionen_FlashenUeberLin {
            get {
                return ResourceManager.GetString("IE_HeizgeraeteIdentifikationModesUndFunktionen_FlashenUeberLin", resourceCulture);
            }
        }
        
        public static string IE_HeizgeraeteIdentifikationModesUndFunktionen_FlashenUeberWBus {
            get {
                return ResourceManager.GetString("IE_HeizgeraeteIdentifikationModesUndFunktionen_FlashenUeberWBus", resourceCulture);
            }
        }
        
        public static string IE_HeizgeraeteIdentifikationModesUndFunktionen_KuehlmittelpumpeImZuheizbetrieb {
            get {
                return ResourceManager.GetString("IE_HeizgeraeteIdentifikationModesUndFunktionen_KuehlmittelpumpeImZuheizbetrieb", resourceCulture);
            }
        }
        
        public static string IE_HeizgeraeteIdentifikationModesUndFunktionen_LuftdruckKorrektur {
            get {
                return ResourceManager.GetString("IE_HeizgeraeteIdentifikationModesUndFunktionen_LuftdruckKorrektur", resourceCulture);
            }
        }
        
        public static string IE_HeizgeraeteIdentifikationModesUndFunktionen_StufenloseHeizleistungsregelung {
            get {
                return ResourceManager.GetString("IE_HeizgeraeteIdentifikationModesUndFunktionen_StufenloseHeizleistungsregelung", resourceCulture);
            }
        }
        
        public static string IE_HeizgerätHerstelldatum {
            get {
                return ResourceManager.GetString("IE_HeizgerätHerstelldatum", resourceCulture);
            }
        }
        
        public static string IE_HeizgerätKennung {
            get {
                return ResourceManager.GetString("IE_HeizgerätKennung", resourceCulture);
            }
        }
        
        public static string IE_HeizgerätStatus {
            get {
                return ResourceManager.GetString("IE_HeizgerätStatus", resourceCulture);
            }
        }
        
        public static string IE_Heizzeitbegrenzung {
            get {
                return ResourceManager.GetString("IE_Heizzeitbegrenzung", resourceCulture);
            }
        }
        
        public static string IE_HerstellerKennung {
            get {
                return ResourceManager.GetString("IE_HerstellerKennung", resourceCulture);
            }
        }
        
        public static string IE_Kraftstofftyp {
            get {
                return ResourceManager.GetString("IE_Kraftstofftyp", resourceCulture);
            }
        }
        
        public static string IE_KundenIdentnummer {
            get {
                return ResourceManager.GetString("IE_KundenIdentnummer", resourceCulture);
            }
        }
        
        public static string IE_LüftungsdauerVerkürzungsfaktor {
            get {
                return ResourceManager.GetString("IE_LüftungsdauerVerkürzungsfaktor", resourceCulture);
            }
        }
        
        public static string IE_ModellRevision {
            get {
                return ResourceManager.GetString("IE_ModellRevision", resourceCulture);
            }
        }
        
        public static string IE_PrüfstandKennung {
            get {
                return ResourceManager.GetString("IE_PrüfstandKennung", resourceCulture);
            }
        }
        
        public static string IE_Seriennummer {
            get {
                return ResourceManager.GetString("IE_Seriennummer", resourceCulture);
            }
        }
        
        public static string IE_SoftwareHeaterCore {
            get {
                return ResourceManager.GetString("IE_SoftwareHeaterCore", resourceCulture);
            }
        }
        
        public static string IE_SoftwareIdentnummer {
            get {
                return ResourceManager.GetString("IE_SoftwareIdentnummer", resourceCulture);
            }
        }
        
        public static string IE_SoftwareStand {
            get {
                return ResourceManager.GetString("IE_SoftwareStand", resourceCulture);
            }
        }
        
        public static string IE_SoftwareVersion2stellig {
            get {
                return ResourceManager.GetString("IE_SoftwareVersion2stellig", resourceCulture);
            }
        }
        
        public static string IE_SoftwareVersion3stellig {
            get {
                return ResourceManager.GetString("IE_SoftwareVersion3stellig", resourceCulture);
            }
        }
        
        public static string IE_SoftwareversionMotorcontroller {
            get {
                return ResourceManager.GetString("IE_SoftwareversionMotorcontroller", resourceCulture);
            }
        }
        
        public static string IE_SteuergerätHerstelldatum {
            get {
                return ResourceManager.GetString("IE_SteuergerätHerstelldatum", resourceCulture);
            }
        }
        
        public static string IE_SteuergerätIdentnummer {
            get {
                return ResourceManager.GetString("IE_SteuergerätIdentnummer", resourceCulture);
            }
        }
        
        public static string IE_Temperaturschwelle_oben {
            get {
                return ResourceManager.GetString("IE_Temperaturschwelle_oben", resourceCulture);
            }
        }
        
        public static string IE_Temperaturschwelle_unten {
            get {
                return ResourceManager.GetString("IE_Temperaturschwelle_unten", resourceCulture);
            }
        }
        
        public static string IE_UmwälzpumpeRegelpauseZuheizen {
            get {
                return ResourceManager.GetString("IE_UmwälzpumpeRegelpauseZuheizen", resourceCulture);
            }
        }
        
        public static string IE_WBusVersion {
            get {
                return ResourceManager.GetString("IE_WBusVersion", resourceCulture);
            }
        }
        
        public static string PAR_AbgelehnterMode {
            get {
                return ResourceManager.GetString("PAR_AbgelehnterMode", resourceCulture);
            }
        }
        
        public static string PAR_Adresse {
            get {
                return ResourceManager.GetString("PAR_Adresse", resourceCulture);
            }
        }
        
        public static string PAR_Baudrate {
            get {
                return ResourceManager.GetString("PAR_Baudrate", resourceCulture);
            }
        }
        
        public static string PAR_Befehl {
            get {
                return ResourceManager.GetString("PAR_Befehl", resourceCulture);
            }
        }
        
        public static string PAR_Befülldauer {
            get {
                return ResourceManager.GetString("PAR_Befülldauer", resourceCulture);
            }
        }
        
        public static string PAR_Blocklänge {
            get {
                return ResourceManager.GetString("PAR_Blocklänge", resourceCulture);
            }
        }
        
        public static string PAR_ChkSum_Adresse {
            get {
                return ResourceManager.GetString("PAR_ChkSum_Adresse", resourceCulture);
            }
        }
        
        public static string PAR_ChkSumBereich_Endadresse {
            get {
                return ResourceManager.GetString("PAR_ChkSumBereich_Endadresse", resourceCulture);
            }
        }
        
        public static string PAR_ChkSumBereich_Startadresse {
            get {
                return ResourceManager.GetString("PAR_ChkSumBereich_Startadresse", resourceCulture);
            }
        }
        
        public static string PAR_CO2_Grenzwert_oben {
            get {
                return ResourceManager.GetString("PAR_CO2_Grenzwert_oben", resourceCulture);
            }
        }
        
        public static string PAR_CO2_Grenzwert_unten {
            get {
                return ResourceManager.GetString("PAR_CO2_Grenzwert_unten", resourceCulture);
            }
        }
        
        public static string PAR_CO2Einstellung {
            get {
                return ResourceManager.GetString("PAR_CO2Einstellung", resourceCulture);
            }
        }
        
        public static string PAR_Daten {
            get {
                return ResourceManager.GetString("PAR_Daten", resourceCulture);
            }
        }
        
        public static string PAR_Diesel {
            get {
                return ResourceManager.GetString("PAR_Diesel", resourceCulture);
            }
        }
        
        public static string PAR_EEPROMGröße {
            get {
                return ResourceManager.GetString("PAR_EEPROMGröße", resourceCulture);
            }
        }
        
        public static string PAR_Einheit {
            get {
                return ResourceManager.GetString("PAR_Einheit", resourceCulture);
            }
        }
        
        public static string PAR_Einschaltdauer {
            get {
                return ResourceManager.GetString("PAR_Einschaltdauer", resourceCulture);
            }
        }
        
        public static string PAR_Endadresse {
            get {
                return ResourceManager.GetString("PAR_Endadresse", resourceCulture);
            }
        }
        
        public static string PAR_EolparamdatensatzGroesse {
            get {
                return ResourceManager.GetString("PAR_EolparamdatensatzGroesse", resourceCulture);
            }
        }
        
        public static string PAR_Ergebnis {
            get {
                return ResourceManager.GetString("PAR_Ergebnis", resourceCulture);
            }
        }
        
        public static string PAR_FaktorSollwert {
            get {
                return ResourceManager.GetString("PAR_FaktorSollwert", resourceCulture);
            }
        }
        
        public static string PAR_FehlerAnzahl {
            get {
                return ResourceManager.GetString("PAR_FehlerAnzahl", resourceCulture);
            }
        }
        
        public static string PAR_FehlerCode {
            get {
                return ResourceManager.GetString("PAR_FehlerCode", resourceCulture);
            }
        }
        
        public static string PAR_FehlerStatusAktuell {
            get {
                return ResourceManager.GetString("PAR_FehlerStatusAktuell", resourceCulture);
            }
        }
        
        public static string PAR_FehlerStatusGespeichert {
            get {
                return ResourceManager.GetString("PAR_FehlerStatusGespeichert", resourceCulture);
            }
        }
        
        public static string PAR_FehlerStatusUrsaechlich {
            get {
                return ResourceManager.GetString("PAR_FehlerStatusUrsaechlich", resourceCulture);
            }
        }
        
        public static string PAR_FehlerZaehler {
            get {
                return ResourceManager.GetString("PAR_FehlerZaehler", resourceCulture);
            }
        }
        
        public static string PAR_Friday {
            get {
                return ResourceManager.GetString("PAR_Friday", resourceCulture);
            }
        }
        
        public static string PAR_Gasoline {
            get {
                return ResourceManager.GetString("PAR_Gasoline", resourceCulture);
            }
        }
        
        public static string PAR_Glühstiftwiderstand {
            get {
                return ResourceManager.GetString("PAR_Glühstiftwiderstand", resourceCulture);
            }
        }
        
        public static string PAR_Historywert {
            get {
                return ResourceManager.GetString("PAR_Historywert", resourceCulture);
            }
        }
        
        public static string PAR_IdCode {
            get {
                return ResourceManager.GetString("PAR_IdCode", resourceCulture);
            }
        }
        
        public static string PAR_IPCU_Betriebsmodus {
            get {
                return ResourceManager.GetString("PAR_IPCU_Betriebsmodus", resourceCulture);
            }
        }
        
        public static string PAR_IPCU_DutyCycle {
            get {
                return ResourceManager.GetString("PAR_IPCU_DutyCycle", resourceCulture);
            }
        }
        
        public static string PAR_IPCU_Frequenz {
            get {
                return ResourceManager.GetString("PAR_IPCU_Frequenz", resourceCulture);
            }
        }
        
        public static string PAR_IPCU_Spannung {
            get {
                return ResourceManager.GetString("PAR_IPCU_Spannung", resourceCulture);
            }
        }
        
        public static string PAR_IPCU_Teilenummer {
            get {
                return ResourceManager.GetString("PAR_IPCU_Teilenummer", resourceCulture);
            }
        }
        
        public static string PAR_Komponente {
            get {
                return ResourceManager.GetString("PAR_Komponente", resourceCulture);
            }
        }
        
        public static string PAR_KorrekturOffset {
            get {
                return ResourceManager.GetString("PAR_KorrekturOffset", resourceCulture);
            }
        }
        
        public static string PAR_LIN_Geblaesespannung {
            get {
                return ResourceManager.GetString("PAR_LIN_Geblaesespannung", resourceCulture);
            }
        }
        
        public static string PAR_ModeKommando {
            get {
                return ResourceManager.GetString("PAR_ModeKommando", resourceCulture);
            }
        }
        
        public static string PAR_Monday {
            get {
                return ResourceManager.GetString("PAR_Monday", resourceCulture);
            }
        }
        
        public static string PAR_RefreshInformation {
            get {
                return ResourceManager.GetString("PAR_RefreshInformation", resourceCulture);
            }
        }
        
        public static string PAR_Saturday {
            get {
                return ResourceManager.GetString("PAR_Saturday", resourceCulture);
            }
        }
        
        public static string PAR_Schalter {
            get {
                return ResourceManager.GetString("PAR_Schalter", resourceCulture);
            }
        }
        
        public static string PAR_Schlüssel {
            get {
                return ResourceManager.GetString("PAR_Schlüssel", resourceCulture);
            }
        }
        
        public static string PAR_SGCODE_Codierung {
            get {
                return ResourceManager.GetString("PAR_SGCODE_Codierung", resourceCulture);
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
        
        public static string PAR_Sunday {
            get {
                return ResourceManager.GetString("PAR_Sunday", resourceCulture);
            }
        }
        
        public static string PAR_SW_Stand_ROM_MajorVersion {
            get {
                return ResourceManager.GetString("PAR_SW_Stand_ROM_MajorVersion", resourceCulture);
            }
        }
        
        public static string PAR_SW_Stand_ROM_MinorVersion {
            get {
                return ResourceManager.GetString("PAR_SW_Stand_ROM_MinorVersion", resourceCulture);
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
        
        public static string PAR_Zeitvorgabe {
            get {
                return ResourceManager.GetString("PAR_Zeitvorgabe", resourceCulture);
            }
        }

        public static string S_ErweiterterFehlerinformationen {
            get {
                return ResourceManager.GetString("S_ErweiterterFehlerinformationen", resourceCulture);
            }
        }
        
        public static string SB_Abgastemperatursensor_Gradient_Gradient_Temperatur {
            get {
                return ResourceManager.GetString("SB_Abgastemperatursensor_Gradient_Gradient_Temperatur", resourceCulture);
            }
        }
        
        public static string SB_Abgastemperatursensor_Messwert_Temperatur {
            get {
                return ResourceManager.GetString("SB_Abgastemperatursensor_Messwert_Temperatur", resourceCulture);
            }
        }
        
        public static string SB_Abschalttemperaturgrenze_obere_Temperatur {
            get {
                return ResourceManager.GetString("SB_Abschalttemperaturgrenze_obere_Temperatur", resourceCulture);
            }
        }
        
        public static string SB_Abschalttemperaturgrenze_obere_Zähler_Zahl {
            get {
                return ResourceManager.GetString("SB_Abschalttemperaturgrenze_obere_Zähler_Zahl", resourceCulture);
            }
        }
    }
}
