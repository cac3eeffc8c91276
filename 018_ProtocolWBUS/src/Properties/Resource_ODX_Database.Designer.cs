namespace Protocol.WBUS.Properties {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um Änderungen hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public partial class Resource_ODX_Database {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource_ODX_Database() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Protocol.WBUS.Properties.Resource_ODX_Database", typeof(Resource_ODX_Database).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die aktuelle CurrentUICulture-Eigenschaft des Threads für alle
        ///   Ressourcenzuordnungen unter Verwendung dieser stark typisierten Ressourcenklasse.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktueller Status anzeigt ähnelt.
        /// </summary>
        public static string IDS_PAR_DEVSTATE {
            get {
                return ResourceManager.GetString("IDS_PAR_DEVSTATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gerätestatus ähnelt.
        /// </summary>
        public static string IDS_PAR_DEVSTATUS {
            get {
                return ResourceManager.GetString("IDS_PAR_DEVSTATUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle Sensoren ähnelt.
        /// </summary>
        public static string IDS_SENSOR_ALL {
            get {
                return ResourceManager.GetString("IDS_SENSOR_ALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abgasgebläse Drehzahl ähnelt.
        /// </summary>
        public static string IDS_SENSOR_BLOWOUT {
            get {
                return ResourceManager.GetString("IDS_SENSOR_BLOWOUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leiterplatten Temp. ähnelt.
        /// </summary>
        public static string IDS_SENSOR_CONCUCTORBOARD {
            get {
                return ResourceManager.GetString("IDS_SENSOR_CONCUCTORBOARD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kühlwasser Temp. ähnelt.
        /// </summary>
        public static string IDS_SENSOR_COOLANT {
            get {
                return ResourceManager.GetString("IDS_SENSOR_COOLANT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alkohol Gehalt ähnelt.
        /// </summary>
        public static string IDS_SENSOR_ETHANOL {
            get {
                return ResourceManager.GetString("IDS_SENSOR_ETHANOL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abgas Temp. ähnelt.
        /// </summary>
        public static string IDS_SENSOR_EXHAUST {
            get {
                return ResourceManager.GetString("IDS_SENSOR_EXHAUST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Flammen Entstehung ähnelt.
        /// </summary>
        public static string IDS_SENSOR_FLAME {
            get {
                return ResourceManager.GetString("IDS_SENSOR_FLAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Brennstoff Gehalt ähnelt.
        /// </summary>
        public static string IDS_SENSOR_FUEL {
            get {
                return ResourceManager.GetString("IDS_SENSOR_FUEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Innenraumtemperatur ähnelt.
        /// </summary>
        public static string IDS_SENSOR_INTEMP {
            get {
                return ResourceManager.GetString("IDS_SENSOR_INTEMP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Außentemperatur ähnelt.
        /// </summary>
        public static string IDS_SENSOR_OUTTEMP {
            get {
                return ResourceManager.GetString("IDS_SENSOR_OUTTEMP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Überhitzung ähnelt.
        /// </summary>
        public static string IDS_SENSOR_OVERHEAT {
            get {
                return ResourceManager.GetString("IDS_SENSOR_OVERHEAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Luftdruck ähnelt.
        /// </summary>
        public static string IDS_SENSOR_PRESSURE {
            get {
                return ResourceManager.GetString("IDS_SENSOR_PRESSURE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Spannung ähnelt.
        /// </summary>
        public static string IDS_SENSOR_VOLTAGE {
            get {
                return ResourceManager.GetString("IDS_SENSOR_VOLTAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abgelehnter Modus ähnelt.
        /// </summary>
        public static string PAR_AbgelehnterMode {
            get {
                return ResourceManager.GetString("PAR_AbgelehnterMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Adresse ähnelt.
        /// </summary>
        public static string PAR_Adresse {
            get {
                return ResourceManager.GetString("PAR_Adresse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Änderungsindex ähnelt.
        /// </summary>
        public static string PAR_Aenderungsindex {
            get {
                return ResourceManager.GetString("PAR_Aenderungsindex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aufrechterhalten Timeout ähnelt.
        /// </summary>
        public static string PAR_AufrechterhaltenTimeout {
            get {
                return ResourceManager.GetString("PAR_AufrechterhaltenTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Baudrate ähnelt.
        /// </summary>
        public static string PAR_Baudrate {
            get {
                return ResourceManager.GetString("PAR_Baudrate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Befehl ähnelt.
        /// </summary>
        public static string PAR_Befehl {
            get {
                return ResourceManager.GetString("PAR_Befehl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Befülldauer ähnelt.
        /// </summary>
        public static string PAR_Befülldauer {
            get {
                return ResourceManager.GetString("PAR_Befülldauer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Betriebsmodus ähnelt.
        /// </summary>
        public static string PAR_Betriebsmodus {
            get {
                return ResourceManager.GetString("PAR_Betriebsmodus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Blocklänge ähnelt.
        /// </summary>
        public static string PAR_Blocklänge {
            get {
                return ResourceManager.GetString("PAR_Blocklänge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ChkSum Adresse ähnelt.
        /// </summary>
        public static string PAR_ChkSum_Adresse {
            get {
                return ResourceManager.GetString("PAR_ChkSum_Adresse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ChkSumBereich_Endadresse ähnelt.
        /// </summary>
        public static string PAR_ChkSumBereich_Endadresse {
            get {
                return ResourceManager.GetString("PAR_ChkSumBereich_Endadresse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ChkSumBereich_Startadresse ähnelt.
        /// </summary>
        public static string PAR_ChkSumBereich_Startadresse {
            get {
                return ResourceManager.GetString("PAR_ChkSumBereich_Startadresse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CO2_Grenzwert_oben ähnelt.
        /// </summary>
        public static string PAR_CO2_Grenzwert_oben {
            get {
                return ResourceManager.GetString("PAR_CO2_Grenzwert_oben", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CO2_Grenzwert_unten ähnelt.
        /// </summary>
        public static string PAR_CO2_Grenzwert_unten {
            get {
                return ResourceManager.GetString("PAR_CO2_Grenzwert_unten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CO2Einstellung ähnelt.
        /// </summary>
        public static string PAR_CO2Einstellung {
            get {
                return ResourceManager.GetString("PAR_CO2Einstellung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Daten ähnelt.
        /// </summary>
        public static string PAR_Daten {
            get {
                return ResourceManager.GetString("PAR_Daten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Diesel ähnelt.
        /// </summary>
        public static string PAR_Diesel {
            get {
                return ResourceManager.GetString("PAR_Diesel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Drehzahl ähnelt.
        /// </summary>
        public static string PAR_Drehzahl {
            get {
                return ResourceManager.GetString("PAR_Drehzahl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EEPROMGröße ähnelt.
        /// </summary>
        public static string PAR_EEPROMGröße {
            get {
                return ResourceManager.GetString("PAR_EEPROMGröße", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einheit ähnelt.
        /// </summary>
        public static string PAR_Einheit {
            get {
                return ResourceManager.GetString("PAR_Einheit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einschaltdauer ähnelt.
        /// </summary>
        public static string PAR_Einschaltdauer {
            get {
                return ResourceManager.GetString("PAR_Einschaltdauer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einschaltmode ähnelt.
        /// </summary>
        public static string PAR_Einschaltmode {
            get {
                return ResourceManager.GetString("PAR_Einschaltmode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Endadresse ähnelt.
        /// </summary>
        public static string PAR_Endadresse {
            get {
                return ResourceManager.GetString("PAR_Endadresse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EOL_Identnummer ähnelt.
        /// </summary>
        public static string PAR_EOL_Identnummer {
            get {
                return ResourceManager.GetString("PAR_EOL_Identnummer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EOL_Index1 ähnelt.
        /// </summary>
        public static string PAR_EOL_Index1 {
            get {
                return ResourceManager.GetString("PAR_EOL_Index1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EOL_Index2 ähnelt.
        /// </summary>
        public static string PAR_EOL_Index2 {
            get {
                return ResourceManager.GetString("PAR_EOL_Index2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EolparamdatensatzGroesse ähnelt.
        /// </summary>
        public static string PAR_EolparamdatensatzGroesse {
            get {
                return ResourceManager.GetString("PAR_EolparamdatensatzGroesse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ergebnis ähnelt.
        /// </summary>
        public static string PAR_Ergebnis {
            get {
                return ResourceManager.GetString("PAR_Ergebnis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die FaktorSollwert ähnelt.
        /// </summary>
        public static string PAR_FaktorSollwert {
            get {
                return ResourceManager.GetString("PAR_FaktorSollwert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehleranzahl ähnelt.
        /// </summary>
        public static string PAR_FehlerAnzahl {
            get {
                return ResourceManager.GetString("PAR_FehlerAnzahl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehlercode ähnelt.
        /// </summary>
        public static string PAR_FehlerCode {
            get {
                return ResourceManager.GetString("PAR_FehlerCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehlerstatus aktuell ähnelt.
        /// </summary>
        public static string PAR_FehlerStatusAktuell {
            get {
                return ResourceManager.GetString("PAR_FehlerStatusAktuell", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler-Status gespeichert ähnelt.
        /// </summary>
        public static string PAR_FehlerStatusGespeichert {
            get {
                return ResourceManager.GetString("PAR_FehlerStatusGespeichert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehlerstatus ursächlich ähnelt.
        /// </summary>
        public static string PAR_FehlerStatusUrsaechlich {
            get {
                return ResourceManager.GetString("PAR_FehlerStatusUrsaechlich", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehlerzähler ähnelt.
        /// </summary>
        public static string PAR_FehlerZaehler {
            get {
                return ResourceManager.GetString("PAR_FehlerZaehler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Flammabbruchzaehlerstand ähnelt.
        /// </summary>
        public static string PAR_Flammabbruchzaehlerstand {
            get {
                return ResourceManager.GetString("PAR_Flammabbruchzaehlerstand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Frequenz ähnelt.
        /// </summary>
        public static string PAR_Frequenz {
            get {
                return ResourceManager.GetString("PAR_Frequenz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Friday ähnelt.
        /// </summary>
        public static string PAR_Friday {
            get {
                return ResourceManager.GetString("PAR_Friday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gasoline ähnelt.
        /// </summary>
        public static string PAR_Gasoline {
            get {
                return ResourceManager.GetString("PAR_Gasoline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die GeblaeseSpannung ähnelt.
        /// </summary>
        public static string PAR_GeblaeseSpannung {
            get {
                return ResourceManager.GetString("PAR_GeblaeseSpannung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Glühstiftwiderstand ähnelt.
        /// </summary>
        public static string PAR_Glühstiftwiderstand {
            get {
                return ResourceManager.GetString("PAR_Glühstiftwiderstand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gradient_Widerstand ähnelt.
        /// </summary>
        public static string PAR_Gradient_Widerstand {
            get {
                return ResourceManager.GetString("PAR_Gradient_Widerstand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Heizgeraetekennung ähnelt.
        /// </summary>
        public static string PAR_Heizgeraetekennung {
            get {
                return ResourceManager.GetString("PAR_Heizgeraetekennung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HG_FertigungJahr ähnelt.
        /// </summary>
        public static string PAR_HG_FertigungJahr {
            get {
                return ResourceManager.GetString("PAR_HG_FertigungJahr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HG_FertigungMonat ähnelt.
        /// </summary>
        public static string PAR_HG_FertigungMonat {
            get {
                return ResourceManager.GetString("PAR_HG_FertigungMonat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HG_FertigungTag ähnelt.
        /// </summary>
        public static string PAR_HG_FertigungTag {
            get {
                return ResourceManager.GetString("PAR_HG_FertigungTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Historywert ähnelt.
        /// </summary>
        public static string PAR_Historywert {
            get {
                return ResourceManager.GetString("PAR_Historywert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HW_Stand_Jahr ähnelt.
        /// </summary>
        public static string PAR_HW_Stand_Jahr {
            get {
                return ResourceManager.GetString("PAR_HW_Stand_Jahr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HW_Stand_KW ähnelt.
        /// </summary>
        public static string PAR_HW_Stand_KW {
            get {
                return ResourceManager.GetString("PAR_HW_Stand_KW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IdCode ähnelt.
        /// </summary>
        public static string PAR_IdCode {
            get {
                return ResourceManager.GetString("PAR_IdCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IDCODE_ADR_Mode ähnelt.
        /// </summary>
        public static string PAR_IDCODE_ADR_Mode {
            get {
                return ResourceManager.GetString("PAR_IDCODE_ADR_Mode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IDCODE_Analoger_Fahrzeuggeblaeseausgang ähnelt.
        /// </summary>
        public static string PAR_IDCODE_Analoger_Fahrzeuggeblaeseausgang {
            get {
                return ResourceManager.GetString("PAR_IDCODE_Analoger_Fahrzeuggeblaeseausgang", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IDCODE_CCTC ähnelt.
        /// </summary>
        public static string PAR_IDCODE_CCTC {
            get {
                return ResourceManager.GetString("PAR_IDCODE_CCTC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IDCODE_Dauerheizen ähnelt.
        /// </summary>
        public static string PAR_IDCODE_Dauerheizen {
            get {
                return ResourceManager.GetString("PAR_IDCODE_Dauerheizen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IDCODE_Ein_20h ähnelt.
        /// </summary>
        public static string PAR_IDCODE_Ein_20h {
            get {
                return ResourceManager.GetString("PAR_IDCODE_Ein_20h", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IDCODE_Ein_21h ähnelt.
        /// </summary>
        public static string PAR_IDCODE_Ein_21h {
            get {
                return ResourceManager.GetString("PAR_IDCODE_Ein_21h", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IDCODE_Ein_22h ähnelt.
        /// </summary>
        public static string PAR_IDCODE_Ein_22h {
            get {
                return ResourceManager.GetString("PAR_IDCODE_Ein_22h", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IDCODE_Ein_23h ähnelt.
        /// </summary>
        public static string PAR_IDCODE_Ein_23h {
            get {
                return ResourceManager.GetString("PAR_IDCODE_Ein_23h", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IDCODE_Ein_24h ähnelt.
        /// </summary>
        public static string PAR_IDCODE_Ein_24h {
            get {
                return ResourceManager.GetString("PAR_IDCODE_Ein_24h", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IDCODE_Ein_25h ähnelt.
        /// </summary>
        public static string PAR_IDCODE_Ein_25h {
            get {
                return ResourceManager.GetString("PAR_IDCODE_Ein_25h", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IDCODE_Ein_26h ähnelt.
        /// </summary>
        public static string PAR_IDCODE_Ein_26h {
            get {
                return ResourceManager.GetString("PAR_IDCODE_Ein_26h", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IDCODE_Ein_2Ah ähnelt.
        /// </summary>
        public static string PAR_IDCODE_Ein_2Ah {
            get {
                return ResourceManager.GetString("PAR_IDCODE_Ein_2Ah", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IDCODE_elektr_Selbsttest ähnelt.
        /// </summary>
        public static string PAR_IDCODE_Elektrischer_Selbsttest {
            get {
                return ResourceManager.GetString("PAR_IDCODE_Elektrischer_Selbsttest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IDCODE_EthanolgehaltKorrektur ähnelt.
        /// </summary>
        public static string PAR_IDCODE_EthanolgehaltKorrektur {
            get {
                return ResourceManager.GetString("PAR_IDCODE_EthanolgehaltKorrektur", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IDCODE_Flammwaechter ähnelt.
        /// </summary>
        public static string PAR_IDCODE_Flammwaechter {
            get {
                return ResourceManager.GetString("PAR_IDCODE_Flammwaechter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IDCODE_Flashen_CAN ähnelt.
        /// </summary>
        public static string PAR_IDCODE_Flashen_CAN {
            get {
                return ResourceManager.GetString("PAR_IDCODE_Flashen_CAN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IDCODE_Flashen_LIN ähnelt.
        /// </summary>
        public static string PAR_IDCODE_Flashen_LIN {
            get {
                return ResourceManager.GetString("PAR_IDCODE_Flashen_LIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IDCODE_Flashen_Wbus ähnelt.
        /// </summary>
        public static string PAR_IDCODE_Flashen_Wbus {
            get {
                return ResourceManager.GetString("PAR_IDCODE_Flashen_Wbus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IDCODE_Gluehstift ähnelt.
        /// </summary>
        public static string PAR_IDCODE_Gluehstift {
            get {
                return ResourceManager.GetString("PAR_IDCODE_Gluehstift", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IDCODE_Kraftstoffabsperrventil ähnelt.
        /// </summary>
        public static string PAR_IDCODE_Kraftstoffabsperrventil {
            get {
                return ResourceManager.GetString("PAR_IDCODE_Kraftstoffabsperrventil", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IDCODE_Kraftstoffpumpe ähnelt.
        /// </summary>
        public static string PAR_IDCODE_Kraftstoffpumpe {
            get {
                return ResourceManager.GetString("PAR_IDCODE_Kraftstoffpumpe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IDCODE_Kuehlmittelpumpe_im_Zuheizbetrieb ähnelt.
        /// </summary>
        public static string PAR_IDCODE_Kuehlmittelpumpe_im_Zuheizbetrieb {
            get {
                return ResourceManager.GetString("PAR_IDCODE_Kuehlmittelpumpe_im_Zuheizbetrieb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IDCODE_Kuehlmittelpumpe1 ähnelt.
        /// </summary>
        public static string PAR_IDCODE_Kuehlmittelpumpe1 {
            get {
                return ResourceManager.GetString("PAR_IDCODE_Kuehlmittelpumpe1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IDCODE_Kuehlmittelpumpe2 ähnelt.
        /// </summary>
        public static string PAR_IDCODE_Kuehlmittelpumpe2 {
            get {
                return ResourceManager.GetString("PAR_IDCODE_Kuehlmittelpumpe2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IDCODE_Kuehlmittelumschaltventil ähnelt.
        /// </summary>
        public static string PAR_IDCODE_Kuehlmittelumschaltventil {
            get {
                return ResourceManager.GetString("PAR_IDCODE_Kuehlmittelumschaltventil", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IDCODE_Leistung ähnelt.
        /// </summary>
        public static string PAR_IDCODE_Leistung {
            get {
                return ResourceManager.GetString("PAR_IDCODE_Leistung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IDCODE_LuftdruckKorrektur ähnelt.
        /// </summary>
        public static string PAR_IDCODE_LuftdruckKorrektur {
            get {
                return ResourceManager.GetString("PAR_IDCODE_LuftdruckKorrektur", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IDCODE_Schaltausgang ähnelt.
        /// </summary>
        public static string PAR_IDCODE_Schaltausgang {
            get {
                return ResourceManager.GetString("PAR_IDCODE_Schaltausgang", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IDCODE_Standheizen ähnelt.
        /// </summary>
        public static string PAR_IDCODE_Standheizen {
            get {
                return ResourceManager.GetString("PAR_IDCODE_Standheizen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IDCODE_Zuheizen ähnelt.
        /// </summary>
        public static string PAR_IDCODE_Zuheizen {
            get {
                return ResourceManager.GetString("PAR_IDCODE_Zuheizen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Jahr ähnelt.
        /// </summary>
        public static string PAR_Jahr {
            get {
                return ResourceManager.GetString("PAR_Jahr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Komponente ähnelt.
        /// </summary>
        public static string PAR_Komponente {
            get {
                return ResourceManager.GetString("PAR_Komponente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die KorrekturOffset ähnelt.
        /// </summary>
        public static string PAR_KorrekturOffset {
            get {
                return ResourceManager.GetString("PAR_KorrekturOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kundenidentnummer ähnelt.
        /// </summary>
        public static string PAR_Kundenidentnummer {
            get {
                return ResourceManager.GetString("PAR_Kundenidentnummer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leistung ähnelt.
        /// </summary>
        public static string PAR_Leistung {
            get {
                return ResourceManager.GetString("PAR_Leistung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Minute ähnelt.
        /// </summary>
        public static string PAR_Minute {
            get {
                return ResourceManager.GetString("PAR_Minute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Minuten ähnelt.
        /// </summary>
        public static string PAR_Minuten {
            get {
                return ResourceManager.GetString("PAR_Minuten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ModeKommando ähnelt.
        /// </summary>
        public static string PAR_ModeKommando {
            get {
                return ResourceManager.GetString("PAR_ModeKommando", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Monat ähnelt.
        /// </summary>
        public static string PAR_Monat {
            get {
                return ResourceManager.GetString("PAR_Monat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Monday ähnelt.
        /// </summary>
        public static string PAR_Monday {
            get {
                return ResourceManager.GetString("PAR_Monday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Platzhalter ähnelt.
        /// </summary>
        public static string PAR_Platzhalter {
            get {
                return ResourceManager.GetString("PAR_Platzhalter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Prüfstandskennung ähnelt.
        /// </summary>
        public static string PAR_Prüfstandskennung {
            get {
                return ResourceManager.GetString("PAR_Prüfstandskennung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PWM_DutyCycle ähnelt.
        /// </summary>
        public static string PAR_PWM_DutyCycle {
            get {
                return ResourceManager.GetString("PAR_PWM_DutyCycle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PWM_Frequenz ähnelt.
        /// </summary>
        public static string PAR_PWM_Frequenz {
            get {
                return ResourceManager.GetString("PAR_PWM_Frequenz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PWM_Spannung ähnelt.
        /// </summary>
        public static string PAR_PWM_Spannung {
            get {
                return ResourceManager.GetString("PAR_PWM_Spannung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RandomNumber ähnelt.
        /// </summary>
        public static string PAR_RandomNumber {
            get {
                return ResourceManager.GetString("PAR_RandomNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RefreshInformation ähnelt.
        /// </summary>
        public static string PAR_RefreshInformation {
            get {
                return ResourceManager.GetString("PAR_RefreshInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RoutineID ähnelt.
        /// </summary>
        public static string PAR_RoutineID {
            get {
                return ResourceManager.GetString("PAR_RoutineID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Saturday ähnelt.
        /// </summary>
        public static string PAR_Saturday {
            get {
                return ResourceManager.GetString("PAR_Saturday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schalter ähnelt.
        /// </summary>
        public static string PAR_Schalter {
            get {
                return ResourceManager.GetString("PAR_Schalter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schlüssel ähnelt.
        /// </summary>
        public static string PAR_Schlüssel {
            get {
                return ResourceManager.GetString("PAR_Schlüssel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sekunde ähnelt.
        /// </summary>
        public static string PAR_Sekunde {
            get {
                return ResourceManager.GetString("PAR_Sekunde", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sekunden ähnelt.
        /// </summary>
        public static string PAR_Sekunden {
            get {
                return ResourceManager.GetString("PAR_Sekunden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Seriennummer ähnelt.
        /// </summary>
        public static string PAR_Seriennummer {
            get {
                return ResourceManager.GetString("PAR_Seriennummer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SG_Identnummer ähnelt.
        /// </summary>
        public static string PAR_SG_Identnummer {
            get {
                return ResourceManager.GetString("PAR_SG_Identnummer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SG_IdentnummerIndex ähnelt.
        /// </summary>
        public static string PAR_SG_IdentnummerIndex {
            get {
                return ResourceManager.GetString("PAR_SG_IdentnummerIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_ADR_Mode ähnelt.
        /// </summary>
        public static string PAR_SGCODE_ADR_Mode {
            get {
                return ResourceManager.GetString("PAR_SGCODE_ADR_Mode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_Betriebsanzeige ähnelt.
        /// </summary>
        public static string PAR_SGCODE_Betriebsanzeige {
            get {
                return ResourceManager.GetString("PAR_SGCODE_Betriebsanzeige", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_Brennermotor ähnelt.
        /// </summary>
        public static string PAR_SGCODE_Brennermotor {
            get {
                return ResourceManager.GetString("PAR_SGCODE_Brennermotor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_BrennermotorAnzeige ähnelt.
        /// </summary>
        public static string PAR_SGCODE_BrennermotorAnzeige {
            get {
                return ResourceManager.GetString("PAR_SGCODE_BrennermotorAnzeige", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_Brennstoffsensor_einmessen ähnelt.
        /// </summary>
        public static string PAR_SGCODE_Brennstoffsensor_einmessen {
            get {
                return ResourceManager.GetString("PAR_SGCODE_Brennstoffsensor_einmessen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_Brennstoffvorwaermung ähnelt.
        /// </summary>
        public static string PAR_SGCODE_Brennstoffvorwaermung {
            get {
                return ResourceManager.GetString("PAR_SGCODE_Brennstoffvorwaermung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_CO2_Einstellung ähnelt.
        /// </summary>
        public static string PAR_SGCODE_CO2_Einstellung {
            get {
                return ResourceManager.GetString("PAR_SGCODE_CO2_Einstellung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_CO2_Warmeinstellung_m57s4_6 ähnelt.
        /// </summary>
        public static string PAR_SGCODE_CO2_Warmeinstellung_m57s4_6 {
            get {
                return ResourceManager.GetString("PAR_SGCODE_CO2_Warmeinstellung_m57s4_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_Codierung ähnelt.
        /// </summary>
        public static string PAR_SGCODE_Codierung {
            get {
                return ResourceManager.GetString("PAR_SGCODE_Codierung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_DosierpumpeKraftstoffabsperrventil ähnelt.
        /// </summary>
        public static string PAR_SGCODE_Dosierpumpe_Kraftstoffabsperrventil {
            get {
                return ResourceManager.GetString("PAR_SGCODE_Dosierpumpe_Kraftstoffabsperrventil", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_Duesenstockheizung ähnelt.
        /// </summary>
        public static string PAR_SGCODE_Duesenstockheizung {
            get {
                return ResourceManager.GetString("PAR_SGCODE_Duesenstockheizung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_EIN_Boost ähnelt.
        /// </summary>
        public static string PAR_SGCODE_EIN_Boost {
            get {
                return ResourceManager.GetString("PAR_SGCODE_EIN_Boost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_EIN_Lueften ähnelt.
        /// </summary>
        public static string PAR_SGCODE_EIN_Lueften {
            get {
                return ResourceManager.GetString("PAR_SGCODE_EIN_Lueften", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_EIN_nichtdominant ähnelt.
        /// </summary>
        public static string PAR_SGCODE_EIN_nichtdominant {
            get {
                return ResourceManager.GetString("PAR_SGCODE_EIN_nichtdominant", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_EIN_Sparbetrieb ähnelt.
        /// </summary>
        public static string PAR_SGCODE_EIN_Sparbetrieb {
            get {
                return ResourceManager.GetString("PAR_SGCODE_EIN_Sparbetrieb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_EIN_Standheizen ähnelt.
        /// </summary>
        public static string PAR_SGCODE_EIN_Standheizen {
            get {
                return ResourceManager.GetString("PAR_SGCODE_EIN_Standheizen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_EIN_TemperaturSollwertvorgabe ähnelt.
        /// </summary>
        public static string PAR_SGCODE_EIN_TemperaturSollwertvorgabe {
            get {
                return ResourceManager.GetString("PAR_SGCODE_EIN_TemperaturSollwertvorgabe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_EIN_UPFA ähnelt.
        /// </summary>
        public static string PAR_SGCODE_EIN_UPFA {
            get {
                return ResourceManager.GetString("PAR_SGCODE_EIN_UPFA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_EIN_Zuheizen ähnelt.
        /// </summary>
        public static string PAR_SGCODE_EIN_Zuheizen {
            get {
                return ResourceManager.GetString("PAR_SGCODE_EIN_Zuheizen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_elektrischer_Selbsttest ähnelt.
        /// </summary>
        public static string PAR_SGCODE_elektrischer_Selbsttest {
            get {
                return ResourceManager.GetString("PAR_SGCODE_elektrischer_Selbsttest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_ElektroheizungStufe1 ähnelt.
        /// </summary>
        public static string PAR_SGCODE_ElektroheizungStufe1 {
            get {
                return ResourceManager.GetString("PAR_SGCODE_ElektroheizungStufe1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_ElektroheizungStufe2 ähnelt.
        /// </summary>
        public static string PAR_SGCODE_ElektroheizungStufe2 {
            get {
                return ResourceManager.GetString("PAR_SGCODE_ElektroheizungStufe2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_erweiterte_Betriebsdaten_leistungsabhaengig ähnelt.
        /// </summary>
        public static string PAR_SGCODE_erweiterte_Betriebsdaten_leistungsabhaengig {
            get {
                return ResourceManager.GetString("PAR_SGCODE_erweiterte_Betriebsdaten_leistungsabhaengig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_Fahrzeuggeblaeserelais ähnelt.
        /// </summary>
        public static string PAR_SGCODE_Fahrzeuggeblaeserelais {
            get {
                return ResourceManager.GetString("PAR_SGCODE_Fahrzeuggeblaeserelais", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_Fahrzeugtyp ähnelt.
        /// </summary>
        public static string PAR_SGCODE_Fahrzeugtyp {
            get {
                return ResourceManager.GetString("PAR_SGCODE_Fahrzeugtyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_Flammanzeige ähnelt.
        /// </summary>
        public static string PAR_SGCODE_Flammanzeige {
            get {
                return ResourceManager.GetString("PAR_SGCODE_Flammanzeige", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_Flashen_ueber_WBus ähnelt.
        /// </summary>
        public static string PAR_SGCODE_Flashen_ueber_WBus {
            get {
                return ResourceManager.GetString("PAR_SGCODE_Flashen_ueber_WBus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_Generatorsignal_Dplus ähnelt.
        /// </summary>
        public static string PAR_SGCODE_Generatorsignal_Dplus {
            get {
                return ResourceManager.GetString("PAR_SGCODE_Generatorsignal_Dplus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_GluehstiftFlammwaechter ähnelt.
        /// </summary>
        public static string PAR_SGCODE_Gluehstift_Flammwaechter {
            get {
                return ResourceManager.GetString("PAR_SGCODE_Gluehstift_Flammwaechter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_Gluehstiftabgleich ähnelt.
        /// </summary>
        public static string PAR_SGCODE_Gluehstiftabgleich {
            get {
                return ResourceManager.GetString("PAR_SGCODE_Gluehstiftabgleich", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_HeizleistungsAnzeige ähnelt.
        /// </summary>
        public static string PAR_SGCODE_HeizleistungsAnzeige {
            get {
                return ResourceManager.GetString("PAR_SGCODE_HeizleistungsAnzeige", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_Heizluftgeblaese ähnelt.
        /// </summary>
        public static string PAR_SGCODE_Heizluftgeblaese {
            get {
                return ResourceManager.GetString("PAR_SGCODE_Heizluftgeblaese", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_HeizMedium ähnelt.
        /// </summary>
        public static string PAR_SGCODE_HeizMedium {
            get {
                return ResourceManager.GetString("PAR_SGCODE_HeizMedium", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_IO_Pin_1 ähnelt.
        /// </summary>
        public static string PAR_SGCODE_IO_Pin_1 {
            get {
                return ResourceManager.GetString("PAR_SGCODE_IO_Pin_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_IO_Pin_2 ähnelt.
        /// </summary>
        public static string PAR_SGCODE_IO_Pin_2 {
            get {
                return ResourceManager.GetString("PAR_SGCODE_IO_Pin_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_IO_Pin_3 ähnelt.
        /// </summary>
        public static string PAR_SGCODE_IO_Pin_3 {
            get {
                return ResourceManager.GetString("PAR_SGCODE_IO_Pin_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_IO_Pin_4 ähnelt.
        /// </summary>
        public static string PAR_SGCODE_IO_Pin_4 {
            get {
                return ResourceManager.GetString("PAR_SGCODE_IO_Pin_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_IO_Pin_5 ähnelt.
        /// </summary>
        public static string PAR_SGCODE_IO_Pin_5 {
            get {
                return ResourceManager.GetString("PAR_SGCODE_IO_Pin_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_IO_Pin_6 ähnelt.
        /// </summary>
        public static string PAR_SGCODE_IO_Pin_6 {
            get {
                return ResourceManager.GetString("PAR_SGCODE_IO_Pin_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_IO_Pin_7 ähnelt.
        /// </summary>
        public static string PAR_SGCODE_IO_Pin_7 {
            get {
                return ResourceManager.GetString("PAR_SGCODE_IO_Pin_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_IO_Pin_8 ähnelt.
        /// </summary>
        public static string PAR_SGCODE_IO_Pin_8 {
            get {
                return ResourceManager.GetString("PAR_SGCODE_IO_Pin_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_Klemme15 ähnelt.
        /// </summary>
        public static string PAR_SGCODE_Klemme15 {
            get {
                return ResourceManager.GetString("PAR_SGCODE_Klemme15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_Kraftstoffpumpendruckeinstellen ähnelt.
        /// </summary>
        public static string PAR_SGCODE_Kraftstoffpumpendruck_einstellen {
            get {
                return ResourceManager.GetString("PAR_SGCODE_Kraftstoffpumpendruck_einstellen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_Kraftstoffvariante_programmieren ähnelt.
        /// </summary>
        public static string PAR_SGCODE_Kraftstoffvariante_programmieren {
            get {
                return ResourceManager.GetString("PAR_SGCODE_Kraftstoffvariante_programmieren", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_Kuehlmittelumschaltventil ähnelt.
        /// </summary>
        public static string PAR_SGCODE_Kuehlmittelumschaltventil {
            get {
                return ResourceManager.GetString("PAR_SGCODE_Kuehlmittelumschaltventil", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_LCD_Display_und_Tasten ähnelt.
        /// </summary>
        public static string PAR_SGCODE_LCD_Display_und_Tasten {
            get {
                return ResourceManager.GetString("PAR_SGCODE_LCD_Display_und_Tasten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_LED_gelb ähnelt.
        /// </summary>
        public static string PAR_SGCODE_LED_gelb {
            get {
                return ResourceManager.GetString("PAR_SGCODE_LED_gelb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_LED_gruen ähnelt.
        /// </summary>
        public static string PAR_SGCODE_LED_gruen {
            get {
                return ResourceManager.GetString("PAR_SGCODE_LED_gruen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_Leiterplattentemperatursensor ähnelt.
        /// </summary>
        public static string PAR_SGCODE_Leiterplattentemperatursensor {
            get {
                return ResourceManager.GetString("PAR_SGCODE_Leiterplattentemperatursensor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_Quarz ähnelt.
        /// </summary>
        public static string PAR_SGCODE_Quarz {
            get {
                return ResourceManager.GetString("PAR_SGCODE_Quarz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_Sanitaerwassertemperatur ähnelt.
        /// </summary>
        public static string PAR_SGCODE_Sanitaerwassertemperatur {
            get {
                return ResourceManager.GetString("PAR_SGCODE_Sanitaerwassertemperatur", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_Sollwerte_lesen_m50s1 ähnelt.
        /// </summary>
        public static string PAR_SGCODE_Sollwerte_lesen_m50s1 {
            get {
                return ResourceManager.GetString("PAR_SGCODE_Sollwerte_lesen_m50s1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_Spannungsabgleich ähnelt.
        /// </summary>
        public static string PAR_SGCODE_Spannungsabgleich {
            get {
                return ResourceManager.GetString("PAR_SGCODE_Spannungsabgleich", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_Temperaturgradientenauswertung ähnelt.
        /// </summary>
        public static string PAR_SGCODE_Temperaturgradientenauswertung {
            get {
                return ResourceManager.GetString("PAR_SGCODE_Temperaturgradientenauswertung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_Temperaturvorgabe ähnelt.
        /// </summary>
        public static string PAR_SGCODE_Temperaturvorgabe {
            get {
                return ResourceManager.GetString("PAR_SGCODE_Temperaturvorgabe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_Testlauf ähnelt.
        /// </summary>
        public static string PAR_SGCODE_Testlauf {
            get {
                return ResourceManager.GetString("PAR_SGCODE_Testlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_TRS ähnelt.
        /// </summary>
        public static string PAR_SGCODE_TRS {
            get {
                return ResourceManager.GetString("PAR_SGCODE_TRS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_Ueberhitzungssensor ähnelt.
        /// </summary>
        public static string PAR_SGCODE_Ueberhitzungssensor {
            get {
                return ResourceManager.GetString("PAR_SGCODE_Ueberhitzungssensor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_Umwaelzpumpe ähnelt.
        /// </summary>
        public static string PAR_SGCODE_Umwaelzpumpe {
            get {
                return ResourceManager.GetString("PAR_SGCODE_Umwaelzpumpe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SGCODE_Umwaelzpumpe_2 ähnelt.
        /// </summary>
        public static string PAR_SGCODE_Umwaelzpumpe_2 {
            get {
                return ResourceManager.GetString("PAR_SGCODE_Umwaelzpumpe_2", resourceCulture);
            }
        }
    }
}
