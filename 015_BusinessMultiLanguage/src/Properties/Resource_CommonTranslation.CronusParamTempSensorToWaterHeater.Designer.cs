#pragma warning disable 1591

namespace Business.MultiLanguage.Properties {
    public partial class Resource_CommonTranslation {
        
        public static string IDS_CRONUS_PARAM_TEMP_SENSOR_BE_WBUS_AVAILABLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_TEMP_SENSOR_BE_WBUS_AVAILABLE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_TEMP_SENSOR_BE_WBUS_AVAILABLE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_TEMP_SENSOR_BE_WBUS_AVAILABLE_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_TEMP_SENSOR_BUTTON_AVAILABLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_TEMP_SENSOR_BUTTON_AVAILABLE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_TEMP_SENSOR_BUTTON_AVAILABLE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_TEMP_SENSOR_BUTTON_AVAILABLE_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_TEMP_SENSOR_HG_USER_AVAILABLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_TEMP_SENSOR_HG_USER_AVAILABLE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_TEMP_SENSOR_HG_USER_AVAILABLE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_TEMP_SENSOR_HG_USER_AVAILABLE_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_TEMP_SENSOR_HG_WBUS_AVAILABLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_TEMP_SENSOR_HG_WBUS_AVAILABLE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_TEMP_SENSOR_HG_WBUS_AVAILABLE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_TEMP_SENSOR_HG_WBUS_AVAILABLE_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_TEMP_SENSOR_LIN_AVAILABLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_TEMP_SENSOR_LIN_AVAILABLE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_TEMP_SENSOR_LIN_AVAILABLE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_TEMP_SENSOR_LIN_AVAILABLE_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_TEMP_SENSOR_WBUS_AVAILABLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_TEMP_SENSOR_WBUS_AVAILABLE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_TEMPERATUR_SENSOR_RETRY {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_TEMPERATUR_SENSOR_RETRY", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_TEMPERATUR_SENSOR_STATE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_TEMPERATUR_SENSOR_STATE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_TEMPOBD {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_TEMPOBD", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_TEMPOBD_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_TEMPOBD_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_THERMOCALL_ASSIGN {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_THERMOCALL_ASSIGN", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_THERMOCALL_ASSIGN_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_THERMOCALL_ASSIGN_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_THERMOCALL_AVAILABLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_THERMOCALL_AVAILABLE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_THERMOCALL_AVAILABLE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_THERMOCALL_AVAILABLE_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_THERMOCONNECT_ASSIGN {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_THERMOCONNECT_ASSIGN", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_THERMOCONNECT_ASSIGN_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_THERMOCONNECT_ASSIGN_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_THERMOCONNECT_AVAILABLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_THERMOCONNECT_AVAILABLE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_THERMOCONNECT_AVAILABLE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_THERMOCONNECT_AVAILABLE_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_TIME_BUTTON_KONFIG {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_TIME_BUTTON_KONFIG", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_TIME_BUTTON_KONFIG_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_TIME_BUTTON_KONFIG_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_TIME_BUTTON_POR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_TIME_BUTTON_POR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_TIME_BUTTON_POR_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_TIME_BUTTON_POR_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_TIME_COOLANT_PUMP_HG1 {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_TIME_COOLANT_PUMP_HG1", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_TIME_COOLANT_PUMP_HG1_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_TIME_COOLANT_PUMP_HG1_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_TIME_COOLANT_PUMP_HG2 {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_TIME_COOLANT_PUMP_HG2", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_TIME_COOLANT_PUMP_HG2_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_TIME_COOLANT_PUMP_HG2_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_TIME_DOSING_PUMP_HG1 {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_TIME_DOSING_PUMP_HG1", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_TIME_DOSING_PUMP_HG1_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_TIME_DOSING_PUMP_HG1_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_TIME_DOSING_PUMP_HG2 {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_TIME_DOSING_PUMP_HG2", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_TIME_DOSING_PUMP_HG2_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_TIME_DOSING_PUMP_HG2_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_TIME_INITIAL_OPERATION_AIR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_TIME_INITIAL_OPERATION_AIR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_TIME_INITIAL_OPERATION_WAT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_TIME_INITIAL_OPERATION_WAT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_TIMER_ACTIVATED {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_TIMER_ACTIVATED", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_TIMER_ACTIVATED_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_TIMER_ACTIVATED_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_TIMER_AVAILABLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_TIMER_AVAILABLE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_TIMER_AVAILABLE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_TIMER_AVAILABLE_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_TIMER_BUTTON_CHANGE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_TIMER_BUTTON_CHANGE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_TIMER_BUTTON_CHANGE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_TIMER_BUTTON_CHANGE_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_TIMER_CAR_STATE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_TIMER_CAR_STATE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_TIMER_CAR_STATE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_TIMER_CAR_STATE_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_TIMER_DISPOSABLE_DAY {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_TIMER_DISPOSABLE_DAY", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_TIMER_DISPOSABLE_DAY_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_TIMER_DISPOSABLE_DAY_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_TIMER_HG_ASSIGNMENT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_TIMER_HG_ASSIGNMENT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_TIMER_HG_ASSIGNMENT_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_TIMER_HG_ASSIGNMENT_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_TIMER_KL15_CHANGE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_TIMER_KL15_CHANGE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_TIMER_KL15_CHANGE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_TIMER_KL15_CHANGE_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_UI_ACTIVATION_PERIODE_AIR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_UI_ACTIVATION_PERIODE_AIR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_UI_ACTIVATION_PERIODE_AIR_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_UI_ACTIVATION_PERIODE_AIR_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_UI_ACTIVATION_PERIODE_WAT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_UI_ACTIVATION_PERIODE_WAT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_UI_ACTIVATION_PERIODE_WAT_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_UI_ACTIVATION_PERIODE_WAT_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_UI_AUTOMATIC_AUX_HEATING {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_UI_AUTOMATIC_AUX_HEATING", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_UI_AUTOMATIC_AUX_HEATING_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_UI_AUTOMATIC_AUX_HEATING_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_UI_BUTTON_BTS {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_UI_BUTTON_BTS", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_UI_BUTTON_BTS_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_UI_BUTTON_BTS_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_UI_DRIVE_HEATING {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_UI_DRIVE_HEATING", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_UI_DRIVE_HEATING_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_UI_DRIVE_HEATING_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_UI_HEATING_VENTILATION_BTS_WAT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_UI_HEATING_VENTILATION_BTS_WAT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_UI_HEATING_VENTILATION_BTS_WAT_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_UI_HEATING_VENTILATION_BTS_WAT_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_UI_HTM_COMFORT_LEVEL {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_UI_HTM_COMFORT_LEVEL", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_UI_HTM_COMFORT_LEVEL_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_UI_HTM_COMFORT_LEVEL_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_UI_LEVEL_AIR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_UI_LEVEL_AIR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_UI_LEVEL_AIR_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_UI_LEVEL_AIR_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_UI_LEVEL_AUTO_HEATING_VENT_WAT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_UI_LEVEL_AUTO_HEATING_VENT_WAT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_UI_LEVEL_AUTO_HEATING_VENT_WAT_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_UI_LEVEL_AUTO_HEATING_VENT_WAT_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_UI_LEVEL_BTS_AIR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_UI_LEVEL_BTS_AIR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_UI_LEVEL_BTS_AIR_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_UI_LEVEL_BTS_AIR_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_UI_MODE_BTS_AIR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_UI_MODE_BTS_AIR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_UI_MODE_BTS_AIR_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_UI_MODE_BTS_AIR_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_UI_SETPOINT_AIR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_UI_SETPOINT_AIR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_UI_SETPOINT_AIR_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_UI_SETPOINT_AIR_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_UI_SETPOINT_BOOST_BTS_AIR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_UI_SETPOINT_BOOST_BTS_AIR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_UI_SETPOINT_BOOST_BTS_AIR_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_UI_SETPOINT_BOOST_BTS_AIR_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_UI_SETPOINT_BTS_AIR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_UI_SETPOINT_BTS_AIR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_UI_SETPOINT_BTS_AIR_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_UI_SETPOINT_BTS_AIR_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_UI_SETPOINT_ECO_BTS_AIR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_UI_SETPOINT_ECO_BTS_AIR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_UI_SETPOINT_ECO_BTS_AIR_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_UI_SETPOINT_ECO_BTS_AIR_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_UI_SWITCH_DRIVE_HEATING_WAT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_UI_SWITCH_DRIVE_HEATING_WAT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_UI_SWITCH_DRIVE_HEATING_WAT_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_UI_SWITCH_DRIVE_HEATING_WAT_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_UI_TIME_BTS_AIR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_UI_TIME_BTS_AIR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_UI_TIME_BTS_AIR_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_UI_TIME_BTS_AIR_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_UI_TIME_BTS_WAT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_UI_TIME_BTS_WAT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_UI_TIME_BTS_WAT_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_UI_TIME_BTS_WAT_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_USERNAME_FLASH_PROCESS {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_USERNAME_FLASH_PROCESS", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_USERNAME_RELEASER {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_USERNAME_RELEASER", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_VAL_AIR_PRESSURE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_VAL_AIR_PRESSURE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_VAL_AIR_PRESSURE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_VAL_AIR_PRESSURE_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_VAL_AIR_PRESSURE_TEMP_SENSOR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_VAL_AIR_PRESSURE_TEMP_SENSOR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_VAL_AIR_PRESSURE_TEMP_SENSOR_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_VAL_AIR_PRESSURE_TEMP_SENSOR_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_VAL_BE_CURRENT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_VAL_BE_CURRENT", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_VAL_BE_CURRENT_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_VAL_BE_CURRENT_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_VAL_BE_VOLTAGE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_VAL_BE_VOLTAGE", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_VAL_BE_VOLTAGE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_VAL_BE_VOLTAGE_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_VAL_BUTTON_TEMP_SENSOR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_VAL_BUTTON_TEMP_SENSOR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_VAL_BUTTON_TEMP_SENSOR_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_VAL_BUTTON_TEMP_SENSOR_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_VAL_IO2 {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_VAL_IO2", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_VAL_IO2_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_VAL_IO2_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_VAL_IO3 {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_VAL_IO3", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_VAL_IO3_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_VAL_IO3_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_VAL_IO4 {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_VAL_IO4", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_VAL_IO4_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_VAL_IO4_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_VAL_KL15 {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_VAL_KL15", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_VAL_KL15_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_VAL_KL15_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_VAL_KL30 {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_VAL_KL30", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_VAL_KL30_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_VAL_KL30_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_VAL_TEMP_SENSOR_BE_USER {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_VAL_TEMP_SENSOR_BE_USER", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_VAL_TEMP_SENSOR_BE_USER_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_VAL_TEMP_SENSOR_BE_USER_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_VAL_TEMP_SENSOR_BE_WBUS {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_VAL_TEMP_SENSOR_BE_WBUS", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_VAL_TEMP_SENSOR_BE_WBUS_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_VAL_TEMP_SENSOR_BE_WBUS_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_VAL_TEMP_SENSOR_HG_USER {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_VAL_TEMP_SENSOR_HG_USER", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_VAL_TEMP_SENSOR_HG_USER_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_VAL_TEMP_SENSOR_HG_USER_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_VAL_TEMP_SENSOR_HG_WBUS {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_VAL_TEMP_SENSOR_HG_WBUS", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_VAL_TEMP_SENSOR_HG_WBUS_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_VAL_TEMP_SENSOR_HG_WBUS_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_VAL_TEMP_SENSOR_LIN {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_VAL_TEMP_SENSOR_LIN", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_VAL_TEMP_SENSOR_LIN_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_VAL_TEMP_SENSOR_LIN_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_VAL_TEMP_SENSOR_W_BUS {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_VAL_TEMP_SENSOR_W_BUS", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_VAL_TIME_CRONUS {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_VAL_TIME_CRONUS", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_VAL_TIME_CRONUS_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_VAL_TIME_CRONUS_DESCR", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_VAL_TIME_STAMP {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_VAL_TIME_STAMP", resourceCulture);
            }
        }
        
        public static string IDS_CRONUS_PARAM_WATER_HEATER_AVAILABLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_WATER_HEATER_AVAILABLE", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
