/*
 * Holds the string keys, file names, registry paths and web path segments the program shares, plus
 * one integer and one resource path, all as public const fields with no instance state. C# copies
 * const values into every referencing assembly at compile time, so a changed value takes effect
 * elsewhere only after those assemblies are rebuilt. Most keys come in families with numbered
 * suffixes, and in most of them the string equals the identifier; the exceptions are noted where
 * they occur. String comparisons in .NET are case-sensitive by default, so the case of each value
 * matters.
 */
namespace Business.Entities
{

    public class Constants
    {
        /// <summary>
        /// Full key path written with the hive name in text form, which is the form
        /// Registry.GetValue accepts as its key name.
        /// </summary>
        public const string FrameworkRegistryx86 = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\Melsatia Thermo Test 3.5";
        /// <summary>
        /// Same key under Wow6432Node, the node where 64-bit Windows keeps the 32-bit registry
        /// view; a 64-bit process has to read this path explicitly to see entries a 32-bit
        /// installer wrote.
        /// </summary>
        public const string FrameworkRegistryx64 = @"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\Melsatia Thermo Test 3.5";
        public const string FirstStartString = "FirstStart";
        /// <summary>
        /// Bare file names with no folder, so a caller decides which directory they resolve
        /// against; ParameterConfigBinary is the only .bin name, and the table and update-check
        /// files are XML.
        /// </summary>
        public const string ParameterConfigBinary = "ParameterConfiguration.bin";
        public const string IpcuTableFile = "IPCUDataset.xml";
        public const string Ipcu24TableFile = "IPCU24Dataset.xml";
        public const string UpdateCheckConfigFile = "UpdateCheckConfig.xml";
        /// <summary>
        /// Executable, satellite resource assembly and library file names, plus the Update folder
        /// name, kept as plain names for building paths.
        /// </summary>
        public const string DorvoVanExe = "DorvoVan.exe";
        public const string DorvoVanResourcesDll = "DorvoVan.resources.dll";
        public const string DotNetBarDll = "DevComponents.DotNetBar2.dll";
        public const string UpdateDir = "Update";

        /// <summary>
        /// Short upper-case keys; IPCU_24_TABLE carries the value IPCU24_TABLE, with no underscore
        /// before 24, so any matching has to use that value.
        /// </summary>
        public const string WTT = "WTT";
        public const string IPCU_TABLE  = "IPCU_TABLE";
        public const string IPCU_24_TABLE  = "IPCU24_TABLE";
        public const string UPDATE_CHECK_CONFIG  = "UPDATE_CHECK_CONFIG";

        /// <summary>
        /// HTTP method names are case-sensitive under the HTTP standard, so this stays upper case.
        /// </summary>
        public const string HTTP_POST = "POST";
        /// <summary>
        /// This and NoAutoUpdate below are plain value names with no key path in them, so a caller
        /// has to pair each with a registry key.
        /// </summary>
        public const string UpdateServerUrlRegistryEntry = "URLUpdateServer";

        public const string NoAutoUpdateRegistryEntry = "NoAutoUpdate";

        /// <summary>
        /// Relative path segments with no leading or trailing slash, so a caller has to join them
        /// to a base address with a separator, for example a base ending in a slash plus status.
        /// </summary>
        public const string GetLatestUrl = "getlatestversion";
        public const string GetUpdatesUrl = "getupdates";
        public const string TestUrl = "status";
        public const string LoginUrl = "loginsession";
        
        /// <summary>
        /// Standard JSON MIME type and charset label; together they form a Content-Type value such
        /// as application/json; charset=utf-8.
        /// </summary>
        public const string MimeTypeJson = "application/json";
        public const string EncdingUtf8 = "utf-8";

        /// <summary>
        /// runas is the Windows shell verb that starts a process with an elevation prompt, and a
        /// Verb only takes effect when the process is started through the shell.
        /// </summary>
        public const string VerbRunAs = "runas";

        /// <summary>
        /// Matching uses the value, which reads ParameterInforamtion, so text written elsewhere
        /// must carry that exact spelling rather than the identifier's.
        /// </summary>
        public const string ParameterInformation = "ParameterInforamtion";
        /// <summary>
        /// Single-word keys from here to PhysicalValue; apart from ParameterInformation above and
        /// None below, each value equals its identifier, so renaming an identifier leaves stored
        /// text unchanged but editing a value does not.
        /// </summary>
        public const string Parameter = "Parameter";
        public const string Profile = "Profile";
        public const string Name = "Name";
        public const string Location = "Location";
        public const string Address = "Address";
        public const string Description = "Description";
        public const string SpecificDescription = "SpecificDescription";
        public const string SourceFile = "SourceFile";
        public const string Value = "Value";
        public const string GenericValue = "GenericValue";
        public const string TypeKey = "TypeKey";
        public const string Unit = "Unit";
        public const string InvertUnit = "InvertUnit";
        public const string Range = "Range";
        public const string ArraySize = "ArraySize";
        public const string Bitmask = "Bitmask";
        public const string ID = "ID";
        public const string History = "History";
        public const string Group = "Group";
        public const string Maskvalue = "Maskvalue";
        public const string Array = "Array";
        /// <summary>
        /// sID, sArraySize and sBitmask are s-prefixed twins of ID, ArraySize and Bitmask; the two
        /// forms are distinct strings and never match each other.
        /// </summary>
        public const string sID = "sID";
        public const string Iterator = "Iterator";
        public const string sArraySize = "sArraySize";
        public const string sBitmask = "sBitmask";
        public const string Values = "Values";
        public const string BaseAddress = "BaseAddress";
        public const string Min = "Min";
        public const string Max = "Max";
        /// <summary>
        /// Upper-case NONE, unlike the mixed-case keys around it; a default case-sensitive
        /// comparison against None or none fails.
        /// </summary>
        public const string None = "NONE";
        public const string DataType = "DataType";
        public const string Rom = "Rom";
        public const string Ram = "Ram";
        public const string Checksum = "Checksum";
        public const string LocationName = "LocationName";
        public const string SubItems = "SubItems";
        public const string ParameterAttribute = "ParameterAttribute";
        public const string ParameterLocation = "ParameterLocation";
        public const string ReadOnly = "ReadOnly";
        public const string DocType = "DocType";
        public const string PhysicalValue = "PhysicalValue";
        /// <summary>
        /// ChecksumDescription, PaddingByte and JustStop hold text with spaces, unlike Checksum and
        /// Padding, so each pair is two different strings that must be matched character for
        /// character.
        /// </summary>
        public const string ChecksumDescription = "Check sum";
        public const string Header = "Header";
        public const string DriveValue = "DriveValue";
        /// <summary>
        /// Carries FILE_LOAD_ABORTED, an upper-case marker whose text shares nothing with its
        /// identifier.
        /// </summary>
        public const string Abort = "FILE_LOAD_ABORTED";
        public const string Padding = "Padding";
        public const string PaddingByte = "Padding Byte";
        public const string JustStop = "none (just stop)";

        /// <summary>
        /// Sixteen Basic-prefixed keys, each value equal to its identifier.
        /// </summary>
        public const string BasicProjectName = "BasicProjectName";
        public const string BasicHardwareName = "BasicHardwareName";
        public const string BasicHardwareVersion = "BasicHardwareVersion";
        public const string BasicParameterVersion = "BasicParameterVersion";
        public const string BasicAntiPinch = "BasicAntiPinch";
        public const string BasicCarSpeedComp = "BasicCarSpeedComp";
        public const string BasicNormalizationMovement = "BasicNormalizationMovement";
        public const string BasicTeachRunNeccessary = "BasicTeachRunNeccessary";
        public const string BasicOneTouchFunction = "BasicOneTouchFunction";
        public const string BasicComfortFunction = "BasicComfortFunction";
        public const string BasicMotorThermoProtection = "BasicMotorThermoProtection";
        public const string BasicPPLClockSupervision = "BasicPPLClockSupervision";
        public const string BasicPowerDownDelay = "BasicPowerDownDelay";
        public const string BasicPVCSVersion = "BasicPVCSVersion";
        public const string BasicPVCSLastChange = "BasicPVCSLastChange";
        public const string BasicPVCSAutor = "BasicPVCSAutor";
        
        /// <summary>
        /// Six supply-voltage keys, each value equal to its identifier.
        /// </summary>
        public const string SupplyVoltageMax = "SupplyVoltageMax";
        public const string SupplyVoltageMin = "SupplyVoltageMin";
        public const string SupplyVoltageHysteresis = "SupplyVoltageHysteresis";
        public const string SupplyVoltageDipDetectionLevel = "SupplyVoltageDipDetectionLevel";
        public const string SupplyVoltageADCAccuracy = "SupplyVoltageADCAccuracy";
        public const string SupplyVoltageDropByMotor = "SupplyVoltageDropByMotor";


        /// <summary>
        /// Switch keys; values equal identifiers except SwitchSignalCombination, whose value reads
        /// SwitchSignaCombination, so data keyed on it uses that spelling.
        /// </summary>
        public const string SwitchName = "SwitchName";
        public const string SwitchPicture = "SwitchPicture";
        public const string SwitchCode0 = "SwitchCode0";
        public const string SwitchCode1 = "SwitchCode1";
        public const string SwitchCode2 = "SwitchCode2";
        public const string SwitchCode3 = "SwitchCode3";
        public const string SwitchSignalCombination = "SwitchSignaCombination";
        public const string SwitchCombinationErrorFlag = "SwitchCombinationErrorFlag";
        public const string SwitchOneTouchTimer = "SwitchOneTouchTimer";
        public const string SwitchCodeSelection = "SwitchCodeSelection";
        public const string SwitchOneTouchFlag = "SwitchOneTouchFlag";
        public const string SwitchRaiseAntiPinch = "SwitchRaiseAntiPinch";
        public const string SwitchStore = "SwitchStore";
        public const string SwitchKeyInterruptDetection = "SwitchKeyInterruptDetection";
        public const string SwitchOneTouchDetectionLogic = "SwitchOneTouchDetectionLogic";
        public const string SwitchOneTouchDetectionTime = "SwitchOneTouchDetectionTime";
        public const string SwitchStuckDetectionTime = "SwitchStuckDetectionTime";
        /// <summary>
        /// SwitchCodeKey has two entries, 0 and 1, while SwitchCode above has four, 0 to 3, and the
        /// evaluation table rows below run 0 to 6, seven in all.
        /// </summary>
        public const string SwitchCodeKey0 = "SwitchCodeKey0";
        public const string SwitchCodeKey1 = "SwitchCodeKey1";
        public const string SwitchEvaluationTableRow0 = "SwitchEvaluationTableRow0";
        public const string SwitchEvaluationTableRow1 = "SwitchEvaluationTableRow1";
        public const string SwitchEvaluationTableRow2 = "SwitchEvaluationTableRow2";
        public const string SwitchEvaluationTableRow3 = "SwitchEvaluationTableRow3";
        public const string SwitchEvaluationTableRow4 = "SwitchEvaluationTableRow4";
        public const string SwitchEvaluationTableRow5 = "SwitchEvaluationTableRow5";
        public const string SwitchEvaluationTableRow6 = "SwitchEvaluationTableRow6";

        /// <summary>
        /// Ten drive keys with values equal to identifiers; DriveMotorThermoProtection and
        /// BasicMotorThermoProtection are different strings and never match each other.
        /// </summary>
        public const string DriveGearRatioFrom = "DriveGearRatioFrom";
        public const string DriveGearRatioTo = "DriveGearRatioTo";
        public const string DriveNumberOfPinionTeeth = "DriveNumberOfPinionTeeth";
        public const string DriveNumberOfMagneticWheelPoles = "DriveNumberOfMagneticWheelPoles";
        public const string DriveMotorRunoutCircuit = "DriveMotorRunoutCircuit";
        public const string DriveBasicMotorDirection = "DriveBasicMotorDirection";
        public const string DriveCountingDirection = "DriveCountingDirection";
        public const string DriveMotorThermoProtection = "DriveMotorThermoProtection";
        public const string DriveMotorMaxRuntime = "DriveMotorMaxRuntime";
        public const string DriveMotorMinCooltime = "DriveMotorMinCooltime";

        /// <summary>
        /// Five switch inputs numbered 0 to 4, then a Var twin for each, then two monitor inputs
        /// and the car-speed input.
        /// </summary>
        public const string InputSignalSwitch0 = "InputSignalSwitch0";
        public const string InputSignalSwitch1 = "InputSignalSwitch1";
        public const string InputSignalSwitch2 = "InputSignalSwitch2";
        public const string InputSignalSwitch3 = "InputSignalSwitch3";
        public const string InputSignalSwitch4 = "InputSignalSwitch4";
        public const string InputSignalSwitch0Var = "InputSignalSwitch0Var";
        public const string InputSignalSwitch1Var = "InputSignalSwitch1Var";
        public const string InputSignalSwitch2Var = "InputSignalSwitch2Var";
        public const string InputSignalSwitch3Var = "InputSignalSwitch3Var";
        public const string InputSignalSwitch4Var = "InputSignalSwitch4Var";
        public const string InputSignalMon1 = "InputSignalMon1";
        public const string InputSignalMon2 = "InputSignalMon2";
        public const string InputSignalCarSpeed = "InputSignalCarSpeed";
        /// <summary>
        /// Threshold keys exist only for the Var switch inputs, the two monitors and car speed;
        /// there is none for the plain InputSignalSwitch0 to 4 names.
        /// </summary>
        public const string DetectionThresholdSwitch0Var = "DetectionThresholdSwitch0Var";
        public const string DetectionThresholdSwitch1Var = "DetectionThresholdSwitch1Var";
        public const string DetectionThresholdSwitch2Var = "DetectionThresholdSwitch2Var";
        public const string DetectionThresholdSwitch3Var = "DetectionThresholdSwitch3Var";
        public const string DetectionThresholdSwitch4Var = "DetectionThresholdSwitch4Var";
        public const string DetectionThresholdMon1 = "DetectionThresholdMon1";
        public const string DetectionThresholdMon2 = "DetectionThresholdMon2";
        public const string DetectionThresholdCarSpeed = "DetectionThresholdCarSpeed";

        /// <summary>
        /// ComfortLogic configurations are numbered 1 to 3 and the user and one-touch
        /// configurations 1 to 8, starting at 1 unlike the zero-based families elsewhere here, so a
        /// loop building these names from an index must start at 1.
        /// </summary>
        public const string ComfortLogicConfiguration1 = "ComfortLogicConfiguration1";
        public const string ComfortLogicConfiguration2 = "ComfortLogicConfiguration2";
        public const string ComfortLogicConfiguration3 = "ComfortLogicConfiguration3";
        public const string ComfortLogicEnabled = "ComfortLogicEnabled";

        public const string UserLogicConfiguration1 = "UserLogicConfiguration1";
        public const string UserLogicConfiguration2 = "UserLogicConfiguration2";
        public const string UserLogicConfiguration3 = "UserLogicConfiguration3";
        public const string UserLogicConfiguration4 = "UserLogicConfiguration4";
        public const string UserLogicConfiguration5 = "UserLogicConfiguration5";
        public const string UserLogicConfiguration6 = "UserLogicConfiguration6";
        public const string UserLogicConfiguration7 = "UserLogicConfiguration7";
        public const string UserLogicConfiguration8 = "UserLogicConfiguration8";

        public const string OneTouchLogicConfiguration1 = "OneTouchLogicConfiguration1";
        public const string OneTouchLogicConfiguration2 = "OneTouchLogicConfiguration2";
        public const string OneTouchLogicConfiguration3 = "OneTouchLogicConfiguration3";
        public const string OneTouchLogicConfiguration4 = "OneTouchLogicConfiguration4";
        public const string OneTouchLogicConfiguration5 = "OneTouchLogicConfiguration5";
        public const string OneTouchLogicConfiguration6 = "OneTouchLogicConfiguration6";
        public const string OneTouchLogicConfiguration7 = "OneTouchLogicConfiguration7";
        public const string OneTouchLogicConfiguration8 = "OneTouchLogicConfiguration8";
        /// <summary>
        /// Enabled flags exist for the comfort and one-touch families but not for user logic.
        /// </summary>
        public const string OneTouchLogicEnabled = "OneTouchLogicEnabled";

        public const string ReactionDuringOTOperation = "ReactionDuringOTOperation";

        /// <summary>
        /// Roof keys; values equal identifiers except RoofNormalizationPosition.
        /// </summary>
        public const string RoofCableGrandient = "RoofCableGrandient";
        public const string RoofEndPositionTolerance = "RoofEndPositionTolerance";
        public const string RoofTotalMechanicalPlay = "RoofTotalMechanicalPlay";
        public const string RoofDistanceForTargetPosition = "RoofDistanceForTargetPosition";
        public const string RoofCablePositionCounter = "RoofCablePositionCounter";
        public const string RoofCableTravelAtPosition = "RoofCableTravelAtPosition";
        public const string RoofSelection = "RoofSelection";
        /// <summary>
        /// Stops run hard stop left, soft stops 0 to 3, then hard stop right; cable-travel keys
        /// exist for the four soft stops and for the start and end of range.
        /// </summary>
        public const string RoofHardStopLeft = "RoofHardStopLeft";
        public const string RoofSoftStop0 = "RoofSoftStop0";
        public const string RoofSoftStop1 = "RoofSoftStop1";
        public const string RoofSoftStop2 = "RoofSoftStop2";
        public const string RoofSoftStop3 = "RoofSoftStop3";
        public const string RoofHardStopRight = "RoofHardStopRight";
        public const string RoofCableTravelSoftStop0 = "RoofCableTravelSoftStop0";
        public const string RoofCableTravelSoftStop1 = "RoofCableTravelSoftStop1";
        public const string RoofCableTravelSoftStop2 = "RoofCableTravelSoftStop2";
        public const string RoofCableTravelSoftStop3 = "RoofCableTravelSoftStop3";
        public const string RoofCableTravelStartOfRange = "RoofCableTravelStartOfRange";
        public const string RoofCableTravelEndOfRange = "RoofCableTravelEndOfRange";
        public const string RoofNoStopRangeEnabled = "RoofNoStopRangeEnabled";
        public const string RoofUnderflow = "RoofUnderflow";
        public const string RoofOverflow = "RoofOverflow";
        /// <summary>
        /// Though grouped with the Roof keys, this one carries the value
        /// InitAndTeachNormalizationPosition, so searching stored text for
        /// RoofNormalizationPosition finds nothing.
        /// </summary>
        public const string RoofNormalizationPosition = "InitAndTeachNormalizationPosition";
        /// <summary>
        /// Distinct strings from RoofHardStopLeft and RoofHardStopRight; the Value suffix keeps
        /// them apart.
        /// </summary>
        public const string RoofHardStopLeftValue = "RoofHardStopLeftValue";
        public const string RoofHardStopRightValue = "RoofHardStopRightValue";

        /// <summary>
        /// Fifteen InitAndTeach keys with values equal to identifiers;
        /// InitAndTeachTeachRunNeccessary and BasicTeachRunNeccessary are different strings.
        /// </summary>
        public const string InitAndTeachCableTravelHardStopClosed = "InitAndTeachCableTravelHardStopClosed";
        public const string InitAndTeachCableTravelHardStopOpen = "InitAndTeachCableTravelHardStopOpen";
        public const string InitAndTeachSwitchForNormalization = "InitAndTeachSwitchForNormalization";
        public const string InitAndTeachTargetPositionAfterNormalization = "InitAndTeachTargetPositionAfterNormalization";
        public const string InitAndTeachNormalizationMovement = "InitAndTeachNormalizationMovement";
        public const string InitAndTeachStepWidth = "InitAndTeachStepWidth";
        public const string InitAndTeachStepByStepPauseTime = "InitAndTeachStepByStepPauseTime";
        public const string InitAndTeachRenormalizationDelay = "InitAndTeachRenormalizationDelay";
        public const string InitAndTeachCyclicRenormalizationEnabled = "InitAndTeachCyclicRenormalizationEnabled";
        public const string InitAndTeachCyclicRenormalizationAfter = "InitAndTeachCyclicRenormalizationAfter";
        public const string InitAndTeachTeachRunNeccessary = "InitAndTeachTeachRunNeccessary";
        public const string InitAndTeachFirstTargetPosition = "InitAndTeachFirstTargetPosition";
        public const string InitAndTeachSecondTargetPosition = "InitAndTeachSecondTargetPosition";
        public const string InitAndTeachTeachRunDelay = "InitAndTeachTeachRunDelay";
        public const string InitAndTeachTeachForceLimit = "InitAndTeachTeachForceLimit";

        /// <summary>
        /// Two reverse positions and two reverse distances, numbered 0 and 1, each with a separate
        /// Str-suffixed key below.
        /// </summary>
        public const string RangeReversePosition0 = "RangeReversePosition0";
        public const string RangeReversePosition1 = "RangeReversePosition1";
        public const string RangeReverseDistance0 = "RangeReverseDistance0";
        public const string RangeReverseDistance1 = "RangeReverseDistance1";
        public const string RangeReversePosition0Str = "RangeReversePosition0Str";
        public const string RangeReversePosition1Str = "RangeReversePosition1Str";
        public const string RangeReverseDistance0Str = "RangeReverseDistance0Str";
        public const string RangeReverseDistance1Str = "RangeReverseDistance1Str";

        /// <summary>
        /// Open and close direction limits run 0 to 7, eight each, while the open and close control
        /// keys below run 0 to 8, nine each, so code iterating both families cannot share one
        /// bound.
        /// </summary>
        public const string RangeAPDirectionOpenLimit0 = "RangeAPDirectionOpenLimit0";
        public const string RangeAPDirectionOpenLimit1 = "RangeAPDirectionOpenLimit1";
        public const string RangeAPDirectionOpenLimit2 = "RangeAPDirectionOpenLimit2";
        public const string RangeAPDirectionOpenLimit3 = "RangeAPDirectionOpenLimit3";
        public const string RangeAPDirectionOpenLimit4 = "RangeAPDirectionOpenLimit4";
        public const string RangeAPDirectionOpenLimit5 = "RangeAPDirectionOpenLimit5";
        public const string RangeAPDirectionOpenLimit6 = "RangeAPDirectionOpenLimit6";
        public const string RangeAPDirectionOpenLimit7 = "RangeAPDirectionOpenLimit7";

        public const string RangeAPDirectionCloseLimit0 = "RangeAPDirectionCloseLimit0";
        public const string RangeAPDirectionCloseLimit1 = "RangeAPDirectionCloseLimit1";
        public const string RangeAPDirectionCloseLimit2 = "RangeAPDirectionCloseLimit2";
        public const string RangeAPDirectionCloseLimit3 = "RangeAPDirectionCloseLimit3";
        public const string RangeAPDirectionCloseLimit4 = "RangeAPDirectionCloseLimit4";
        public const string RangeAPDirectionCloseLimit5 = "RangeAPDirectionCloseLimit5";
        public const string RangeAPDirectionCloseLimit6 = "RangeAPDirectionCloseLimit6";
        public const string RangeAPDirectionCloseLimit7 = "RangeAPDirectionCloseLimit7";

        public const string RangeAPOpenControl0 = "RangeAPOpenControl0";
        public const string RangeAPOpenControl1 = "RangeAPOpenControl1";
        public const string RangeAPOpenControl2 = "RangeAPOpenControl2";
        public const string RangeAPOpenControl3 = "RangeAPOpenControl3";
        public const string RangeAPOpenControl4 = "RangeAPOpenControl4";
        public const string RangeAPOpenControl5 = "RangeAPOpenControl5";
        public const string RangeAPOpenControl6 = "RangeAPOpenControl6";
        public const string RangeAPOpenControl7 = "RangeAPOpenControl7";
        public const string RangeAPOpenControl8 = "RangeAPOpenControl8";

        public const string RangeAPCloseControl0 = "RangeAPCloseControl0";
        public const string RangeAPCloseControl1 = "RangeAPCloseControl1";
        public const string RangeAPCloseControl2 = "RangeAPCloseControl2";
        public const string RangeAPCloseControl3 = "RangeAPCloseControl3";
        public const string RangeAPCloseControl4 = "RangeAPCloseControl4";
        public const string RangeAPCloseControl5 = "RangeAPCloseControl5";
        public const string RangeAPCloseControl6 = "RangeAPCloseControl6";
        public const string RangeAPCloseControl7 = "RangeAPCloseControl7";
        public const string RangeAPCloseControl8 = "RangeAPCloseControl8";

        /// <summary>
        /// Str twins for all nine open and nine close control keys, one for each index.
        /// </summary>
        public const string RangeAPOpenControl0Str = "RangeAPOpenControl0Str";
        public const string RangeAPOpenControl1Str = "RangeAPOpenControl1Str";
        public const string RangeAPOpenControl2Str = "RangeAPOpenControl2Str";
        public const string RangeAPOpenControl3Str = "RangeAPOpenControl3Str";
        public const string RangeAPOpenControl4Str = "RangeAPOpenControl4Str";
        public const string RangeAPOpenControl5Str = "RangeAPOpenControl5Str";
        public const string RangeAPOpenControl6Str = "RangeAPOpenControl6Str";
        public const string RangeAPOpenControl7Str = "RangeAPOpenControl7Str";
        public const string RangeAPOpenControl8Str = "RangeAPOpenControl8Str";

        public const string RangeAPCloseControl0Str = "RangeAPCloseControl0Str";
        public const string RangeAPCloseControl1Str = "RangeAPCloseControl1Str";
        public const string RangeAPCloseControl2Str = "RangeAPCloseControl2Str";
        public const string RangeAPCloseControl3Str = "RangeAPCloseControl3Str";
        public const string RangeAPCloseControl4Str = "RangeAPCloseControl4Str";
        public const string RangeAPCloseControl5Str = "RangeAPCloseControl5Str";
        public const string RangeAPCloseControl6Str = "RangeAPCloseControl6Str";
        public const string RangeAPCloseControl7Str = "RangeAPCloseControl7Str";
        public const string RangeAPCloseControl8Str = "RangeAPCloseControl8Str";

        /// <summary>
        /// PWM start, target, stop and slope levels come three each, 0 to 2; open and close ranges
        /// four each, 0 to 3; open and close controls five each, 0 to 4.
        /// </summary>
        public const string PwmStartLevel0 = "PwmStartLevel0";
        public const string PwmStartLevel1 = "PwmStartLevel1";
        public const string PwmStartLevel2 = "PwmStartLevel2";
        public const string PwmTargetLevel0 = "PwmTargetLevel0";
        public const string PwmTargetLevel1 = "PwmTargetLevel1";
        public const string PwmTargetLevel2 = "PwmTargetLevel2";
        public const string PwmStopLevel0 = "PwmStopLevel0";
        public const string PwmStopLevel1 = "PwmStopLevel1";
        public const string PwmStopLevel2 = "PwmStopLevel2";
        public const string PwmSlopeLevel0 = "PwmSlopeLevel0";
        public const string PwmSlopeLevel1 = "PwmSlopeLevel1";
        public const string PwmSlopeLevel2 = "PwmSlopeLevel2";
        public const string PwmOpenRange0 = "PwmOpenRange0";
        public const string PwmOpenRange1 = "PwmOpenRange1";
        public const string PwmOpenRange2 = "PwmOpenRange2";
        public const string PwmOpenRange3 = "PwmOpenRange3";
        public const string PwmCloseRange0 = "PwmCloseRange0";
        public const string PwmCloseRange1 = "PwmCloseRange1";
        public const string PwmCloseRange2 = "PwmCloseRange2";
        public const string PwmCloseRange3 = "PwmCloseRange3";
        public const string PwmOpenControl0 = "PwmOpenControl0";
        public const string PwmOpenControl1 = "PwmOpenControl1";
        public const string PwmOpenControl2 = "PwmOpenControl2";
        public const string PwmOpenControl3 = "PwmOpenControl3";
        public const string PwmOpenControl4 = "PwmOpenControl4";
        public const string PwmCloseControl0 = "PwmCloseControl0";
        public const string PwmCloseControl1 = "PwmCloseControl1";
        public const string PwmCloseControl2 = "PwmCloseControl2";
        public const string PwmCloseControl3 = "PwmCloseControl3";
        public const string PwmCloseControl4 = "PwmCloseControl4";

        /// <summary>
        /// Index keys named for switch and roof, values equal to identifiers.
        /// </summary>
        public const string SwitchIndex = "SwitchIndex";
        public const string RoofIndex = "RoofIndex";

        /// <summary>
        /// The only integer constant in the class; every other member is a string.
        /// </summary>
        public const int SFILESTACK = 32;
        /// <summary>
        /// Relative path starting with ./ and using forward slashes; the .NET file APIs resolve a
        /// relative path against the process's current directory, not necessarily the executable's
        /// folder.
        /// </summary>
        public const string ResourceFile = "./Properties/Resource_WRT_Translation.resx";
    }
}
