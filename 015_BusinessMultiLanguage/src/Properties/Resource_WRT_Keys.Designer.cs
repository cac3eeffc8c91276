namespace Business.MultiLanguage.Properties {
    /// <summary>
    ///   Stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde automatisch von der StronglyTypedResourceBuilder-Klasse
    // generiert (über ein Tool wie ResGen oder Visual Studio).
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen das VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resource_WRT_Keys {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource_WRT_Keys() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Business.MultiLanguage.Properties.Resource_WRT_Keys", typeof(Resource_WRT_Keys).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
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
        
        public static string IDS_CFG_BASIC_ANTI_PINCH {
            get {
                return ResourceManager.GetString("IDS_CFG_BASIC_ANTI_PINCH", resourceCulture);
            }
        }
        
        public static string IDS_CFG_BASIC_CAR_SPEED_COMP {
            get {
                return ResourceManager.GetString("IDS_CFG_BASIC_CAR_SPEED_COMP", resourceCulture);
            }
        }
        
        public static string IDS_CFG_BASIC_COMFORT_FUNC {
            get {
                return ResourceManager.GetString("IDS_CFG_BASIC_COMFORT_FUNC", resourceCulture);
            }
        }
        
        public static string IDS_CFG_BASIC_HARDWARE_NAME {
            get {
                return ResourceManager.GetString("IDS_CFG_BASIC_HARDWARE_NAME", resourceCulture);
            }
        }
        
        public static string IDS_CFG_BASIC_HARDWARE_VERSION {
            get {
                return ResourceManager.GetString("IDS_CFG_BASIC_HARDWARE_VERSION", resourceCulture);
            }
        }
        
        public static string IDS_CFG_BASIC_MAIN_HEADER {
            get {
                return ResourceManager.GetString("IDS_CFG_BASIC_MAIN_HEADER", resourceCulture);
            }
        }
        
        public static string IDS_CFG_BASIC_MOTOR_THERMO_PROTECTION {
            get {
                return ResourceManager.GetString("IDS_CFG_BASIC_MOTOR_THERMO_PROTECTION", resourceCulture);
            }
        }
        
        public static string IDS_CFG_BASIC_NORMALIZATION_MOVEMENT {
            get {
                return ResourceManager.GetString("IDS_CFG_BASIC_NORMALIZATION_MOVEMENT", resourceCulture);
            }
        }
        
        public static string IDS_CFG_BASIC_ONE_TOUCH_FUNC {
            get {
                return ResourceManager.GetString("IDS_CFG_BASIC_ONE_TOUCH_FUNC", resourceCulture);
            }
        }
        
        public static string IDS_CFG_BASIC_PARAM_VERSION {
            get {
                return ResourceManager.GetString("IDS_CFG_BASIC_PARAM_VERSION", resourceCulture);
            }
        }
        
        public static string IDS_CFG_BASIC_POWER_DOWN_DELAY {
            get {
                return ResourceManager.GetString("IDS_CFG_BASIC_POWER_DOWN_DELAY", resourceCulture);
            }
        }
        
        public static string IDS_CFG_BASIC_PPL_CLOCK_SPERVISION {
            get {
                return ResourceManager.GetString("IDS_CFG_BASIC_PPL_CLOCK_SPERVISION", resourceCulture);
            }
        }
        
        public static string IDS_CFG_BASIC_PROJECTNAME {
            get {
                return ResourceManager.GetString("IDS_CFG_BASIC_PROJECTNAME", resourceCulture);
            }
        }
        
        public static string IDS_CFG_BASIC_PVCS_AUTHOR {
            get {
                return ResourceManager.GetString("IDS_CFG_BASIC_PVCS_AUTHOR", resourceCulture);
            }
        }
        
        public static string IDS_CFG_BASIC_PVCS_LAST_CHANGE {
            get {
                return ResourceManager.GetString("IDS_CFG_BASIC_PVCS_LAST_CHANGE", resourceCulture);
            }
        }
        
        public static string IDS_CFG_BASIC_PVCS_VERSION {
            get {
                return ResourceManager.GetString("IDS_CFG_BASIC_PVCS_VERSION", resourceCulture);
            }
        }
        
        public static string IDS_CFG_BASIC_ROOF_SELECTION {
            get {
                return ResourceManager.GetString("IDS_CFG_BASIC_ROOF_SELECTION", resourceCulture);
            }
        }
        
        public static string IDS_CFG_BASIC_SWITCH_SELECTION {
            get {
                return ResourceManager.GetString("IDS_CFG_BASIC_SWITCH_SELECTION", resourceCulture);
            }
        }
        
        public static string IDS_CFG_BASIC_TEACHRUN_NECCESSARY {
            get {
                return ResourceManager.GetString("IDS_CFG_BASIC_TEACHRUN_NECCESSARY", resourceCulture);
            }
        }
        
        public static string IDS_CFG_CMFL_MAIN_HEADER {
            get {
                return ResourceManager.GetString("IDS_CFG_CMFL_MAIN_HEADER", resourceCulture);
            }
        }
        
        public static string IDS_CFG_DRIVE_GEAR_RATIO {
            get {
                return ResourceManager.GetString("IDS_CFG_DRIVE_GEAR_RATIO", resourceCulture);
            }
        }
        
        public static string IDS_CFG_DRIVE_GEAR_RATIO_TT {
            get {
                return ResourceManager.GetString("IDS_CFG_DRIVE_GEAR_RATIO_TT", resourceCulture);
            }
        }
        
        public static string IDS_CFG_DRIVE_MAGNETIC_WHEEL_POLES {
            get {
                return ResourceManager.GetString("IDS_CFG_DRIVE_MAGNETIC_WHEEL_POLES", resourceCulture);
            }
        }
        
        public static string IDS_CFG_DRIVE_MAIN_HEADER {
            get {
                return ResourceManager.GetString("IDS_CFG_DRIVE_MAIN_HEADER", resourceCulture);
            }
        }
        
        public static string IDS_CFG_DRIVE_MOTOR_BASE_COUNTDIR {
            get {
                return ResourceManager.GetString("IDS_CFG_DRIVE_MOTOR_BASE_COUNTDIR", resourceCulture);
            }
        }
        
        public static string IDS_CFG_DRIVE_MOTOR_DIR {
            get {
                return ResourceManager.GetString("IDS_CFG_DRIVE_MOTOR_DIR", resourceCulture);
            }
        }
        
        public static string IDS_CFG_DRIVE_MOTOR_MAX_RUNTIME {
            get {
                return ResourceManager.GetString("IDS_CFG_DRIVE_MOTOR_MAX_RUNTIME", resourceCulture);
            }
        }
        
        public static string IDS_CFG_DRIVE_MOTOR_MAX_RUNTIME_TT {
            get {
                return ResourceManager.GetString("IDS_CFG_DRIVE_MOTOR_MAX_RUNTIME_TT", resourceCulture);
            }
        }
        
        public static string IDS_CFG_DRIVE_MOTOR_MIN_COOLTIME {
            get {
                return ResourceManager.GetString("IDS_CFG_DRIVE_MOTOR_MIN_COOLTIME", resourceCulture);
            }
        }
        
        public static string IDS_CFG_DRIVE_MOTOR_MIN_COOLTIME_TT {
            get {
                return ResourceManager.GetString("IDS_CFG_DRIVE_MOTOR_MIN_COOLTIME_TT", resourceCulture);
            }
        }
        
        public static string IDS_CFG_DRIVE_MOTOR_RUNOUT_CIRCUIT {
            get {
                return ResourceManager.GetString("IDS_CFG_DRIVE_MOTOR_RUNOUT_CIRCUIT", resourceCulture);
            }
        }
        
        public static string IDS_CFG_DRIVE_MOTOR_THERMO_PROTECT {
            get {
                return ResourceManager.GetString("IDS_CFG_DRIVE_MOTOR_THERMO_PROTECT", resourceCulture);
            }
        }
        
        public static string IDS_CFG_DRIVE_NUM_OF_PINTHEET {
            get {
                return ResourceManager.GetString("IDS_CFG_DRIVE_NUM_OF_PINTHEET", resourceCulture);
            }
        }
        
        public static string IDS_CFG_DRIVE_NUM_OF_PINTHEET_TT {
            get {
                return ResourceManager.GetString("IDS_CFG_DRIVE_NUM_OF_PINTHEET_TT", resourceCulture);
            }
        }
        
        public static string IDS_CFG_IAT_CYCLIC_RENORMALIZATION {
            get {
                return ResourceManager.GetString("IDS_CFG_IAT_CYCLIC_RENORMALIZATION", resourceCulture);
            }
        }
        
        public static string IDS_CFG_IAT_CYCLIC_RENORMALIZATION_AFTER {
            get {
                return ResourceManager.GetString("IDS_CFG_IAT_CYCLIC_RENORMALIZATION_AFTER", resourceCulture);
            }
        }
        
        public static string IDS_CFG_IAT_FIRST_TARGET_POS_FOR_TEACHRUN {
            get {
                return ResourceManager.GetString("IDS_CFG_IAT_FIRST_TARGET_POS_FOR_TEACHRUN", resourceCulture);
            }
        }
        
        public static string IDS_CFG_IAT_NORMALIZATION_MOVEMENT {
            get {
                return ResourceManager.GetString("IDS_CFG_IAT_NORMALIZATION_MOVEMENT", resourceCulture);
            }
        }
        
        public static string IDS_CFG_IAT_RENORMALIZATION_DELAY_TIME {
            get {
                return ResourceManager.GetString("IDS_CFG_IAT_RENORMALIZATION_DELAY_TIME", resourceCulture);
            }
        }
        
        public static string IDS_CFG_IAT_SECOND_TARGET_POS_FOR_TEACHRUN {
            get {
                return ResourceManager.GetString("IDS_CFG_IAT_SECOND_TARGET_POS_FOR_TEACHRUN", resourceCulture);
            }
        }
        
        public static string IDS_CFG_IAT_STEP_BY_STEP_PAUSE_TIME {
            get {
                return ResourceManager.GetString("IDS_CFG_IAT_STEP_BY_STEP_PAUSE_TIME", resourceCulture);
            }
        }
        
        public static string IDS_CFG_IAT_STEP_WIDTH {
            get {
                return ResourceManager.GetString("IDS_CFG_IAT_STEP_WIDTH", resourceCulture);
            }
        }
        
        public static string IDS_CFG_IAT_SWITCH_FOR_NORMALIZATION {
            get {
                return ResourceManager.GetString("IDS_CFG_IAT_SWITCH_FOR_NORMALIZATION", resourceCulture);
            }
        }
        
        public static string IDS_CFG_IAT_TARGET_POS_AFTER_NORMALIZATION {
            get {
                return ResourceManager.GetString("IDS_CFG_IAT_TARGET_POS_AFTER_NORMALIZATION", resourceCulture);
            }
        }
        
        public static string IDS_CFG_IAT_TEACH_FORCE_LIMIT {
            get {
                return ResourceManager.GetString("IDS_CFG_IAT_TEACH_FORCE_LIMIT", resourceCulture);
            }
        }
        
        public static string IDS_CFG_IAT_TEACHRUN_DELAY_TIME {
            get {
                return ResourceManager.GetString("IDS_CFG_IAT_TEACHRUN_DELAY_TIME", resourceCulture);
            }
        }
        
        public static string IDS_CFG_IAT_TEACHRUN_NECCESSARY {
            get {
                return ResourceManager.GetString("IDS_CFG_IAT_TEACHRUN_NECCESSARY", resourceCulture);
            }
        }
        
        public static string IDS_CFG_INSIG_CAR_SPEED_SIG {
            get {
                return ResourceManager.GetString("IDS_CFG_INSIG_CAR_SPEED_SIG", resourceCulture);
            }
        }
        
        public static string IDS_CFG_INSIG_CONTACT_RELAY_MON1 {
            get {
                return ResourceManager.GetString("IDS_CFG_INSIG_CONTACT_RELAY_MON1", resourceCulture);
            }
        }
        
        public static string IDS_CFG_INSIG_CONTACT_RELAY_MON2 {
            get {
                return ResourceManager.GetString("IDS_CFG_INSIG_CONTACT_RELAY_MON2", resourceCulture);
            }
        }
        
        public static string IDS_CFG_INSIG_DETECTION_THRESHOLD {
            get {
                return ResourceManager.GetString("IDS_CFG_INSIG_DETECTION_THRESHOLD", resourceCulture);
            }
        }
        
        public static string IDS_CFG_INSIG_GLOBAL_CLOSE {
            get {
                return ResourceManager.GetString("IDS_CFG_INSIG_GLOBAL_CLOSE", resourceCulture);
            }
        }
        
        public static string IDS_CFG_INSIG_IGNITION {
            get {
                return ResourceManager.GetString("IDS_CFG_INSIG_IGNITION", resourceCulture);
            }
        }
        
        public static string IDS_CFG_INSIG_KEY0 {
            get {
                return ResourceManager.GetString("IDS_CFG_INSIG_KEY0", resourceCulture);
            }
        }
        
        public static string IDS_CFG_INSIG_KEY0_TT {
            get {
                return ResourceManager.GetString("IDS_CFG_INSIG_KEY0_TT", resourceCulture);
            }
        }
        
        public static string IDS_CFG_INSIG_KEY1 {
            get {
                return ResourceManager.GetString("IDS_CFG_INSIG_KEY1", resourceCulture);
            }
        }
        
        public static string IDS_CFG_INSIG_KEY1_TT {
            get {
                return ResourceManager.GetString("IDS_CFG_INSIG_KEY1_TT", resourceCulture);
            }
        }
        
        public static string IDS_CFG_INSIG_KEY2 {
            get {
                return ResourceManager.GetString("IDS_CFG_INSIG_KEY2", resourceCulture);
            }
        }
        
        public static string IDS_CFG_INSIG_KEY2_TT {
            get {
                return ResourceManager.GetString("IDS_CFG_INSIG_KEY2_TT", resourceCulture);
            }
        }
        
        public static string IDS_CFG_INSIG_KEY3 {
            get {
                return ResourceManager.GetString("IDS_CFG_INSIG_KEY3", resourceCulture);
            }
        }
        
        public static string IDS_CFG_INSIG_KEY3_TT {
            get {
                return ResourceManager.GetString("IDS_CFG_INSIG_KEY3_TT", resourceCulture);
            }
        }
        
        public static string IDS_CFG_INSIG_KEY4 {
            get {
                return ResourceManager.GetString("IDS_CFG_INSIG_KEY4", resourceCulture);
            }
        }
        
        public static string IDS_CFG_INSIG_KEY4_TT {
            get {
                return ResourceManager.GetString("IDS_CFG_INSIG_KEY4_TT", resourceCulture);
            }
        }
        
        public static string IDS_CFG_INSIG_MAIN_HEADER {
            get {
                return ResourceManager.GetString("IDS_CFG_INSIG_MAIN_HEADER", resourceCulture);
            }
        }
        
        public static string IDS_CFG_INSIG_SUPPLY_VOLT {
            get {
                return ResourceManager.GetString("IDS_CFG_INSIG_SUPPLY_VOLT", resourceCulture);
            }
        }
        
        public static string IDS_CFG_INSIG_SWITCH0 {
            get {
                return ResourceManager.GetString("IDS_CFG_INSIG_SWITCH0", resourceCulture);
            }
        }
        
        public static string IDS_CFG_INSIG_SWITCH1 {
            get {
                return ResourceManager.GetString("IDS_CFG_INSIG_SWITCH1", resourceCulture);
            }
        }
        
        public static string IDS_CFG_INSIG_SWITCH2 {
            get {
                return ResourceManager.GetString("IDS_CFG_INSIG_SWITCH2", resourceCulture);
            }
        }
        
        public static string IDS_CFG_IT_MAIN_HEADER {
            get {
                return ResourceManager.GetString("IDS_CFG_IT_MAIN_HEADER", resourceCulture);
            }
        }
        
        public static string IDS_CFG_PWMRANGE_MAIN_HEADER {
            get {
                return ResourceManager.GetString("IDS_CFG_PWMRANGE_MAIN_HEADER", resourceCulture);
            }
        }
        
        public static string IDS_CFG_RANGE_ANTI_PINCH {
            get {
                return ResourceManager.GetString("IDS_CFG_RANGE_ANTI_PINCH", resourceCulture);
            }
        }
        
        public static string IDS_CFG_RANGE_MAIN_HEADER {
            get {
                return ResourceManager.GetString("IDS_CFG_RANGE_MAIN_HEADER", resourceCulture);
            }
        }
        
        public static string IDS_CFG_ROOF_CABLE_GRANDIENT {
            get {
                return ResourceManager.GetString("IDS_CFG_ROOF_CABLE_GRANDIENT", resourceCulture);
            }
        }
        
        public static string IDS_CFG_ROOF_CABLE_GRANDIENT_TT {
            get {
                return ResourceManager.GetString("IDS_CFG_ROOF_CABLE_GRANDIENT_TT", resourceCulture);
            }
        }
        
        public static string IDS_CFG_ROOF_CABLE_POSITION_COUNTER {
            get {
                return ResourceManager.GetString("IDS_CFG_ROOF_CABLE_POSITION_COUNTER", resourceCulture);
            }
        }
        
        public static string IDS_CFG_ROOF_CABLE_POSITION_COUNTER_TT {
            get {
                return ResourceManager.GetString("IDS_CFG_ROOF_CABLE_POSITION_COUNTER_TT", resourceCulture);
            }
        }
        
        public static string IDS_CFG_ROOF_CABLE_POSITION_COUNTER_TT2 {
            get {
                return ResourceManager.GetString("IDS_CFG_ROOF_CABLE_POSITION_COUNTER_TT2", resourceCulture);
            }
        }
        
        public static string IDS_CFG_ROOF_CABLE_TRAVEL {
            get {
                return ResourceManager.GetString("IDS_CFG_ROOF_CABLE_TRAVEL", resourceCulture);
            }
        }
        
        public static string IDS_CFG_ROOF_CABLE_TRAVEL_PER_TICK {
            get {
                return ResourceManager.GetString("IDS_CFG_ROOF_CABLE_TRAVEL_PER_TICK", resourceCulture);
            }
        }
        
        public static string IDS_CFG_ROOF_DIST_FOR_TARGET_POS {
            get {
                return ResourceManager.GetString("IDS_CFG_ROOF_DIST_FOR_TARGET_POS", resourceCulture);
            }
        }
        
        public static string IDS_CFG_ROOF_DIST_FOR_TARGET_POS_TT {
            get {
                return ResourceManager.GetString("IDS_CFG_ROOF_DIST_FOR_TARGET_POS_TT", resourceCulture);
            }
        }
        
        public static string IDS_CFG_ROOF_END_POS_TOLERANCE {
            get {
                return ResourceManager.GetString("IDS_CFG_ROOF_END_POS_TOLERANCE", resourceCulture);
            }
        }
        
        public static string IDS_CFG_ROOF_END_POS_TOLERANCE_TT {
            get {
                return ResourceManager.GetString("IDS_CFG_ROOF_END_POS_TOLERANCE_TT", resourceCulture);
            }
        }
        
        public static string IDS_CFG_ROOF_HARDSTOP_LEFT {
            get {
                return ResourceManager.GetString("IDS_CFG_ROOF_HARDSTOP_LEFT", resourceCulture);
            }
        }
        
        public static string IDS_CFG_ROOF_HARDSTOP_RIGHT {
            get {
                return ResourceManager.GetString("IDS_CFG_ROOF_HARDSTOP_RIGHT", resourceCulture);
            }
        }
        
        public static string IDS_CFG_ROOF_MAIN_HEADER {
            get {
                return ResourceManager.GetString("IDS_CFG_ROOF_MAIN_HEADER", resourceCulture);
            }
        }
        
        public static string IDS_CFG_ROOF_NO_STOP_RANGE_ACTIVATION {
            get {
                return ResourceManager.GetString("IDS_CFG_ROOF_NO_STOP_RANGE_ACTIVATION", resourceCulture);
            }
        }
        
        public static string IDS_CFG_ROOF_NORMALIZATION_POS {
            get {
                return ResourceManager.GetString("IDS_CFG_ROOF_NORMALIZATION_POS", resourceCulture);
            }
        }
        
        public static string IDS_CFG_ROOF_POSITION_COUNTER {
            get {
                return ResourceManager.GetString("IDS_CFG_ROOF_POSITION_COUNTER", resourceCulture);
            }
        }
        
        public static string IDS_CFG_ROOF_SELECTION {
            get {
                return ResourceManager.GetString("IDS_CFG_ROOF_SELECTION", resourceCulture);
            }
        }
        
        public static string IDS_CFG_ROOF_SOFTSTOP_0 {
            get {
                return ResourceManager.GetString("IDS_CFG_ROOF_SOFTSTOP_0", resourceCulture);
            }
        }
        
        public static string IDS_CFG_ROOF_SOFTSTOP_1 {
            get {
                return ResourceManager.GetString("IDS_CFG_ROOF_SOFTSTOP_1", resourceCulture);
            }
        }
        
        public static string IDS_CFG_ROOF_SOFTSTOP_2 {
            get {
                return ResourceManager.GetString("IDS_CFG_ROOF_SOFTSTOP_2", resourceCulture);
            }
        }
        
        public static string IDS_CFG_ROOF_SOFTSTOP_3 {
            get {
                return ResourceManager.GetString("IDS_CFG_ROOF_SOFTSTOP_3", resourceCulture);
            }
        }
        
        public static string IDS_CFG_ROOF_TOTAL_MECHANICAL_PLAY {
            get {
                return ResourceManager.GetString("IDS_CFG_ROOF_TOTAL_MECHANICAL_PLAY", resourceCulture);
            }
        }
        
        public static string IDS_CFG_ROOF_TOTAL_MECHANICAL_PLAY_TT {
            get {
                return ResourceManager.GetString("IDS_CFG_ROOF_TOTAL_MECHANICAL_PLAY_TT", resourceCulture);
            }
        }
        
        public static string IDS_CFG_SWITCH_CODE_KEY0 {
            get {
                return ResourceManager.GetString("IDS_CFG_SWITCH_CODE_KEY0", resourceCulture);
            }
        }
        
        public static string IDS_CFG_SWITCH_CODE_KEY1 {
            get {
                return ResourceManager.GetString("IDS_CFG_SWITCH_CODE_KEY1", resourceCulture);
            }
        }
        
        public static string IDS_CFG_SWITCH_KEY_INTERRUPT_DETECTION {
            get {
                return ResourceManager.GetString("IDS_CFG_SWITCH_KEY_INTERRUPT_DETECTION", resourceCulture);
            }
        }
        
        public static string IDS_CFG_SWITCH_MAIN_HEADER {
            get {
                return ResourceManager.GetString("IDS_CFG_SWITCH_MAIN_HEADER", resourceCulture);
            }
        }
        
        public static string IDS_CFG_USRL_MAIN_HEADER {
            get {
                return ResourceManager.GetString("IDS_CFG_USRL_MAIN_HEADER", resourceCulture);
            }
        }
        
        public static string IDS_CFG_VLT_ADC_ACCURACY {
            get {
                return ResourceManager.GetString("IDS_CFG_VLT_ADC_ACCURACY", resourceCulture);
            }
        }
        
        public static string IDS_CFG_VLT_ADC_ACCURACY_TT {
            get {
                return ResourceManager.GetString("IDS_CFG_VLT_ADC_ACCURACY_TT", resourceCulture);
            }
        }
        
        public static string IDS_CFG_VLT_HYSTERESIS {
            get {
                return ResourceManager.GetString("IDS_CFG_VLT_HYSTERESIS", resourceCulture);
            }
        }
        
        public static string IDS_CFG_VLT_HYSTERESIS_TT {
            get {
                return ResourceManager.GetString("IDS_CFG_VLT_HYSTERESIS_TT", resourceCulture);
            }
        }
        
        public static string IDS_CFG_VLT_MAIN_HEADER {
            get {
                return ResourceManager.GetString("IDS_CFG_VLT_MAIN_HEADER", resourceCulture);
            }
        }
        
        public static string IDS_CFG_VLT_MAX_VOLTAGE {
            get {
                return ResourceManager.GetString("IDS_CFG_VLT_MAX_VOLTAGE", resourceCulture);
            }
        }
        
        public static string IDS_CFG_VLT_MAX_VOLTAGE_TT {
            get {
                return ResourceManager.GetString("IDS_CFG_VLT_MAX_VOLTAGE_TT", resourceCulture);
            }
        }
        
        public static string IDS_CFG_VLT_MIN_VOLTAGE {
            get {
                return ResourceManager.GetString("IDS_CFG_VLT_MIN_VOLTAGE", resourceCulture);
            }
        }
        
        public static string IDS_CFG_VLT_MIN_VOLTAGE_TT {
            get {
                return ResourceManager.GetString("IDS_CFG_VLT_MIN_VOLTAGE_TT", resourceCulture);
            }
        }
        
        public static string IDS_CFG_VLT_VOLTAGE_DIP_DETECTION_LEVEL {
            get {
                return ResourceManager.GetString("IDS_CFG_VLT_VOLTAGE_DIP_DETECTION_LEVEL", resourceCulture);
            }
        }
        
        public static string IDS_CFG_VLT_VOLTAGE_DROP {
            get {
                return ResourceManager.GetString("IDS_CFG_VLT_VOLTAGE_DROP", resourceCulture);
            }
        }
        
        public static string IDS_CFG_VLT_VOLTAGE_DROP_TT {
            get {
                return ResourceManager.GetString("IDS_CFG_VLT_VOLTAGE_DROP_TT", resourceCulture);
            }
        }
    }
}
