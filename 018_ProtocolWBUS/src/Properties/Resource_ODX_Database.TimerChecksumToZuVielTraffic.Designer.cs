namespace Protocol.WBUS.Properties {
    public partial class Resource_ODX_Database {
        
        public static string VALUE_TIMER_ChecksumUnibox {
            get {
                return ResourceManager.GetString("VALUE_TIMER_ChecksumUnibox", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_DateDay {
            get {
                return ResourceManager.GetString("VALUE_TIMER_DateDay", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Day_2A {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Day_2A", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Day_Active {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Day_Active", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Day_AirHeatDevice {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Day_AirHeatDevice", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Day_Boost {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Day_Boost", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Day_Cooling {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Day_Cooling", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Day_DutyRun {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Day_DutyRun", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Day_Eco {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Day_Eco", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Day_EndTimeHH {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Day_EndTimeHH", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Day_EndTimeMM {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Day_EndTimeMM", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Day_Heating {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Day_Heating", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Day_Res {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Day_Res", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Day_ResB0 {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Day_ResB0", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Day_ResB1 {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Day_ResB1", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Day_Reserve {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Day_Reserve", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Day_StartTimeHH {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Day_StartTimeHH", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Day_StartTimeMM {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Day_StartTimeMM", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Day_StateRequest {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Day_StateRequest", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Day_Status {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Day_Status", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Day_Temp {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Day_Temp", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Day_Vent {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Day_Vent", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Day_VentilationStrength {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Day_VentilationStrength", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_DayNight {
            get {
                return ResourceManager.GetString("VALUE_TIMER_DayNight", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_DayNightEndTimeHH {
            get {
                return ResourceManager.GetString("VALUE_TIMER_DayNightEndTimeHH", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_DayNightEndTimeMM {
            get {
                return ResourceManager.GetString("VALUE_TIMER_DayNightEndTimeMM", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_DayNightStartTimeHH {
            get {
                return ResourceManager.GetString("VALUE_TIMER_DayNightStartTimeHH", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_DayNightStartTimeMM {
            get {
                return ResourceManager.GetString("VALUE_TIMER_DayNightStartTimeMM", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_DefaultModeAndVentilation {
            get {
                return ResourceManager.GetString("VALUE_TIMER_DefaultModeAndVentilation", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_DefaultModeAndVentilation_Mode {
            get {
                return ResourceManager.GetString("VALUE_TIMER_DefaultModeAndVentilation_Mode", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_DefaultModeAndVentilation_Ventilation {
            get {
                return ResourceManager.GetString("VALUE_TIMER_DefaultModeAndVentilation_Ventilation", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_DisplayLowerTempProtection {
            get {
                return ResourceManager.GetString("VALUE_TIMER_DisplayLowerTempProtection", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_DisplayUpperTempProtection {
            get {
                return ResourceManager.GetString("VALUE_TIMER_DisplayUpperTempProtection", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_FreezeProtection {
            get {
                return ResourceManager.GetString("VALUE_TIMER_FreezeProtection", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Friday1 {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Friday1", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Friday2 {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Friday2", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Friday3 {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Friday3", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_HardwareVersion {
            get {
                return ResourceManager.GetString("VALUE_TIMER_HardwareVersion", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_HardwareVersionMajor {
            get {
                return ResourceManager.GetString("VALUE_TIMER_HardwareVersionMajor", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_HardwareVersionMinor {
            get {
                return ResourceManager.GetString("VALUE_TIMER_HardwareVersionMinor", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Heating_Device_ID {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Heating_Device_ID", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Heating_Device_Mode {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Heating_Device_Mode", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Heating_Device_Mode_2A {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Heating_Device_Mode_2A", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Heating_Device_Mode_Active {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Heating_Device_Mode_Active", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Heating_Device_Mode_AirHeatDevice {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Heating_Device_Mode_AirHeatDevice", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Heating_Device_Mode_Boost {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Heating_Device_Mode_Boost", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Heating_Device_Mode_Cooling {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Heating_Device_Mode_Cooling", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Heating_Device_Mode_DutyRun {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Heating_Device_Mode_DutyRun", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Heating_Device_Mode_Eco {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Heating_Device_Mode_Eco", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Heating_Device_Mode_Heating {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Heating_Device_Mode_Heating", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Heating_Device_Mode_HeatingTimeMax {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Heating_Device_Mode_HeatingTimeMax", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Heating_Device_Mode_Res {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Heating_Device_Mode_Res", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Heating_Device_Mode_ResB0 {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Heating_Device_Mode_ResB0", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Heating_Device_Mode_ResB1 {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Heating_Device_Mode_ResB1", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Heating_Device_Mode_ResB3 {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Heating_Device_Mode_ResB3", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Heating_Device_Mode_ResB4 {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Heating_Device_Mode_ResB4", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Heating_Device_Mode_StateRequest {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Heating_Device_Mode_StateRequest", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Heating_Device_Mode_Vent {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Heating_Device_Mode_Vent", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_HeatingDevice {
            get {
                return ResourceManager.GetString("VALUE_TIMER_HeatingDevice", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_HeatingMask {
            get {
                return ResourceManager.GetString("VALUE_TIMER_HeatingMask", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_HeatingSwitch {
            get {
                return ResourceManager.GetString("VALUE_TIMER_HeatingSwitch", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_HeatingTime {
            get {
                return ResourceManager.GetString("VALUE_TIMER_HeatingTime", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_HeatingTimeKL15 {
            get {
                return ResourceManager.GetString("VALUE_TIMER_HeatingTimeKL15", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_HeatingTimeMenu {
            get {
                return ResourceManager.GetString("VALUE_TIMER_HeatingTimeMenu", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_HeatingTimeSettings {
            get {
                return ResourceManager.GetString("VALUE_TIMER_HeatingTimeSettings", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Hysterese {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Hysterese", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_HystereseAvailable {
            get {
                return ResourceManager.GetString("VALUE_TIMER_HystereseAvailable", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Language {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Language", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_LowerVoltageThreshold {
            get {
                return ResourceManager.GetString("VALUE_TIMER_LowerVoltageThreshold", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_LowerVoltageThresholdSwitchOff {
            get {
                return ResourceManager.GetString("VALUE_TIMER_LowerVoltageThresholdSwitchOff", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_LowerVoltageThresholdTimeout {
            get {
                return ResourceManager.GetString("VALUE_TIMER_LowerVoltageThresholdTimeout", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_MaxCountOfActiveTimer {
            get {
                return ResourceManager.GetString("VALUE_TIMER_MaxCountOfActiveTimer", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_ModeSettingHeatingSwitch {
            get {
                return ResourceManager.GetString("VALUE_TIMER_ModeSettingHeatingSwitch", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_ModeSettingHeatingSwitch1 {
            get {
                return ResourceManager.GetString("VALUE_TIMER_ModeSettingHeatingSwitch1", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_ModeSettingVentilation {
            get {
                return ResourceManager.GetString("VALUE_TIMER_ModeSettingVentilation", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_ModeSummerWinter {
            get {
                return ResourceManager.GetString("VALUE_TIMER_ModeSummerWinter", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Monday1 {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Monday1", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Monday2 {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Monday2", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Monday3 {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Monday3", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_OperatingMode {
            get {
                return ResourceManager.GetString("VALUE_TIMER_OperatingMode", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_RetryCounterOnNak {
            get {
                return ResourceManager.GetString("VALUE_TIMER_RetryCounterOnNak", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_RunTimeMax {
            get {
                return ResourceManager.GetString("VALUE_TIMER_RunTimeMax", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_RunTimeMin {
            get {
                return ResourceManager.GetString("VALUE_TIMER_RunTimeMin", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Saturday1 {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Saturday1", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Saturday2 {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Saturday2", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Saturday3 {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Saturday3", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_SAUWBUS {
            get {
                return ResourceManager.GetString("VALUE_TIMER_SAUWBUS", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Show1 {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Show1", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Show1_Nightmode {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Show1_Nightmode", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Show1_TemperatureDisplay {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Show1_TemperatureDisplay", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Show1_TemperatureDisplayFormat {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Show1_TemperatureDisplayFormat", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Show1_Time {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Show1_Time", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Show2 {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Show2", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Show2_AutomaticSeeUnibox {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Show2_AutomaticSeeUnibox", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Show2_DayOfWeekDisplay {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Show2_DayOfWeekDisplay", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Show2_LowerVoltageThreshold {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Show2_LowerVoltageThreshold", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Show2_ServiceDisplay {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Show2_ServiceDisplay", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Show2_ShowDutyCycle {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Show2_ShowDutyCycle", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Show2_ShowVentilation {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Show2_ShowVentilation", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_SoftwareVersion {
            get {
                return ResourceManager.GetString("VALUE_TIMER_SoftwareVersion", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_SoftwareVersionMajor {
            get {
                return ResourceManager.GetString("VALUE_TIMER_SoftwareVersionMajor", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_SoftwareVersionMinor {
            get {
                return ResourceManager.GetString("VALUE_TIMER_SoftwareVersionMinor", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_SoftwareVersionSub {
            get {
                return ResourceManager.GetString("VALUE_TIMER_SoftwareVersionSub", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Sunday1 {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Sunday1", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Sunday2 {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Sunday2", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Sunday3 {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Sunday3", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Switch {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Switch", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Switch2021 {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Switch2021", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_TempDefaultFanHeater {
            get {
                return ResourceManager.GetString("VALUE_TIMER_TempDefaultFanHeater", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_TemperatureRange {
            get {
                return ResourceManager.GetString("VALUE_TIMER_TemperatureRange", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_TemperatureRange_Max {
            get {
                return ResourceManager.GetString("VALUE_TIMER_TemperatureRange_Max", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_TemperatureRange_Min {
            get {
                return ResourceManager.GetString("VALUE_TIMER_TemperatureRange_Min", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_TemperatureTable {
            get {
                return ResourceManager.GetString("VALUE_TIMER_TemperatureTable", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_TempFreezeProtect {
            get {
                return ResourceManager.GetString("VALUE_TIMER_TempFreezeProtect", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_TempSelection {
            get {
                return ResourceManager.GetString("VALUE_TIMER_TempSelection", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_TempSensor {
            get {
                return ResourceManager.GetString("VALUE_TIMER_TempSensor", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_TempSwitch {
            get {
                return ResourceManager.GetString("VALUE_TIMER_TempSwitch", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Thursday1 {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Thursday1", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Thursday2 {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Thursday2", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Thursday3 {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Thursday3", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Tuesday1 {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Tuesday1", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Tuesday2 {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Tuesday2", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Tuesday3 {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Tuesday3", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_UpperVoltageThreshold {
            get {
                return ResourceManager.GetString("VALUE_TIMER_UpperVoltageThreshold", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Ventilation {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Ventilation", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_VentilationSettingCase {
            get {
                return ResourceManager.GetString("VALUE_TIMER_VentilationSettingCase", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_VentilationSettings {
            get {
                return ResourceManager.GetString("VALUE_TIMER_VentilationSettings", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_VentilationSwitch {
            get {
                return ResourceManager.GetString("VALUE_TIMER_VentilationSwitch", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_VentilationTimeMenu {
            get {
                return ResourceManager.GetString("VALUE_TIMER_VentilationTimeMenu", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_VentilationTimeSettings {
            get {
                return ResourceManager.GetString("VALUE_TIMER_VentilationTimeSettings", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_VoltageThresholds {
            get {
                return ResourceManager.GetString("VALUE_TIMER_VoltageThresholds", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_VoltageThresholds_Low {
            get {
                return ResourceManager.GetString("VALUE_TIMER_VoltageThresholds_Low", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_VoltageThresholds_Up {
            get {
                return ResourceManager.GetString("VALUE_TIMER_VoltageThresholds_Up", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_WachtedPins {
            get {
                return ResourceManager.GetString("VALUE_TIMER_WachtedPins", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Wednesday1 {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Wednesday1", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Wednesday2 {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Wednesday2", resourceCulture);
            }
        }
        
        public static string VALUE_TIMER_Wednesday3 {
            get {
                return ResourceManager.GetString("VALUE_TIMER_Wednesday3", resourceCulture);
            }
        }
        
        public static string VALUE_ubekanntUngueltig {
            get {
                return ResourceManager.GetString("VALUE_ubekanntUngueltig", resourceCulture);
            }
        }
        
        public static string VALUE_uebersprungen {
            get {
                return ResourceManager.GetString("VALUE_uebersprungen", resourceCulture);
            }
        }
        
        public static string VALUE_unbekannterBaudratenCode {
            get {
                return ResourceManager.GetString("VALUE_unbekannterBaudratenCode", resourceCulture);
            }
        }
        
        public static string VALUE_unbekannterBefehlsCode {
            get {
                return ResourceManager.GetString("VALUE_unbekannterBefehlsCode", resourceCulture);
            }
        }
        
        public static string VALUE_unbekannterCode {
            get {
                return ResourceManager.GetString("VALUE_unbekannterCode", resourceCulture);
            }
        }
        
        public static string VALUE_unbekannterEinheitenCode {
            get {
                return ResourceManager.GetString("VALUE_unbekannterEinheitenCode", resourceCulture);
            }
        }
        
        public static string VALUE_unbekannterEreignisCode {
            get {
                return ResourceManager.GetString("VALUE_unbekannterEreignisCode", resourceCulture);
            }
        }
        
        public static string VALUE_unbekannterFehlerCode {
            get {
                return ResourceManager.GetString("VALUE_unbekannterFehlerCode", resourceCulture);
            }
        }
        
        public static string VALUE_unbekannterIdentifier {
            get {
                return ResourceManager.GetString("VALUE_unbekannterIdentifier", resourceCulture);
            }
        }
        
        public static string VALUE_unbekannterKennung {
            get {
                return ResourceManager.GetString("VALUE_unbekannterKennung", resourceCulture);
            }
        }
        
        public static string VALUE_unbekannterKomponentenCode {
            get {
                return ResourceManager.GetString("VALUE_unbekannterKomponentenCode", resourceCulture);
            }
        }
        
        public static string VALUE_unbekannterKraftstoffCode {
            get {
                return ResourceManager.GetString("VALUE_unbekannterKraftstoffCode", resourceCulture);
            }
        }
        
        public static string VALUE_unbekannterStatusCode {
            get {
                return ResourceManager.GetString("VALUE_unbekannterStatusCode", resourceCulture);
            }
        }
        
        public static string VALUE_unbekannterStatuswert {
            get {
                return ResourceManager.GetString("VALUE_unbekannterStatuswert", resourceCulture);
            }
        }
        
        public static string VALUE_unbekannterZustandsCode {
            get {
                return ResourceManager.GetString("VALUE_unbekannterZustandsCode", resourceCulture);
            }
        }
        
        public static string VALUE_ungueltigerWert {
            get {
                return ResourceManager.GetString("VALUE_ungueltigerWert", resourceCulture);
            }
        }
        
        public static string VALUE_Vorhanden {
            get {
                return ResourceManager.GetString("VALUE_Vorhanden", resourceCulture);
            }
        }
        
        public static string VALUE_Wasser {
            get {
                return ResourceManager.GetString("VALUE_Wasser", resourceCulture);
            }
        }
        
        public static string VALUE_WBUSControled {
            get {
                return ResourceManager.GetString("VALUE_WBUSControled", resourceCulture);
            }
        }
        
        public static string VALUE_ZuVielTraffic {
            get {
                return ResourceManager.GetString("VALUE_ZuVielTraffic", resourceCulture);
            }
        }
    }
}
