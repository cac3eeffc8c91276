/*
 * Exposes three read-only connection settings through one shared instance. Each property fetches
 * its value by name from the base settings store, which reads the application configuration file
 * and falls back to the attribute's default text.
 */
namespace PelteNix.Drivers
{
    using System;
    using System.Diagnostics;
    using System.Configuration;

    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute(), global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
    internal sealed class DrataLin_Settings : global::System.Configuration.ApplicationSettingsBase
    {

        /// <summary>
        /// Synchronized wraps the object so that calls from several threads go through a lock, and
        /// the object is built once when the class is first used.
        /// </summary>
        private static DrataLin_Settings defaultInstance = ((DrataLin_Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new DrataLin_Settings())));

        public static DrataLin_Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute(), DebuggerNonUserCode, global::System.Configuration.DefaultSettingValueAttribute("38400")]
        public Int32 RS232_Baudrate {
            get {
                // The key string must match the property name, and the cast unboxes the stored
                // value, so the default "38400" yields 38400.
                return ((int)(this["RS232_Baudrate"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute(), DebuggerNonUserCode, global::System.Configuration.DefaultSettingValueAttribute("500000")]
        public Int32 USB_Baudrate {
            get {
                return ((int)(this["USB_Baudrate"]));
            }
        }

        /// <summary>
        /// Application scope gives no setter, so a changed value needs an edit to the configuration
        /// file.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute(), DebuggerNonUserCode, global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LogVerboseMode {
            get {
                return ((bool)(this["LogVerboseMode"]));
            }
        }
    }
}
