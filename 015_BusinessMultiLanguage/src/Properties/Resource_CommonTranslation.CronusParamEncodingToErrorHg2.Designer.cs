namespace Business.MultiLanguage.Properties {
    public partial class Resource_CommonTranslation {

        public static string IDS_CRONUS_PARAM_ENCODING_DONE_NIO {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_DONE_NIO", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_DTC_REPLVL_HEATER {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_DTC_REPLVL_HEATER", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_DTC_REPLVL_REDUCED {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_DTC_REPLVL_REDUCED", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_ECO {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_ECO", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_ENABLED {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_ENABLED", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_FCN_AVAILABLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_FCN_AVAILABLE", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_FCN_BOUGHT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_FCN_BOUGHT", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_FCN_CHECK {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_FCN_CHECK", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_FCN_DISABLED {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_FCN_DISABLED", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_FCN_NOT_AVAILABLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_FCN_NOT_AVAILABLE", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_HEATING {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_HEATING", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_HG_AUX_HEATING {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_HG_AUX_HEATING", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_HG_BOOST_AIR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_HG_BOOST_AIR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_HG_ECO_AIR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_HG_ECO_AIR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_HG_FAULT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_HG_FAULT", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_HG_FAULT_AIR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_HG_FAULT_AIR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_HG_HEATING {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_HG_HEATING", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_HG_HEATING_AIR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_HG_HEATING_AIR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_HG_VENTILATION {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_HG_VENTILATION", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_HG_VENTILATION_AIR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_HG_VENTILATION_AIR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_HG_WAIT_STATE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_HG_WAIT_STATE", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_HG_WAIT_STATE_AIR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_HG_WAIT_STATE_AIR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_HIGHSIDE_CHECK {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_HIGHSIDE_CHECK", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_HIGHSIDE_DETECTED {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_HIGHSIDE_DETECTED", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_HIGHSIDERELAIS {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_HIGHSIDERELAIS", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_IBN_FAULT_AIR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_IBN_FAULT_AIR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_IBN_FAULT_WAT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_IBN_FAULT_WAT", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_IBN_HEATING_AIR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_IBN_HEATING_AIR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_IBN_HEATING_WAT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_IBN_HEATING_WAT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_IBN_SWITCH_OFF_AIR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_IBN_SWITCH_OFF_AIR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_IBN_SWITCH_OFF_WAT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_IBN_SWITCH_OFF_WAT", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_IBN_SWITCH_ON_AIR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_IBN_SWITCH_ON_AIR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_IBN_SWITCH_ON_WAT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_IBN_SWITCH_ON_WAT", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_IBN_WAIT_STATE_AIR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_IBN_WAIT_STATE_AIR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_IBN_WAIT_STATE_WAT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_IBN_WAIT_STATE_WAT", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_IDLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_IDLE", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_INPUT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_INPUT", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_LED {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_LED", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_LED_OUT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_LED_OUT", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_LIN {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_LIN", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_LIN_FAN_CONTROL {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_LIN_FAN_CONTROL", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_LIN_GATEWAY {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_LIN_GATEWAY", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_LOW_CHECK {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_LOW_CHECK", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_LOW_DETECTED {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_LOW_DETECTED", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_LOWSIDERELAIS {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_LOWSIDERELAIS", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_NO {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_NO", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_NONE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_NONE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_NOT_AVAILABLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_NOT_AVAILABLE", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_NOT_CONFIGURED {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_NOT_CONFIGURED", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_NOT_DONE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_NOT_DONE", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_NOT_FOUND {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_NOT_FOUND", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_NOT_SET {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_NOT_SET", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_NOT_SUPPORTED", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_NOT_USED {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_NOT_USED", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_OPEN {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_OPEN", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_OUTPUT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_OUTPUT", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_PARK_HEATING {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_PARK_HEATING", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_PROTOCOL_NOT_FOUND {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_PROTOCOL_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_PUSH_BUTTON {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_PUSH_BUTTON", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_PWM_IN {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_PWM_IN", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_PWM_OUT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_PWM_OUT", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_PWM_OUTPUT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_PWM_OUTPUT", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_PWM_READ_OUTPUT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_PWM_READ_OUTPUT", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_RESERVED {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_RESERVED", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_SIGNAL_VIA_THRESHOLD {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_SIGNAL_VIA_THRESHOLD", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_SIGNAL_VIA_WBUS {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_SIGNAL_VIA_WBUS", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_SMART {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_SMART", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_SUPPORTED {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_SUPPORTED", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_TEMP_IN {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_TEMP_IN", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_TEMPERATURE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_TEMPERATURE", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_UNKN_HEATER {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_UNKN_HEATER", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_USED {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_USED", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_USER_DEVICE_1 {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_USER_DEVICE_1", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_USER_DEVICE_2 {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_USER_DEVICE_2", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_USER_DEVICE_3 {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_USER_DEVICE_3", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_VENTILATION {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_VENTILATION", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_WATER_HEATER {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_WATER_HEATER", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_WBUS {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_WBUS", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENCODING_YES {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_YES", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENGINE_RPM_OBD_THRESHOLD_MIN {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENGINE_RPM_OBD_THRESHOLD_MIN", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENGINE_RPM_OBD_THRESHOLD_MIN_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENGINE_RPM_OBD_THRESHOLD_MIN_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENGINE_RPM_OBD_VALUE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENGINE_RPM_OBD_VALUE", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ENGINE_RPM_OBD_VALUE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENGINE_RPM_OBD_VALUE_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_AUXILIARY_HEATING_FUNCTION_OFF {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_AUXILIARY_HEATING_FUNCTION_OFF", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_AUXILIARY_HEATING_FUNCTION_OFF_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_AUXILIARY_HEATING_FUNCTION_OFF_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_BE_NO_COMMAND_CONTINUE_TO_HG1 {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_BE_NO_COMMAND_CONTINUE_TO_HG1", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_BE_NO_COMMAND_CONTINUE_TO_HG1_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_BE_NO_COMMAND_CONTINUE_TO_HG1_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_BE_NO_COMMAND_CONTINUE_TO_HG2 {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_BE_NO_COMMAND_CONTINUE_TO_HG2", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_BE_NO_COMMAND_CONTINUE_TO_HG2_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_BE_NO_COMMAND_CONTINUE_TO_HG2_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_BLE_COMMUNICATION {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_BLE_COMMUNICATION", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_BLE_COMMUNICATION_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_BLE_COMMUNICATION_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_BLE_PAIRINGCODE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_BLE_PAIRINGCODE", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_BLE_PAIRINGCODE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_BLE_PAIRINGCODE_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_CAN1_COMMUNICATION {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_CAN1_COMMUNICATION", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_CAN1_COMMUNICATION_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_CAN1_COMMUNICATION_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_CAN2_COMMUNICATION {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_CAN2_COMMUNICATION", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_CAN2_COMMUNICATION_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_CAN2_COMMUNICATION_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_CAN3_COMMUNICATION {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_CAN3_COMMUNICATION", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_CAN3_COMMUNICATION_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_CAN3_COMMUNICATION_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_CRONUS_DEV_HINT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_CRONUS_DEV_HINT", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_CRONUS_DEV_HINT_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_CRONUS_DEV_HINT_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_CRONUS_NVM {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_CRONUS_NVM", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_CRONUS_NVM_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_CRONUS_NVM_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_CRONUS_SOFTWARE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_CRONUS_SOFTWARE", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_CRONUS_SOFTWARE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_CRONUS_SOFTWARE_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_HG1_ACTION_CANCELLED {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_HG1_ACTION_CANCELLED", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_HG1_ACTION_CANCELLED_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_HG1_ACTION_CANCELLED_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_HG1_HGV {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_HG1_HGV", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_HG1_HGV_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_HG1_HGV_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_HG1_NO_HEARTBEAT_RESPOND {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_HG1_NO_HEARTBEAT_RESPOND", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_HG1_NO_HEARTBEAT_RESPOND_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_HG1_NO_HEARTBEAT_RESPOND_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_HG1_STFL {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_HG1_STFL", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_HG1_STFL_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_HG1_STFL_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_HG1_UEHFL {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_HG1_UEHFL", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_HG1_UEHFL_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_HG1_UEHFL_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_HG2_ACTION_CANCELLED {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_HG2_ACTION_CANCELLED", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_HG2_ACTION_CANCELLED_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_HG2_ACTION_CANCELLED_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_HG2_HGV {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_HG2_HGV", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_HG2_HGV_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_HG2_HGV_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_HG2_NO_HEARTBEAT_RESPOND {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_HG2_NO_HEARTBEAT_RESPOND", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_HG2_NO_HEARTBEAT_RESPOND_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_HG2_NO_HEARTBEAT_RESPOND_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_HG2_STFL {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_HG2_STFL", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_HG2_STFL_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_HG2_STFL_DESCR", resourceCulture);
            }
        }
    }
}
