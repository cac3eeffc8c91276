namespace Protocol.WBUS.Properties {
    public partial class Resource_ODX_Database {

        public static string VALUE_FehlercodeInfo_CB {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_CB", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_CC {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_CC", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_CD {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_CD", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_CE {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_CE", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_CF {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_CF", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_D0 {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_D0", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_D1 {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_D1", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_D2 {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_D2", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_D3 {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_D3", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_D4 {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_D4", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_D5 {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_D5", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_D6 {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_D6", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_D7 {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_D7", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_D8 {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_D8", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_D9 {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_D9", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_DA {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_DA", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_DB {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_DB", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_DC {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_DC", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_DD {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_DD", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_DE {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_DE", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_DF {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_DF", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_E0 {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_E0", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_E1 {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_E1", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_E2 {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_E2", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_E3 {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_E3", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_E4 {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_E4", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_E5 {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_E5", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_E6 {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_E6", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_E7 {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_E7", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_E8 {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_E8", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_E9 {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_E9", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_EA {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_EA", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_EB {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_EB", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_EC {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_EC", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_ED {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_ED", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_EE {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_EE", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_EF {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_EF", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_F0 {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_F0", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_F1 {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_F1", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_F2 {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_F2", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_F3 {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_F3", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_F4 {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_F4", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_F5 {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_F5", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_F6 {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_F6", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_F7 {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_F7", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_F8 {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_F8", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_F9 {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_F9", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_FA {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_FA", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_FB {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_FB", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_FC {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_FC", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_FD {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_FD", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_FE {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_FE", resourceCulture);
            }
        }
        
        public static string VALUE_FehlercodeInfo_FF {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_FF", resourceCulture);
            }
        }
        
        public static string VALUE_Frei {
            get {
                return ResourceManager.GetString("VALUE_Frei", resourceCulture);
            }
        }
        
        public static string VALUE_History_ID01 {
            get {
                return ResourceManager.GetString("VALUE_History_ID01", resourceCulture);
            }
        }
        
        public static string VALUE_History_ID02 {
            get {
                return ResourceManager.GetString("VALUE_History_ID02", resourceCulture);
            }
        }
        
        public static string VALUE_History_ID03 {
            get {
                return ResourceManager.GetString("VALUE_History_ID03", resourceCulture);
            }
        }
        
        public static string VALUE_History_ID04 {
            get {
                return ResourceManager.GetString("VALUE_History_ID04", resourceCulture);
            }
        }
        
        public static string VALUE_History_ID05 {
            get {
                return ResourceManager.GetString("VALUE_History_ID05", resourceCulture);
            }
        }
        
        public static string VALUE_History_ID06 {
            get {
                return ResourceManager.GetString("VALUE_History_ID06", resourceCulture);
            }
        }
        
        public static string VALUE_History_ID07 {
            get {
                return ResourceManager.GetString("VALUE_History_ID07", resourceCulture);
            }
        }
        
        public static string VALUE_History_ID08 {
            get {
                return ResourceManager.GetString("VALUE_History_ID08", resourceCulture);
            }
        }
        
        public static string VALUE_History_ID09 {
            get {
                return ResourceManager.GetString("VALUE_History_ID09", resourceCulture);
            }
        }
        
        public static string VALUE_History_ID10 {
            get {
                return ResourceManager.GetString("VALUE_History_ID10", resourceCulture);
            }
        }
        
        public static string VALUE_History_ID11 {
            get {
                return ResourceManager.GetString("VALUE_History_ID11", resourceCulture);
            }
        }
        
        public static string VALUE_History_ID12 {
            get {
                return ResourceManager.GetString("VALUE_History_ID12", resourceCulture);
            }
        }
        
        public static string VALUE_History_ID13 {
            get {
                return ResourceManager.GetString("VALUE_History_ID13", resourceCulture);
            }
        }
        
        public static string VALUE_History_ID14 {
            get {
                return ResourceManager.GetString("VALUE_History_ID14", resourceCulture);
            }
        }
        
        public static string VALUE_History_ID15 {
            get {
                return ResourceManager.GetString("VALUE_History_ID15", resourceCulture);
            }
        }
        
        public static string VALUE_History_ID16 {
            get {
                return ResourceManager.GetString("VALUE_History_ID16", resourceCulture);
            }
        }
        
        public static string VALUE_History_ID17 {
            get {
                return ResourceManager.GetString("VALUE_History_ID17", resourceCulture);
            }
        }
        
        public static string VALUE_History_ID18 {
            get {
                return ResourceManager.GetString("VALUE_History_ID18", resourceCulture);
            }
        }
        
        public static string VALUE_History_ID19 {
            get {
                return ResourceManager.GetString("VALUE_History_ID19", resourceCulture);
            }
        }
        
        public static string VALUE_History_ID20 {
            get {
                return ResourceManager.GetString("VALUE_History_ID20", resourceCulture);
            }
        }
        
        public static string VALUE_History_ID21 {
            get {
                return ResourceManager.GetString("VALUE_History_ID21", resourceCulture);
            }
        }
        
        public static string VALUE_History_ID22 {
            get {
                return ResourceManager.GetString("VALUE_History_ID22", resourceCulture);
            }
        }
        
        public static string VALUE_History_ID23 {
            get {
                return ResourceManager.GetString("VALUE_History_ID23", resourceCulture);
            }
        }
        
        public static string VALUE_History_ID24 {
            get {
                return ResourceManager.GetString("VALUE_History_ID24", resourceCulture);
            }
        }
        
        public static string VALUE_History_ID25 {
            get {
                return ResourceManager.GetString("VALUE_History_ID25", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_IE_BrennstoffsensorEinmesswert {
            get {
                return ResourceManager.GetString("VALUE_Identifier_IE_BrennstoffsensorEinmesswert", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_IE_DataDictionaryRevision {
            get {
                return ResourceManager.GetString("VALUE_Identifier_IE_DataDictionaryRevision", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_IE_EOL_Identnummer {
            get {
                return ResourceManager.GetString("VALUE_Identifier_IE_EOL_Identnummer", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_IE_Fehlerstatusbits {
            get {
                return ResourceManager.GetString("VALUE_Identifier_IE_Fehlerstatusbits", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_IE_HardwareIdentnummer {
            get {
                return ResourceManager.GetString("VALUE_Identifier_IE_HardwareIdentnummer", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_IE_HardwareStand {
            get {
                return ResourceManager.GetString("VALUE_Identifier_IE_HardwareStand", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_IE_HeizgeraeteIdentifikationEinschaltbefehle {
            get {
                return ResourceManager.GetString("VALUE_Identifier_IE_HeizgeraeteIdentifikationEinschaltbefehle", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_IE_HeizgeraeteIdentifikationGeraeteart {
            get {
                return ResourceManager.GetString("VALUE_Identifier_IE_HeizgeraeteIdentifikationGeraeteart", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_IE_HeizgeraeteIdentifikationHandelsname {
            get {
                return ResourceManager.GetString("VALUE_Identifier_IE_HeizgeraeteIdentifikationHandelsname", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_IE_HeizgeraeteIdentifikationHeizleistung {
            get {
                return ResourceManager.GetString("VALUE_Identifier_IE_HeizgeraeteIdentifikationHeizleistung", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_IE_HeizgeraeteIdentifikationKomponenten {
            get {
                return ResourceManager.GetString("VALUE_Identifier_IE_HeizgeraeteIdentifikationKomponenten", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_IE_HeizgeraeteIdentifikationModesUndFunktionen {
            get {
                return ResourceManager.GetString("VALUE_Identifier_IE_HeizgeraeteIdentifikationModesUndFunktionen", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_IE_HeizgerätHerstelldatum {
            get {
                return ResourceManager.GetString("VALUE_Identifier_IE_HeizgerätHerstelldatum", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_IE_HeizgerätKennung {
            get {
                return ResourceManager.GetString("VALUE_Identifier_IE_HeizgerätKennung", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_IE_HeizgerätStatus {
            get {
                return ResourceManager.GetString("VALUE_Identifier_IE_HeizgerätStatus", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_IE_Heizzeitbegrenzung {
            get {
                return ResourceManager.GetString("VALUE_Identifier_IE_Heizzeitbegrenzung", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_IE_HerstellerKennung {
            get {
                return ResourceManager.GetString("VALUE_Identifier_IE_HerstellerKennung", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_IE_Kraftstofftyp {
            get {
                return ResourceManager.GetString("VALUE_Identifier_IE_Kraftstofftyp", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_IE_KundenIdentnummer {
            get {
                return ResourceManager.GetString("VALUE_Identifier_IE_KundenIdentnummer", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_IE_LüftungsdauerVerkürzungsfaktor {
            get {
                return ResourceManager.GetString("VALUE_Identifier_IE_LüftungsdauerVerkürzungsfaktor", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_IE_ModellRevision {
            get {
                return ResourceManager.GetString("VALUE_Identifier_IE_ModellRevision", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_IE_PrüfstandKennung {
            get {
                return ResourceManager.GetString("VALUE_Identifier_IE_PrüfstandKennung", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_IE_PrüfstandKennung3Byte {
            get {
                return ResourceManager.GetString("VALUE_Identifier_IE_PrüfstandKennung3Byte", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_IE_Seriennummer {
            get {
                return ResourceManager.GetString("VALUE_Identifier_IE_Seriennummer", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_IE_SoftwareIdentnummer {
            get {
                return ResourceManager.GetString("VALUE_Identifier_IE_SoftwareIdentnummer", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_IE_SoftwareStand {
            get {
                return ResourceManager.GetString("VALUE_Identifier_IE_SoftwareStand", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_IE_SoftwareStande2Stellig {
            get {
                return ResourceManager.GetString("VALUE_Identifier_IE_SoftwareStande2Stellig", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_IE_SoftwareStande3Stellig {
            get {
                return ResourceManager.GetString("VALUE_Identifier_IE_SoftwareStande3Stellig", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_IE_SoftwareVersion2stellig {
            get {
                return ResourceManager.GetString("VALUE_Identifier_IE_SoftwareVersion2stellig", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_IE_SoftwareVersion3stellig {
            get {
                return ResourceManager.GetString("VALUE_Identifier_IE_SoftwareVersion3stellig", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_IE_SoftwareversionHeaterCore {
            get {
                return ResourceManager.GetString("VALUE_Identifier_IE_SoftwareversionHeaterCore", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_IE_SoftwareversionMotorcontroller {
            get {
                return ResourceManager.GetString("VALUE_Identifier_IE_SoftwareversionMotorcontroller", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_IE_Steuergerät_Identnummer {
            get {
                return ResourceManager.GetString("VALUE_Identifier_IE_Steuergerät_Identnummer", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_IE_SteuergerätHerstelldatum {
            get {
                return ResourceManager.GetString("VALUE_Identifier_IE_SteuergerätHerstelldatum", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_IE_Temperaturschwellen {
            get {
                return ResourceManager.GetString("VALUE_Identifier_IE_Temperaturschwellen", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_IE_UmwälzpumpeRegelpauseZuheizen {
            get {
                return ResourceManager.GetString("VALUE_Identifier_IE_UmwälzpumpeRegelpauseZuheizen", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_IE_WBusVersion {
            get {
                return ResourceManager.GetString("VALUE_Identifier_IE_WBusVersion", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_AbgastemperatursensorGradient {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_AbgastemperatursensorGradient", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_AbgastemperatursensorMesswert {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_AbgastemperatursensorMesswert", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_AbschalttemperaturgrenzeObere {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_AbschalttemperaturgrenzeObere", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_AbschalttemperaturgrenzeobereZähler {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_AbschalttemperaturgrenzeobereZähler", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_AbschalttemperaturgrenzeUntere {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_AbschalttemperaturgrenzeUntere", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_AdcWertFlammdetektor {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_AdcWertFlammdetektor", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_AusblastemperaturBerechneterWert {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_AusblastemperaturBerechneterWert", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_AusblastemperaturSollwert {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_AusblastemperaturSollwert", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_BetriebsdauerKuehlmittelpumpe {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_BetriebsdauerKuehlmittelpumpe", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_BetriebsdauerKuehlmittelpumpe2 {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_BetriebsdauerKuehlmittelpumpe2", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_BrenndauerStandheizenVerteilung {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_BrenndauerStandheizenVerteilung", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_BrenndauerZuheizenVerteilung {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_BrenndauerZuheizenVerteilung", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_BrennluftgebläseAnsteuerspannungArithmetischerMittelwert {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_BrennluftgebläseAnsteuerspannungArithmetischerMittelwert", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_BrennluftgebläseAnsteuerspannungSollwert {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_BrennluftgebläseAnsteuerspannungSollwert", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_BrennluftgebläseDrehzahlHöhenabhängigerMaximalwert {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_BrennluftgebläseDrehzahlHöhenabhängigerMaximalwert", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_BrennluftgebläseDrehzahlHöhenkorrigierterSollwert {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_BrennluftgebläseDrehzahlHöhenkorrigierterSollwert", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_BrennluftgebläseDrehzahlMesswert {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_BrennluftgebläseDrehzahlMesswert", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_BrennluftgebläseDrehzahlSollwert {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_BrennluftgebläseDrehzahlSollwert", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_BrennluftgebläseTastverhältnisDerPWMdesAusgangssignals {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_BrennluftgebläseTastverhältnisDerPWMdesAusgangssignals", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_BrennluftgebläseTastverhältnisSollwert {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_BrennluftgebläseTastverhältnisSollwert", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_BrennstoffverbrauchAktuell {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_BrennstoffverbrauchAktuell", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_BrennstoffverbrauchKumuliert {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_BrennstoffverbrauchKumuliert", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_BrennstoffvorwärmungElektrischeHeizleistungMesswert {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_BrennstoffvorwärmungElektrischeHeizleistungMesswert", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_BrennstoffvorwärmungWiderstandMesswert {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_BrennstoffvorwärmungWiderstandMesswert", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_BrennzeitAllgemeinSumme {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_BrennzeitAllgemeinSumme", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_DauerHeizen {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_DauerHeizen", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_DauerHeizenTeillast {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_DauerHeizenTeillast", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_DauerHeizenVolllast {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_DauerHeizenVolllast", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_DauerPause {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_DauerPause", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_DauerRamp_up_down {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_DauerRamp_up_down", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_Debug0 {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_Debug0", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_Debug1 {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_Debug1", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_Debug2 {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_Debug2", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_Debug3 {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_Debug3", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_Debug4 {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_Debug4", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_Debug5 {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_Debug5", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_Debug6 {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_Debug6", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_Debug7 {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_Debug7", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_DosierpumpeFrequenz {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_DosierpumpeFrequenz", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_DosierpumpeFrequenzSollwert {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_DosierpumpeFrequenzSollwert", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_DrehzahlMotor {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_DrehzahlMotor", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_EingangssignalHauptschalter {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_EingangssignalHauptschalter", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_EingestellterFlammwächterWiderstand {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_EingestellterFlammwächterWiderstand", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_EinschaltsignalBoostbetrieb {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_EinschaltsignalBoostbetrieb", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_EinschaltsignalGeneratorD {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_EinschaltsignalGeneratorD", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_EinschaltsignalKlemme15 {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_EinschaltsignalKlemme15", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_EinschaltsignalLüften {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_EinschaltsignalLüften", resourceCulture);
            }
        }
        
        public static string VALUE_Identifier_SB_EinschaltsignalNebenantrieb {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_EinschaltsignalNebenantrieb", resourceCulture);
            }
        }
    }
}
