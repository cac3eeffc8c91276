/*
 * Resolves a job short name to a ComJob subclass and creates a fresh instance of it on each
 * request, through one shared manager created when the class is first used. getJob turns the short
 * name into a class name and an assembly name. It looks the type up first in a cache, then with
 * Type.GetType, and finally by loading the job assembly by name. Found types are cached by class
 * name, and the whole lookup and instantiation runs under one lock, so concurrent callers are
 * served one after another. The manager's own messages go to msgMgrSystem only when that field has
 * been assigned.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using AS.Logging;
using PelteNix.ODXData;

namespace PelteNix.Jobs
{
    /// <summary>
    /// Factory-Klasse, die unsere konkreten Jobs lädt und um mit ihnen arbeiten zu können,
	/// Singleton-Klasse
    /// </summary>
    public class JobManager
    {
        public static JobManager CurrentInstance
        {
            get { return currentInstance; }
        }

        #region membervariables
        // der Job-Manager wird als Singleton-Klasse realisiert
        private static JobManager currentInstance = new JobManager();
        /// <summary>
        /// Filled only after a type has been found, so a short name that failed to resolve is
        /// searched again on the next call. A found type is kept even if it does not derive from
        /// ComJob.
        /// </summary>
        private Dictionary<string, Type> jobTypeCache = new Dictionary<string, Type>(); // Schlüssel: Job-Klassenname, Wert: ComJob-bezogener Type
        private Object jobTypeCacheLock = new object();
		/// <summary>
		/// Optional sink for the manager's debug and audit messages; when it is null, logSystemMsg
		/// drops them.
		/// </summary>
		internal AsMessageManager msgMgrSystem;
        #endregion
        #region construtors
        // private Constructor für die Singleton-Klasse
        private JobManager()
        {
        }
        #endregion
        #region public methods
		
        public ComJob getJob(string jobShortName, AS.Logging.AsMessageManager msgMgr)
        {
            lock (jobTypeCacheLock)
            {
                // Example: "LIN_DetectBaudrate" gives class LIN_DetectBaudrate_Job, assembly
                // LIN_Job and search name PelteNix.Jobs.LIN_DetectBaudrate_Job.
                string jobClassName    = getJobClassName(jobShortName);
                string jobAssemblyName = getJobAssemblyName(jobShortName);
                string searchTypeName  = "PelteNix.Jobs." + jobClassName;
                logSystemMsg(AsMessageCategory.MSG_DEBUG, "JobManager: Suche Klasse \"" + searchTypeName + "\"");

                // 1. Precondition: DLL/Exe für Job muss im selben Verzeichnis liegen wie die laufende Assembly oder in einem Unterverzeichnis
                Type jobType = jobTypeCache.ContainsKey(jobClassName) ? jobTypeCache[jobClassName] : null;

                if (jobType == null)
                {
                    // A name without assembly qualification only finds types in the calling
                    // assembly or mscorlib, so jobs built into this library resolve without
                    // loading anything.
                    jobType = Type.GetType(searchTypeName);

                    if (jobType == null)
                    {
                        logSystemMsg(AsMessageCategory.MSG_DEBUG, "JobManager: Öffne Assembly \"" + jobAssemblyName + "\" (" + AppDomain.CurrentDomain.BaseDirectory + ") ...");
                        try
                        {
                            // Assembly laden und injizieren (Achtung: ownAssembly.FullName, ownAssembly.CodeBase oder ownAssembly.Location funktionieren im Release-Modus NICHT!!!)  
                            Assembly jobAssembly = AppDomain.CurrentDomain.Load(new AssemblyName(jobAssemblyName));
                            // The file version attribute is preferred for the audit log; the
                            // assembly version is used when that attribute is absent.
                            AssemblyFileVersionAttribute attrFileVersion = Attribute.GetCustomAttribute(jobAssembly, typeof(AssemblyFileVersionAttribute)) as AssemblyFileVersionAttribute;
                            string logVersion = attrFileVersion != null ? "FileVersion: " + attrFileVersion.Version : "AssVersion: " + jobAssembly.GetName().Version;
                            logSystemMsg(AsMessageCategory.MSG_AUDIT, "JobManager: Assembly \"" + jobAssemblyName + "\" (" + logVersion + ") (Pfad: " + jobAssembly.Location + ") geladen");
                            jobType = jobAssembly.GetType(searchTypeName);
                        }
                        catch (Exception e)
                        {
                            // A load failure is only logged; the ArgumentException below then
                            // reports the job as not installed.
                            logSystemMsg(AsMessageCategory.MSG_DEBUG, "JobManager: Assembly \"" + jobAssemblyName + "\" öffnen: " + e.Message);
                        }
                        if (jobType == null) throw new ArgumentException("Job \"" + jobShortName + "\" nicht installiert");
                    }
                    jobTypeCache.Add(jobClassName, jobType);
                }

                // Runs on cache hits too, since the cache can hold a type of the wrong kind.
                if (!jobType.IsSubclassOf(typeof(ComJob)))
                {
                    throw new ArgumentException("Job \"" + jobShortName + "\" (Typ: " + jobType + ") ist nicht vom korrekten Typ");
                }

                // 2. Instanz des Jobs anlegen und zurückliefern
                try { return (ComJob)jobType.GetConstructor(new Type[] { typeof(AsMessageManager) }).Invoke(new object[] { msgMgr }); }
                catch (Exception e)
                {
                    // Reflection wraps constructor exceptions, so the inner message is used. A job
                    // class without a public constructor taking one AsMessageManager also ends up
                    // here, because GetConstructor then returns null and the Invoke call fails.
                    string initMsg = e.InnerException != null ? e.InnerException.Message : e.Message;
                    throw new Exception("Fehler bei Instanziierung des Jobs \"" + jobShortName + "\": " + initMsg);
                }
            }
        }
        #endregion
        #region private methods
        private void logSystemMsg(AsMessageCategory msgCat, string msg)
        {
            if (msgMgrSystem != null) msgMgrSystem.addMsg(msgCat, msg);
        }

        private string getJobAssemblyName(string jobShortName)
        {
            // Cuts at the last underscore, so "A_B_C" maps to assembly A_B_Job; a name without an
            // underscore maps to itself plus _Job.
            int dotIndex = jobShortName.LastIndexOf('_');
            return (dotIndex == -1) ? (jobShortName + "_Job") : ((jobShortName.Substring(0, dotIndex)) + "_Job");
        }

        private string getJobClassName(string jobShortName)
        {
            return jobShortName + "_Job";
        }
        #endregion
    }
}
