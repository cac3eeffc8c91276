namespace Business.MultiLanguage.Properties {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert.
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resource_WRT_ODX_Database {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource_WRT_ODX_Database() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Business.MultiLanguage.Properties.Resource_WRT_ODX_Database", typeof(Resource_WRT_ODX_Database).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungssuchen, die diese stark typisierte Ressourcenklasse verwenden.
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
        
        public static string IDS_DIAG_SERVICE_ANTI_PINCH_MEASUREMENT_DATA {
            get {
                return ResourceManager.GetString("IDS_DIAG_SERVICE_ANTI_PINCH_MEASUREMENT_DATA", resourceCulture);
            }
        }
        
        public static string IDS_DIAG_SERVICE_ERASE_EEPROM_POSITION {
            get {
                return ResourceManager.GetString("IDS_DIAG_SERVICE_ERASE_EEPROM_POSITION", resourceCulture);
            }
        }
        
        public static string IDS_DIAG_SERVICE_GET_NAME {
            get {
                return ResourceManager.GetString("IDS_DIAG_SERVICE_GET_NAME", resourceCulture);
            }
        }
        
        public static string IDS_DIAG_SERVICE_GET_USER_STATE_INDEX {
            get {
                return ResourceManager.GetString("IDS_DIAG_SERVICE_GET_USER_STATE_INDEX", resourceCulture);
            }
        }
        
        public static string IDS_DIAG_SERVICE_GET_USER_STATES {
            get {
                return ResourceManager.GetString("IDS_DIAG_SERVICE_GET_USER_STATES", resourceCulture);
            }
        }
        
        public static string IDS_DIAG_SERVICE_GET_VERSION {
            get {
                return ResourceManager.GetString("IDS_DIAG_SERVICE_GET_VERSION", resourceCulture);
            }
        }
        
        public static string IDS_DIAG_SERVICE_READ_EEPROM_BLOCK {
            get {
                return ResourceManager.GetString("IDS_DIAG_SERVICE_READ_EEPROM_BLOCK", resourceCulture);
            }
        }
        
        public static string IDS_DIAG_SERVICE_READ_WRITE_IO_DATA {
            get {
                return ResourceManager.GetString("IDS_DIAG_SERVICE_READ_WRITE_IO_DATA", resourceCulture);
            }
        }
        
        public static string IDS_DIAG_SERVICE_STOP_COMMUNICATION {
            get {
                return ResourceManager.GetString("IDS_DIAG_SERVICE_STOP_COMMUNICATION", resourceCulture);
            }
        }
        
        public static string IDS_DIAG_SERVICE_TEST_COMMAND {
            get {
                return ResourceManager.GetString("IDS_DIAG_SERVICE_TEST_COMMAND", resourceCulture);
            }
        }
        
        public static string IDS_DIAG_SERVICE_TEST_COMMUNICATION {
            get {
                return ResourceManager.GetString("IDS_DIAG_SERVICE_TEST_COMMUNICATION", resourceCulture);
            }
        }
        
        public static string IDS_DIAG_SERVICE_WRITE_PARAMETER_DATA {
            get {
                return ResourceManager.GetString("IDS_DIAG_SERVICE_WRITE_PARAMETER_DATA", resourceCulture);
            }
        }
        
        public static string IDS_DIAG_SERVICE_WRITE_PROFILE_DATA {
            get {
                return ResourceManager.GetString("IDS_DIAG_SERVICE_WRITE_PROFILE_DATA", resourceCulture);
            }
        }
        
        public static string IDS_PAR_GET_USER_STATES_DATA_BLOCK_NO {
            get {
                return ResourceManager.GetString("IDS_PAR_GET_USER_STATES_DATA_BLOCK_NO", resourceCulture);
            }
        }
        
        public static string IDS_PAR_READ_EEPROM_BLOCK_EEPROM_BLOCK_NO {
            get {
                return ResourceManager.GetString("IDS_PAR_READ_EEPROM_BLOCK_EEPROM_BLOCK_NO", resourceCulture);
            }
        }
        
        public static string IDS_PAR_READ_WRITE_IO_DATA_OUTPUT_CTRL_RW {
            get {
                return ResourceManager.GetString("IDS_PAR_READ_WRITE_IO_DATA_OUTPUT_CTRL_RW", resourceCulture);
            }
        }
        
        public static string IDS_PAR_READ_WRITE_IO_DATA_OUTPUT_CTRL_SHSS {
            get {
                return ResourceManager.GetString("IDS_PAR_READ_WRITE_IO_DATA_OUTPUT_CTRL_SHSS", resourceCulture);
            }
        }
        
        public static string IDS_PAR_READ_WRITE_IO_DATA_OUTPUT_CTRL_SPS {
            get {
                return ResourceManager.GetString("IDS_PAR_READ_WRITE_IO_DATA_OUTPUT_CTRL_SPS", resourceCulture);
            }
        }
        
        public static string IDS_PAR_READ_WRITE_IO_DATA_OUTPUT_CTRL_SR1 {
            get {
                return ResourceManager.GetString("IDS_PAR_READ_WRITE_IO_DATA_OUTPUT_CTRL_SR1", resourceCulture);
            }
        }
        
        public static string IDS_PAR_READ_WRITE_IO_DATA_OUTPUT_CTRL_SR2 {
            get {
                return ResourceManager.GetString("IDS_PAR_READ_WRITE_IO_DATA_OUTPUT_CTRL_SR2", resourceCulture);
            }
        }
        
        public static string IDS_PAR_TEST_COMMAND_SUB_COMMAND {
            get {
                return ResourceManager.GetString("IDS_PAR_TEST_COMMAND_SUB_COMMAND", resourceCulture);
            }
        }
        
        public static string IDS_PAR_WRITE_PARAMETER_DATA_EEPROM_BLOCK_NO {
            get {
                return ResourceManager.GetString("IDS_PAR_WRITE_PARAMETER_DATA_EEPROM_BLOCK_NO", resourceCulture);
            }
        }
        
        public static string IDS_PAR_WRITE_PARAMETER_DATA_EEPROM_DATA {
            get {
                return ResourceManager.GetString("IDS_PAR_WRITE_PARAMETER_DATA_EEPROM_DATA", resourceCulture);
            }
        }
        
        public static string IDS_PAR_WRITE_PROFILE_DATA_EEPROM_BLOCK_NO {
            get {
                return ResourceManager.GetString("IDS_PAR_WRITE_PROFILE_DATA_EEPROM_BLOCK_NO", resourceCulture);
            }
        }
        
        public static string IDS_PAR_WRITE_PROFILE_DATA_EEPROM_DATA {
            get {
                return ResourceManager.GetString("IDS_PAR_WRITE_PROFILE_DATA_EEPROM_DATA", resourceCulture);
            }
        }
        
        public static string IDS_VALUE_TEST_COMMAND_ACTIVATE_AP_DATA_TRANSMISSION {
            get {
                return ResourceManager.GetString("IDS_VALUE_TEST_COMMAND_ACTIVATE_AP_DATA_TRANSMISSION", resourceCulture);
            }
        }
        
        public static string IDS_VALUE_TEST_COMMAND_CANCEL_INITIALIZATION {
            get {
                return ResourceManager.GetString("IDS_VALUE_TEST_COMMAND_CANCEL_INITIALIZATION", resourceCulture);
            }
        }
        
        public static string IDS_VALUE_TEST_COMMAND_DEACTIVATE_AP_DATA_TRANSMISSION {
            get {
                return ResourceManager.GetString("IDS_VALUE_TEST_COMMAND_DEACTIVATE_AP_DATA_TRANSMISSION", resourceCulture);
            }
        }
        
        public static string IDS_VALUE_TEST_COMMAND_RESET_REVERSAL_COUNTER {
            get {
                return ResourceManager.GetString("IDS_VALUE_TEST_COMMAND_RESET_REVERSAL_COUNTER", resourceCulture);
            }
        }
        
        public static string IDS_VALUE_TEST_COMMAND_RESET_THERMOCOUNTER {
            get {
                return ResourceManager.GetString("IDS_VALUE_TEST_COMMAND_RESET_THERMOCOUNTER", resourceCulture);
            }
        }
    }
}
