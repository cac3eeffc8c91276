/*
 * Resolves a protocol short name to a subclass of ComProtocol and creates an instance of it
 * through reflection. One shared instance holds a table of alternative names and a cache from
 * class name to Type. getProtocol translates the name, derives the class and assembly names, then
 * tries the cache, then Type.GetType, then loading the assembly, and finally invokes the
 * constructor that takes a message manager, a diagnostic layer and a device string. The whole
 * lookup runs under one lock, so checking and adding cache entries cannot interleave between
 * threads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;

using PelteNix.ODXData;
using PelteNix.Drivers;
using PelteNix.Jobs;
using PelteNix.Protocols;
using PelteNix.Tools;
using AS.Logging;

namespace PelteNix.Protocols
{
    /// <summary>
    /// Caches types of ComProtocol-classes.
    /// </summary>
    class ProtocolManager
    {
        public static ProtocolManager CurrentInstance { get { return ProtocolManager.currentInstance; } }
        /// <summary>
        /// Created when the type is first used; since the constructor is private, this is the only
        /// instance.
        /// </summary>
        private static ProtocolManager currentInstance = new ProtocolManager();

        /// <summary>
        /// May stay null, in which case logSystemMsg drops every message.
        /// </summary>
        internal AsMessageManager msgMgrSystem;

        /// <summary>
        /// Keyed by class name, so the translated and untranslated spellings of one protocol share
        /// an entry.
        /// </summary>
        private Dictionary<string, Type> protocolTypeCache = new Dictionary<string, Type>();
        private object protocolTypeCacheLock = new object();

        /// <summary>
        /// Maps alternative short names to the name used for class and assembly lookup, with exact,
        /// case-sensitive keys; "WB_WBUS" and "WB_WBUS1x" both become "WBUS".
        /// </summary>
        private Dictionary<string, string> protocolNameTranslation = new Dictionary<string, string>();


        private ProtocolManager()
        {
            this.protocolNameTranslation.Add("WB_WBUS", "WBUS");
            this.protocolNameTranslation.Add("WB_WBUS1x", "WBUS");
            this.protocolNameTranslation.Add("DiagCan", "DiagCAN");
            this.protocolNameTranslation.Add("VWCAN2", "VWCAN_2");
            this.protocolNameTranslation.Add("VWCAN3", "VWCAN_3");
            this.protocolNameTranslation.Add("VW_UDS_on_CAN", "VwUdsOnCan");
            this.protocolNameTranslation.Add("LinOnBoard", "DiagLin");
        }

        /// <summary>
        /// Find Type of all supported protocol protocolTypeCache.
        /// </summary>
        /// <param name="protocolShortName"></param>
        /// <param name="msgMgr"></param>
        /// <param name="diagLayer"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        public ComProtocol getProtocol(String protocolShortName, AsMessageManager msgMgr, ODXDiagnosticLayer diagLayer, String device)
        {
            lock (this.protocolTypeCacheLock)
            {
                // Translation comes first, so the cache key, the derived names and all later
                // messages use the translated name.
                if (this.protocolNameTranslation.ContainsKey(protocolShortName))
                {
                    String translatedName = this.protocolNameTranslation[protocolShortName];

                    this.logSystemMsg(AsMessageCategory.DIAG_GENERAL, "ProtocolManager: Protokollname \"" + protocolShortName + "\" wurde in \"" + translatedName + "\" geändert");

                    protocolShortName = translatedName;
                }

                String protocolClassName = this.getProtocolClassName(protocolShortName);
                String protocolAssemblyName = this.getProtocolAssemblyName(protocolShortName);

                String fullClassName = "PelteNix.Protocols." + protocolClassName;

                this.logSystemMsg(AsMessageCategory.DIAG_GENERAL, "ProtocolManager: Suche Klasse \"" + fullClassName + "\"");

                Type protocolType = this.protocolTypeCache.ContainsKey(protocolClassName) ? this.protocolTypeCache[protocolClassName] : null;

                if (protocolType == null)
                {
                    // A namespace-qualified name without an assembly part finds only types in the
                    // calling assembly or the core library.
                    protocolType = Type.GetType(fullClassName);

                    if (protocolType == null)
                    {
                        this.logSystemMsg(AsMessageCategory.DIAG_GENERAL, "ProtocolManager: Öffne Assembly \"" + protocolAssemblyName + "\" (" + AppDomain.CurrentDomain.BaseDirectory + ") ...");

                        try
                        {
                            // Any load failure is only logged here; the null check below then
                            // reports the protocol as not installed.
                            Assembly protocolAssembly = AppDomain.CurrentDomain.Load(new AssemblyName(protocolAssemblyName));
                            AssemblyFileVersionAttribute fileVerAtt = Attribute.GetCustomAttribute(protocolAssembly, typeof(AssemblyFileVersionAttribute)) as AssemblyFileVersionAttribute;
                            String assemblyVersionData = fileVerAtt != null ? "FileVersion: " + fileVerAtt.Version : "AssVersion: " + protocolAssembly.GetName().Version;

                            this.logSystemMsg(AsMessageCategory.DIAG_SUCCESS, "ProtocolManager: Assembly \"" + protocolAssemblyName + "\" (" + assemblyVersionData + ") (" + protocolAssembly.Location + ") geladen");

                            protocolType = protocolAssembly.GetType(fullClassName);
                        }
                        catch (Exception ex)
                        {
                            this.logSystemMsg(AsMessageCategory.DIAG_GENERAL, "ProtocolManager: Assembly \"" + protocolAssemblyName + "\" öffnen: " + ex.Message);
                        }

                        if (protocolType == null)
                        {
                            throw new ArgumentException("Protokoll \"" + protocolShortName + "\" nicht installiert");
                        }
                    }

                    // Only resolved types are cached, so a failed lookup is repeated on each call.
                    this.protocolTypeCache.Add(protocolClassName, protocolType);
                }

                // Runs on cache hits as well, so every returned object derives from ComProtocol.
                if (!protocolType.IsSubclassOf(typeof(ComProtocol)))
                {
                    throw new Exception("Protokoll \"" + protocolShortName + "\" (Typ: " + protocolType + ") ist nicht vom korrekten Typ");
                }

                try
                {
                    // Needs a public constructor with exactly these three parameter types;
                    // otherwise GetConstructor yields null and Invoke fails, which the catch below
                    // reports.
                    return (ComProtocol)protocolType.GetConstructor(new Type[] { typeof(AsMessageManager), typeof(ODXDiagnosticLayer), typeof(string) }).Invoke(new object[] { msgMgr, diagLayer, device });
                }
                catch (Exception ex)
                {
                    String message;
                    // Exceptions thrown inside the constructor arrive wrapped by reflection, so
                    // the inner message is the one that names the real cause.
                    if (ex.InnerException == null)
                    {
                        message = ex.Message;
                    }
                    else
                    {
                        message = ex.InnerException.Message;
                    }

                    throw new Exception("Fehler bei Instanziierung des Protokolls \"" + protocolShortName + "\": " + message);
                }
            }
        }

        private void logSystemMsg(AsMessageCategory msgCat, string msg)
        {
            if (this.msgMgrSystem != null)
            {
                this.msgMgrSystem.addMsg(msgCat, msg);
            }
        }


        private string getProtocolAssemblyName(string protocolShortName)
        {
            // The assembly name drops everything from the last underscore: "VWCAN_2" gives
            // "VWCAN_Protocol" while the class is "VWCAN_2_Protocol"; "DiagCAN" has none and gives
            // "DiagCAN_Protocol".
            int index = protocolShortName.LastIndexOf('_');

            if (index == -1)
            {
                return protocolShortName + "_Protocol";
            }
            else
            {
                return protocolShortName.Substring(0, index) + "_Protocol";
            }
        }

        private string getProtocolClassName(string protocolShortName)
        {
            // ComProtocol removes this same suffix from its type name to build Name, so
            // "WBUS_Protocol" reports itself as "WBUS".
            return protocolShortName + "_Protocol";
        }
    }
}
