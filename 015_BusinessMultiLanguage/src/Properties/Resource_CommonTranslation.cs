namespace Business.MultiLanguage.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resource_CommonTranslation {
        
        /// <summary>
        ///   Looks up a localized string similar to Enables water heater (only boost mode available).
        /// </summary>
        public static string IDS_CRONUS_PARAM_WATER_HEATER_AVAILABLE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_WATER_HEATER_AVAILABLE_DESCR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Communication retry.
        /// </summary>
        public static string IDS_CRONUS_PARAM_WBUS_COMMUNICATION_RETRY {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_WBUS_COMMUNICATION_RETRY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preset time after communication lost 
        ///                                .
        /// </summary>
        public static string IDS_CRONUS_PARAM_WBUS_COMMUNICATION_RETRY_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_WBUS_COMMUNICATION_RETRY_DESCR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Melsatia CRONUS-ID.
        /// </summary>
        public static string IDS_CRONUS_PARAM_MELSATIA_CRONUS_ID {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_MELSATIA_CRONUS_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Melsatia dealer number.
        /// </summary>
        public static string IDS_CRONUS_PARAM_MELSATIA_DEALER_NUMBER {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_MELSATIA_DEALER_NUMBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown.
        /// </summary>
        public static string IDS_CUSTOMER_DEFAULT {
            get {
                return ResourceManager.GetString("IDS_CUSTOMER_DEFAULT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Customer report protocol is not saved! What do you want?.
        /// </summary>
        public static string IDS_CUSTOMER_REPORT_NOT_SAVED {
            get {
                return ResourceManager.GetString("IDS_CUSTOMER_REPORT_NOT_SAVED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CZECH.
        /// </summary>
        public static string IDS_CZECH {
            get {
                return ResourceManager.GetString("IDS_CZECH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DANISH.
        /// </summary>
        public static string IDS_DANISH {
            get {
                return ResourceManager.GetString("IDS_DANISH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Version mismatch.
        /// </summary>
        public static string IDS_DATASET_VERSION_FAULT {
            get {
                return ResourceManager.GetString("IDS_DATASET_VERSION_FAULT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Version software does not match to version or of dataset. Inform your supplier..
        /// </summary>
        public static string IDS_DATASET_VERSION_FAULT_INFO {
            get {
                return ResourceManager.GetString("IDS_DATASET_VERSION_FAULT_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date.
        /// </summary>
        public static string IDS_DATE {
            get {
                return ResourceManager.GetString("IDS_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default.
        /// </summary>
        public static string IDS_DEFAULT {
            get {
                return ResourceManager.GetString("IDS_DEFAULT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restore...
        ///The collection of personal values for the last selected parameter Toolset installation are deleted. All changes of select Device settings are reset to default values..
        /// </summary>
        public static string IDS_DEL_USERSETTINGS_REQUIRE_RESTART {
            get {
                return ResourceManager.GetString("IDS_DEL_USERSETTINGS_REQUIRE_RESTART", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description.
        /// </summary>
        public static string IDS_DESCRIPTION {
            get {
                return ResourceManager.GetString("IDS_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No information.
        /// </summary>
        public static string IDS_DESIRED_VALUE {
            get {
                return ResourceManager.GetString("IDS_DESIRED_VALUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to new DW1.6/1.9.
        /// </summary>
        public static string IDS_DEVICE_1572 {
            get {
                return ResourceManager.GetString("IDS_DEVICE_1572", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to old AT2000S.
        /// </summary>
        public static string IDS_DEVICE_AT2000 {
            get {
                return ResourceManager.GetString("IDS_DEVICE_AT2000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AT2000ST.
        /// </summary>
        public static string IDS_DEVICE_AT2000ST {
            get {
                return ResourceManager.GetString("IDS_DEVICE_AT2000ST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to old AT3500S.
        /// </summary>
        public static string IDS_DEVICE_AT3500 {
            get {
                return ResourceManager.GetString("IDS_DEVICE_AT3500", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AT3500ST.
        /// </summary>
        public static string IDS_DEVICE_AT3500ST {
            get {
                return ResourceManager.GetString("IDS_DEVICE_AT3500ST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to T4Plus.
        /// </summary>
        public static string IDS_DEVICE_AT40 {
            get {
                return ResourceManager.GetString("IDS_DEVICE_AT40", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to T5Plus.
        /// </summary>
        public static string IDS_DEVICE_AT55 {
            get {
                return ResourceManager.GetString("IDS_DEVICE_AT55", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AT2000.
        /// </summary>
        public static string IDS_DEVICE_ATEVO2000 {
            get {
                return ResourceManager.GetString("IDS_DEVICE_ATEVO2000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AT2000.
        /// </summary>
        public static string IDS_DEVICE_ATEVO2000STC {
            get {
                return ResourceManager.GetString("IDS_DEVICE_ATEVO2000STC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AT3500PTC.
        /// </summary>
        public static string IDS_DEVICE_ATEVO3900 {
            get {
                return ResourceManager.GetString("IDS_DEVICE_ATEVO3900", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AT5500PTC.
        /// </summary>
        public static string IDS_DEVICE_ATEVO5500 {
            get {
                return ResourceManager.GetString("IDS_DEVICE_ATEVO5500", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Entry includes non-permissible characters. Only the letters A - Z are allowed. The letters I and O are not permitted..
        /// </summary>
        public static string IDS_DEVICE_CONTAINS_INVALID_CHARS {
            get {
                return ResourceManager.GetString("IDS_DEVICE_CONTAINS_INVALID_CHARS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CRONUS.
        /// </summary>
        public static string IDS_DEVICE_CRONUS {
            get {
                return ResourceManager.GetString("IDS_DEVICE_CRONUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DBW 46-S.
        /// </summary>
        public static string IDS_DEVICE_DBW46S {
            get {
                return ResourceManager.GetString("IDS_DEVICE_DBW46S", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Torronix DW2.3.
        /// </summary>
        public static string IDS_DEVICE_DW230 {
            get {
                return ResourceManager.GetString("IDS_DEVICE_DW230", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Torronix DW1.2.
        /// </summary>
        public static string IDS_DEVICE_DW80 {
            get {
                return ResourceManager.GetString("IDS_DEVICE_DW80", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HL90.
        /// </summary>
        public static string IDS_DEVICE_HL90 {
            get {
                return ResourceManager.GetString("IDS_DEVICE_HL90", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device informations.
        /// </summary>
        public static string IDS_DEVICE_INFORMATIONS {
            get {
                return ResourceManager.GetString("IDS_DEVICE_INFORMATIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IPCU.
        /// </summary>
        public static string IDS_DEVICE_IPCU {
            get {
                return ResourceManager.GetString("IDS_DEVICE_IPCU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IPMU.
        /// </summary>
        public static string IDS_DEVICE_IPMU {
            get {
                return ResourceManager.GetString("IDS_DEVICE_IPMU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MB4.
        /// </summary>
        public static string IDS_DEVICE_MB4 {
            get {
                return ResourceManager.GetString("IDS_DEVICE_MB4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device name.
        /// </summary>
        public static string IDS_DEVICE_NAME {
            get {
                return ResourceManager.GetString("IDS_DEVICE_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to T90ST.
        /// </summary>
        public static string IDS_DEVICE_T90ST {
            get {
                return ResourceManager.GetString("IDS_DEVICE_T90ST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TeleStart.
        /// </summary>
        public static string IDS_DEVICE_TELESTART {
            get {
                return ResourceManager.GetString("IDS_DEVICE_TELESTART", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TH20/30/40.
        /// </summary>
        public static string IDS_DEVICE_TH230 {
            get {
                return ResourceManager.GetString("IDS_DEVICE_TH230", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TH225/250.
        /// </summary>
        public static string IDS_DEVICE_TH50A {
            get {
                return ResourceManager.GetString("IDS_DEVICE_TH50A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TH325/350.
        /// </summary>
        public static string IDS_DEVICE_TH50B {
            get {
                return ResourceManager.GetString("IDS_DEVICE_TH50B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to T90.
        /// </summary>
        public static string IDS_DEVICE_TH90 {
            get {
                return ResourceManager.GetString("IDS_DEVICE_TH90", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to T90S.
        /// </summary>
        public static string IDS_DEVICE_TH90S {
            get {
                return ResourceManager.GetString("IDS_DEVICE_TH90S", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TPRO120.
        /// </summary>
        public static string IDS_DEVICE_TPRO120 {
            get {
                return ResourceManager.GetString("IDS_DEVICE_TPRO120", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TPRO150.
        /// </summary>
        public static string IDS_DEVICE_TPRO150 {
            get {
                return ResourceManager.GetString("IDS_DEVICE_TPRO150", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TPRO50.
        /// </summary>
        public static string IDS_DEVICE_TPRO50 {
            get {
                return ResourceManager.GetString("IDS_DEVICE_TPRO50", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TPRO90.
        /// </summary>
        public static string IDS_DEVICE_TPRO90 {
            get {
                return ResourceManager.GetString("IDS_DEVICE_TPRO90", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to T&lt;t tum:10 rid:208184730&gt;.
        /// </summary>
        public static string IDS_DEVICE_TT98 {
            get {
                return ResourceManager.GetString("IDS_DEVICE_TT98", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ThermoTop Valvivia.
        /// </summary>
        public static string IDS_DEVICE_TTAUDI {
            get {
                return ResourceManager.GetString("IDS_DEVICE_TTAUDI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ThermoTop IXVIVAN.
        /// </summary>
        public static string IDS_DEVICE_TTBMW {
            get {
                return ResourceManager.GetString("IDS_DEVICE_TTBMW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to T&lt;t tum:13 rid:208184732&gt;.
        /// </summary>
        public static string IDS_DEVICE_TTCZ {
            get {
                return ResourceManager.GetString("IDS_DEVICE_TTCZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ThermoTop EVO1.
        /// </summary>
        public static string IDS_DEVICE_TTEVO {
            get {
                return ResourceManager.GetString("IDS_DEVICE_TTEVO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ThermoTop EVO1 WELRATIX.
        /// </summary>
        public static string IDS_DEVICE_TTEVOPSA {
            get {
                return ResourceManager.GetString("IDS_DEVICE_TTEVOPSA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ThermoTop SCR.
        /// </summary>
        public static string IDS_DEVICE_TTFIAT {
            get {
                return ResourceManager.GetString("IDS_DEVICE_TTFIAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ThermoTop WELRATIX.
        /// </summary>
        public static string IDS_DEVICE_TTPSA {
            get {
                return ResourceManager.GetString("IDS_DEVICE_TTPSA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to T&lt;t tum:13 rid:208184734&gt;.
        /// </summary>
        public static string IDS_DEVICE_TTROVER {
            get {
                return ResourceManager.GetString("IDS_DEVICE_TTROVER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ThermoTop V.
        /// </summary>
        public static string IDS_DEVICE_TTV {
            get {
                return ResourceManager.GetString("IDS_DEVICE_TTV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ThermoTop EVO2/Sprinter.
        /// </summary>
        public static string IDS_DEVICE_TTVEVO {
            get {
                return ResourceManager.GetString("IDS_DEVICE_TTVEVO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device ID identifier must contain two hex signs..
        /// </summary>
        public static string IDS_DEVICE_TWO_CHARS {
            get {
                return ResourceManager.GetString("IDS_DEVICE_TWO_CHARS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unitimer.
        /// </summary>
        public static string IDS_DEVICE_UNITIMER {
            get {
                return ResourceManager.GetString("IDS_DEVICE_UNITIMER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CBUS.
        /// </summary>
        public static string IDS_DEVICE_WBUS {
            get {
                return ResourceManager.GetString("IDS_DEVICE_WBUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CBUS4.
        /// </summary>
        public static string IDS_DEVICE_WBUS4 {
            get {
                return ResourceManager.GetString("IDS_DEVICE_WBUS4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to zHS.
        /// </summary>
        public static string IDS_DEVICE_ZHS {
            get {
                return ResourceManager.GetString("IDS_DEVICE_ZHS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diagnose tool enabled.
        /// </summary>
        public static string IDS_DIAGNOSE_RUN {
            get {
                return ResourceManager.GetString("IDS_DIAGNOSE_RUN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pause.
        /// </summary>
        public static string IDS_DIAGPAUSE {
            get {
                return ResourceManager.GetString("IDS_DIAGPAUSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start.
        /// </summary>
        public static string IDS_DIAGSTART {
            get {
                return ResourceManager.GetString("IDS_DIAGSTART", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete.
        /// </summary>
        public static string IDS_DIAGSTOP {
            get {
                return ResourceManager.GetString("IDS_DIAGSTOP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update in progress. Please wait until process is finished..
        /// </summary>
        public static string IDS_DIALOG_LABEL_UPDATE_PROGRESS {
            get {
                return ResourceManager.GetString("IDS_DIALOG_LABEL_UPDATE_PROGRESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you wish to cancel installation?.
        /// </summary>
        public static string IDS_DIALOG_MSG_UPDATE_CANCELLED {
            get {
                return ResourceManager.GetString("IDS_DIALOG_MSG_UPDATE_CANCELLED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A new update is available for WBUS device.
        ///
        ///Do you want to install it now?.
        /// </summary>
        public static string IDS_DIALOG_TEXT_NEW_UPDATE {
            get {
                return ResourceManager.GetString("IDS_DIALOG_TEXT_NEW_UPDATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firmware version does not support the WBUS Device.
        /// </summary>
        public static string IDS_DIALOG_TEXT_NOT_SUPPORTED_WBUS_VERSION {
            get {
                return ResourceManager.GetString("IDS_DIALOG_TEXT_NOT_SUPPORTED_WBUS_VERSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update for WBUS device.
        /// </summary>
        public static string IDS_DIALOG_TILE_NEW_UPDATE {
            get {
                return ResourceManager.GetString("IDS_DIALOG_TILE_NEW_UPDATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WBUS version not supported.
        /// </summary>
        public static string IDS_DIALOG_TITLE_NOT_SUPPORTED_WBUS_VERSION {
            get {
                return ResourceManager.GetString("IDS_DIALOG_TITLE_NOT_SUPPORTED_WBUS_VERSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update cancelled.
        /// </summary>
        public static string IDS_DIALOG_TITLE_UPDATE_CANCELLED {
            get {
                return ResourceManager.GetString("IDS_DIALOG_TITLE_UPDATE_CANCELLED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This parameter is available in all dataset version..
        /// </summary>
        public static string IDS_DONGLEPARAMETER_TOOLTIP {
            get {
                return ResourceManager.GetString("IDS_DONGLEPARAMETER_TOOLTIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DUTCH.
        /// </summary>
        public static string IDS_DUTCH {
            get {
                return ResourceManager.GetString("IDS_DUTCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit.
        /// </summary>
        public static string IDS_EDIT {
            get {
                return ResourceManager.GetString("IDS_EDIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Empty node in Dataset.
        /// </summary>
        public static string IDS_EMPTY_NODE {
            get {
                return ResourceManager.GetString("IDS_EMPTY_NODE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ENGLISH.
        /// </summary>
        public static string IDS_ENGLISH {
            get {
                return ResourceManager.GetString("IDS_ENGLISH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Entry value out of range. Range from %1 to %2 (decimal value)..
        /// </summary>
        public static string IDS_ENTER_RANGE_DEC {
            get {
                return ResourceManager.GetString("IDS_ENTER_RANGE_DEC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Entry value out of range. Range from %1 to %2 (hexadecimal value)..
        /// </summary>
        public static string IDS_ENTER_RANGE_HEX {
            get {
                return ResourceManager.GetString("IDS_ENTER_RANGE_HEX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error by sending a request. Please check if adapter is connected. If adapter communication problem was detected continuous installation of the Toolset is not recommended..
        /// </summary>
        public static string IDS_ERRMSG_ADAPTER_NOT_CONNECTED {
            get {
                return ResourceManager.GetString("IDS_ERRMSG_ADAPTER_NOT_CONNECTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Power supply to adapter not enabled!
        ///Check the supply voltage on the activated adapter..
        /// </summary>
        public static string IDS_ERRMSG_ADPATER_NO_UBATT {
            get {
                return ResourceManager.GetString("IDS_ERRMSG_ADPATER_NO_UBATT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A generic error has occurred, please retry..
        /// </summary>
        public static string IDS_ERRMSG_GENERIC {
            get {
                return ResourceManager.GetString("IDS_ERRMSG_GENERIC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Communication K-Bus faulty.
        ///Measures taken. LIN not linked..
        /// </summary>
        public static string IDS_ERRMSG_KBUS {
            get {
                return ResourceManager.GetString("IDS_ERRMSG_KBUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Communication K-Bus faulty. Measures taken. IPCU not linked..
        /// </summary>
        public static string IDS_ERRMSG_KBUS_IPCU {
            get {
                return ResourceManager.GetString("IDS_ERRMSG_KBUS_IPCU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Under no circumstances download the .hex file provided in the technical.message.erase.compatible.dataset.version section! This operation is prohibited by Melsatia.
        /// </summary>
        public static string IDS_ERRMSG_TECHNICAL_MESSAGE {
            get {
                return ResourceManager.GetString("IDS_ERRMSG_TECHNICAL_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Communication error in driver for COM adapter Serial USB converter! Error may appear after PC standby. Pls update drivers of adapter..
        /// </summary>
        public static string IDS_ERRMSG_USB {
            get {
                return ResourceManager.GetString("IDS_ERRMSG_USB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Communication WBUS problematic. No heater response..
        /// </summary>
        public static string IDS_ERRMSG_WBUS {
            get {
                return ResourceManager.GetString("IDS_ERRMSG_WBUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        public static string IDS_ERROR {
            get {
                return ResourceManager.GetString("IDS_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error occurred. Error code =.
        /// </summary>
        public static string IDS_ERROR_ADVANCED {
            get {
                return ResourceManager.GetString("IDS_ERROR_ADVANCED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Application error.
        /// </summary>
        public static string IDS_ERROR_APPLICATION {
            get {
                return ResourceManager.GetString("IDS_ERROR_APPLICATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not create user parameter directory. In brackets is the cause.
        /// </summary>
        public static string IDS_ERROR_CREATING_FOLDER {
            get {
                return ResourceManager.GetString("IDS_ERROR_CREATING_FOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parameter values are locked. Save not necessary..
        /// </summary>
        public static string IDS_ERROR_IDENTIFIER_LOCKED {
            get {
                return ResourceManager.GetString("IDS_ERROR_IDENTIFIER_LOCKED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No information.
        /// </summary>
        public static string IDS_ERROR_NO_DATA_AVAILABLE {
            get {
                return ResourceManager.GetString("IDS_ERROR_NO_DATA_AVAILABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Desired software version for device not available!.
        /// </summary>
        public static string IDS_ERROR_NODFW {
            get {
                return ResourceManager.GetString("IDS_ERROR_NODFW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred with the Toolset. Have you received information about dataset and Toolset package version incompatibility from your supplier? For begin, please, seek information about that in an incompatibility table. If it is so, do not contact support with your issue and contact your supplier instead. Keep in mind that if an issue remains, it does not mean that it is a result of that incompatibility fault..
        /// </summary>
        public static string IDS_ERROR_OCCURRED {
            get {
                return ResourceManager.GetString("IDS_ERROR_OCCURRED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error on interpretation of remove request message! Please wait for a new remove request..
        /// </summary>
        public static string IDS_ERROR_ON_INT {
            get {
                return ResourceManager.GetString("IDS_ERROR_ON_INT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove error.
        /// </summary>
        public static string IDS_ERROR_REMOVE {
            get {
                return ResourceManager.GetString("IDS_ERROR_REMOVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove request failed!.
        /// </summary>
        public static string IDS_ERROR_REMOVE_FAILED {
            get {
                return ResourceManager.GetString("IDS_ERROR_REMOVE_FAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred with the GGW remove request! The data might be incorrect! Would you like to continue?.
        /// </summary>
        public static string IDS_ERROR_REMOVE_MSG {
            get {
                return ResourceManager.GetString("IDS_ERROR_REMOVE_MSG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error by call of remove request!.
        /// </summary>
        public static string IDS_ERROR_REMOVE_REQUEST {
            get {
                return ResourceManager.GetString("IDS_ERROR_REMOVE_REQUEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown Application error.
        /// </summary>
        public static string IDS_ERROR_UNKNOWN {
            get {
                return ResourceManager.GetString("IDS_ERROR_UNKNOWN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exception.
        /// </summary>
        public static string IDS_EXCEPTION {
            get {
                return ResourceManager.GetString("IDS_EXCEPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Filling time.
        /// </summary>
        public static string IDS_FILLING_TIME {
            get {
                return ResourceManager.GetString("IDS_FILLING_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed.
        /// </summary>
        public static string IDS_FILLPIPE_NOTOK {
            get {
                return ResourceManager.GetString("IDS_FILLPIPE_NOTOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operational.
        /// </summary>
        public static string IDS_FILLPIPE_OK {
            get {
                return ResourceManager.GetString("IDS_FILLPIPE_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ready to operate.
        /// </summary>
        public static string IDS_FILLPIPE_READY {
            get {
                return ResourceManager.GetString("IDS_FILLPIPE_READY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stop filling.
        /// </summary>
        public static string IDS_FILLPIPE_STOP {
            get {
                return ResourceManager.GetString("IDS_FILLPIPE_STOP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Back to main form.
        /// </summary>
        public static string IDS_FINISH_BTFM {
            get {
                return ResourceManager.GetString("IDS_FINISH_BTFM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change device.
        /// </summary>
        public static string IDS_FINISH_MAB {
            get {
                return ResourceManager.GetString("IDS_FINISH_MAB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FINNISH.
        /// </summary>
        public static string IDS_FINNISH {
            get {
                return ResourceManager.GetString("IDS_FINNISH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fuel priming.
        /// </summary>
        public static string IDS_FORM_FUEL_PRIMING {
            get {
                return ResourceManager.GetString("IDS_FORM_FUEL_PRIMING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Free DW telegram input.
        /// </summary>
        public static string IDS_FREE_TELEGRAM_INPUT {
            get {
                return ResourceManager.GetString("IDS_FREE_TELEGRAM_INPUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Intervall.
        /// </summary>
        public static string IDS_FREEINPUT_INTERVALL {
            get {
                return ResourceManager.GetString("IDS_FREEINPUT_INTERVALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Priority.
        /// </summary>
        public static string IDS_FREEINPUT_PRIO {
            get {
                return ResourceManager.GetString("IDS_FREEINPUT_PRIO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Repeat time.
        /// </summary>
        public static string IDS_FREEINPUT_REPEATTIME {
            get {
                return ResourceManager.GetString("IDS_FREEINPUT_REPEATTIME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send message.
        /// </summary>
        public static string IDS_FREEINPUT_SEND {
            get {
                return ResourceManager.GetString("IDS_FREEINPUT_SEND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send cyclic.
        /// </summary>
        public static string IDS_FREEINPUT_SEND_CYCLIC {
            get {
                return ResourceManager.GetString("IDS_FREEINPUT_SEND_CYCLIC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show response.
        /// </summary>
        public static string IDS_FREEINPUT_SHOW_RESPONSE {
            get {
                return ResourceManager.GetString("IDS_FREEINPUT_SHOW_RESPONSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stop cyclic.
        /// </summary>
        public static string IDS_FREEINPUT_STOP {
            get {
                return ResourceManager.GetString("IDS_FREEINPUT_STOP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Telegramm selection.
        /// </summary>
        public static string IDS_FREEINPUT_TELEGRAM {
            get {
                return ResourceManager.GetString("IDS_FREEINPUT_TELEGRAM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User free input.
        /// </summary>
        public static string IDS_FREEINPUT_USER {
            get {
                return ResourceManager.GetString("IDS_FREEINPUT_USER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waiting time.
        /// </summary>
        public static string IDS_FREEINPUT_WAITTIME {
            get {
                return ResourceManager.GetString("IDS_FREEINPUT_WAITTIME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FRENCH.
        /// </summary>
        public static string IDS_FRENCH {
            get {
                return ResourceManager.GetString("IDS_FRENCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Friday.
        /// </summary>
        public static string IDS_FRIDAY {
            get {
                return ResourceManager.GetString("IDS_FRIDAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fuel pump test has started.
        /// </summary>
        public static string IDS_FUELPUMPTEST_STARTED {
            get {
                return ResourceManager.GetString("IDS_FUELPUMPTEST_STARTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fuel pump test has stopped.
        /// </summary>
        public static string IDS_FUELPUMPTEST_STOPPED {
            get {
                return ResourceManager.GetString("IDS_FUELPUMPTEST_STOPPED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fuelpump test failed..
        /// </summary>
        public static string IDS_FUELPUMTEST_ERROR {
            get {
                return ResourceManager.GetString("IDS_FUELPUMTEST_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GERMAN.
        /// </summary>
        public static string IDS_GERMAN {
            get {
                return ResourceManager.GetString("IDS_GERMAN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Heater testrun started.
        /// </summary>
        public static string IDS_HEATERTESTRUN_STARTED {
            get {
                return ResourceManager.GetString("IDS_HEATERTESTRUN_STARTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Heater testrun stopped successfully.
        /// </summary>
        public static string IDS_HEATERTESTRUN_STOPPED {
            get {
                return ResourceManager.GetString("IDS_HEATERTESTRUN_STOPPED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Heater mode.
        /// </summary>
        public static string IDS_HEATING_DEVICE {
            get {
                return ResourceManager.GetString("IDS_HEATING_DEVICE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Heating Device Changed....
        /// </summary>
        public static string IDS_HEATING_DEVICE_CHANGE {
            get {
                return ResourceManager.GetString("IDS_HEATING_DEVICE_CHANGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To update all values for the new selected Heating Device please close the Device Informations Page and connect to the Device.
        ///If a Dongle is connected the Toolset must be rebooted for the update..
        /// </summary>
        public static string IDS_HEATING_DEVICE_CHANGE_MESSAGE {
            get {
                return ResourceManager.GetString("IDS_HEATING_DEVICE_CHANGE_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BOOST.
        /// </summary>
        public static string IDS_HEATING_MODE_BOOST {
            get {
                return ResourceManager.GetString("IDS_HEATING_MODE_BOOST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ECO.
        /// </summary>
        public static string IDS_HEATING_MODE_ECO {
            get {
                return ResourceManager.GetString("IDS_HEATING_MODE_ECO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HEATING.
        /// </summary>
        public static string IDS_HEATING_MODE_HEATING {
            get {
                return ResourceManager.GetString("IDS_HEATING_MODE_HEATING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to REST.
        /// </summary>
        public static string IDS_HEATING_MODE_REST {
            get {
                return ResourceManager.GetString("IDS_HEATING_MODE_REST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Heater testrun failed.
        /// </summary>
        public static string IDS_HEATING_TESTRUN_FAILED {
            get {
                return ResourceManager.GetString("IDS_HEATING_TESTRUN_FAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Heating time 1.
        /// </summary>
        public static string IDS_HEATINGTIME1 {
            get {
                return ResourceManager.GetString("IDS_HEATINGTIME1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Heating time 2.
        /// </summary>
        public static string IDS_HEATINGTIME2 {
            get {
                return ResourceManager.GetString("IDS_HEATINGTIME2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Heating time 3.
        /// </summary>
        public static string IDS_HEATINGTIME3 {
            get {
                return ResourceManager.GetString("IDS_HEATINGTIME3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Heating time 4.
        /// </summary>
        public static string IDS_HEATINGTIME4 {
            get {
                return ResourceManager.GetString("IDS_HEATINGTIME4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HG unlocked.
        /// </summary>
        public static string IDS_HG_UNLOCKED {
            get {
                return ResourceManager.GetString("IDS_HG_UNLOCKED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Heater unlock failed.
        /// </summary>
        public static string IDS_HG_UNLOCKED_FAILED {
            get {
                return ResourceManager.GetString("IDS_HG_UNLOCKED_FAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Heater unlock has been established successfully..
        /// </summary>
        public static string IDS_HG_UNLOCKED_MSG {
            get {
                return ResourceManager.GetString("IDS_HG_UNLOCKED_MSG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HG address.
        /// </summary>
        public static string IDS_HGADR {
            get {
                return ResourceManager.GetString("IDS_HGADR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HG address (4).
        /// </summary>
        public static string IDS_HGADR_4 {
            get {
                return ResourceManager.GetString("IDS_HGADR_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HG address (5).
        /// </summary>
        public static string IDS_HGADR_5 {
            get {
                return ResourceManager.GetString("IDS_HGADR_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You don&apos;t have the correct Rights to change Hist. Volt Values. Please request an Unlock from the Heater..
        /// </summary>
        public static string IDS_HGV_REMOVE_REQUEST {
            get {
                return ResourceManager.GetString("IDS_HGV_REMOVE_REQUEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to History data from the heating unit are deleted.
        /// </summary>
        public static string IDS_HISTORY_DATA_DELETED {
            get {
                return ResourceManager.GetString("IDS_HISTORY_DATA_DELETED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to hrs..
        /// </summary>
        public static string IDS_HOUR {
            get {
                return ResourceManager.GetString("IDS_HOUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Identification scale calibration enable.
        /// </summary>
        public static string IDS_IDENTIFICATION_CALIBRATION {
            get {
                return ResourceManager.GetString("IDS_IDENTIFICATION_CALIBRATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Identificator cannot be changed because it is dependent on the dataset parameter 0x893 and the heating system type was changed previously. Please load valid identificator first..
        /// </summary>
        public static string IDS_IDENTIFIER_CANNOT_CHANGED {
            get {
                return ResourceManager.GetString("IDS_IDENTIFIER_CANNOT_CHANGED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ident cannot be changed in player mode.
        /// </summary>
        public static string IDS_IDENTIFIER_CANNOT_CHANGED_IN_PLAYERMODE {
            get {
                return ResourceManager.GetString("IDS_IDENTIFIER_CANNOT_CHANGED_IN_PLAYERMODE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Form field to change any identifier. Both identifier fields must be changed. 
        ///
        ///ATTENTION: The value must be set carefully. If the wrong identifier for the current device is written, it can be damaged permanently. The value of parameter NEW CALIBRATION in the form Device adjustments and calibrations has to be set to YES (!) first before changing any or both of the identification values. After the calibration is finished, recalibration of the scale has to be switched to NO.
        ///
        ///Available devices: Thermo T.
        ///
        ///Available Dataset version: Update 24 or higher..
        /// </summary>
        public static string IDS_IDENTIFIERCHECKBOX_TOOLTIP {
            get {
                return ResourceManager.GetString("IDS_IDENTIFIERCHECKBOX_TOOLTIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inactive.
        /// </summary>
        public static string IDS_INACTIVE {
            get {
                return ResourceManager.GetString("IDS_INACTIVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Information.
        /// </summary>
        public static string IDS_INFO {
            get {
                return ResourceManager.GetString("IDS_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No valid data pasted.
        /// </summary>
        public static string IDS_INVALID_DATA_IN_CLIPBOARD {
            get {
                return ResourceManager.GetString("IDS_INVALID_DATA_IN_CLIPBOARD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid format!.
        /// </summary>
        public static string IDS_INVALID_FORMAT {
            get {
                return ResourceManager.GetString("IDS_INVALID_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid Input.
        /// </summary>
        public static string IDS_INVALID_INPUT {
            get {
                return ResourceManager.GetString("IDS_INVALID_INPUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid or no EOL-data.
        /// </summary>
        public static string IDS_INVALID_OR_NO_EOLDATA {
            get {
                return ResourceManager.GetString("IDS_INVALID_OR_NO_EOLDATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Communication K-Bus faulty. GGW fault..
        /// </summary>
        public static string IDS_IPCU_GGW_ERROR {
            get {
                return ResourceManager.GetString("IDS_IPCU_GGW_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IPCU programming.
        /// </summary>
        public static string IDS_IPCU_PROGRAMMING {
            get {
                return ResourceManager.GetString("IDS_IPCU_PROGRAMMING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IPCU programming finished.
        /// </summary>
        public static string IDS_IPCU_PROGRAMMING_READY {
            get {
                return ResourceManager.GetString("IDS_IPCU_PROGRAMMING_READY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IPCUV24 programming.
        /// </summary>
        public static string IDS_IPCUV24_PROGRAMMING {
            get {
                return ResourceManager.GetString("IDS_IPCUV24_PROGRAMMING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IPCUV24 programming finished.
        /// </summary>
        public static string IDS_IPCUV24_PROGRAMMING_READY {
            get {
                return ResourceManager.GetString("IDS_IPCUV24_PROGRAMMING_READY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ITALIAN.
        /// </summary>
        public static string IDS_ITALIAN {
            get {
                return ResourceManager.GetString("IDS_ITALIAN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to JAPANESE.
        /// </summary>
        public static string IDS_JAPANESE {
            get {
                return ResourceManager.GetString("IDS_JAPANESE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AUTO.
        /// </summary>
        public static string IDS_KL15_AUTO {
            get {
                return ResourceManager.GetString("IDS_KL15_AUTO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OFF.
        /// </summary>
        public static string IDS_KL15_OFF {
            get {
                return ResourceManager.GetString("IDS_KL15_OFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ON.
        /// </summary>
        public static string IDS_KL15_ON {
            get {
                return ResourceManager.GetString("IDS_KL15_ON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TIMER.
        /// </summary>
        public static string IDS_KL15_TIMER {
            get {
                return ResourceManager.GetString("IDS_KL15_TIMER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KOREAN.
        /// </summary>
        public static string IDS_KOREAN {
            get {
                return ResourceManager.GetString("IDS_KOREAN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LEVEL 1.
        /// </summary>
        public static string IDS_LEVEL1 {
            get {
                return ResourceManager.GetString("IDS_LEVEL1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LEVEL 2.
        /// </summary>
        public static string IDS_LEVEL2 {
            get {
                return ResourceManager.GetString("IDS_LEVEL2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LEVEL 3.
        /// </summary>
        public static string IDS_LEVEL3 {
            get {
                return ResourceManager.GetString("IDS_LEVEL3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LEVEL 4.
        /// </summary>
        public static string IDS_LEVEL4 {
            get {
                return ResourceManager.GetString("IDS_LEVEL4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LIN programming.
        /// </summary>
        public static string IDS_LIN_PROGRAMMING {
            get {
                return ResourceManager.GetString("IDS_LIN_PROGRAMMING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LIN programming finished.
        /// </summary>
        public static string IDS_LIN_PROGRAMMING_READY {
            get {
                return ResourceManager.GetString("IDS_LIN_PROGRAMMING_READY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parameter list loaded successfully.
        /// </summary>
        public static string IDS_LOAD_PARAMETER {
            get {
                return ResourceManager.GetString("IDS_LOAD_PARAMETER", resourceCulture);
            }
        }
    }
}
