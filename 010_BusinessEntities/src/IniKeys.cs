/*
 * Holds INI key names for switch, signal, supply-voltage and detection-threshold entries as string
 * constants. SwitchCounter's value, Switch counter, is the only one containing a space.
 */
namespace Business.Entities
{
    public class IniKeys
    {
        //Section: Switch
        public const string SwitchCounter = "Switch counter";
        /// <summary>
        /// Five name keys and five description keys, numbered 0 to 4, pairing by number.
        /// </summary>
        public const string Key0Name = "Key0Name";
        public const string Key1Name = "Key1Name";
        public const string Key2Name = "Key2Name";
        public const string Key3Name = "Key3Name";
        public const string Key4Name = "Key4Name";
        public const string Key0Description = "Key0Description";
        public const string Key1Description = "Key1Description";
        public const string Key2Description = "Key2Description";
        public const string Key3Description = "Key3Description";
        public const string Key4Description = "Key4Description";
        /// <summary>
        /// Eight signals each have an N-suffixed and a D-suffixed key with the same stem, listed in
        /// the same order in both runs.
        /// </summary>
        public const string SwitchOpenN = "SwitchOpenN";
        public const string SwitchCloseN = "SwitchCloseN";
        public const string SwitchUnuseN = "SwitchUnuseN";
        public const string GlobalCloseN = "GlobalCloseN";
        public const string IgnitionN = "IgnitionN";
        public const string RelayContactMon1N = "RelayContactMon1N";
        public const string RelayContactMon2N = "RelayContactMon2N";
        public const string CarSpeedSignalN = "CarSpeedSignalN";
        public const string SwitchOpenD = "SwitchOpenD";
        public const string SwitchCloseD = "SwitchCloseD";
        public const string SwitchUnuseD = "SwitchUnuseD";
        public const string GlobalCloseD = "GlobalCloseD";
        public const string IgnitionD = "IgnitionD";
        public const string RelayContactMon1D = "RelayContactMon1D";
        public const string RelayContactMon2D = "RelayContactMon2D";
        public const string CarSpeedSignalD = "CarSpeedSignalD";

        /// <summary>
        /// Unlike the keys above, these two follow no N/D or numbered pattern; their values equal
        /// their identifiers.
        /// </summary>
        public const string SupplyVoltage = "SupplyVoltage";
        public const string DetectionThreshold = "DetectionThreshold";
    }
}
