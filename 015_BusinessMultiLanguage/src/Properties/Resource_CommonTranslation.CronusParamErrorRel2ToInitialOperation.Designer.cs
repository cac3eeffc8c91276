namespace Business.MultiLanguage.Properties {
    public partial class Resource_CommonTranslation {
        
        public static string IDS_CRONUS_PARAM_ERROR_ERROR_REL2_OVERCURRENT_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_REL2_OVERCURRENT_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_TEMP_BUTTON_SENSOR_SHORT_TO_GND {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_TEMP_BUTTON_SENSOR_SHORT_TO_GND", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_TEMP_BUTTON_SENSOR_SHORT_TO_GND_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_TEMP_BUTTON_SENSOR_SHORT_TO_GND_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_TEMP_BUTTON_SENSOR_SHORT_TO_UB {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_TEMP_BUTTON_SENSOR_SHORT_TO_UB", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_TEMP_BUTTON_SENSOR_SHORT_TO_UB_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_TEMP_BUTTON_SENSOR_SHORT_TO_UB_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_TEMP_SENSOR_BE_DEFECT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_TEMP_SENSOR_BE_DEFECT", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_TEMP_SENSOR_BE_DEFECT_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_TEMP_SENSOR_BE_DEFECT_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_TEMP_SENSOR_BE_OUT_OF_RANGE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_TEMP_SENSOR_BE_OUT_OF_RANGE", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_TEMP_SENSOR_BE_OUT_OF_RANGE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_TEMP_SENSOR_BE_OUT_OF_RANGE_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_TEMP_SENSOR_HG_DEFECT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_TEMP_SENSOR_HG_DEFECT", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_TEMP_SENSOR_HG_DEFECT_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_TEMP_SENSOR_HG_DEFECT_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_TEMP_SENSOR_HG_OUT_OF_RANGE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_TEMP_SENSOR_HG_OUT_OF_RANGE", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_TEMP_SENSOR_HG_OUT_OF_RANGE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_TEMP_SENSOR_HG_OUT_OF_RANGE_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_USER_STOP_HG1 {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_USER_STOP_HG1", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_USER_STOP_HG1_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_USER_STOP_HG1_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_USER_STOP_HG2 {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_USER_STOP_HG2", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_USER_STOP_HG2_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_USER_STOP_HG2_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_VCC_7V {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_VCC_7V", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_VCC_7V_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_VCC_7V_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_VDD12_BE_OVERCURRENT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_VDD12_BE_OVERCURRENT", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_VDD12_BE_OVERCURRENT_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_VDD12_BE_OVERCURRENT_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_VDD12_BE_OVERVOLTAGE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_VDD12_BE_OVERVOLTAGE", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_VDD12_BE_OVERVOLTAGE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_VDD12_BE_OVERVOLTAGE_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_VDD12_BE_UNDERVOLTAGE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_VDD12_BE_UNDERVOLTAGE", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_ERROR_ERROR_VDD12_BE_UNDERVOLTAGE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_ERROR_ERROR_VDD12_BE_UNDERVOLTAGE_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_FCN_AUTO_HEATING_VENTILATION_WAT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_FCN_AUTO_HEATING_VENTILATION_WAT", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_FCN_AUTO_HEATING_VENTILATION_WAT_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_FCN_AUTO_HEATING_VENTILATION_WAT_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_FCN_AUTOMATIC_AUX_HEATING {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_FCN_AUTOMATIC_AUX_HEATING", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_FCN_AUTOMATIC_AUX_HEATING_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_FCN_AUTOMATIC_AUX_HEATING_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_FCN_HTM {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_FCN_HTM", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_FCN_HTM_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_FCN_HTM_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_FCN_NONSTOP_AIR_HEATING {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_FCN_NONSTOP_AIR_HEATING", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_FCN_NONSTOP_AIR_HEATING_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_FCN_NONSTOP_AIR_HEATING_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_FCN_NONSTOP_WAT_HEATING {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_FCN_NONSTOP_WAT_HEATING", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_FCN_NONSTOP_WAT_HEATING_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_FCN_NONSTOP_WAT_HEATING_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_FCN_OBD_COMMUNICATION {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_FCN_OBD_COMMUNICATION", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_FCN_OBD_COMMUNICATION_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_FCN_OBD_COMMUNICATION_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_FINAL_DURATION_AIR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_FINAL_DURATION_AIR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_FINAL_DURATION_AIR_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_FINAL_DURATION_AIR_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_FINAL_DURATION_WAT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_FINAL_DURATION_WAT", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_FINAL_DURATION_WAT_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_FINAL_DURATION_WAT_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_FORMAT_VERSION {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_FORMAT_VERSION", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_FZG_CAN1_AVAILABLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_FZG_CAN1_AVAILABLE", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_FZG_CAN1_AVAILABLE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_FZG_CAN1_AVAILABLE_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_FZG_CAN1_STATE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_FZG_CAN1_STATE", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_FZG_CAN1_STATE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_FZG_CAN1_STATE_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_FZG_CAN3_AVAILABLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_FZG_CAN3_AVAILABLE", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_FZG_CAN3_AVAILABLE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_FZG_CAN3_AVAILABLE_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_FZG_CAN3_STATE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_FZG_CAN3_STATE", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_FZG_CAN3_STATE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_FZG_CAN3_STATE_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_FZG_KL15_AVAILABLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_FZG_KL15_AVAILABLE", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_FZG_KL15_AVAILABLE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_FZG_KL15_AVAILABLE_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_FZG_KL15_STATE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_FZG_KL15_STATE", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_FZG_KL15_STATE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_FZG_KL15_STATE_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_FZG_LIN1_PWM_IN_AVAILABLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_FZG_LIN1_PWM_IN_AVAILABLE", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_FZG_LIN1_PWM_IN_AVAILABLE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_FZG_LIN1_PWM_IN_AVAILABLE_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_FZG_LIN1_PWM_IN_STATE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_FZG_LIN1_PWM_IN_STATE", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_FZG_LIN1_PWM_IN_STATE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_FZG_LIN1_PWM_IN_STATE_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_FZG_STATE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_FZG_STATE", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_FZG_STATE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_FZG_STATE_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_GROUP_AIR_HEATER {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_GROUP_AIR_HEATER", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_GROUP_AUX_HEATING {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_GROUP_AUX_HEATING", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_GROUP_BILLING {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_GROUP_BILLING", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_GROUP_BLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_GROUP_BLE", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_GROUP_BTS___BLE__TASTER_SH {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_GROUP_BTS_-_BLE__TASTER_SH", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_GROUP_CLIMATE_CONTROL {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_GROUP_CLIMATE_CONTROL", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_GROUP_CONFIG {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_GROUP_CONFIG", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_GROUP_ERROR_COM {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_GROUP_ERROR_COM", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_GROUP_ERROR_HG {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_GROUP_ERROR_HG", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_GROUP_ERROR_HW {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_GROUP_ERROR_HW", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_GROUP_ERROR_IBN {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_GROUP_ERROR_IBN", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_GROUP_ERROR_LOGIC {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_GROUP_ERROR_LOGIC", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_GROUP_ERROR_MEMBER {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_GROUP_ERROR_MEMBER", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_GROUP_HARDWARE_CONFIG {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_GROUP_HARDWARE_CONFIG", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_GROUP_HTM_FUNCTION {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_GROUP_HTM_FUNCTION", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_GROUP_IBN_ROUTINE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_GROUP_IBN_ROUTINE", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_GROUP_IDENTIFICATION {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_GROUP_IDENTIFICATION", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_GROUP_INITIAL_OPERATION {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_GROUP_INITIAL_OPERATION", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_GROUP_MEASUREMENT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_GROUP_MEASUREMENT", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_GROUP_OBD {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_GROUP_OBD", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_GROUP_SENSORS {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_GROUP_SENSORS", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_GROUP_SYSTEM_STATE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_GROUP_SYSTEM_STATE", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_GROUP_TIMER {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_GROUP_TIMER", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_GROUP_USER_CONTROL {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_GROUP_USER_CONTROL", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_GROUP_WATER_HEATER {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_GROUP_WATER_HEATER", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_HARDWARE_VERSION {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_HARDWARE_VERSION", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_HARDWARE_VERSION_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_HARDWARE_VERSION_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_HEATER_KOMMUNIKATON {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_HEATER_KOMMUNIKATON", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_HEATER_KOMMUNIKATON_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_HEATER_KOMMUNIKATON_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_HG_1_AVAILABLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_HG_1_AVAILABLE", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_HG_1_AVAILABLE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_HG_1_AVAILABLE_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_HG_1_SERIALNUMBER {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_HG_1_SERIALNUMBER", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_HG_1_SERIALNUMBER_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_HG_1_SERIALNUMBER_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_HG_2_AVAILABLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_HG_2_AVAILABLE", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_HG_2_AVAILABLE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_HG_2_AVAILABLE_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_HG_2_SERIALNUMBER {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_HG_2_SERIALNUMBER", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_HG_2_SERIALNUMBER_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_HG_2_SERIALNUMBER_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_HG_AIR_LAST_START_TIMESTAMP {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_HG_AIR_LAST_START_TIMESTAMP", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_HG_AIR_LAST_START_TIMESTAMP_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_HG_AIR_LAST_START_TIMESTAMP_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_HG_STATE_AIR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_HG_STATE_AIR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_HG_STATE_AIR_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_HG_STATE_AIR_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_HG_STATE_WAT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_HG_STATE_WAT", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_HG_STATE_WAT_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_HG_STATE_WAT_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_HG_WAT_LAST_START_TIMESTAMP {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_HG_WAT_LAST_START_TIMESTAMP", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_HG_WAT_LAST_START_TIMESTAMP_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_HG_WAT_LAST_START_TIMESTAMP_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_HTM_AVAILABLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_HTM_AVAILABLE", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_HTM_AVAILABLE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_HTM_AVAILABLE_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_INITIAL_OPERATION {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_INITIAL_OPERATION", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_INITIAL_OPERATION_AVAILABLE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_INITIAL_OPERATION_AVAILABLE", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_INITIAL_OPERATION_AVAILABLE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_INITIAL_OPERATION_AVAILABLE_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_INITIAL_OPERATION_CRONUS_HG_STATE_AIR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_INITIAL_OPERATION_CRONUS_HG_STATE_AIR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_INITIAL_OPERATION_CRONUS_HG_STATE_AIR_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_INITIAL_OPERATION_CRONUS_HG_STATE_AIR_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_INITIAL_OPERATION_CRONUS_HG_STATE_WAT {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_INITIAL_OPERATION_CRONUS_HG_STATE_WAT", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_INITIAL_OPERATION_CRONUS_HG_STATE_WAT_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_INITIAL_OPERATION_CRONUS_HG_STATE_WAT_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_INITIAL_OPERATION_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_INITIAL_OPERATION_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_INITIAL_OPERATION_SEQUENCE {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_INITIAL_OPERATION_SEQUENCE", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_INITIAL_OPERATION_SEQUENCE_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_INITIAL_OPERATION_SEQUENCE_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_INITIAL_OPERATION_SEQUENCE_RES {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_INITIAL_OPERATION_SEQUENCE_RES", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_INITIAL_OPERATION_SEQUENCE_RES_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_INITIAL_OPERATION_SEQUENCE_RES_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_INITIAL_OPERATION_TIME_HG1 {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_INITIAL_OPERATION_TIME_HG1", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_INITIAL_OPERATION_TIME_HG1_DESCR {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_INITIAL_OPERATION_TIME_HG1_DESCR", resourceCulture);
            }
        }

        public static string IDS_CRONUS_PARAM_INITIAL_OPERATION_TIME_HG2 {
            get {
                return ResourceManager.GetString("IDS_CRONUS_PARAM_INITIAL_OPERATION_TIME_HG2", resourceCulture);
            }
        }
    }
}
