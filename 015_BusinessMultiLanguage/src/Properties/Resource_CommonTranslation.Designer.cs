namespace Business.MultiLanguage.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public partial class Resource_CommonTranslation {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource_CommonTranslation() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Business.MultiLanguage.Properties.Resource_CommonTranslation", typeof(Resource_CommonTranslation).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static System.Drawing.Bitmap de {
            get {
                object obj = ResourceManager.GetObject("de", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap en {
            get {
                object obj = ResourceManager.GetObject("en", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string IDS_ACTIVE {
            get {
                return ResourceManager.GetString("IDS_ACTIVE", resourceCulture);
            }
        }
        
        public static string IDS_APPLICATION_RESTART {
            get {
                return ResourceManager.GetString("IDS_APPLICATION_RESTART", resourceCulture);
            }
        }
        
        public static string IDS_ASSUME {
            get {
                return ResourceManager.GetString("IDS_ASSUME", resourceCulture);
            }
        }
        
        public static string IDS_ATTENTION {
            get {
                return ResourceManager.GetString("IDS_ATTENTION", resourceCulture);
            }
        }
        
        public static string IDS_AUTO_SAVING_SESSION {
            get {
                return ResourceManager.GetString("IDS_AUTO_SAVING_SESSION", resourceCulture);
            }
        }
        
        public static string IDS_AUTOSAVE_ACTIVATED {
            get {
                return ResourceManager.GetString("IDS_AUTOSAVE_ACTIVATED", resourceCulture);
            }
        }
        
        public static string IDS_AUTOSAVE_NOT_ACTIVATED {
            get {
                return ResourceManager.GetString("IDS_AUTOSAVE_NOT_ACTIVATED", resourceCulture);
            }
        }
        
        public static string IDS_BANK_CHANGE {
            get {
                return ResourceManager.GetString("IDS_BANK_CHANGE", resourceCulture);
            }
        }
        
        public static string IDS_BETA_CONCLUSION {
            get {
                return ResourceManager.GetString("IDS_BETA_CONCLUSION", resourceCulture);
            }
        }
        
        public static string IDS_BETA_VERSION {
            get {
                return ResourceManager.GetString("IDS_BETA_VERSION", resourceCulture);
            }
        }
        
        public static string IDS_BLOCKMODE_FAILED {
            get {
                return ResourceManager.GetString("IDS_BLOCKMODE_FAILED", resourceCulture);
            }
        }
        
        public static string IDS_BLOCKMODE_START {
            get {
                return ResourceManager.GetString("IDS_BLOCKMODE_START", resourceCulture);
            }
        }
        
        public static string IDS_BTFM {
            get {
                return ResourceManager.GetString("IDS_BTFM", resourceCulture);
            }
        }
        
        public static string IDS_CALIBRATION_OFFSET_FAILED {
            get {
                return ResourceManager.GetString("IDS_CALIBRATION_OFFSET_FAILED", resourceCulture);
            }
        }
        
        public static string IDS_CALIBRATIONS {
            get {
                return ResourceManager.GetString("IDS_CALIBRATIONS", resourceCulture);
            }
        }
        
        public static string IDS_CANCEL {
            get {
                return ResourceManager.GetString("IDS_CANCEL", resourceCulture);
            }
        }
        
        public static string IDS_CHINESE {
            get {
                return ResourceManager.GetString("IDS_CHINESE", resourceCulture);
            }
        }
        
        public static string IDS_CHOOSE {
            get {
                return ResourceManager.GetString("IDS_CHOOSE", resourceCulture);
            }
        }
        
        public static string IDS_CLEAR {
            get {
                return ResourceManager.GetString("IDS_CLEAR", resourceCulture);
            }
        }
        
        public static string IDS_CLOSE {
            get {
                return ResourceManager.GetString("IDS_CLOSE", resourceCulture);
            }
        }
        
        public static string IDS_CLOSE_WITHOUT_STOP {
            get {
                return ResourceManager.GetString("IDS_CLOSE_WITHOUT_STOP", resourceCulture);
            }
        }
        
        public static string IDS_CO2_CANCEL_OK {
            get {
                return ResourceManager.GetString("IDS_CO2_CANCEL_OK", resourceCulture);
            }
        }
        
        public static string IDS_CO2_FINISH_OK {
            get {
                return ResourceManager.GetString("IDS_CO2_FINISH_OK", resourceCulture);
            }
        }
        
        public static string IDS_CO2_IS_STARTING {
            get {
                return ResourceManager.GetString("IDS_CO2_IS_STARTING", resourceCulture);
            }
        }
        
        public static string IDS_CO2CALIBRATION {
            get {
                return ResourceManager.GetString("IDS_CO2CALIBRATION", resourceCulture);
            }
        }
        
        public static string IDS_CO2CALIBRATION_ABORT {
            get {
                return ResourceManager.GetString("IDS_CO2CALIBRATION_ABORT", resourceCulture);
            }
        }
        
        public static string IDS_CO2CALIBRATION_NOT_POSSIBLE {
            get {
                return ResourceManager.GetString("IDS_CO2CALIBRATION_NOT_POSSIBLE", resourceCulture);
            }
        }
        
        public static string IDS_CO2CALIBRATION_NOT_POSSIBLE_TEXT {
            get {
                return ResourceManager.GetString("IDS_CO2CALIBRATION_NOT_POSSIBLE_TEXT", resourceCulture);
            }
        }
        
        public static string IDS_CO2ERROR {
            get {
                return ResourceManager.GetString("IDS_CO2ERROR", resourceCulture);
            }
        }
        
        public static string IDS_CO2VALUES_CHANGED {
            get {
                return ResourceManager.GetString("IDS_CO2VALUES_CHANGED", resourceCulture);
            }
        }
        
        public static string IDS_CO2VALUES_READ {
            get {
                return ResourceManager.GetString("IDS_CO2VALUES_READ", resourceCulture);
            }
        }
        
        public static string IDS_CO2WARM_STARTED {
            get {
                return ResourceManager.GetString("IDS_CO2WARM_STARTED", resourceCulture);
            }
        }
        
        public static string IDS_CODE {
            get {
                return ResourceManager.GetString("IDS_CODE", resourceCulture);
            }
        }
        
        public static string IDS_COMM_ERROR {
            get {
                return ResourceManager.GetString("IDS_COMM_ERROR", resourceCulture);
            }
        }
        
        public static string IDS_COMMISSIONING_REPORT {
            get {
                return ResourceManager.GetString("IDS_COMMISSIONING_REPORT", resourceCulture);
            }
        }
        
        public static string IDS_COMPANY {
            get {
                return ResourceManager.GetString("IDS_COMPANY", resourceCulture);
            }
        }
        
        public static string IDS_COMPONENT {
            get {
                return ResourceManager.GetString("IDS_COMPONENT", resourceCulture);
            }
        }
        
        public static string IDS_COMPONENT_CANT_START {
            get {
                return ResourceManager.GetString("IDS_COMPONENT_CANT_START", resourceCulture);
            }
        }
        
        public static string IDS_CONNECTION_ERROR {
            get {
                return ResourceManager.GetString("IDS_CONNECTION_ERROR", resourceCulture);
            }
        }
        
        public static string IDS_COPY {
            get {
                return ResourceManager.GetString("IDS_COPY", resourceCulture);
            }
        }
        
        public static string IDS_COSTUMERREPORT {
            get {
                return ResourceManager.GetString("IDS_COSTUMERREPORT", resourceCulture);
            }
        }
        
        public static string IDS_COSTUMERREPORT_DELETE {
            get {
                return ResourceManager.GetString("IDS_COSTUMERREPORT_DELETE", resourceCulture);
            }
        }
        
        public static string IDS_COSTUMERREPORT_DELETE_REQUEST {
            get {
                return ResourceManager.GetString("IDS_COSTUMERREPORT_DELETE_REQUEST", resourceCulture);
            }
        }
        
        public static string IDS_COUNTER {
            get {
                return ResourceManager.GetString("IDS_COUNTER", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_COSTUMERREPORT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_COSTUMERREPORT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_CRONUS_FLASH_NOFIRMWARE_DIALOG_TEXT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_CRONUS_FLASH_NOFIRMWARE_DIALOG_TEXT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_CRONUS_FLASHJOB_FACTORY_RESET_CHECKBOX {
            get {
                return ResourceManager.GetString("IDS_CRONUS_CRONUS_FLASHJOB_FACTORY_RESET_CHECKBOX", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_CRONUS_FLASHJOB_FAILED_DIALOG_TEXT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_CRONUS_FLASHJOB_FAILED_DIALOG_TEXT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_CRONUS_FLASHJOB_FAILED_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_CRONUS_FLASHJOB_FAILED_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_ABORT_DIALOG_TEXT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_ABORT_DIALOG_TEXT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_ABORT_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_ABORT_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_BOOTLOADER_FAILED_DIALOG_TEXT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_BOOTLOADER_FAILED_DIALOG_TEXT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_BOOTLOADER_FAILED_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_BOOTLOADER_FAILED_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_BUTTON_FINISH_IBN {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_BUTTON_FINISH_IBN", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_BUTTON_NEXT_IBN {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_BUTTON_NEXT_IBN", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_BUTTON_START_IBN {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_BUTTON_START_IBN", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_BUTTON_STOP_IBN {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_BUTTON_STOP_IBN", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_COMMISSIONING_ERROR_TEXT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_COMMISSIONING_ERROR_TEXT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_COMMISSIONING_ERROR_TITLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_COMMISSIONING_ERROR_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_COMMISSIONING_FINISHED_DIALOG_TEXT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_COMMISSIONING_FINISHED_DIALOG_TEXT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_COMMISSIONING_FINISHED_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_COMMISSIONING_FINISHED_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_COMMISSIONING_FINISHED_OPEN_REPORT_CHECKBOX {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_COMMISSIONING_FINISHED_OPEN_REPORT_CHECKBOX", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_COMMISSIONING_RESTART_DIALOG_TEXT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_COMMISSIONING_RESTART_DIALOG_TEXT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_COMMISSIONING_STEP_CANCELED_ERROR_DIALOG_TEXT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_COMMISSIONING_STEP_CANCELED_ERROR_DIALOG_TEXT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_COMMISSIONING_STEP_ERROR_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_COMMISSIONING_STEP_ERROR_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_COMMISSIONING_STEP_ERROR_TEXT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_COMMISSIONING_STEP_ERROR_TEXT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_COMMISSIONING_STEP_ERROR_TITLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_COMMISSIONING_STEP_ERROR_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_COMMISSIONING_STEP_START_ERROR_DIALOG_TEXT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_COMMISSIONING_STEP_START_ERROR_DIALOG_TEXT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_DEVICE_STATE_APPLICATION {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_DEVICE_STATE_APPLICATION", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_DEVICE_STATE_BOOTLOADER {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_DEVICE_STATE_BOOTLOADER", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_DEVICE_STATE_DEVELOPMENT_BOOTLOADER {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_DEVICE_STATE_DEVELOPMENT_BOOTLOADER", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_DEVICE_STATE_UNKOWN {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_DEVICE_STATE_UNKOWN", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_FACTORY_RESET_ERROR_TEXT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_FACTORY_RESET_ERROR_TEXT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_FACTORY_RESET_SUCCESS_TEXT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_FACTORY_RESET_SUCCESS_TEXT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_FACTORY_RESET_SUCCESS_TITLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_FACTORY_RESET_SUCCESS_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_FACTORY_RESET_TEXT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_FACTORY_RESET_TEXT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_FACTORY_RESET_TITLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_FACTORY_RESET_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_FIRSTSTART_DIALOG_CHECKBOX {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_FIRSTSTART_DIALOG_CHECKBOX", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_FIRSTSTART_DIALOG_TEXT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_FIRSTSTART_DIALOG_TEXT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_FLASH_COMPLETE_DIALOG_TEXT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_FLASH_COMPLETE_DIALOG_TEXT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_FLASH_COMPLETE_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_FLASH_COMPLETE_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_FLASH_CONFIRM_DIALOG_TEXT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_FLASH_CONFIRM_DIALOG_TEXT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_FLASH_CONFIRM_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_FLASH_CONFIRM_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_FLASH_FAILED_DIALOG_TEXT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_FLASH_FAILED_DIALOG_TEXT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_FLASH_FAILED_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_FLASH_FAILED_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_IPD_ERROR_DIALOG_TEXT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_IPD_ERROR_DIALOG_TEXT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_MISSING_PARAMETER_DIALOG_TEXT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_MISSING_PARAMETER_DIALOG_TEXT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_MISSING_PARAMETER_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_MISSING_PARAMETER_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_PARAMETER_OUT_OF_RANGE_DIALOG_TEXT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_PARAMETER_OUT_OF_RANGE_DIALOG_TEXT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_PARAMETER_OUT_OF_RANGE_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_PARAMETER_OUT_OF_RANGE_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_REFRESH_DIALOG_TEXT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_REFRESH_DIALOG_TEXT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_REFRESH_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_REFRESH_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_UNKOWN_ENCODING_VALUE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_UNKOWN_ENCODING_VALUE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_UNSAFED_CUSTOMER_REPORTS_FOUND_DIALOG_TEXT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_UNSAFED_CUSTOMER_REPORTS_FOUND_DIALOG_TEXT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_UNSAFED_CUSTOMER_REPORTS_FOUND_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_UNSAFED_CUSTOMER_REPORTS_FOUND_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_UNSAVED_CHANGED_DIALOG_TEXT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_UNSAVED_CHANGED_DIALOG_TEXT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_UNSAVED_CHANGED_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_UNSAVED_CHANGED_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_GUI_VALUE_OUT_OF_RANGE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_GUI_VALUE_OUT_OF_RANGE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_0 {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_0", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_AIR_HEATER_AVAILABLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_AIR_HEATER_AVAILABLE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_AIR_HEATER_AVAILABLE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_AIR_HEATER_AVAILABLE_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_AIR_PRESSURE_SENSOR_AVAILABLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_AIR_PRESSURE_SENSOR_AVAILABLE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_AIR_PRESSURE_SENSOR_AVAILABLE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_AIR_PRESSURE_SENSOR_AVAILABLE_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_AIR_PRESSURE_SENSOR_TEMP_OFFSET {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_AIR_PRESSURE_SENSOR_TEMP_OFFSET", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_AIR_PRESSURE_SENSOR_TEMP_OFFSET_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_AIR_PRESSURE_SENSOR_TEMP_OFFSET_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_APPLICATION_ID {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_APPLICATION_ID", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_APPLICATION_ID_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_APPLICATION_ID_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_APPLIKATIONSOFTWARE_VERSION {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_APPLIKATIONSOFTWARE_VERSION", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_APPLIKATIONSOFTWARE_VERSION_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_APPLIKATIONSOFTWARE_VERSION_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_AUTO_TEMP_SENSOR_IDENTIFICATION_AVAILABLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_AUTO_TEMP_SENSOR_IDENTIFICATION_AVAILABLE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_AUTO_TEMP_SENSOR_IDENTIFICATION_AVAILABLE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_AUTO_TEMP_SENSOR_IDENTIFICATION_AVAILABLE_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_BASESOFTWARE_VERSION {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_BASESOFTWARE_VERSION", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_BASESOFTWARE_VERSION_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_BASESOFTWARE_VERSION_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_BLE_ADVERTISING_AVAILABLE_TIME {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_BLE_ADVERTISING_AVAILABLE_TIME", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_BLE_ADVERTISING_AVAILABLE_TIME_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_BLE_ADVERTISING_AVAILABLE_TIME_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_BLOWER_ON_BUS_WAT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_BLOWER_ON_BUS_WAT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_BLOWER_ON_BUS_WAT_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_BLOWER_ON_BUS_WAT_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_BOOTLOADER_VERSION {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_BOOTLOADER_VERSION", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_BOOTLOADER_VERSION_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_BOOTLOADER_VERSION_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_BUFFER_WAT_HG_TEMP {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_BUFFER_WAT_HG_TEMP", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_BUFFER_WAT_HG_TEMP_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_BUFFER_WAT_HG_TEMP_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_CAN_DEBUG_MESSAGES {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_CAN_DEBUG_MESSAGES", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_CAN_DEBUG_MESSAGES_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_CAN_DEBUG_MESSAGES_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_CLIMATE_CONTROL {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_CLIMATE_CONTROL", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_CLIMATE_CONTROL_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_CLIMATE_CONTROL_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_CLIMATE_CONTROL_STATE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_CLIMATE_CONTROL_STATE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_CLIMATE_CONTROL_STATE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_CLIMATE_CONTROL_STATE_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_CLIMATE_CTRL_DETECTED_PWM_MODE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_CLIMATE_CTRL_DETECTED_PWM_MODE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_CLIMATE_CTRL_DETECTED_PWM_MODE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_CLIMATE_CTRL_DETECTED_PWM_MODE_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_CLIMATE_CTRL_PWM_AVAILABLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_CLIMATE_CTRL_PWM_AVAILABLE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_CLIMATE_CTRL_PWM_AVAILABLE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_CLIMATE_CTRL_PWM_AVAILABLE_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_CLIMATE_CTRL_PWM_OUT_DUTY {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_CLIMATE_CTRL_PWM_OUT_DUTY", resourceCulture);
            }
        }
    }
}
