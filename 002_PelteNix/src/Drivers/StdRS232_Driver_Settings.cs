/*
 * Settings of the standard RS232 driver through one shared instance; Configurations.LoadConfiguration
 * overrides them from the applicationSettings section of the assembly's configuration file.
 */
namespace PelteNix.Drivers
{
    using System;
    using System.Diagnostics;
    using System.Configuration;

    internal sealed class StdRS232_Driver_Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static StdRS232_Driver_Settings defaultInstance = ((StdRS232_Driver_Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new StdRS232_Driver_Settings())));

        public static StdRS232_Driver_Settings Default {
            get {
                return defaultInstance;
            }
        }

        /// <summary>
        /// Verzögerung des Receive-Puffers in ms (ComParam "DriverReceiveDelay")
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute(), DebuggerNonUserCode, global::System.Configuration.DefaultSettingValueAttribute("0")]
        public Int32 ReceiveDelay {
            get {
                return ((int)(this["ReceiveDelay"]));
            }
        }
    }
}
