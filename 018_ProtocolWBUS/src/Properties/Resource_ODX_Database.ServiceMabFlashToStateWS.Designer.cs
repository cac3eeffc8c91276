namespace Protocol.WBUS.Properties {
    public partial class Resource_ODX_Database {
        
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
        
        public static string SERVICE_Routine_Ergebnis_lesen {
            get {
                return ResourceManager.GetString("SERVICE_Routine_Ergebnis_lesen", resourceCulture);
            }
        }
        
        public static string SERVICE_Routine_ueber_ID_starten {
            get {
                return ResourceManager.GetString("SERVICE_Routine_ueber_ID_starten", resourceCulture);
            }
        }
        
        public static string SERVICE_Routinen_Identifier_anfordern {
            get {
                return ResourceManager.GetString("SERVICE_Routinen_Identifier_anfordern", resourceCulture);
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
        
        public static string SERVICE_WakeUp {
            get {
                return ResourceManager.GetString("SERVICE_WakeUp", resourceCulture);
            }
        }
        
        public static string SERVICE_WBusVersion_lesen {
            get {
                return ResourceManager.GetString("SERVICE_WBusVersion_lesen", resourceCulture);
            }
        }
        
        public static string SERVICE_ZeitgesteuerteUSA_Parameter_lesen {
            get {
                return ResourceManager.GetString("SERVICE_ZeitgesteuerteUSA_Parameter_lesen", resourceCulture);
            }
        }
        
        public static string SERVICE_ZeitgesteuerteUSA_Parameter_schreiben {
            get {
                return ResourceManager.GetString("SERVICE_ZeitgesteuerteUSA_Parameter_schreiben", resourceCulture);
            }
        }
        
        public static string SERVICE_ZeitgesteuerteUSA_Statusinformation_lesen {
            get {
                return ResourceManager.GetString("SERVICE_ZeitgesteuerteUSA_Statusinformation_lesen", resourceCulture);
            }
        }
        
        public static string STATE_ABK {
            get {
                return ResourceManager.GetString("STATE_ABK", resourceCulture);
            }
        }
        
        public static string STATE_ABR {
            get {
                return ResourceManager.GetString("STATE_ABR", resourceCulture);
            }
        }
        
        public static string STATE_ABSCH {
            get {
                return ResourceManager.GetString("STATE_ABSCH", resourceCulture);
            }
        }
        
        public static string STATE_ABT {
            get {
                return ResourceManager.GetString("STATE_ABT", resourceCulture);
            }
        }
        
        public static string STATE_ADR {
            get {
                return ResourceManager.GetString("STATE_ADR", resourceCulture);
            }
        }
        
        public static string STATE_AKUE {
            get {
                return ResourceManager.GetString("STATE_AKUE", resourceCulture);
            }
        }
        
        public static string STATE_AN {
            get {
                return ResourceManager.GetString("STATE_AN", resourceCulture);
            }
        }
        
        public static string STATE_APP {
            get {
                return ResourceManager.GetString("STATE_APP", resourceCulture);
            }
        }
        
        public static string STATE_AUS {
            get {
                return ResourceManager.GetString("STATE_AUS", resourceCulture);
            }
        }
        
        public static string STATE_BB {
            get {
                return ResourceManager.GetString("STATE_BB", resourceCulture);
            }
        }
        
        public static string STATE_BBS {
            get {
                return ResourceManager.GetString("STATE_BBS", resourceCulture);
            }
        }
        
        public static string STATE_BBTL {
            get {
                return ResourceManager.GetString("STATE_BBTL", resourceCulture);
            }
        }
        
        public static string STATE_BBVL {
            get {
                return ResourceManager.GetString("STATE_BBVL", resourceCulture);
            }
        }
        
        public static string STATE_BBZ {
            get {
                return ResourceManager.GetString("STATE_BBZ", resourceCulture);
            }
        }
        
        public static string STATE_BEREIT {
            get {
                return ResourceManager.GetString("STATE_BEREIT", resourceCulture);
            }
        }
        
        public static string STATE_BFOE {
            get {
                return ResourceManager.GetString("STATE_BFOE", resourceCulture);
            }
        }
        
        public static string STATE_BMS {
            get {
                return ResourceManager.GetString("STATE_BMS", resourceCulture);
            }
        }
        
        public static string STATE_BO_FL {
            get {
                return ResourceManager.GetString("STATE_BO_FL", resourceCulture);
            }
        }
        
        public static string STATE_BO_OVH {
            get {
                return ResourceManager.GetString("STATE_BO_OVH", resourceCulture);
            }
        }
        
        public static string STATE_BO_PL {
            get {
                return ResourceManager.GetString("STATE_BO_PL", resourceCulture);
            }
        }
        
        public static string STATE_BO_PLS {
            get {
                return ResourceManager.GetString("STATE_BO_PLS", resourceCulture);
            }
        }
        
        public static string STATE_BO_S {
            get {
                return ResourceManager.GetString("STATE_BO_S", resourceCulture);
            }
        }
        
        public static string STATE_BOOST {
            get {
                return ResourceManager.GetString("STATE_BOOST", resourceCulture);
            }
        }
        
        public static string STATE_BR {
            get {
                return ResourceManager.GetString("STATE_BR", resourceCulture);
            }
        }
        
        public static string STATE_BSS {
            get {
                return ResourceManager.GetString("STATE_BSS", resourceCulture);
            }
        }
        
        public static string STATE_BST {
            get {
                return ResourceManager.GetString("STATE_BST", resourceCulture);
            }
        }
        
        public static string STATE_BSZ {
            get {
                return ResourceManager.GetString("STATE_BSZ", resourceCulture);
            }
        }
        
        public static string STATE_BU {
            get {
                return ResourceManager.GetString("STATE_BU", resourceCulture);
            }
        }
        
        public static string STATE_CCTC {
            get {
                return ResourceManager.GetString("STATE_CCTC", resourceCulture);
            }
        }
        
        public static string STATE_CCTC_HOLD {
            get {
                return ResourceManager.GetString("STATE_CCTC_HOLD", resourceCulture);
            }
        }
        
        public static string STATE_CL1 {
            get {
                return ResourceManager.GetString("STATE_CL1", resourceCulture);
            }
        }
        
        public static string STATE_CL2 {
            get {
                return ResourceManager.GetString("STATE_CL2", resourceCulture);
            }
        }
        
        public static string STATE_CPU_OFF {
            get {
                return ResourceManager.GetString("STATE_CPU_OFF", resourceCulture);
            }
        }
        
        public static string STATE_DIAG {
            get {
                return ResourceManager.GetString("STATE_DIAG", resourceCulture);
            }
        }
        
        public static string STATE_DPU {
            get {
                return ResourceManager.GetString("STATE_DPU", resourceCulture);
            }
        }
        
        public static string STATE_EMK {
            get {
                return ResourceManager.GetString("STATE_EMK", resourceCulture);
            }
        }
        
        public static string STATE_EPR {
            get {
                return ResourceManager.GetString("STATE_EPR", resourceCulture);
            }
        }
        
        public static string STATE_EXIT {
            get {
                return ResourceManager.GetString("STATE_EXIT", resourceCulture);
            }
        }
        
        public static string STATE_FBFOE {
            get {
                return ResourceManager.GetString("STATE_FBFOE", resourceCulture);
            }
        }
        
        public static string STATE_FL {
            get {
                return ResourceManager.GetString("STATE_FL", resourceCulture);
            }
        }
        
        public static string STATE_FL1 {
            get {
                return ResourceManager.GetString("STATE_FL1", resourceCulture);
            }
        }
        
        public static string STATE_FLA {
            get {
                return ResourceManager.GetString("STATE_FLA", resourceCulture);
            }
        }
        
        public static string STATE_FLK {
            get {
                return ResourceManager.GetString("STATE_FLK", resourceCulture);
            }
        }
        
        public static string STATE_FLM {
            get {
                return ResourceManager.GetString("STATE_FLM", resourceCulture);
            }
        }
        
        public static string STATE_FLZ {
            get {
                return ResourceManager.GetString("STATE_FLZ", resourceCulture);
            }
        }
        
        public static string STATE_FMC {
            get {
                return ResourceManager.GetString("STATE_FMC", resourceCulture);
            }
        }
        
        public static string STATE_FMC_S {
            get {
                return ResourceManager.GetString("STATE_FMC_S", resourceCulture);
            }
        }
        
        public static string STATE_FMCL {
            get {
                return ResourceManager.GetString("STATE_FMCL", resourceCulture);
            }
        }
        
        public static string STATE_FMM1 {
            get {
                return ResourceManager.GetString("STATE_FMM1", resourceCulture);
            }
        }
        
        public static string STATE_FMM1_PLS {
            get {
                return ResourceManager.GetString("STATE_FMM1_PLS", resourceCulture);
            }
        }
        
        public static string STATE_FMM2 {
            get {
                return ResourceManager.GetString("STATE_FMM2", resourceCulture);
            }
        }
        
        public static string STATE_FMM2_PLS {
            get {
                return ResourceManager.GetString("STATE_FMM2_PLS", resourceCulture);
            }
        }
        
        public static string STATE_FS {
            get {
                return ResourceManager.GetString("STATE_FS", resourceCulture);
            }
        }
        
        public static string STATE_FSA {
            get {
                return ResourceManager.GetString("STATE_FSA", resourceCulture);
            }
        }
        
        public static string STATE_FSAA {
            get {
                return ResourceManager.GetString("STATE_FSAA", resourceCulture);
            }
        }
        
        public static string STATE_FSAMV {
            get {
                return ResourceManager.GetString("STATE_FSAMV", resourceCulture);
            }
        }
        
        public static string STATE_FSTAB {
            get {
                return ResourceManager.GetString("STATE_FSTAB", resourceCulture);
            }
        }
        
        public static string STATE_FSTABK {
            get {
                return ResourceManager.GetString("STATE_FSTABK", resourceCulture);
            }
        }
        
        public static string STATE_FSTABW {
            get {
                return ResourceManager.GetString("STATE_FSTABW", resourceCulture);
            }
        }
        
        public static string STATE_FZ {
            get {
                return ResourceManager.GetString("STATE_FZ", resourceCulture);
            }
        }
        
        public static string STATE_GA {
            get {
                return ResourceManager.GetString("STATE_GA", resourceCulture);
            }
        }
        
        public static string STATE_GBU {
            get {
                return ResourceManager.GetString("STATE_GBU", resourceCulture);
            }
        }
        
        public static string STATE_GPR {
            get {
                return ResourceManager.GetString("STATE_GPR", resourceCulture);
            }
        }
        
        public static string STATE_GPR_PLS {
            get {
                return ResourceManager.GetString("STATE_GPR_PLS", resourceCulture);
            }
        }
        
        public static string STATE_GSR {
            get {
                return ResourceManager.GetString("STATE_GSR", resourceCulture);
            }
        }
        
        public static string STATE_HGA {
            get {
                return ResourceManager.GetString("STATE_HGA", resourceCulture);
            }
        }
        
        public static string STATE_HGE {
            get {
                return ResourceManager.GetString("STATE_HGE", resourceCulture);
            }
        }
        
        public static string STATE_HGV {
            get {
                return ResourceManager.GetString("STATE_HGV", resourceCulture);
            }
        }
        
        public static string STATE_HGVP {
            get {
                return ResourceManager.GetString("STATE_HGVP", resourceCulture);
            }
        }
        
        public static string STATE_HLR {
            get {
                return ResourceManager.GetString("STATE_HLR", resourceCulture);
            }
        }
        
        public static string STATE_INIT {
            get {
                return ResourceManager.GetString("STATE_INIT", resourceCulture);
            }
        }
        
        public static string STATE_INIT_P {
            get {
                return ResourceManager.GetString("STATE_INIT_P", resourceCulture);
            }
        }
        
        public static string STATE_KBÜ {
            get {
                return ResourceManager.GetString("STATE_KBÜ", resourceCulture);
            }
        }
        
        public static string STATE_KGA {
            get {
                return ResourceManager.GetString("STATE_KGA", resourceCulture);
            }
        }
        
        public static string STATE_KOMP {
            get {
                return ResourceManager.GetString("STATE_KOMP", resourceCulture);
            }
        }
        
        public static string STATE_KSA {
            get {
                return ResourceManager.GetString("STATE_KSA", resourceCulture);
            }
        }
        
        public static string STATE_KÜG {
            get {
                return ResourceManager.GetString("STATE_KÜG", resourceCulture);
            }
        }
        
        public static string STATE_LOS {
            get {
                return ResourceManager.GetString("STATE_LOS", resourceCulture);
            }
        }
        
        public static string STATE_LTV {
            get {
                return ResourceManager.GetString("STATE_LTV", resourceCulture);
            }
        }
        
        public static string STATE_LUE {
            get {
                return ResourceManager.GetString("STATE_LUE", resourceCulture);
            }
        }
        
        public static string STATE_LVT {
            get {
                return ResourceManager.GetString("STATE_LVT", resourceCulture);
            }
        }
        
        public static string STATE_MC {
            get {
                return ResourceManager.GetString("STATE_MC", resourceCulture);
            }
        }
        
        public static string STATE_Neu_INIT {
            get {
                return ResourceManager.GetString("STATE_Neu_INIT", resourceCulture);
            }
        }
        
        public static string STATE_NL {
            get {
                return ResourceManager.GetString("STATE_NL", resourceCulture);
            }
        }
        
        public static string STATE_NLR {
            get {
                return ResourceManager.GetString("STATE_NLR", resourceCulture);
            }
        }
        
        public static string STATE_PAUSE {
            get {
                return ResourceManager.GetString("STATE_PAUSE", resourceCulture);
            }
        }
        
        public static string STATE_PGL1 {
            get {
                return ResourceManager.GetString("STATE_PGL1", resourceCulture);
            }
        }
        
        public static string STATE_PGL2 {
            get {
                return ResourceManager.GetString("STATE_PGL2", resourceCulture);
            }
        }
        
        public static string STATE_PGL2_PLS {
            get {
                return ResourceManager.GetString("STATE_PGL2_PLS", resourceCulture);
            }
        }
        
        public static string STATE_PL {
            get {
                return ResourceManager.GetString("STATE_PL", resourceCulture);
            }
        }
        
        public static string STATE_RAVL {
            get {
                return ResourceManager.GetString("STATE_RAVL", resourceCulture);
            }
        }
        
        public static string STATE_RB {
            get {
                return ResourceManager.GetString("STATE_RB", resourceCulture);
            }
        }
        
        public static string STATE_RDN {
            get {
                return ResourceManager.GetString("STATE_RDN", resourceCulture);
            }
        }
        
        public static string STATE_RP {
            get {
                return ResourceManager.GetString("STATE_RP", resourceCulture);
            }
        }
        
        public static string STATE_RPN {
            get {
                return ResourceManager.GetString("STATE_RPN", resourceCulture);
            }
        }
        
        public static string STATE_RPS {
            get {
                return ResourceManager.GetString("STATE_RPS", resourceCulture);
            }
        }
        
        public static string STATE_RPZ {
            get {
                return ResourceManager.GetString("STATE_RPZ", resourceCulture);
            }
        }
        
        public static string STATE_RPZU {
            get {
                return ResourceManager.GetString("STATE_RPZU", resourceCulture);
            }
        }
        
        public static string STATE_RUP {
            get {
                return ResourceManager.GetString("STATE_RUP", resourceCulture);
            }
        }
        
        public static string STATE_RW {
            get {
                return ResourceManager.GetString("STATE_RW", resourceCulture);
            }
        }
        
        public static string STATE_RWN {
            get {
                return ResourceManager.GetString("STATE_RWN", resourceCulture);
            }
        }
        
        public static string STATE_S1 {
            get {
                return ResourceManager.GetString("STATE_S1", resourceCulture);
            }
        }
        
        public static string STATE_S1_PLS {
            get {
                return ResourceManager.GetString("STATE_S1_PLS", resourceCulture);
            }
        }
        
        public static string STATE_S2 {
            get {
                return ResourceManager.GetString("STATE_S2", resourceCulture);
            }
        }
        
        public static string STATE_S2_PLS {
            get {
                return ResourceManager.GetString("STATE_S2_PLS", resourceCulture);
            }
        }
        
        public static string STATE_S3 {
            get {
                return ResourceManager.GetString("STATE_S3", resourceCulture);
            }
        }
        
        public static string STATE_S3_PLS {
            get {
                return ResourceManager.GetString("STATE_S3_PLS", resourceCulture);
            }
        }
        
        public static string STATE_S4 {
            get {
                return ResourceManager.GetString("STATE_S4", resourceCulture);
            }
        }
        
        public static string STATE_S4_PLS {
            get {
                return ResourceManager.GetString("STATE_S4_PLS", resourceCulture);
            }
        }
        
        public static string STATE_S5 {
            get {
                return ResourceManager.GetString("STATE_S5", resourceCulture);
            }
        }
        
        public static string STATE_S5_PLS {
            get {
                return ResourceManager.GetString("STATE_S5_PLS", resourceCulture);
            }
        }
        
        public static string STATE_S6 {
            get {
                return ResourceManager.GetString("STATE_S6", resourceCulture);
            }
        }
        
        public static string STATE_S6_PLS {
            get {
                return ResourceManager.GetString("STATE_S6_PLS", resourceCulture);
            }
        }
        
        public static string STATE_SAN {
            get {
                return ResourceManager.GetString("STATE_SAN", resourceCulture);
            }
        }
        
        public static string STATE_SIZ {
            get {
                return ResourceManager.GetString("STATE_SIZ", resourceCulture);
            }
        }
        
        public static string STATE_SLEEP {
            get {
                return ResourceManager.GetString("STATE_SLEEP", resourceCulture);
            }
        }
        
        public static string STATE_SN {
            get {
                return ResourceManager.GetString("STATE_SN", resourceCulture);
            }
        }
        
        public static string STATE_SNMV {
            get {
                return ResourceManager.GetString("STATE_SNMV", resourceCulture);
            }
        }
        
        public static string STATE_SPUE {
            get {
                return ResourceManager.GetString("STATE_SPUE", resourceCulture);
            }
        }
        
        public static string STATE_STA {
            get {
                return ResourceManager.GetString("STATE_STA", resourceCulture);
            }
        }
        
        public static string STATE_STAB {
            get {
                return ResourceManager.GetString("STATE_STAB", resourceCulture);
            }
        }
        
        public static string STATE_STABK {
            get {
                return ResourceManager.GetString("STATE_STABK", resourceCulture);
            }
        }
        
        public static string STATE_STABW {
            get {
                return ResourceManager.GetString("STATE_STABW", resourceCulture);
            }
        }
        
        public static string STATE_STR {
            get {
                return ResourceManager.GetString("STATE_STR", resourceCulture);
            }
        }
        
        public static string STATE_STRK {
            get {
                return ResourceManager.GetString("STATE_STRK", resourceCulture);
            }
        }
        
        public static string STATE_Stromlos {
            get {
                return ResourceManager.GetString("STATE_Stromlos", resourceCulture);
            }
        }
        
        public static string STATE_STRW {
            get {
                return ResourceManager.GetString("STATE_STRW", resourceCulture);
            }
        }
        
        public static string STATE_STV {
            get {
                return ResourceManager.GetString("STATE_STV", resourceCulture);
            }
        }
        
        public static string STATE_STV_TRS {
            get {
                return ResourceManager.GetString("STATE_STV_TRS", resourceCulture);
            }
        }
        
        public static string STATE_STVU {
            get {
                return ResourceManager.GetString("STATE_STVU", resourceCulture);
            }
        }
        
        public static string STATE_STZ {
            get {
                return ResourceManager.GetString("STATE_STZ", resourceCulture);
            }
        }
        
        public static string STATE_SV {
            get {
                return ResourceManager.GetString("STATE_SV", resourceCulture);
            }
        }
        
        public static string STATE_TA {
            get {
                return ResourceManager.GetString("STATE_TA", resourceCulture);
            }
        }
        
        public static string STATE_TRSK {
            get {
                return ResourceManager.GetString("STATE_TRSK", resourceCulture);
            }
        }
        
        public static string STATE_TRWN {
            get {
                return ResourceManager.GetString("STATE_TRWN", resourceCulture);
            }
        }
        
        public static string STATE_UERB {
            get {
                return ResourceManager.GetString("STATE_UERB", resourceCulture);
            }
        }
        
        public static string STATE_UNF {
            get {
                return ResourceManager.GetString("STATE_UNF", resourceCulture);
            }
        }
        
        public static string STATE_UP {
            get {
                return ResourceManager.GetString("STATE_UP", resourceCulture);
            }
        }
        
        public static string STATE_UP_I {
            get {
                return ResourceManager.GetString("STATE_UP_I", resourceCulture);
            }
        }
        
        public static string STATE_UPR {
            get {
                return ResourceManager.GetString("STATE_UPR", resourceCulture);
            }
        }
        
        public static string STATE_USA {
            get {
                return ResourceManager.GetString("STATE_USA", resourceCulture);
            }
        }
        
        public static string STATE_VFOE {
            get {
                return ResourceManager.GetString("STATE_VFOE", resourceCulture);
            }
        }
        
        public static string STATE_VGL {
            get {
                return ResourceManager.GetString("STATE_VGL", resourceCulture);
            }
        }
        
        public static string STATE_VGLP {
            get {
                return ResourceManager.GetString("STATE_VGLP", resourceCulture);
            }
        }
        
        public static string STATE_VL {
            get {
                return ResourceManager.GetString("STATE_VL", resourceCulture);
            }
        }
        
        public static string STATE_VLV {
            get {
                return ResourceManager.GetString("STATE_VLV", resourceCulture);
            }
        }
        
        public static string STATE_VUS {
            get {
                return ResourceManager.GetString("STATE_VUS", resourceCulture);
            }
        }
        
        public static string STATE_VZ {
            get {
                return ResourceManager.GetString("STATE_VZ", resourceCulture);
            }
        }
        
        public static string STATE_VZG {
            get {
                return ResourceManager.GetString("STATE_VZG", resourceCulture);
            }
        }
        
        public static string STATE_WS {
            get {
                return ResourceManager.GetString("STATE_WS", resourceCulture);
            }
        }
    }
}
