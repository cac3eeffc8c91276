namespace Business.MultiLanguage.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resource_CommonTranslation {
        
        public static string IDS_CRONUS_PARAM_CLIMATE_CTRL_PWM_OUT_DUTY_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_CLIMATE_CTRL_PWM_OUT_DUTY_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_CLIMATE_CTRL_PWM_OUT_FREQ {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_CLIMATE_CTRL_PWM_OUT_FREQ", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_CLIMATE_CTRL_PWM_OUT_FREQ_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_CLIMATE_CTRL_PWM_OUT_FREQ_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_CLIMATE_CTRL_PWM_OUT_VOLT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_CLIMATE_CTRL_PWM_OUT_VOLT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_CLIMATE_CTRL_PWM_OUT_VOLT_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_CLIMATE_CTRL_PWM_OUT_VOLT_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_COMMISSIONING_IBN_CLIMATE_CONTROL_CHECK {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_COMMISSIONING_IBN_CLIMATE_CONTROL_CHECK", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_COMMISSIONING_IBN_CLIMATE_CONTROL_CHECK_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_COMMISSIONING_IBN_CLIMATE_CONTROL_CHECK_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_COMMISSIONING_IBN_CLIMATE_CONTROL_DETECT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_COMMISSIONING_IBN_CLIMATE_CONTROL_DETECT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_COMMISSIONING_IBN_CLIMATE_CONTROL_DETECT_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_COMMISSIONING_IBN_CLIMATE_CONTROL_DETECT_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_COMMISSIONING_IBN_COOLANT_PUMP_HG1 {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_COMMISSIONING_IBN_COOLANT_PUMP_HG1", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_COMMISSIONING_IBN_COOLANT_PUMP_HG1_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_COMMISSIONING_IBN_COOLANT_PUMP_HG1_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_COMMISSIONING_IBN_COOLANT_PUMP_HG2 {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_COMMISSIONING_IBN_COOLANT_PUMP_HG2", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_COMMISSIONING_IBN_COOLANT_PUMP_HG2_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_COMMISSIONING_IBN_COOLANT_PUMP_HG2_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_COMMISSIONING_IBN_DOSING_PUMP_HG1 {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_COMMISSIONING_IBN_DOSING_PUMP_HG1", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_COMMISSIONING_IBN_DOSING_PUMP_HG1_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_COMMISSIONING_IBN_DOSING_PUMP_HG1_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_COMMISSIONING_IBN_DOSING_PUMP_HG2 {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_COMMISSIONING_IBN_DOSING_PUMP_HG2", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_COMMISSIONING_IBN_DOSING_PUMP_HG2_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_COMMISSIONING_IBN_DOSING_PUMP_HG2_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_COMMISSIONING_IBN_FZG_STATE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_COMMISSIONING_IBN_FZG_STATE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_COMMISSIONING_IBN_FZG_STATE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_COMMISSIONING_IBN_FZG_STATE_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_COMMISSIONING_IBN_HG1_TESTRUN {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_COMMISSIONING_IBN_HG1_TESTRUN", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_COMMISSIONING_IBN_HG1_TESTRUN_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_COMMISSIONING_IBN_HG1_TESTRUN_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_COMMISSIONING_IBN_HG2_TESTRUN {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_COMMISSIONING_IBN_HG2_TESTRUN", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_COMMISSIONING_IBN_HG2_TESTRUN_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_COMMISSIONING_IBN_HG2_TESTRUN_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_COMMISSIONING_IBN_INTERFACE_ASSIGNMENT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_COMMISSIONING_IBN_INTERFACE_ASSIGNMENT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_COMMISSIONING_IBN_INTERFACE_ASSIGNMENT_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_COMMISSIONING_IBN_INTERFACE_ASSIGNMENT_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_COMMISSIONING_IBN_MEMBERSCAN_HEATER {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_COMMISSIONING_IBN_MEMBERSCAN_HEATER", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_COMMISSIONING_IBN_MEMBERSCAN_HEATER_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_COMMISSIONING_IBN_MEMBERSCAN_HEATER_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_COMMISSIONING_IBN_MEMBERSCAN_INTERFACE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_COMMISSIONING_IBN_MEMBERSCAN_INTERFACE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_COMMISSIONING_IBN_MEMBERSCAN_INTERFACE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_COMMISSIONING_IBN_MEMBERSCAN_INTERFACE_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_COMMISSIONING_IBN_OBD {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_COMMISSIONING_IBN_OBD", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_COMMISSIONING_IBN_OBD_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_COMMISSIONING_IBN_OBD_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_COMMISSIONING_IBN_OPERATION_INDICATOR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_COMMISSIONING_IBN_OPERATION_INDICATOR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_COMMISSIONING_IBN_OPERATION_INDICATOR_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_COMMISSIONING_IBN_OPERATION_INDICATOR_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_COMMISSIONING_IBN_SYSTEM {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_COMMISSIONING_IBN_SYSTEM", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_COMMISSIONING_IBN_TEACH_IN_HANDHELD_TRANSMITTER {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_COMMISSIONING_IBN_TEACH_IN_HANDHELD_TRANSMITTER", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_COMMISSIONING_IBN_TEACH_IN_HANDHELD_TRANSMITTER_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_COMMISSIONING_IBN_TEACH_IN_HANDHELD_TRANSMITTER_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_COMMISSIONING_IBN_TEMP_SENSOR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_COMMISSIONING_IBN_TEMP_SENSOR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_COMMISSIONING_IBN_TEMP_SENSOR_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_COMMISSIONING_IBN_TEMP_SENSOR_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_COMMISSIONING_IBN_WAIT_FOR_INACTIVE_CAR_STATE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_COMMISSIONING_IBN_WAIT_FOR_INACTIVE_CAR_STATE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_COMMISSIONING_IBN_WAIT_FOR_INACTIVE_CAR_STATE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_COMMISSIONING_IBN_WAIT_FOR_INACTIVE_CAR_STATE_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_CONFIG_BILL_OPERATION_INDICATOR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_CONFIG_BILL_OPERATION_INDICATOR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_CONFIG_BILL_OPERATION_INDICATOR_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_CONFIG_BILL_OPERATION_INDICATOR_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_CONFIG_BLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_CONFIG_BLE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_CONFIG_BLE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_CONFIG_BLE_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_CONFIG_DATASET_CHANGE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_CONFIG_DATASET_CHANGE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_CONFIG_DELAY_OFF_FZG_STATE_TIME {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_CONFIG_DELAY_OFF_FZG_STATE_TIME", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_CONFIG_DELAY_OFF_FZG_STATE_TIME_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_CONFIG_DELAY_OFF_FZG_STATE_TIME_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_CONFIG_FZG_STATE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_CONFIG_FZG_STATE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_CONFIG_FZG_STATE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_CONFIG_FZG_STATE_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_CONFIG_HEATING_VENTILATION_BTS {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_CONFIG_HEATING_VENTILATION_BTS", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_CONFIG_HG_LIN {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_CONFIG_HG_LIN", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_CONFIG_OPERATION_INDICATOR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_CONFIG_OPERATION_INDICATOR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_CONFIG_OPERATION_INDICATOR_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_CONFIG_OPERATION_INDICATOR_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_CONFIG_SECOND_WBUS_HEATER {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_CONFIG_SECOND_WBUS_HEATER", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_CONFIG_SECOND_WBUS_HEATER_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_CONFIG_SECOND_WBUS_HEATER_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_CONFIG_STARTCOUNTER_TEMP_SENSOR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_CONFIG_STARTCOUNTER_TEMP_SENSOR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_CONFIG_STARTCOUNTER_TEMP_SENSOR_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_CONFIG_STARTCOUNTER_TEMP_SENSOR_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_CONFIG_WBUS_DATA_BROADCAST_ACTIVE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_CONFIG_WBUS_DATA_BROADCAST_ACTIVE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_CONFIG_WBUS_DATA_BROADCAST_ACTIVE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_CONFIG_WBUS_DATA_BROADCAST_ACTIVE_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_CONTENT_VERSION {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_CONTENT_VERSION", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_COOLANT_TEMP_WAT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_COOLANT_TEMP_WAT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_COOLANT_TEMP_WAT_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_COOLANT_TEMP_WAT_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_CRONUS_STATE_AIR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_CRONUS_STATE_AIR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_CRONUS_STATE_AIR_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_CRONUS_STATE_AIR_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_CRONUS_STATE_WAT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_CRONUS_STATE_WAT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_CRONUS_STATE_WAT_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_CRONUS_STATE_WAT_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_CRONUS_TRADE_NAME {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_CRONUS_TRADE_NAME", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_CRONUS_TRADE_NAME_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_CRONUS_TRADE_NAME_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_CRONUS_VARIANTE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_CRONUS_VARIANTE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_CRONUS_VARIANTE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_CRONUS_VARIANTE_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_DEFAULT_MAX_TIME_AIR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_DEFAULT_MAX_TIME_AIR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_DEFAULT_MAX_TIME_AIR_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_DEFAULT_MAX_TIME_AIR_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_DEFAULT_MAX_TIME_WAT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_DEFAULT_MAX_TIME_WAT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_DEFAULT_MAX_TIME_WAT_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_DEFAULT_MAX_TIME_WAT_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_DEVELOPER_APPLIKATION_SOFTWARE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_DEVELOPER_APPLIKATION_SOFTWARE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_DTC_REPLVL_MULTCNTRL {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_DTC_REPLVL_MULTCNTRL", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_DTC_REPLVL_MULTCNTRL_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_DTC_REPLVL_MULTCNTRL_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_1_DAY_AHEAD {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_1_DAY_AHEAD", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_11_250 {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_11_250", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_11_500 {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_11_500", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_12V {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_12V", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_2_DAYS_AHEAD {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_2_DAYS_AHEAD", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_24V {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_24V", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_29_250 {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_29_250", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_29_500 {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_29_500", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_3_DAYS_AHEAD {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_3_DAYS_AHEAD", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_4_DAYS_AHEAD {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_4_DAYS_AHEAD", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_5_DAYS_AHEAD {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_5_DAYS_AHEAD", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_6_DAYS_AHEAD {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_6_DAYS_AHEAD", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_7_DAYS_AHEAD {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_7_DAYS_AHEAD", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_ACTIVE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_ACTIVE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_AIR_HEATER {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_AIR_HEATER", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_ANALOG_OUT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_ANALOG_OUT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_AVAILABLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_AVAILABLE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_BASIC {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_BASIC", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_BOOST {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_BOOST", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_CAN_GATEWAY {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_CAN_GATEWAY", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_CAN_SUBSCRIBER {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_CAN_SUBSCRIBER", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_CLOSED {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_CLOSED", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_CMD_BUTTON_OFF {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_CMD_BUTTON_OFF", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_CMD_BUTTON_ON_AIR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_CMD_BUTTON_ON_AIR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_CMD_BUTTON_ON_WAT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_CMD_BUTTON_ON_WAT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_CMD_NONE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_CMD_NONE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_CRONUS_AUX_HEATING {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_CRONUS_AUX_HEATING", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_CRONUS_BOOST_AIR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_CRONUS_BOOST_AIR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_CRONUS_DRIVE_HEATING {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_CRONUS_DRIVE_HEATING", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_CRONUS_ECO_AIR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_CRONUS_ECO_AIR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_CRONUS_FAULT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_CRONUS_FAULT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_CRONUS_FAULT_AIR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_CRONUS_FAULT_AIR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_CRONUS_HEATING {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_CRONUS_HEATING", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_CRONUS_HEATING_AIR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_CRONUS_HEATING_AIR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_CRONUS_VENTILATION {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_CRONUS_VENTILATION", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_CRONUS_VENTILATION_AIR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_CRONUS_VENTILATION_AIR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_CRONUS_WAIT_STATE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_CRONUS_WAIT_STATE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_CRONUS_WAIT_STATE_AIR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_CRONUS_WAIT_STATE_AIR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_DEVELOPMENT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_DEVELOPMENT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_DISABLED {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_DISABLED", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_ENCODING_DONE_IO {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ENCODING_DONE_IO", resourceCulture);
            }
        }
    }
}
