namespace Business.MultiLanguage.Properties {
    public partial class Resource_CommonTranslation {
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_HG2_UEHFL {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_HG2_UEHFL", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_HG2_UEHFL_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_HG2_UEHFL_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_IBN_CANCELED_BY_HEATER {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_IBN_CANCELED_BY_HEATER", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_IBN_CANCELED_BY_HEATER_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_IBN_CANCELED_BY_HEATER_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_IBN_CANCELED_BY_SUBNET {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_IBN_CANCELED_BY_SUBNET", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_IBN_CANCELED_BY_SUBNET_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_IBN_CANCELED_BY_SUBNET_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_IBN_CANCELED_BY_USER {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_IBN_CANCELED_BY_USER", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_IBN_CANCELED_BY_USER_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_IBN_CANCELED_BY_USER_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_IBN_CAR_STATE_ACTIVE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_IBN_CAR_STATE_ACTIVE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_IBN_CAR_STATE_ACTIVE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_IBN_CAR_STATE_ACTIVE_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_IBN_CAR_STATE_INACTIVE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_IBN_CAR_STATE_INACTIVE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_IBN_CAR_STATE_INACTIVE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_IBN_CAR_STATE_INACTIVE_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_IBN_HEATER_CTRL_STATE_PAUSE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_IBN_HEATER_CTRL_STATE_PAUSE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_IBN_HEATER_CTRL_STATE_PAUSE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_IBN_HEATER_CTRL_STATE_PAUSE_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_IBN_HEATER_NOT_IN_WAIT_STATE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_IBN_HEATER_NOT_IN_WAIT_STATE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_IBN_HEATER_NOT_IN_WAIT_STATE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_IBN_HEATER_NOT_IN_WAIT_STATE_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_IBN_NO_CAR_STATE_CHANGED {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_IBN_NO_CAR_STATE_CHANGED", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_IBN_NO_CAR_STATE_CHANGED_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_IBN_NO_CAR_STATE_CHANGED_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_IBN_NO_HANDHELD_TAUGHT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_IBN_NO_HANDHELD_TAUGHT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_IBN_NO_HANDHELD_TAUGHT_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_IBN_NO_HANDHELD_TAUGHT_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_IBN_NOT_ALL_CONFIGURED_SOURCES_DETECTED {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_IBN_NOT_ALL_CONFIGURED_SOURCES_DETECTED", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_IBN_NOT_ALL_CONFIGURED_SOURCES_DETECTED_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_IBN_NOT_ALL_CONFIGURED_SOURCES_DETECTED_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_IBN_OBD_WRONG_BAUDRATE_DETECTED {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_IBN_OBD_WRONG_BAUDRATE_DETECTED", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_IBN_OBD_WRONG_BAUDRATE_DETECTED_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_IBN_OBD_WRONG_BAUDRATE_DETECTED_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_IBN_PUSHBUTTON_NOT_PRESSED {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_IBN_PUSHBUTTON_NOT_PRESSED", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_IBN_PUSHBUTTON_NOT_PRESSED_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_IBN_PUSHBUTTON_NOT_PRESSED_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_INTERLOCK_MISUSE_TIMEOUT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_INTERLOCK_MISUSE_TIMEOUT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_INTERLOCK_MISUSE_TIMEOUT_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_INTERLOCK_MISUSE_TIMEOUT_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_IO1_LED_STATE_INDICATOR_OPL {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_IO1_LED_STATE_INDICATOR_OPL", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_IO1_LED_STATE_INDICATOR_OPL_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_IO1_LED_STATE_INDICATOR_OPL_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_IO1_LED_STATE_INDICATOR_SHORT_TO_GND_OR_OC {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_IO1_LED_STATE_INDICATOR_SHORT_TO_GND_OR_OC", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_IO1_LED_STATE_INDICATOR_SHORT_TO_GND_OR_OC_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_IO1_LED_STATE_INDICATOR_SHORT_TO_GND_OR_OC_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_IO1_LED_STBAT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_IO1_LED_STBAT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_IO1_LED_STBAT_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_IO1_LED_STBAT_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_IO2_OVERCURRENT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_IO2_OVERCURRENT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_IO2_OVERCURRENT_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_IO2_OVERCURRENT_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_IO3_OVERCURRENT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_IO3_OVERCURRENT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_IO3_OVERCURRENT_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_IO3_OVERCURRENT_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_IO4_OVERCURRENT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_IO4_OVERCURRENT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_IO4_OVERCURRENT_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_IO4_OVERCURRENT_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_KL30_OVERVOLTAGE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_KL30_OVERVOLTAGE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_KL30_OVERVOLTAGE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_KL30_OVERVOLTAGE_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_KL30_UNDERVOLTAGE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_KL30_UNDERVOLTAGE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_KL30_UNDERVOLTAGE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_KL30_UNDERVOLTAGE_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_LIN1_COMMUNICATION_ERROR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_LIN1_COMMUNICATION_ERROR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_LIN1_COMMUNICATION_ERROR_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_LIN1_COMMUNICATION_ERROR_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_LIN2_COMMUNICATION_ERROR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_LIN2_COMMUNICATION_ERROR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_LIN2_COMMUNICATION_ERROR_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_LIN2_COMMUNICATION_ERROR_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_LIN3_WBUS_HG1_COM_ERROR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_LIN3_WBUS_HG1_COM_ERROR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_LIN3_WBUS_HG1_COM_ERROR_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_LIN3_WBUS_HG1_COM_ERROR_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_LIN3_WBUS_HG2_COM_ERROR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_LIN3_WBUS_HG2_COM_ERROR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_LIN3_WBUS_HG2_COM_ERROR_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_LIN3_WBUS_HG2_COM_ERROR_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_LIN3_WBUS_INTERRUPTION {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_LIN3_WBUS_INTERRUPTION", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_LIN3_WBUS_INTERRUPTION_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_LIN3_WBUS_INTERRUPTION_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_LIN3_WBUS_NO_MEMBER_DETECTED {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_LIN3_WBUS_NO_MEMBER_DETECTED", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_LIN3_WBUS_NO_MEMBER_DETECTED_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_LIN3_WBUS_NO_MEMBER_DETECTED_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_LIN3_WBUS_SAME_HG_ADDR_DETECTED {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_LIN3_WBUS_SAME_HG_ADDR_DETECTED", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_LIN3_WBUS_SAME_HG_ADDR_DETECTED_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_LIN3_WBUS_SAME_HG_ADDR_DETECTED_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_LIN3_WBUS_WRONG_HEATER_1_DETECTED {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_LIN3_WBUS_WRONG_HEATER_1_DETECTED", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_LIN3_WBUS_WRONG_HEATER_1_DETECTED_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_LIN3_WBUS_WRONG_HEATER_1_DETECTED_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_LIN3_WBUS_WRONG_HEATER_2_DETECTED {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_LIN3_WBUS_WRONG_HEATER_2_DETECTED", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_LIN3_WBUS_WRONG_HEATER_2_DETECTED_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_LIN3_WBUS_WRONG_HEATER_2_DETECTED_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_LIN4_WBUS_NO_MEMBER_DETECTED {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_LIN4_WBUS_NO_MEMBER_DETECTED", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_LIN4_WBUS_NO_MEMBER_DETECTED_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_LIN4_WBUS_NO_MEMBER_DETECTED_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_LIN5_COMMUNICATION_ERROR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_LIN5_COMMUNICATION_ERROR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_LIN5_COMMUNICATION_ERROR_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_LIN5_COMMUNICATION_ERROR_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_NO_HG1_DETECTED {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_NO_HG1_DETECTED", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_NO_HG1_DETECTED_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_NO_HG1_DETECTED_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_NO_HG2_DETECTED {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_NO_HG2_DETECTED", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_NO_HG2_DETECTED_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_NO_HG2_DETECTED_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_NO_MULTI_CONTROL_DETECTED_3TO4 {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_NO_MULTI_CONTROL_DETECTED_3TO4", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_NO_MULTI_CONTROL_DETECTED_3TO4_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_NO_MULTI_CONTROL_DETECTED_3TO4_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_NO_MULTI_CONTROL_DETECTED_3TO5 {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_NO_MULTI_CONTROL_DETECTED_3TO5", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_NO_MULTI_CONTROL_DETECTED_3TO5_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_NO_MULTI_CONTROL_DETECTED_3TO5_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_NO_REMOTE_CONTROL_DETECTED {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_NO_REMOTE_CONTROL_DETECTED", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_NO_REMOTE_CONTROL_DETECTED_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_NO_REMOTE_CONTROL_DETECTED_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_NO_THERMOCALL_DETECTED {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_NO_THERMOCALL_DETECTED", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_NO_THERMOCALL_DETECTED_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_NO_THERMOCALL_DETECTED_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_NO_THERMOCONNECT_DETECTED {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_NO_THERMOCONNECT_DETECTED", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_NO_THERMOCONNECT_DETECTED_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_NO_THERMOCONNECT_DETECTED_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_OBD_CONFIG {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_OBD_CONFIG", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_OBD_CONFIG_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_OBD_CONFIG_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_OBD_REQUEST {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_OBD_REQUEST", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_OBD_REQUEST_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_OBD_REQUEST_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_OUT1_OVERCURRENT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_OUT1_OVERCURRENT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_OUT1_OVERCURRENT_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_OUT1_OVERCURRENT_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_PMIC_POWER_STATUS {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_PMIC_POWER_STATUS", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_PMIC_POWER_STATUS_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_PMIC_POWER_STATUS_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_PRESSURE_COMMUNICATION {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_PRESSURE_COMMUNICATION", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_PRESSURE_COMMUNICATION_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_PRESSURE_COMMUNICATION_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_PUSHBUTTON {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_PUSHBUTTON", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_PUSHBUTTON_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_PUSHBUTTON_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_PWM_IN_SIGNAL_CHECK {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_PWM_IN_SIGNAL_CHECK", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_PWM_IN_SIGNAL_CHECK_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_PWM_IN_SIGNAL_CHECK_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_PWM_OUT_IO3_SHORT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_PWM_OUT_IO3_SHORT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_PWM_OUT_IO3_SHORT_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_PWM_OUT_IO3_SHORT_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_PWM_OUT_LIN2_SHORT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_PWM_OUT_LIN2_SHORT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_PWM_OUT_LIN2_SHORT_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_PWM_OUT_LIN2_SHORT_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_REL1_OVERCURRENT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_REL1_OVERCURRENT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_REL1_OVERCURRENT_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_REL1_OVERCURRENT_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_REL2_OVERCURRENT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_REL2_OVERCURRENT", resourceCulture);
            }
        }
    }
}
