namespace Business.MultiLanguage.Properties {
    public partial class Resource_CommonTranslation {
        
        public static string IDS_LOAD_PARAMETER_ERROR {
            get {
                return ResourceManager.GetString("IDS_LOAD_PARAMETER_ERROR", resourceCulture);
            }
        }
        
        public static string IDS_LOAD_PARAMETER_SUCCESS {
            get {
                return ResourceManager.GetString("IDS_LOAD_PARAMETER_SUCCESS", resourceCulture);
            }
        }
        
        public static string IDS_LOADED {
            get {
                return ResourceManager.GetString("IDS_LOADED", resourceCulture);
            }
        }
        
        public static string IDS_MAB {
            get {
                return ResourceManager.GetString("IDS_MAB", resourceCulture);
            }
        }
        
        public static string IDS_MAB_REQUEST_COMPLETE {
            get {
                return ResourceManager.GetString("IDS_MAB_REQUEST_COMPLETE", resourceCulture);
            }
        }
        
        public static string IDS_MARKERINFO {
            get {
                return ResourceManager.GetString("IDS_MARKERINFO", resourceCulture);
            }
        }
        
        public static string IDS_MASTER_SLAVE_OK {
            get {
                return ResourceManager.GetString("IDS_MASTER_SLAVE_OK", resourceCulture);
            }
        }
        
        public static string IDS_MAX_REACHED {
            get {
                return ResourceManager.GetString("IDS_MAX_REACHED", resourceCulture);
            }
        }
        
        public static string IDS_MEASUREMENT_FILE {
            get {
                return ResourceManager.GetString("IDS_MEASUREMENT_FILE", resourceCulture);
            }
        }
        
        public static string IDS_MEASUREMENT_MUST_DISABLED {
            get {
                return ResourceManager.GetString("IDS_MEASUREMENT_MUST_DISABLED", resourceCulture);
            }
        }
        
        public static string IDS_MINUTE {
            get {
                return ResourceManager.GetString("IDS_MINUTE", resourceCulture);
            }
        }
        
        public static string IDS_MISCELLANEOUS {
            get {
                return ResourceManager.GetString("IDS_MISCELLANEOUS", resourceCulture);
            }
        }
        
        public static string IDS_MISSING_DIRECTORY {
            get {
                return ResourceManager.GetString("IDS_MISSING_DIRECTORY", resourceCulture);
            }
        }
        
        public static string IDS_MODE {
            get {
                return ResourceManager.GetString("IDS_MODE", resourceCulture);
            }
        }
        
        public static string IDS_MONDAY {
            get {
                return ResourceManager.GetString("IDS_MONDAY", resourceCulture);
            }
        }
        
        public static string IDS_MSG_CO2_ADJUSTMENT {
            get {
                return ResourceManager.GetString("IDS_MSG_CO2_ADJUSTMENT", resourceCulture);
            }
        }
        
        public static string IDS_MSG_CO2ABORTED {
            get {
                return ResourceManager.GetString("IDS_MSG_CO2ABORTED", resourceCulture);
            }
        }
        
        public static string IDS_MSG_CO2DENIED {
            get {
                return ResourceManager.GetString("IDS_MSG_CO2DENIED", resourceCulture);
            }
        }
        
        public static string IDS_MSG_CO2OFF {
            get {
                return ResourceManager.GetString("IDS_MSG_CO2OFF", resourceCulture);
            }
        }
        
        public static string IDS_MSG_CONTACTS {
            get {
                return ResourceManager.GetString("IDS_MSG_CONTACTS", resourceCulture);
            }
        }
        
        public static string IDS_MSG_FILENOTOPEN_PDF {
            get {
                return ResourceManager.GetString("IDS_MSG_FILENOTOPEN_PDF", resourceCulture);
            }
        }
        
        public static string IDS_MSG_FILENOTREADY {
            get {
                return ResourceManager.GetString("IDS_MSG_FILENOTREADY", resourceCulture);
            }
        }
        
        public static string IDS_MSG_HISTORYDATA {
            get {
                return ResourceManager.GetString("IDS_MSG_HISTORYDATA", resourceCulture);
            }
        }
        
        public static string IDS_MSG_LOGIN_ACCOUNT_NOT_ACTIVATED {
            get {
                return ResourceManager.GetString("IDS_MSG_LOGIN_ACCOUNT_NOT_ACTIVATED", resourceCulture);
            }
        }
        
        public static string IDS_MSG_LOGIN_INVALID_USERNAME_OR_PASSWORD {
            get {
                return ResourceManager.GetString("IDS_MSG_LOGIN_INVALID_USERNAME_OR_PASSWORD", resourceCulture);
            }
        }
        
        public static string IDS_MSG_LOGIN_TECHNICAL_PROBLEM {
            get {
                return ResourceManager.GetString("IDS_MSG_LOGIN_TECHNICAL_PROBLEM", resourceCulture);
            }
        }
        
        public static string IDS_MULTICONTROL_CATEGORY_DEFAULT_SETTINGS {
            get {
                return ResourceManager.GetString("IDS_MULTICONTROL_CATEGORY_DEFAULT_SETTINGS", resourceCulture);
            }
        }
        
        public static string IDS_MULTICONTROL_CATEGORY_DISPLAY {
            get {
                return ResourceManager.GetString("IDS_MULTICONTROL_CATEGORY_DISPLAY", resourceCulture);
            }
        }
        
        public static string IDS_MULTICONTROL_CATEGORY_MISC {
            get {
                return ResourceManager.GetString("IDS_MULTICONTROL_CATEGORY_MISC", resourceCulture);
            }
        }
        
        public static string IDS_MULTICONTROL_CATEGORY_TEMPERATURE {
            get {
                return ResourceManager.GetString("IDS_MULTICONTROL_CATEGORY_TEMPERATURE", resourceCulture);
            }
        }
        
        public static string IDS_MULTICONTROL_CATEGORY_TIMER {
            get {
                return ResourceManager.GetString("IDS_MULTICONTROL_CATEGORY_TIMER", resourceCulture);
            }
        }
        
        public static string IDS_NAKRETIRES4 {
            get {
                return ResourceManager.GetString("IDS_NAKRETIRES4", resourceCulture);
            }
        }
        
        public static string IDS_NAKRETRIES0 {
            get {
                return ResourceManager.GetString("IDS_NAKRETRIES0", resourceCulture);
            }
        }
        
        public static string IDS_NAME {
            get {
                return ResourceManager.GetString("IDS_NAME", resourceCulture);
            }
        }
        
        public static string IDS_NO {
            get {
                return ResourceManager.GetString("IDS_NO", resourceCulture);
            }
        }
        
        public static string IDS_NO_ADAPTER_AVAILABLE {
            get {
                return ResourceManager.GetString("IDS_NO_ADAPTER_AVAILABLE", resourceCulture);
            }
        }
        
        public static string IDS_NO_ADDRESS_READFLASH {
            get {
                return ResourceManager.GetString("IDS_NO_ADDRESS_READFLASH", resourceCulture);
            }
        }
        
        public static string IDS_NO_ADDRESS_WRITEFLASH {
            get {
                return ResourceManager.GetString("IDS_NO_ADDRESS_WRITEFLASH", resourceCulture);
            }
        }
        
        public static string IDS_NO_AUTOSAVE_DIRECTORY {
            get {
                return ResourceManager.GetString("IDS_NO_AUTOSAVE_DIRECTORY", resourceCulture);
            }
        }
        
        public static string IDS_NO_AUTOSAVE_SESSION_DIRECTORY {
            get {
                return ResourceManager.GetString("IDS_NO_AUTOSAVE_SESSION_DIRECTORY", resourceCulture);
            }
        }
        
        public static string IDS_NO_ENDTIME_CAPTION {
            get {
                return ResourceManager.GetString("IDS_NO_ENDTIME_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_NO_ENDTIME_MESSAGE {
            get {
                return ResourceManager.GetString("IDS_NO_ENDTIME_MESSAGE", resourceCulture);
            }
        }
        
        public static string IDS_NO_MODE_CAPTION {
            get {
                return ResourceManager.GetString("IDS_NO_MODE_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_NO_MODE_MESSAGE {
            get {
                return ResourceManager.GetString("IDS_NO_MODE_MESSAGE", resourceCulture);
            }
        }
        
        public static string IDS_NO_STARTTIME_CAPTION {
            get {
                return ResourceManager.GetString("IDS_NO_STARTTIME_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_NO_STARTTIME_MESSAGE {
            get {
                return ResourceManager.GetString("IDS_NO_STARTTIME_MESSAGE", resourceCulture);
            }
        }
        
        public static string IDS_NODEVICE {
            get {
                return ResourceManager.GetString("IDS_NODEVICE", resourceCulture);
            }
        }
        
        public static string IDS_NONE {
            get {
                return ResourceManager.GetString("IDS_NONE", resourceCulture);
            }
        }
        
        public static string IDS_NORSE {
            get {
                return ResourceManager.GetString("IDS_NORSE", resourceCulture);
            }
        }
        
        public static string IDS_NOT_POSSIBLE {
            get {
                return ResourceManager.GetString("IDS_NOT_POSSIBLE", resourceCulture);
            }
        }
        
        public static string IDS_NOTREADY {
            get {
                return ResourceManager.GetString("IDS_NOTREADY", resourceCulture);
            }
        }
        
        public static string IDS_ODX_CONVERTION_ERROR {
            get {
                return ResourceManager.GetString("IDS_ODX_CONVERTION_ERROR", resourceCulture);
            }
        }
        
        public static string IDS_ODX_DAT_ERRORS {
            get {
                return ResourceManager.GetString("IDS_ODX_DAT_ERRORS", resourceCulture);
            }
        }
        
        public static string IDS_ODX_ERRORS {
            get {
                return ResourceManager.GetString("IDS_ODX_ERRORS", resourceCulture);
            }
        }
        
        public static string IDS_ODX_NAL {
            get {
                return ResourceManager.GetString("IDS_ODX_NAL", resourceCulture);
            }
        }
        
        public static string IDS_ODX_NAS {
            get {
                return ResourceManager.GetString("IDS_ODX_NAS", resourceCulture);
            }
        }
        
        public static string IDS_ODX_TOTAL {
            get {
                return ResourceManager.GetString("IDS_ODX_TOTAL", resourceCulture);
            }
        }
        
        public static string IDS_ODX_WARNINGS {
            get {
                return ResourceManager.GetString("IDS_ODX_WARNINGS", resourceCulture);
            }
        }
        
        public static string IDS_OFF {
            get {
                return ResourceManager.GetString("IDS_OFF", resourceCulture);
            }
        }
        
        public static string IDS_OFFSET_CONVERSION_FAILED {
            get {
                return ResourceManager.GetString("IDS_OFFSET_CONVERSION_FAILED", resourceCulture);
            }
        }
        
        public static string IDS_OK {
            get {
                return ResourceManager.GetString("IDS_OK", resourceCulture);
            }
        }
        
        public static string IDS_ON {
            get {
                return ResourceManager.GetString("IDS_ON", resourceCulture);
            }
        }
        
        public static string IDS_ONOFF_NAK {
            get {
                return ResourceManager.GetString("IDS_ONOFF_NAK", resourceCulture);
            }
        }
        
        public static string IDS_ONOFF_NAK_MSG {
            get {
                return ResourceManager.GetString("IDS_ONOFF_NAK_MSG", resourceCulture);
            }
        }
        
        public static string IDS_OPEN {
            get {
                return ResourceManager.GetString("IDS_OPEN", resourceCulture);
            }
        }
        
        public static string IDS_OPENING_PROBLEM {
            get {
                return ResourceManager.GetString("IDS_OPENING_PROBLEM", resourceCulture);
            }
        }
        
        public static string IDS_OPERATING_DATA {
            get {
                return ResourceManager.GetString("IDS_OPERATING_DATA", resourceCulture);
            }
        }
        
        public static string IDS_OPERATION_IN_PROGRESS {
            get {
                return ResourceManager.GetString("IDS_OPERATION_IN_PROGRESS", resourceCulture);
            }
        }
        
        public static string IDS_PAR_DEVSTATE {
            get {
                return ResourceManager.GetString("IDS_PAR_DEVSTATE", resourceCulture);
            }
        }
        
        public static string IDS_PAR_DEVSTATUS {
            get {
                return ResourceManager.GetString("IDS_PAR_DEVSTATUS", resourceCulture);
            }
        }
        
        public static string IDS_PARAMETER_FILE_VERSION {
            get {
                return ResourceManager.GetString("IDS_PARAMETER_FILE_VERSION", resourceCulture);
            }
        }
        
        public static string IDS_PARAMETERS {
            get {
                return ResourceManager.GetString("IDS_PARAMETERS", resourceCulture);
            }
        }
        
        public static string IDS_PLAYER {
            get {
                return ResourceManager.GetString("IDS_PLAYER", resourceCulture);
            }
        }
        
        public static string IDS_PLAYER_STOPPED {
            get {
                return ResourceManager.GetString("IDS_PLAYER_STOPPED", resourceCulture);
            }
        }
        
        public static string IDS_POLNISH {
            get {
                return ResourceManager.GetString("IDS_POLNISH", resourceCulture);
            }
        }
        
        public static string IDS_PROGRAM_INFORMATION {
            get {
                return ResourceManager.GetString("IDS_PROGRAM_INFORMATION", resourceCulture);
            }
        }
        
        public static string IDS_PROGRAMMING_NOTSUCCEEDED {
            get {
                return ResourceManager.GetString("IDS_PROGRAMMING_NOTSUCCEEDED", resourceCulture);
            }
        }
        
        public static string IDS_PROGRAMMING_SUCCEEDED {
            get {
                return ResourceManager.GetString("IDS_PROGRAMMING_SUCCEEDED", resourceCulture);
            }
        }
        
        public static string IDS_PROTOCOL_FILE {
            get {
                return ResourceManager.GetString("IDS_PROTOCOL_FILE", resourceCulture);
            }
        }
        
        public static string IDS_PROTOCOLSTARTED {
            get {
                return ResourceManager.GetString("IDS_PROTOCOLSTARTED", resourceCulture);
            }
        }
        
        public static string IDS_PROTOCOLSTOPPED {
            get {
                return ResourceManager.GetString("IDS_PROTOCOLSTOPPED", resourceCulture);
            }
        }
        
        public static string IDS_QUESTION_CLOSE {
            get {
                return ResourceManager.GetString("IDS_QUESTION_CLOSE", resourceCulture);
            }
        }
        
        public static string IDS_RAWVALUE {
            get {
                return ResourceManager.GetString("IDS_RAWVALUE", resourceCulture);
            }
        }
        
        public static string IDS_READ_CRC_ERROR {
            get {
                return ResourceManager.GetString("IDS_READ_CRC_ERROR", resourceCulture);
            }
        }
        
        public static string IDS_READ_EOLDATA {
            get {
                return ResourceManager.GetString("IDS_READ_EOLDATA", resourceCulture);
            }
        }
        
        public static string IDS_READ_EOLWRITE {
            get {
                return ResourceManager.GetString("IDS_READ_EOLWRITE", resourceCulture);
            }
        }
        
        public static string IDS_READ_ERROR {
            get {
                return ResourceManager.GetString("IDS_READ_ERROR", resourceCulture);
            }
        }
        
        public static string IDS_READ_ERROR_MESSAGE {
            get {
                return ResourceManager.GetString("IDS_READ_ERROR_MESSAGE", resourceCulture);
            }
        }
        
        public static string IDS_READING_OK {
            get {
                return ResourceManager.GetString("IDS_READING_OK", resourceCulture);
            }
        }
        
        public static string IDS_READY {
            get {
                return ResourceManager.GetString("IDS_READY", resourceCulture);
            }
        }
        
        public static string IDS_REPORTMEASUREMENT_TOOLTIP {
            get {
                return ResourceManager.GetString("IDS_REPORTMEASUREMENT_TOOLTIP", resourceCulture);
            }
        }
        
        public static string IDS_REPORTPARAMETER_TOOLTIP {
            get {
                return ResourceManager.GetString("IDS_REPORTPARAMETER_TOOLTIP", resourceCulture);
            }
        }
        
        public static string IDS_RESET_IPCU {
            get {
                return ResourceManager.GetString("IDS_RESET_IPCU", resourceCulture);
            }
        }
        
        public static string IDS_RESTORE_DEFAULT_QUESTION {
            get {
                return ResourceManager.GetString("IDS_RESTORE_DEFAULT_QUESTION", resourceCulture);
            }
        }
        
        public static string IDS_RESTORE_DEFAULTS {
            get {
                return ResourceManager.GetString("IDS_RESTORE_DEFAULTS", resourceCulture);
            }
        }
        
        public static string IDS_RETRY {
            get {
                return ResourceManager.GetString("IDS_RETRY", resourceCulture);
            }
        }
        
        public static string IDS_RIBBON_BAR_ACCESS_OPTIONS {
            get {
                return ResourceManager.GetString("IDS_RIBBON_BAR_ACCESS_OPTIONS", resourceCulture);
            }
        }
        
        public static string IDS_ROMANIAN {
            get {
                return ResourceManager.GetString("IDS_ROMANIAN", resourceCulture);
            }
        }
        
        public static string IDS_RUSSIAN {
            get {
                return ResourceManager.GetString("IDS_RUSSIAN", resourceCulture);
            }
        }
        
        public static string IDS_SAM_MULTITELEGRAM_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("IDS_SAM_MULTITELEGRAM_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        public static string IDS_SAM_NOTAVAILIBLE {
            get {
                return ResourceManager.GetString("IDS_SAM_NOTAVAILIBLE", resourceCulture);
            }
        }
        
        public static string IDS_SAM_NOTPOSSIBLE {
            get {
                return ResourceManager.GetString("IDS_SAM_NOTPOSSIBLE", resourceCulture);
            }
        }
        
        public static string IDS_SAM_NOTUSED {
            get {
                return ResourceManager.GetString("IDS_SAM_NOTUSED", resourceCulture);
            }
        }
        
        public static string IDS_SAM_USED {
            get {
                return ResourceManager.GetString("IDS_SAM_USED", resourceCulture);
            }
        }
        
        public static string IDS_SAMACTIVATED {
            get {
                return ResourceManager.GetString("IDS_SAMACTIVATED", resourceCulture);
            }
        }
        
        public static string IDS_SAMDEACTIVATED {
            get {
                return ResourceManager.GetString("IDS_SAMDEACTIVATED", resourceCulture);
            }
        }
        
        public static string IDS_SATURDAY {
            get {
                return ResourceManager.GetString("IDS_SATURDAY", resourceCulture);
            }
        }
        
        public static string IDS_SAU_STATUS {
            get {
                return ResourceManager.GetString("IDS_SAU_STATUS", resourceCulture);
            }
        }
        
        public static string IDS_SAU_WBUS {
            get {
                return ResourceManager.GetString("IDS_SAU_WBUS", resourceCulture);
            }
        }
        
        public static string IDS_SAU_WBUS_UT {
            get {
                return ResourceManager.GetString("IDS_SAU_WBUS_UT", resourceCulture);
            }
        }
        
        public static string IDS_SAVE {
            get {
                return ResourceManager.GetString("IDS_SAVE", resourceCulture);
            }
        }
        
        public static string IDS_SAVE_CHANGES {
            get {
                return ResourceManager.GetString("IDS_SAVE_CHANGES", resourceCulture);
            }
        }
        
        public static string IDS_SAVE_CHANGES_QUESTION {
            get {
                return ResourceManager.GetString("IDS_SAVE_CHANGES_QUESTION", resourceCulture);
            }
        }
        
        public static string IDS_SAVE_ERROR_REPORT {
            get {
                return ResourceManager.GetString("IDS_SAVE_ERROR_REPORT", resourceCulture);
            }
        }
        
        public static string IDS_SAVING_PROBLEM {
            get {
                return ResourceManager.GetString("IDS_SAVING_PROBLEM", resourceCulture);
            }
        }
        
        public static string IDS_SECOND {
            get {
                return ResourceManager.GetString("IDS_SECOND", resourceCulture);
            }
        }
        
        public static string IDS_SELECT_NODE {
            get {
                return ResourceManager.GetString("IDS_SELECT_NODE", resourceCulture);
            }
        }
        
        public static string IDS_SEQUENCE_SELECT {
            get {
                return ResourceManager.GetString("IDS_SEQUENCE_SELECT", resourceCulture);
            }
        }
        
        public static string IDS_SEQUENCE_TELE_SELECT {
            get {
                return ResourceManager.GetString("IDS_SEQUENCE_TELE_SELECT", resourceCulture);
            }
        }
        
        public static string IDS_SETTINGS {
            get {
                return ResourceManager.GetString("IDS_SETTINGS", resourceCulture);
            }
        }
        
        public static string IDS_SETTINGS_CHANGED {
            get {
                return ResourceManager.GetString("IDS_SETTINGS_CHANGED", resourceCulture);
            }
        }
        
        public static string IDS_SETVALUE {
            get {
                return ResourceManager.GetString("IDS_SETVALUE", resourceCulture);
            }
        }
        
        public static string IDS_SHWEDISH {
            get {
                return ResourceManager.GetString("IDS_SHWEDISH", resourceCulture);
            }
        }
        
        public static string IDS_SLOVAK {
            get {
                return ResourceManager.GetString("IDS_SLOVAK", resourceCulture);
            }
        }
        
        public static string IDS_SLOVENIAN {
            get {
                return ResourceManager.GetString("IDS_SLOVENIAN", resourceCulture);
            }
        }
        
        public static string IDS_SOURCE_CONTAINS_INVALID_CHARS {
            get {
                return ResourceManager.GetString("IDS_SOURCE_CONTAINS_INVALID_CHARS", resourceCulture);
            }
        }
        
        public static string IDS_SOURCE_TWO_CHARS {
            get {
                return ResourceManager.GetString("IDS_SOURCE_TWO_CHARS", resourceCulture);
            }
        }
        
        public static string IDS_SPANISH {
            get {
                return ResourceManager.GetString("IDS_SPANISH", resourceCulture);
            }
        }
        
        public static string IDS_START_DIAGNOSIS_ERROR {
            get {
                return ResourceManager.GetString("IDS_START_DIAGNOSIS_ERROR", resourceCulture);
            }
        }
        
        public static string IDS_START_FILLING {
            get {
                return ResourceManager.GetString("IDS_START_FILLING", resourceCulture);
            }
        }

        public static string IDS_START_TESTRUN {
            get {
                return ResourceManager.GetString("IDS_START_TESTRUN", resourceCulture);
            }
        }
        
        public static string IDS_STATE_AT2000 {
            get {
                return ResourceManager.GetString("IDS_STATE_AT2000", resourceCulture);
            }
        }
        
        public static string IDS_STATE_NO_REQUEST {
            get {
                return ResourceManager.GetString("IDS_STATE_NO_REQUEST", resourceCulture);
            }
        }
        
        public static string IDS_STATE_THERMO_PRO {
            get {
                return ResourceManager.GetString("IDS_STATE_THERMO_PRO", resourceCulture);
            }
        }
        
        public static string IDS_STATE_WBUS_TTEVO {
            get {
                return ResourceManager.GetString("IDS_STATE_WBUS_TTEVO", resourceCulture);
            }
        }
        
        public static string IDS_STATE_WBUS_TTZC {
            get {
                return ResourceManager.GetString("IDS_STATE_WBUS_TTZC", resourceCulture);
            }
        }
        
        public static string IDS_STATUS_WORKINGDATA {
            get {
                return ResourceManager.GetString("IDS_STATUS_WORKINGDATA", resourceCulture);
            }
        }
        
        public static string IDS_STOP_FILLING {
            get {
                return ResourceManager.GetString("IDS_STOP_FILLING", resourceCulture);
            }
        }
        
        public static string IDS_STOP_TESTRUN {
            get {
                return ResourceManager.GetString("IDS_STOP_TESTRUN", resourceCulture);
            }
        }
        
        public static string IDS_SUMMER {
            get {
                return ResourceManager.GetString("IDS_SUMMER", resourceCulture);
            }
        }
        
        public static string IDS_SUNDAY {
            get {
                return ResourceManager.GetString("IDS_SUNDAY", resourceCulture);
            }
        }
        
        public static string IDS_SYNTAX_CHECK_FAILED {
            get {
                return ResourceManager.GetString("IDS_SYNTAX_CHECK_FAILED", resourceCulture);
            }
        }
        
        public static string IDS_TELEGRAM_FREE_INPUT_READING {
            get {
                return ResourceManager.GetString("IDS_TELEGRAM_FREE_INPUT_READING", resourceCulture);
            }
        }
        
        public static string IDS_TELESTART_MESSAGE {
            get {
                return ResourceManager.GetString("IDS_TELESTART_MESSAGE", resourceCulture);
            }
        }
        
        public static string IDS_TELESTART_NOT_POSSIBLE {
            get {
                return ResourceManager.GetString("IDS_TELESTART_NOT_POSSIBLE", resourceCulture);
            }
        }
        
        public static string IDS_TELESTART_SERVICE {
            get {
                return ResourceManager.GetString("IDS_TELESTART_SERVICE", resourceCulture);
            }
        }
        
        public static string IDS_TELESTARTINFO {
            get {
                return ResourceManager.GetString("IDS_TELESTARTINFO", resourceCulture);
            }
        }
        
        public static string IDS_TEMPERTUREFORMAT_C {
            get {
                return ResourceManager.GetString("IDS_TEMPERTUREFORMAT_C", resourceCulture);
            }
        }
        
        public static string IDS_TEMPERTUREFORMAT_F {
            get {
                return ResourceManager.GetString("IDS_TEMPERTUREFORMAT_F", resourceCulture);
            }
        }
        
        public static string IDS_TEMPSENSOR_PRE_AUTODETECTION {
            get {
                return ResourceManager.GetString("IDS_TEMPSENSOR_PRE_AUTODETECTION", resourceCulture);
            }
        }
        
        public static string IDS_TEMPSENSOR_PRE_HEATER {
            get {
                return ResourceManager.GetString("IDS_TEMPSENSOR_PRE_HEATER", resourceCulture);
            }
        }
        
        public static string IDS_TEMPSENSOR_PRE_MULTICONTROL {
            get {
                return ResourceManager.GetString("IDS_TEMPSENSOR_PRE_MULTICONTROL", resourceCulture);
            }
        }
        
        public static string IDS_TEMPSENSOR_PRE_UNIBOX {
            get {
                return ResourceManager.GetString("IDS_TEMPSENSOR_PRE_UNIBOX", resourceCulture);
            }
        }
        
        public static string IDS_TEMPSENSOR_PRE_WBUS {
            get {
                return ResourceManager.GetString("IDS_TEMPSENSOR_PRE_WBUS", resourceCulture);
            }
        }
        
        public static string IDS_TEXT_RECEIVED {
            get {
                return ResourceManager.GetString("IDS_TEXT_RECEIVED", resourceCulture);
            }
        }
        
        public static string IDS_THURSDAY {
            get {
                return ResourceManager.GetString("IDS_THURSDAY", resourceCulture);
            }
        }
        
        public static string IDS_TIME {
            get {
                return ResourceManager.GetString("IDS_TIME", resourceCulture);
            }
        }
        
        public static string IDS_TIMEFORMAT_12 {
            get {
                return ResourceManager.GetString("IDS_TIMEFORMAT_12", resourceCulture);
            }
        }
        
        public static string IDS_TIMEFORMAT_24 {
            get {
                return ResourceManager.GetString("IDS_TIMEFORMAT_24", resourceCulture);
            }
        }
        
        public static string IDS_TIMER {
            get {
                return ResourceManager.GetString("IDS_TIMER", resourceCulture);
            }
        }
        
        public static string IDS_TOGGLEMODE20 {
            get {
                return ResourceManager.GetString("IDS_TOGGLEMODE20", resourceCulture);
            }
        }
        
        public static string IDS_TOGGLEMODE21 {
            get {
                return ResourceManager.GetString("IDS_TOGGLEMODE21", resourceCulture);
            }
        }
        
        public static string IDS_TRACEMSG_CO2_CALIBRATION_ABORTED {
            get {
                return ResourceManager.GetString("IDS_TRACEMSG_CO2_CALIBRATION_ABORTED", resourceCulture);
            }
        }
        
        public static string IDS_TRACEMSG_CO2_CALIBRATION_NOT_POSSIBLE {
            get {
                return ResourceManager.GetString("IDS_TRACEMSG_CO2_CALIBRATION_NOT_POSSIBLE", resourceCulture);
            }
        }
        
        public static string IDS_TRACEMSG_CO2_CALIBRATION_STARTED {
            get {
                return ResourceManager.GetString("IDS_TRACEMSG_CO2_CALIBRATION_STARTED", resourceCulture);
            }
        }
        
        public static string IDS_TRACEMSG_COMPONENT_TEST_NOT_STARTED {
            get {
                return ResourceManager.GetString("IDS_TRACEMSG_COMPONENT_TEST_NOT_STARTED", resourceCulture);
            }
        }
        
        public static string IDS_TRACEMSG_COMPONENT_TEST_STARTED {
            get {
                return ResourceManager.GetString("IDS_TRACEMSG_COMPONENT_TEST_STARTED", resourceCulture);
            }
        }
        
        public static string IDS_TRACEMSG_COMPONENT_TEST_STOPPED {
            get {
                return ResourceManager.GetString("IDS_TRACEMSG_COMPONENT_TEST_STOPPED", resourceCulture);
            }
        }
        
        public static string IDS_TRACEMSG_ERRORS_CLEARED {
            get {
                return ResourceManager.GetString("IDS_TRACEMSG_ERRORS_CLEARED", resourceCulture);
            }
        }
        
        public static string IDS_TRACEMSG_FILL_PIPE_STARTED {
            get {
                return ResourceManager.GetString("IDS_TRACEMSG_FILL_PIPE_STARTED", resourceCulture);
            }
        }
        
        public static string IDS_TRACEMSG_FILL_PIPE_STOPPED {
            get {
                return ResourceManager.GetString("IDS_TRACEMSG_FILL_PIPE_STOPPED", resourceCulture);
            }
        }
        
        public static string IDS_TRACEMSG_FUEL_PUMP_STARTED {
            get {
                return ResourceManager.GetString("IDS_TRACEMSG_FUEL_PUMP_STARTED", resourceCulture);
            }
        }
        
        public static string IDS_TRACEMSG_FUEL_PUMP_STOPPED {
            get {
                return ResourceManager.GetString("IDS_TRACEMSG_FUEL_PUMP_STOPPED", resourceCulture);
            }
        }
        
        public static string IDS_TRACEMSG_HEATER_INTERLOCK_CLEARED {
            get {
                return ResourceManager.GetString("IDS_TRACEMSG_HEATER_INTERLOCK_CLEARED", resourceCulture);
            }
        }
        
        public static string IDS_TRACEMSG_HEATER_STARTED {
            get {
                return ResourceManager.GetString("IDS_TRACEMSG_HEATER_STARTED", resourceCulture);
            }
        }
        
        public static string IDS_TRACEMSG_HEATER_STOPPED {
            get {
                return ResourceManager.GetString("IDS_TRACEMSG_HEATER_STOPPED", resourceCulture);
            }
        }
        
        public static string IDS_TRACEMSG_IPCU_DATA_WRITTEN {
            get {
                return ResourceManager.GetString("IDS_TRACEMSG_IPCU_DATA_WRITTEN", resourceCulture);
            }
        }
        
        public static string IDS_TRACEMSG_REPORT_SAVED_IN_PATH {
            get {
                return ResourceManager.GetString("IDS_TRACEMSG_REPORT_SAVED_IN_PATH", resourceCulture);
            }
        }
        
        public static string IDS_TUESDAY {
            get {
                return ResourceManager.GetString("IDS_TUESDAY", resourceCulture);
            }
        }
        
        public static string IDS_TURKISH {
            get {
                return ResourceManager.GetString("IDS_TURKISH", resourceCulture);
            }
        }
        
        public static string IDS_UNIT {
            get {
                return ResourceManager.GetString("IDS_UNIT", resourceCulture);
            }
        }
        
        public static string IDS_UNITIMER_DISPLAY_UPDATED {
            get {
                return ResourceManager.GetString("IDS_UNITIMER_DISPLAY_UPDATED", resourceCulture);
            }
        }
        
        public static string IDS_UNITIMER_MAX_TIMERCOUNT_REACHED {
            get {
                return ResourceManager.GetString("IDS_UNITIMER_MAX_TIMERCOUNT_REACHED", resourceCulture);
            }
        }
    }
}
