#pragma warning disable 1591

namespace Protocol.WBUS.Properties {
    
    
    public partial class Resource_ODX_Database {

        public static string VALUE_Identifier_SB_EinschaltsignalSparbetrieb {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_EinschaltsignalSparbetrieb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_EinschaltsignalStandheizen ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_EinschaltsignalStandheizen {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_EinschaltsignalStandheizen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_EinschaltsignalUPFA ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_EinschaltsignalUPFA {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_EinschaltsignalUPFA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_EinschaltsignalZuheizen ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_EinschaltsignalZuheizen {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_EinschaltsignalZuheizen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_EinzeitAllgemeinSumme ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_EinzeitAllgemeinSumme {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_EinzeitAllgemeinSumme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_EinzeitStandheizenSumme ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_EinzeitStandheizenSumme {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_EinzeitStandheizenSumme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_EinzeitZuheizenSumme ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_EinzeitZuheizenSumme {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_EinzeitZuheizenSumme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_EthanolgehaltImKraftstoff ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_EthanolgehaltImKraftstoff {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_EthanolgehaltImKraftstoff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_Flags_SG_spezifisch ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_Flags_SG_spezifisch {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_Flags_SG_spezifisch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_Flammabbruchzähler ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_Flammabbruchzähler {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_Flammabbruchzähler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_FlammeErkannt ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_FlammeErkannt {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_FlammeErkannt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_FlammwächterWiderstandGradientMesswert ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_FlammwächterWiderstandGradientMesswert {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_FlammwächterWiderstandGradientMesswert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_FortlaufendeNummerDesAktuellenHeizungsstarts ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_FortlaufendeNummerDesAktuellenHeizungsstarts {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_FortlaufendeNummerDesAktuellenHeizungsstarts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_GerätestatusMasterSlaveSystemen ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_GerätestatusMasterSlaveSystemen {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_GerätestatusMasterSlaveSystemen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_Glühstift_FlammwächterWiderstandMesswert ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_Glühstift_FlammwächterWiderstandMesswert {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_Glühstift_FlammwächterWiderstandMesswert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_GlühstiftElektrischeHeizleistungGradientMesswert ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_GlühstiftElektrischeHeizleistungGradientMesswert {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_GlühstiftElektrischeHeizleistungGradientMesswert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_GlühstiftElektrischeHeizleistungMesswert ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_GlühstiftElektrischeHeizleistungMesswert {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_GlühstiftElektrischeHeizleistungMesswert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_GlühstiftElektrischeHeizleistungSollwert ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_GlühstiftElektrischeHeizleistungSollwert {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_GlühstiftElektrischeHeizleistungSollwert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_GlühstiftReferenzwiderstand ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_GlühstiftReferenzwiderstand {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_GlühstiftReferenzwiderstand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_GlühstiftSpannungEffektivwert ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_GlühstiftSpannungEffektivwert {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_GlühstiftSpannungEffektivwert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_GlühstiftTastverhältnisDerPWMdesAusgangssignals ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_GlühstiftTastverhältnisDerPWMdesAusgangssignals {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_GlühstiftTastverhältnisDerPWMdesAusgangssignals", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_GlühstiftWiderstandSollwert ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_GlühstiftWiderstandSollwert {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_GlühstiftWiderstandSollwert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_GradientUeberhitzungssensor ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_GradientUeberhitzungssensor {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_GradientUeberhitzungssensor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_Heizgeräteverriegelung ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_Heizgeräteverriegelung {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_Heizgeräteverriegelung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_HeizleistungInProzent_Istwert ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_HeizleistungInProzent_Istwert {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_HeizleistungInProzent_Istwert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_HeizleistungInWatt_Istwert ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_HeizleistungInWatt_Istwert {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_HeizleistungInWatt_Istwert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_HeizleistungInWattSollwert ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_HeizleistungInWattSollwert {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_HeizleistungInWattSollwert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_KühlmittelpumpeKurzschlusszähler ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_KühlmittelpumpeKurzschlusszähler {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_KühlmittelpumpeKurzschlusszähler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_KühlmitteltemperaturBeimLetztenHeizungsstart ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_KühlmitteltemperaturBeimLetztenHeizungsstart {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_KühlmitteltemperaturBeimLetztenHeizungsstart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_KühlmitteltemperaturMesswert1Byte ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_KühlmitteltemperaturMesswert1Byte {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_KühlmitteltemperaturMesswert1Byte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_KühlmitteltemperaturMesswert2Byte ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_KühlmitteltemperaturMesswert2Byte {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_KühlmitteltemperaturMesswert2Byte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_KühlmitteltemperaturZielwertvorgabe ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_KühlmitteltemperaturZielwertvorgabe {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_KühlmitteltemperaturZielwertvorgabe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_LeiterplattentemperatursensorMesswert ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_LeiterplattentemperatursensorMesswert {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_LeiterplattentemperatursensorMesswert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_LoVoBo ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_LoVoBo {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_LoVoBo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_Luftdrucksensor ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_Luftdrucksensor {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_Luftdrucksensor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_LüftenzeitSumme ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_LüftenzeitSumme {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_LüftenzeitSumme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_MesswertAusblastemperatur ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_MesswertAusblastemperatur {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_MesswertAusblastemperatur", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_MesswertFahrzeugaussentemperatur ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_MesswertFahrzeugaussentemperatur {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_MesswertFahrzeugaussentemperatur", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_MesswertFahrzeuginnentemperatur ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_MesswertFahrzeuginnentemperatur {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_MesswertFahrzeuginnentemperatur", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_RaumtemperaturSollwert ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_RaumtemperaturSollwert {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_RaumtemperaturSollwert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_Ruhezeitflag ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_Ruhezeitflag {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_Ruhezeitflag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_Startabmagerungsflag ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_Startabmagerungsflag {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_Startabmagerungsflag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_StartzählerAllgemein ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_StartzählerAllgemein {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_StartzählerAllgemein", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_StartzählerStandheizen ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_StartzählerStandheizen {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_StartzählerStandheizen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_StartzählerTeillastStandheizer ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_StartzählerTeillastStandheizer {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_StartzählerTeillastStandheizer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_StartzählerTeilllastZuheizer ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_StartzählerTeilllastZuheizer {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_StartzählerTeilllastZuheizer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_StartzählerVolllastStandheizer ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_StartzählerVolllastStandheizer {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_StartzählerVolllastStandheizer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_StartzählerVolllastZuheizer ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_StartzählerVolllastZuheizer {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_StartzählerVolllastZuheizer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_StartzählerZuheizen ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_StartzählerZuheizen {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_StartzählerZuheizen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_StatusADRFunktion ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_StatusADRFunktion {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_StatusADRFunktion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_StatusAusgängeThermomodul ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_StatusAusgängeThermomodul {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_StatusAusgängeThermomodul", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_StatusAusgangFahrzeuggebläse ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_StatusAusgangFahrzeuggebläse {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_StatusAusgangFahrzeuggebläse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_StatusAusgängHeizgerät ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_StatusAusgängHeizgerät {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_StatusAusgängHeizgerät", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_StatusAusgangKühlmittelpumpe1 ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_StatusAusgangKühlmittelpumpe1 {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_StatusAusgangKühlmittelpumpe1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_StatusAusgangKühlmittelpumpe2 ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_StatusAusgangKühlmittelpumpe2 {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_StatusAusgangKühlmittelpumpe2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_StatusAusgangKühlmittelventil ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_StatusAusgangKühlmittelventil {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_StatusAusgangKühlmittelventil", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_StellsignalKühlmittelpumpe1_inProzent ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_StellsignalKühlmittelpumpe1_inProzent {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_StellsignalKühlmittelpumpe1_inProzent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_StellsignalKühlmittelpumpe1_SollwertDrehzahl ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_StellsignalKühlmittelpumpe1_SollwertDrehzahl {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_StellsignalKühlmittelpumpe1_SollwertDrehzahl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_StellsignalKühlmittelpumpe2_ArithmetischerMittelwertAnsteuerspannung ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_StellsignalKühlmittelpumpe2_ArithmetischerMittelwertAnsteuerspannung {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_StellsignalKühlmittelpumpe2_ArithmetischerMittelwertAnsteuerspannun" +
                        "g", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_StellsignalKühlmittelpumpe2_inProzent ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_StellsignalKühlmittelpumpe2_inProzent {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_StellsignalKühlmittelpumpe2_inProzent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_StellsignalKühlmittelpumpe2_SollwertDrehzahl ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_StellsignalKühlmittelpumpe2_SollwertDrehzahl {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_StellsignalKühlmittelpumpe2_SollwertDrehzahl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_StellsignalKühlmittelpumpe2_TastverhältnisPWM ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_StellsignalKühlmittelpumpe2_TastverhältnisPWM {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_StellsignalKühlmittelpumpe2_TastverhältnisPWM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_StellsignalKühlmittelventil_inProzent ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_StellsignalKühlmittelventil_inProzent {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_StellsignalKühlmittelventil_inProzent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_Störflag ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_Störflag {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_Störflag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_StörzählerAllgemein ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_StörzählerAllgemein {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_StörzählerAllgemein", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_StörzählerStandheizen ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_StörzählerStandheizen {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_StörzählerStandheizen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_StörzählerZuheizen ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_StörzählerZuheizen {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_StörzählerZuheizen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_TemperaturreglerSollwert ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_TemperaturreglerSollwert {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_TemperaturreglerSollwert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_TestRunResult ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_TestRunResult {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_TestRunResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_TRSZähler ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_TRSZähler {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_TRSZähler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_Überhitzungsflag ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_Überhitzungsflag {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_Überhitzungsflag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_ÜberhitzungstemperatursensorMesswert ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_ÜberhitzungstemperatursensorMesswert {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_ÜberhitzungstemperatursensorMesswert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_ÜberhitzungstemperatursensorMesswertOhneEinheit ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_ÜberhitzungstemperatursensorMesswertOhneEinheit {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_ÜberhitzungstemperatursensorMesswertOhneEinheit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_Überhitzungszähler ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_Überhitzungszähler {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_Überhitzungszähler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_UmwälzpumpeAnsteuerspannungArithmetischerMittelwert ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_UmwälzpumpeAnsteuerspannungArithmetischerMittelwert {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_UmwälzpumpeAnsteuerspannungArithmetischerMittelwert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_UmwälzpumpeTastverhältnisDerPWMdesAusgangssignals ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_UmwälzpumpeTastverhältnisDerPWMdesAusgangssignals {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_UmwälzpumpeTastverhältnisDerPWMdesAusgangssignals", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_VersorgungsspannungLetzterWertAmEndeDerMotorprüfungBeimStart ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_VersorgungsspannungLetzterWertAmEndeDerMotorprüfungBeimStart {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_VersorgungsspannungLetzterWertAmEndeDerMotorprüfungBeimStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_VersorgungsspannungMesswert ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_VersorgungsspannungMesswert {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_VersorgungsspannungMesswert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_ZählerFehlerErststart ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_ZählerFehlerErststart {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_ZählerFehlerErststart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_ZählerFlammeAus ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_ZählerFlammeAus {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_ZählerFlammeAus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_ZählerHeizen ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_ZählerHeizen {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_ZählerHeizen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_ZählerKomponentenfehler ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_ZählerKomponentenfehler {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_ZählerKomponentenfehler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_ZählerKurzschlussKühlmittelpumpe2 ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_ZählerKurzschlussKühlmittelpumpe2 {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_ZählerKurzschlussKühlmittelpumpe2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_ZählerNeustartfehlgeschlagen ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_ZählerNeustartfehlgeschlagen {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_ZählerNeustartfehlgeschlagen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_ZählerRAMP_DNs ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_ZählerRAMP_DNs {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_ZählerRAMP_DNs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_ZählerRAMP_UPs ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_ZählerRAMP_UPs {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_ZählerRAMP_UPs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_ZählerStarts ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_ZählerStarts {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_ZählerStarts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_ZählerStartwiederholungen ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_ZählerStartwiederholungen {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_ZählerStartwiederholungen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_ZählerWechselVomStandheizerZumZuheizer ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_ZählerWechselVomStandheizerZumZuheizer {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_ZählerWechselVomStandheizerZumZuheizer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_ZeitgesteuerteUSABetriebsstundenBatterie ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_ZeitgesteuerteUSABetriebsstundenBatterie {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_ZeitgesteuerteUSABetriebsstundenBatterie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_ZeitgesteuerteUSAgespeicherteLaufzeit ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_ZeitgesteuerteUSAgespeicherteLaufzeit {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_ZeitgesteuerteUSAgespeicherteLaufzeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_ZeitInSekundenImAktuellenHeizungszustand ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_ZeitInSekundenImAktuellenHeizungszustand {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_ZeitInSekundenImAktuellenHeizungszustand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_Zustandsnummer1 ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_Zustandsnummer1 {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_Zustandsnummer1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Identifier_SB_Zustandsnummern ähnelt.
        /// </summary>
        public static string VALUE_Identifier_SB_Zustandsnummern {
            get {
                return ResourceManager.GetString("VALUE_Identifier_SB_Zustandsnummern", resourceCulture);
            }
        }
        
        public static string VALUE_Inaktiv {
            get {
                return ResourceManager.GetString("VALUE_Inaktiv", resourceCulture);
            }
        }

        public static string VALUE_Ja {
            get {
                return ResourceManager.GetString("VALUE_Ja", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_KeinBusAktiv ähnelt.
        /// </summary>
        public static string VALUE_KeinBusAktiv {
            get {
                return ResourceManager.GetString("VALUE_KeinBusAktiv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_KeinEcho ähnelt.
        /// </summary>
        public static string VALUE_KeinEcho {
            get {
                return ResourceManager.GetString("VALUE_KeinEcho", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_keinEcho2 ähnelt.
        /// </summary>
        public static string VALUE_keinEcho2 {
            get {
                return ResourceManager.GetString("VALUE_keinEcho2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_keinErgebnis ähnelt.
        /// </summary>
        public static string VALUE_keinErgebnis {
            get {
                return ResourceManager.GetString("VALUE_keinErgebnis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Komponente ähnelt.
        /// </summary>
        public static string VALUE_Komponente {
            get {
                return ResourceManager.GetString("VALUE_Komponente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Komponente_alle_aktiv_geschaltete_Komponenten ähnelt.
        /// </summary>
        public static string VALUE_Komponente_alle_aktiv_geschaltete_Komponenten {
            get {
                return ResourceManager.GetString("VALUE_Komponente_alle_aktiv_geschaltete_Komponenten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Komponente_Betriebsanzeige ähnelt.
        /// </summary>
        public static string VALUE_Komponente_Betriebsanzeige {
            get {
                return ResourceManager.GetString("VALUE_Komponente_Betriebsanzeige", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Komponente_Brennermotor ähnelt.
        /// </summary>
        public static string VALUE_Komponente_Brennermotor {
            get {
                return ResourceManager.GetString("VALUE_Komponente_Brennermotor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Komponente_Brennstoffvorwärmung ähnelt.
        /// </summary>
        public static string VALUE_Komponente_Brennstoffvorwärmung {
            get {
                return ResourceManager.GetString("VALUE_Komponente_Brennstoffvorwärmung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Komponente_Dosierpumpe_Kraftstoffabsperrventil ähnelt.
        /// </summary>
        public static string VALUE_Komponente_Dosierpumpe_Kraftstoffabsperrventil {
            get {
                return ResourceManager.GetString("VALUE_Komponente_Dosierpumpe_Kraftstoffabsperrventil", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Komponente_Düsenstockheizung ähnelt.
        /// </summary>
        public static string VALUE_Komponente_Düsenstockheizung {
            get {
                return ResourceManager.GetString("VALUE_Komponente_Düsenstockheizung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Komponente_Fahrzeuggebläse ähnelt.
        /// </summary>
        public static string VALUE_Komponente_Fahrzeuggebläse {
            get {
                return ResourceManager.GetString("VALUE_Komponente_Fahrzeuggebläse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Komponente_Flammanzeige ähnelt.
        /// </summary>
        public static string VALUE_Komponente_Flammanzeige {
            get {
                return ResourceManager.GetString("VALUE_Komponente_Flammanzeige", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Komponente_Glühstift ähnelt.
        /// </summary>
        public static string VALUE_Komponente_Glühstift {
            get {
                return ResourceManager.GetString("VALUE_Komponente_Glühstift", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Komponente_Heizluftgebläse ähnelt.
        /// </summary>
        public static string VALUE_Komponente_Heizluftgebläse {
            get {
                return ResourceManager.GetString("VALUE_Komponente_Heizluftgebläse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Komponente_IO_Pin_1 ähnelt.
        /// </summary>
        public static string VALUE_Komponente_IO_Pin_1 {
            get {
                return ResourceManager.GetString("VALUE_Komponente_IO_Pin_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Komponente_IO_Pin_2 ähnelt.
        /// </summary>
        public static string VALUE_Komponente_IO_Pin_2 {
            get {
                return ResourceManager.GetString("VALUE_Komponente_IO_Pin_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Komponente_IO_Pin_3 ähnelt.
        /// </summary>
        public static string VALUE_Komponente_IO_Pin_3 {
            get {
                return ResourceManager.GetString("VALUE_Komponente_IO_Pin_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Komponente_IO_Pin_4 ähnelt.
        /// </summary>
        public static string VALUE_Komponente_IO_Pin_4 {
            get {
                return ResourceManager.GetString("VALUE_Komponente_IO_Pin_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Komponente_IO_Pin_5 ähnelt.
        /// </summary>
        public static string VALUE_Komponente_IO_Pin_5 {
            get {
                return ResourceManager.GetString("VALUE_Komponente_IO_Pin_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Komponente_IO_Pin_6 ähnelt.
        /// </summary>
        public static string VALUE_Komponente_IO_Pin_6 {
            get {
                return ResourceManager.GetString("VALUE_Komponente_IO_Pin_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Komponente_IO_Pin_7 ähnelt.
        /// </summary>
        public static string VALUE_Komponente_IO_Pin_7 {
            get {
                return ResourceManager.GetString("VALUE_Komponente_IO_Pin_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Komponente_IO_Pin_8 ähnelt.
        /// </summary>
        public static string VALUE_Komponente_IO_Pin_8 {
            get {
                return ResourceManager.GetString("VALUE_Komponente_IO_Pin_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Komponente_Kühlmittelumschaltventil ähnelt.
        /// </summary>
        public static string VALUE_Komponente_Kühlmittelumschaltventil {
            get {
                return ResourceManager.GetString("VALUE_Komponente_Kühlmittelumschaltventil", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Komponente_LCD_Display_und_Tasten ähnelt.
        /// </summary>
        public static string VALUE_Komponente_LCD_Display_und_Tasten {
            get {
                return ResourceManager.GetString("VALUE_Komponente_LCD_Display_und_Tasten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Komponente_LED_Gelb ähnelt.
        /// </summary>
        public static string VALUE_Komponente_LED_Gelb {
            get {
                return ResourceManager.GetString("VALUE_Komponente_LED_Gelb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Komponente_LED_Grün ähnelt.
        /// </summary>
        public static string VALUE_Komponente_LED_Grün {
            get {
                return ResourceManager.GetString("VALUE_Komponente_LED_Grün", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Komponente_Quarz ähnelt.
        /// </summary>
        public static string VALUE_Komponente_Quarz {
            get {
                return ResourceManager.GetString("VALUE_Komponente_Quarz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Komponente_Umwälzpumpe ähnelt.
        /// </summary>
        public static string VALUE_Komponente_Umwälzpumpe {
            get {
                return ResourceManager.GetString("VALUE_Komponente_Umwälzpumpe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Komponente_Umwälzpumpe_2 ähnelt.
        /// </summary>
        public static string VALUE_Komponente_Umwälzpumpe_2 {
            get {
                return ResourceManager.GetString("VALUE_Komponente_Umwälzpumpe_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Komponente_Zündfunkengeber ähnelt.
        /// </summary>
        public static string VALUE_Komponente_Zündfunkengeber {
            get {
                return ResourceManager.GetString("VALUE_Komponente_Zündfunkengeber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_läuftNoch ähnelt.
        /// </summary>
        public static string VALUE_läuftNoch {
            get {
                return ResourceManager.GetString("VALUE_läuftNoch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Leitungsgesteuert ähnelt.
        /// </summary>
        public static string VALUE_Leitungsgesteuert {
            get {
                return ResourceManager.GetString("VALUE_Leitungsgesteuert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_LIN ähnelt.
        /// </summary>
        public static string VALUE_LIN {
            get {
                return ResourceManager.GetString("VALUE_LIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_LKW ähnelt.
        /// </summary>
        public static string VALUE_LKW {
            get {
                return ResourceManager.GetString("VALUE_LKW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Luft ähnelt.
        /// </summary>
        public static string VALUE_Luft {
            get {
                return ResourceManager.GetString("VALUE_Luft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_möglich ähnelt.
        /// </summary>
        public static string VALUE_möglich {
            get {
                return ResourceManager.GetString("VALUE_möglich", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_Nein ähnelt.
        /// </summary>
        public static string VALUE_Nein {
            get {
                return ResourceManager.GetString("VALUE_Nein", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_nicht_durchgefuehrt ähnelt.
        /// </summary>
        public static string VALUE_nicht_durchgefuehrt {
            get {
                return ResourceManager.GetString("VALUE_nicht_durchgefuehrt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_nicht_erfolgreich_durchgefuehrt ähnelt.
        /// </summary>
        public static string VALUE_nicht_erfolgreich_durchgefuehrt {
            get {
                return ResourceManager.GetString("VALUE_nicht_erfolgreich_durchgefuehrt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_nichtMöglich ähnelt.
        /// </summary>
        public static string VALUE_nichtMöglich {
            get {
                return ResourceManager.GetString("VALUE_nichtMöglich", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_nichtVorhanden ähnelt.
        /// </summary>
        public static string VALUE_nichtVorhanden {
            get {
                return ResourceManager.GetString("VALUE_nichtVorhanden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_NoReceived ähnelt.
        /// </summary>
        public static string VALUE_NoReceived {
            get {
                return ResourceManager.GetString("VALUE_NoReceived", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_NOT_INIT ähnelt.
        /// </summary>
        public static string VALUE_NOT_INIT {
            get {
                return ResourceManager.GetString("VALUE_NOT_INIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_PKW ähnelt.
        /// </summary>
        public static string VALUE_PKW {
            get {
                return ResourceManager.GetString("VALUE_PKW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_ProtokollFehlerA ähnelt.
        /// </summary>
        public static string VALUE_ProtokollFehlerA {
            get {
                return ResourceManager.GetString("VALUE_ProtokollFehlerA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_ProtokollFehlerA1 ähnelt.
        /// </summary>
        public static string VALUE_ProtokollFehlerA1 {
            get {
                return ResourceManager.GetString("VALUE_ProtokollFehlerA1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_PWM_HighSide ähnelt.
        /// </summary>
        public static string VALUE_PWM_HighSide {
            get {
                return ResourceManager.GetString("VALUE_PWM_HighSide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_PWM_LowSide ähnelt.
        /// </summary>
        public static string VALUE_PWM_LowSide {
            get {
                return ResourceManager.GetString("VALUE_PWM_LowSide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_SECURITY_VIOLATION ähnelt.
        /// </summary>
        public static string VALUE_SECURITY_VIOLATION {
            get {
                return ResourceManager.GetString("VALUE_SECURITY_VIOLATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_SendeFehler ähnelt.
        /// </summary>
        public static string VALUE_SendeFehler {
            get {
                return ResourceManager.GetString("VALUE_SendeFehler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_TIMER_AccordingWBUS ähnelt.
        /// </summary>
        public static string VALUE_TIMER_AccordingWBUS {
            get {
                return ResourceManager.GetString("VALUE_TIMER_AccordingWBUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_TIMER_ActivePins ähnelt.
        /// </summary>
        public static string VALUE_TIMER_ActivePins {
            get {
                return ResourceManager.GetString("VALUE_TIMER_ActivePins", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_TIMER_AutoActive ähnelt.
        /// </summary>
        public static string VALUE_TIMER_AutoActive {
            get {
                return ResourceManager.GetString("VALUE_TIMER_AutoActive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_TIMER_BacklightDelay ähnelt.
        /// </summary>
        public static string VALUE_TIMER_BacklightDelay {
            get {
                return ResourceManager.GetString("VALUE_TIMER_BacklightDelay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_TIMER_Blink ähnelt.
        /// </summary>
        public static string VALUE_TIMER_Blink {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Blink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_TIMER_BrightnessDefault ähnelt.
        /// </summary>
        public static string VALUE_TIMER_BrightnessDefault {
            get {
                return ResourceManager.GetString("VALUE_TIMER_BrightnessDefault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VALUE_TIMER_BrightnessRGB ähnelt.
        /// </summary>
        public static string VALUE_TIMER_BrightnessRGB {
            get {
                return ResourceManager.GetString("VALUE_TIMER_BrightnessRGB", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
