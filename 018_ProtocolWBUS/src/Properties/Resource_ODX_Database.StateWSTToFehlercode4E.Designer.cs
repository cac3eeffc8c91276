namespace Protocol.WBUS.Properties
{
    public partial class Resource_ODX_Database {
        
        public static string STATE_WST {
            get {
                return ResourceManager.GetString("STATE_WST", resourceCulture);
            }
        }
        
        public static string STATE_WSUE {
            get {
                return ResourceManager.GetString("STATE_WSUE", resourceCulture);
            }
        }
        
        public static string STATE_ZGA {
            get {
                return ResourceManager.GetString("STATE_ZGA", resourceCulture);
            }
        }
        
        public static string STATE_ZGL {
            get {
                return ResourceManager.GetString("STATE_ZGL", resourceCulture);
            }
        }
        
        public static string STATE_ZP {
            get {
                return ResourceManager.GetString("STATE_ZP", resourceCulture);
            }
        }
        
        public static string STATE_ZSN {
            get {
                return ResourceManager.GetString("STATE_ZSN", resourceCulture);
            }
        }
        
        public static string STATE_ZSNMV {
            get {
                return ResourceManager.GetString("STATE_ZSNMV", resourceCulture);
            }
        }
        
        public static string STATE_ZSNUS {
            get {
                return ResourceManager.GetString("STATE_ZSNUS", resourceCulture);
            }
        }
        
        public static string STATE_ZUE {
            get {
                return ResourceManager.GetString("STATE_ZUE", resourceCulture);
            }
        }
        
        public static string STATE_ZWGL {
            get {
                return ResourceManager.GetString("STATE_ZWGL", resourceCulture);
            }
        }
        
        public static string UNIT_Baud {
            get {
                return ResourceManager.GetString("UNIT_Baud", resourceCulture);
            }
        }
        
        public static string UNIT_Byte {
            get {
                return ResourceManager.GetString("UNIT_Byte", resourceCulture);
            }
        }
        
        public static string UNIT_Celsius {
            get {
                return ResourceManager.GetString("UNIT_Celsius", resourceCulture);
            }
        }
        
        public static string UNIT_Celsius_pro_Sekunde {
            get {
                return ResourceManager.GetString("UNIT_Celsius_pro_Sekunde", resourceCulture);
            }
        }
        
        public static string UNIT_Hertz {
            get {
                return ResourceManager.GetString("UNIT_Hertz", resourceCulture);
            }
        }
        
        public static string UNIT_Jahr {
            get {
                return ResourceManager.GetString("UNIT_Jahr", resourceCulture);
            }
        }
        
        public static string UNIT_Kilometer {
            get {
                return ResourceManager.GetString("UNIT_Kilometer", resourceCulture);
            }
        }
        
        public static string UNIT_Liter {
            get {
                return ResourceManager.GetString("UNIT_Liter", resourceCulture);
            }
        }
        
        public static string UNIT_Liter_milli_pro_Stunde {
            get {
                return ResourceManager.GetString("UNIT_Liter_milli_pro_Stunde", resourceCulture);
            }
        }
        
        public static string UNIT_Minute {
            get {
                return ResourceManager.GetString("UNIT_Minute", resourceCulture);
            }
        }
        
        public static string UNIT_Monat {
            get {
                return ResourceManager.GetString("UNIT_Monat", resourceCulture);
            }
        }
        
        public static string UNIT_Ohm {
            get {
                return ResourceManager.GetString("UNIT_Ohm", resourceCulture);
            }
        }
        
        public static string UNIT_Ohm_milli {
            get {
                return ResourceManager.GetString("UNIT_Ohm_milli", resourceCulture);
            }
        }
        
        public static string UNIT_Ohm_milli_pro_Sekunde {
            get {
                return ResourceManager.GetString("UNIT_Ohm_milli_pro_Sekunde", resourceCulture);
            }
        }
        
        public static string UNIT_Pascal_hekto {
            get {
                return ResourceManager.GetString("UNIT_Pascal_hekto", resourceCulture);
            }
        }
        
        public static string UNIT_Prozent {
            get {
                return ResourceManager.GetString("UNIT_Prozent", resourceCulture);
            }
        }
        
        public static string UNIT_Sekunde {
            get {
                return ResourceManager.GetString("UNIT_Sekunde", resourceCulture);
            }
        }
        
        public static string UNIT_Stunde {
            get {
                return ResourceManager.GetString("UNIT_Stunde", resourceCulture);
            }
        }
        
        public static string UNIT_Tag {
            get {
                return ResourceManager.GetString("UNIT_Tag", resourceCulture);
            }
        }
        
        public static string UNIT_Umdrehungen_pro_Minute {
            get {
                return ResourceManager.GetString("UNIT_Umdrehungen_pro_Minute", resourceCulture);
            }
        }
        
        public static string UNIT_Volt {
            get {
                return ResourceManager.GetString("UNIT_Volt", resourceCulture);
            }
        }
        
        public static string UNIT_Watt {
            get {
                return ResourceManager.GetString("UNIT_Watt", resourceCulture);
            }
        }
        
        public static string UNIT_Watt_pro_Sekunde {
            get {
                return ResourceManager.GetString("UNIT_Watt_pro_Sekunde", resourceCulture);
            }
        }
        
        public static string UNIT_Woche {
            get {
                return ResourceManager.GetString("UNIT_Woche", resourceCulture);
            }
        }
        
        public static string VALUE_Abbrechen {
            get {
                return ResourceManager.GetString("VALUE_Abbrechen", resourceCulture);
            }
        }
        
        public static string VALUE_abgebrochen {
            get {
                return ResourceManager.GetString("VALUE_abgebrochen", resourceCulture);
            }
        }
        
        public static string VALUE_Aktiv {
            get {
                return ResourceManager.GetString("VALUE_Aktiv", resourceCulture);
            }
        }
        
        public static string VALUE_Aufrechterhalten {
            get {
                return ResourceManager.GetString("VALUE_Aufrechterhalten", resourceCulture);
            }
        }
        
        public static string VALUE_aus {
            get {
                return ResourceManager.GetString("VALUE_aus", resourceCulture);
            }
        }
        
        public static string VALUE_Aus_ {
            get {
                return ResourceManager.GetString("VALUE_Aus_", resourceCulture);
            }
        }
        
        public static string VALUE_BedingungNichtErfuellt {
            get {
                return ResourceManager.GetString("VALUE_BedingungNichtErfuellt", resourceCulture);
            }
        }
        
        public static string VALUE_beendet {
            get {
                return ResourceManager.GetString("VALUE_beendet", resourceCulture);
            }
        }
        
        public static string VALUE_Bus {
            get {
                return ResourceManager.GetString("VALUE_Bus", resourceCulture);
            }
        }
        
        public static string VALUE_CO2_erforderlicher_Zustand_erreicht {
            get {
                return ResourceManager.GetString("VALUE_CO2_erforderlicher_Zustand_erreicht", resourceCulture);
            }
        }
        
        public static string VALUE_CO2_erforderlicher_Zustand_noch_nicht_erreicht {
            get {
                return ResourceManager.GetString("VALUE_CO2_erforderlicher_Zustand_noch_nicht_erreicht", resourceCulture);
            }
        }
        
        public static string VALUE_CO2_VorgangAbgebochen {
            get {
                return ResourceManager.GetString("VALUE_CO2_VorgangAbgebochen", resourceCulture);
            }
        }
        
        public static string VALUE_CO2_Warmeinstellung_wurde_abgebrochen {
            get {
                return ResourceManager.GetString("VALUE_CO2_Warmeinstellung_wurde_abgebrochen", resourceCulture);
            }
        }
        
        public static string VALUE_CRONUS_AIR_PRESSURE_VALUE {
            get {
                return ResourceManager.GetString("VALUE_CRONUS_AIR_PRESSURE_VALUE", resourceCulture);
            }
        }
        
        public static string VALUE_CRONUS_BE_CURRENT {
            get {
                return ResourceManager.GetString("VALUE_CRONUS_BE_CURRENT", resourceCulture);
            }
        }
        
        public static string VALUE_CRONUS_BE_VOLTAGE {
            get {
                return ResourceManager.GetString("VALUE_CRONUS_BE_VOLTAGE", resourceCulture);
            }
        }
        
        public static string VALUE_CRONUS_CRONUS_STATE {
            get {
                return ResourceManager.GetString("VALUE_CRONUS_CRONUS_STATE", resourceCulture);
            }
        }
        
        public static string VALUE_CRONUS_CRONUS_STATE_AIR {
            get {
                return ResourceManager.GetString("VALUE_CRONUS_CRONUS_STATE_AIR", resourceCulture);
            }
        }
        
        public static string VALUE_CRONUS_CRONUS_STATE_WAT {
            get {
                return ResourceManager.GetString("VALUE_CRONUS_CRONUS_STATE_WAT", resourceCulture);
            }
        }
        
        public static string VALUE_CRONUS_ENCODING_CRONUS_AUX_HEATING {
            get {
                return ResourceManager.GetString("VALUE_CRONUS_ENCODING_CRONUS_AUX_HEATING", resourceCulture);
            }
        }
        
        public static string VALUE_CRONUS_ENCODING_CRONUS_BOOST_AIR {
            get {
                return ResourceManager.GetString("VALUE_CRONUS_ENCODING_CRONUS_BOOST_AIR", resourceCulture);
            }
        }
        
        public static string VALUE_CRONUS_ENCODING_CRONUS_DRIVE_HEATING {
            get {
                return ResourceManager.GetString("VALUE_CRONUS_ENCODING_CRONUS_DRIVE_HEATING", resourceCulture);
            }
        }
        
        public static string VALUE_CRONUS_ENCODING_CRONUS_ECO_AIR {
            get {
                return ResourceManager.GetString("VALUE_CRONUS_ENCODING_CRONUS_ECO_AIR", resourceCulture);
            }
        }
        
        public static string VALUE_CRONUS_ENCODING_CRONUS_FAULT {
            get {
                return ResourceManager.GetString("VALUE_CRONUS_ENCODING_CRONUS_FAULT", resourceCulture);
            }
        }
        
        public static string VALUE_CRONUS_ENCODING_CRONUS_FAULT_AIR {
            get {
                return ResourceManager.GetString("VALUE_CRONUS_ENCODING_CRONUS_FAULT_AIR", resourceCulture);
            }
        }
        
        public static string VALUE_CRONUS_ENCODING_CRONUS_HEATING {
            get {
                return ResourceManager.GetString("VALUE_CRONUS_ENCODING_CRONUS_HEATING", resourceCulture);
            }
        }
        
        public static string VALUE_CRONUS_ENCODING_CRONUS_HEATING_AIR {
            get {
                return ResourceManager.GetString("VALUE_CRONUS_ENCODING_CRONUS_HEATING_AIR", resourceCulture);
            }
        }
        
        public static string VALUE_CRONUS_ENCODING_CRONUS_VENTILATION {
            get {
                return ResourceManager.GetString("VALUE_CRONUS_ENCODING_CRONUS_VENTILATION", resourceCulture);
            }
        }
        
        public static string VALUE_CRONUS_ENCODING_CRONUS_VENTILATION_AIR {
            get {
                return ResourceManager.GetString("VALUE_CRONUS_ENCODING_CRONUS_VENTILATION_AIR", resourceCulture);
            }
        }
        
        public static string VALUE_CRONUS_ENCODING_CRONUS_WAIT_STATE {
            get {
                return ResourceManager.GetString("VALUE_CRONUS_ENCODING_CRONUS_WAIT_STATE", resourceCulture);
            }
        }
        
        public static string VALUE_CRONUS_ENCODING_CRONUS_WAIT_STATE_AIR {
            get {
                return ResourceManager.GetString("VALUE_CRONUS_ENCODING_CRONUS_WAIT_STATE_AIR", resourceCulture);
            }
        }
        
        public static string VALUE_CRONUS_ENCODING_HG_AUX_HEATING {
            get {
                return ResourceManager.GetString("VALUE_CRONUS_ENCODING_HG_AUX_HEATING", resourceCulture);
            }
        }
        
        public static string VALUE_CRONUS_ENCODING_HG_BOOST_AIR {
            get {
                return ResourceManager.GetString("VALUE_CRONUS_ENCODING_HG_BOOST_AIR", resourceCulture);
            }
        }
        
        public static string VALUE_CRONUS_ENCODING_HG_ECO_AIR {
            get {
                return ResourceManager.GetString("VALUE_CRONUS_ENCODING_HG_ECO_AIR", resourceCulture);
            }
        }
        
        public static string VALUE_CRONUS_ENCODING_HG_FAULT {
            get {
                return ResourceManager.GetString("VALUE_CRONUS_ENCODING_HG_FAULT", resourceCulture);
            }
        }
        
        public static string VALUE_CRONUS_ENCODING_HG_FAULT_AIR {
            get {
                return ResourceManager.GetString("VALUE_CRONUS_ENCODING_HG_FAULT_AIR", resourceCulture);
            }
        }
        
        public static string VALUE_CRONUS_ENCODING_HG_HEATING {
            get {
                return ResourceManager.GetString("VALUE_CRONUS_ENCODING_HG_HEATING", resourceCulture);
            }
        }
        
        public static string VALUE_CRONUS_ENCODING_HG_HEATING_AIR {
            get {
                return ResourceManager.GetString("VALUE_CRONUS_ENCODING_HG_HEATING_AIR", resourceCulture);
            }
        }
        
        public static string VALUE_CRONUS_ENCODING_HG_VENTILATION {
            get {
                return ResourceManager.GetString("VALUE_CRONUS_ENCODING_HG_VENTILATION", resourceCulture);
            }
        }
        
        public static string VALUE_CRONUS_ENCODING_HG_VENTILATION_AIR {
            get {
                return ResourceManager.GetString("VALUE_CRONUS_ENCODING_HG_VENTILATION_AIR", resourceCulture);
            }
        }
        
        public static string VALUE_CRONUS_ENCODING_HG_WAIT_STATE {
            get {
                return ResourceManager.GetString("VALUE_CRONUS_ENCODING_HG_WAIT_STATE", resourceCulture);
            }
        }
        
        public static string VALUE_CRONUS_ENCODING_HG_WAIT_STATE_AIR {
            get {
                return ResourceManager.GetString("VALUE_CRONUS_ENCODING_HG_WAIT_STATE_AIR", resourceCulture);
            }
        }
        
        public static string VALUE_CRONUS_ENCODING_RESERVED {
            get {
                return ResourceManager.GetString("VALUE_CRONUS_ENCODING_RESERVED", resourceCulture);
            }
        }
        
        public static string VALUE_CRONUS_FZG_STATE {
            get {
                return ResourceManager.GetString("VALUE_CRONUS_FZG_STATE", resourceCulture);
            }
        }
        
        public static string VALUE_CRONUS_HG_STATE {
            get {
                return ResourceManager.GetString("VALUE_CRONUS_HG_STATE", resourceCulture);
            }
        }
        
        public static string VALUE_CRONUS_HG_STATE_AIR {
            get {
                return ResourceManager.GetString("VALUE_CRONUS_HG_STATE_AIR", resourceCulture);
            }
        }
        
        public static string VALUE_CRONUS_HG_STATE_WAT {
            get {
                return ResourceManager.GetString("VALUE_CRONUS_HG_STATE_WAT", resourceCulture);
            }
        }
        
        public static string VALUE_CRONUS_VAL_IO2 {
            get {
                return ResourceManager.GetString("VALUE_CRONUS_VAL_IO2", resourceCulture);
            }
        }
        
        public static string VALUE_CRONUS_VAL_IO3 {
            get {
                return ResourceManager.GetString("VALUE_CRONUS_VAL_IO3", resourceCulture);
            }
        }
        
        public static string VALUE_CRONUS_VAL_IO4 {
            get {
                return ResourceManager.GetString("VALUE_CRONUS_VAL_IO4", resourceCulture);
            }
        }
        
        public static string VALUE_CRONUS_VAL_KL15 {
            get {
                return ResourceManager.GetString("VALUE_CRONUS_VAL_KL15", resourceCulture);
            }
        }
        
        public static string VALUE_CRONUS_VAL_KL30 {
            get {
                return ResourceManager.GetString("VALUE_CRONUS_VAL_KL30", resourceCulture);
            }
        }
        
        public static string VALUE_CRONUS_VAL_TIME_STAMP {
            get {
                return ResourceManager.GetString("VALUE_CRONUS_VAL_TIME_STAMP", resourceCulture);
            }
        }
        
        public static string VALUE_durchBenutzerAbgebrochen {
            get {
                return ResourceManager.GetString("VALUE_durchBenutzerAbgebrochen", resourceCulture);
            }
        }
        
        public static string VALUE_EchoFehler {
            get {
                return ResourceManager.GetString("VALUE_EchoFehler", resourceCulture);
            }
        }
        
        public static string VALUE_EchoFehler3 {
            get {
                return ResourceManager.GetString("VALUE_EchoFehler3", resourceCulture);
            }
        }
        
        public static string VALUE_ein {
            get {
                return ResourceManager.GetString("VALUE_ein", resourceCulture);
            }
        }
        
        public static string VALUE_Einheit_Amper {
            get {
                return ResourceManager.GetString("VALUE_Einheit_Amper", resourceCulture);
            }
        }
        
        public static string VALUE_Einheit_Digital {
            get {
                return ResourceManager.GetString("VALUE_Einheit_Digital", resourceCulture);
            }
        }
        
        public static string VALUE_Einheit_Drehzahl {
            get {
                return ResourceManager.GetString("VALUE_Einheit_Drehzahl", resourceCulture);
            }
        }
        
        public static string VALUE_Einheit_Hertz {
            get {
                return ResourceManager.GetString("VALUE_Einheit_Hertz", resourceCulture);
            }
        }
        
        public static string VALUE_Einheit_Leistung {
            get {
                return ResourceManager.GetString("VALUE_Einheit_Leistung", resourceCulture);
            }
        }
        
        public static string VALUE_Einheit_mOhm {
            get {
                return ResourceManager.GetString("VALUE_Einheit_mOhm", resourceCulture);
            }
        }
        
        public static string VALUE_Einheit_Ohm {
            get {
                return ResourceManager.GetString("VALUE_Einheit_Ohm", resourceCulture);
            }
        }
        
        public static string VALUE_Einheit_Prozent {
            get {
                return ResourceManager.GetString("VALUE_Einheit_Prozent", resourceCulture);
            }
        }
        
        public static string VALUE_Einheit_Spannung {
            get {
                return ResourceManager.GetString("VALUE_Einheit_Spannung", resourceCulture);
            }
        }
        
        public static string VALUE_Einheit_Temperatur {
            get {
                return ResourceManager.GetString("VALUE_Einheit_Temperatur", resourceCulture);
            }
        }
        
        public static string VALUE_Einheit_Volumen {
            get {
                return ResourceManager.GetString("VALUE_Einheit_Volumen", resourceCulture);
            }
        }
        
        public static string VALUE_Empfangsfehler {
            get {
                return ResourceManager.GetString("VALUE_Empfangsfehler", resourceCulture);
            }
        }
        
        public static string VALUE_EmpfangsfehlerChecksum {
            get {
                return ResourceManager.GetString("VALUE_EmpfangsfehlerChecksum", resourceCulture);
            }
        }
        
        public static string VALUE_EmpfangsfehlerDllnotOK {
            get {
                return ResourceManager.GetString("VALUE_EmpfangsfehlerDllnotOK", resourceCulture);
            }
        }
        
        public static string VALUE_EmpfangsfehlerNoEcho {
            get {
                return ResourceManager.GetString("VALUE_EmpfangsfehlerNoEcho", resourceCulture);
            }
        }
        
        public static string VALUE_EmpfangsfehlerTimeout {
            get {
                return ResourceManager.GetString("VALUE_EmpfangsfehlerTimeout", resourceCulture);
            }
        }
        
        public static string VALUE_EmpfangsfehlerWrongEcho {
            get {
                return ResourceManager.GetString("VALUE_EmpfangsfehlerWrongEcho", resourceCulture);
            }
        }
        
        public static string VALUE_erfolgreich_durchgefuehrt {
            get {
                return ResourceManager.GetString("VALUE_erfolgreich_durchgefuehrt", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_00 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_00", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_01 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_01", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_02 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_02", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_03 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_03", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_04 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_04", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_05 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_05", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_06 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_06", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_07 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_07", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_08 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_08", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_09 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_09", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_0A {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_0A", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_0B {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_0B", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_0C {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_0C", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_0D {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_0D", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_0E {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_0E", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_0F {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_0F", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_10 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_10", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_11 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_11", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_12 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_12", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_13 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_13", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_14 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_14", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_15 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_15", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_16 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_16", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_17 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_17", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_18 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_18", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_19 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_19", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_1A {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_1A", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_1B {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_1B", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_1C {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_1C", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_1D {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_1D", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_1E {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_1E", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_1F {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_1F", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_20 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_20", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_21 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_21", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_22 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_22", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_23 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_23", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_24 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_24", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_25 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_25", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_26 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_26", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_27 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_27", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_28 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_28", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_29 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_29", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_2A {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_2A", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_2B {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_2B", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_2C {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_2C", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_2D {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_2D", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_2E {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_2E", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_2F {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_2F", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_30 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_30", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_31 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_31", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_32 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_32", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_33 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_33", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_34 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_34", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_35 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_35", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_36 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_36", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_37 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_37", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_38 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_38", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_39 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_39", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_3A {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_3A", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_3B {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_3B", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_3C {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_3C", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_3D {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_3D", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_3E {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_3E", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_3F {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_3F", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_40 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_40", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_41 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_41", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_42 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_42", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_43 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_43", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_44 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_44", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_45 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_45", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_46 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_46", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_47 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_47", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_48 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_48", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_49 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_49", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_4A {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_4A", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_4B {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_4B", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_4C {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_4C", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_4D {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_4D", resourceCulture);
            }
        }
        
        public static string VALUE_Fehlercode_4E {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_4E", resourceCulture);
            }
        }
    }
}
