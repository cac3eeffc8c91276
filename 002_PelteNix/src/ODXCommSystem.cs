/*
 * Central object that owns the loaded diagnostic databases by name and the communicators it has
 * created, and routes all their messages into rotating log files. Construction builds the logging
 * chain first and hands the system message manager to the shared driver, protocol and job
 * managers. Databases are loaded or added under unique names, and communicators are built from one
 * database's diagnostic layer. Each communicator's message manager feeds the system manager and,
 * when per-communicator logging is on, its own protocol and driver loggers. Those loggers are
 * closed when the communicator raises OnDestroy or when the system is disposed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PelteNix.ODXData;
using PelteNix.Drivers;
using PelteNix.Protocols;
using PelteNix.Jobs;
using AS.Logging;
using System.Reflection;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Xml;

namespace PelteNix
{
	/// <summary>
	/// ODXCommSystem.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("72B70DE2-BB29-4D32-A3B6-345CCF9FB5BE")]
	public class ODXCommSystem : IODXCommSystem, IDisposable
	{
		/// <summary>
		/// Parsed once from the file version of the module holding this assembly; Version and every
		/// log header read this value.
		/// </summary>
		public static readonly Version SystemVersion = new Version(FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName).FileVersion);

		/// <summary>
		/// Datenbanken
		/// </summary>
		private Dictionary<String, ODXDatabase> dbs = new Dictionary<String, ODXDatabase>();

		/// <summary>
		/// Communicators
		/// </summary>
		private List<CommunicatorItem> communicatorItems = new List<CommunicatorItem>();

		private bool isDisposed;
		/// <summary>
		/// Each system logger stays null when its file count is zero or per-communicator logging
		/// replaces it, so disposal must tolerate nulls.
		/// </summary>
		private AsFileLoggerRingBuf fileLogMain;
		private AsFileLoggerRingBuf fileLogProtocol;
		private AsFileLoggerRingBuf fileLogDriver;
		private AsMessageManager msgMgrMain;
		private AsMessageManager msgMgrProtocol;
		private AsMessageManager msgMgrDriver;
		private AsMessageManager msgMgrSystem;
		/// <summary>
		/// Either empty or ending in a path separator, so file prefixes can be appended directly.
		/// </summary>
		private string loggingDirectory;
		private int maxLogFileSize;
		private int maxLogFileCountProtocol;
		private int maxLogFileCountDriver;
		/// <summary>
		/// When true, protocol and driver files are opened per communicator instead of once for the
		/// whole system.
		/// </summary>
		private bool communicatorLogging;

		public bool IsDisposed
		{
			get { return isDisposed; }
		}

		public Version Version
		{
			get { return SystemVersion; }
		}

		public int DatabaseCount
		{
			get { return dbs.Count; }
		}

		public AsMessageManager MsgMgr
		{
			get { return msgMgrSystem; }
		}

		public ODXCommSystem()
		{
			init(null, 4194304, 16, 32, 0, false); // Default : 4 MB, 16 Dateien (64 MB), 32 Dateien (128 MB). 0 Dateien Treiber
		}

		public ODXCommSystem(String loggingDirectory, int maxLogFileSize, int maxLogFileCountMain, int maxLogFileCountProtocol)
		{
			init(loggingDirectory, maxLogFileSize, maxLogFileCountMain, maxLogFileCountProtocol, 0, false);
		}

		public ODXCommSystem(String loggingDirectory, int maxLogFileSize, int maxLogFileCountMain, int maxLogFileCountProtocol, int maxLogFileCountDriver)
		{
			init(loggingDirectory, maxLogFileSize, maxLogFileCountMain, maxLogFileCountProtocol, maxLogFileCountDriver, false);
		}

		public ODXCommSystem(String loggingDirectory, int maxLogFileSize, int maxLogFileCountMain, int maxLogFileCountProtocol, int maxLogFileCountDriver, bool communicatorLogging)
		{
			init(loggingDirectory, maxLogFileSize, maxLogFileCountMain, maxLogFileCountProtocol, maxLogFileCountDriver, communicatorLogging);
		}

		/// <summary>
		/// Logging must be ready before the shared managers receive msgMgrSystem. Those managers
		/// are single shared instances, so each new ODXCommSystem replaces the manager the previous
		/// one set.
		/// </summary>
		private void init(String loggingDirectory, int maxLogFileSize, int maxLogFileCountMain, int maxLogFileCountProtocol, int maxLogFileCountDriver, bool communicatorLogging)
		{
			initLogging(loggingDirectory, maxLogFileSize, maxLogFileCountMain, maxLogFileCountProtocol, maxLogFileCountDriver, communicatorLogging);
			// statische Instanzen
			DriverManager.CurrentInstance.msgMgrSystem = msgMgrSystem;
			ProtocolManager.CurrentInstance.msgMgrSystem = msgMgrSystem;
			JobManager.CurrentInstance.msgMgrSystem = msgMgrSystem;
		}

		/// <summary>
		/// The finalizer runs the same Dispose, and the isDisposed guard turns a second call into a
		/// no-op.
		/// </summary>
		~ODXCommSystem() { Dispose(); }

		public void Dispose()
		{
			if (isDisposed)
				return;
			
			// Errors are swallowed per item so one failing communicator can't stop the others or
			// the system loggers from being closed.
			foreach (CommunicatorItem commItem in communicatorItems)
			{
				try
				{
					commItem.communicator.deactivateCommunication();
				}
				catch (Exception) { }
				DisposeCommMsgMgr(ref commItem.msgMgrProtocol);
				DisposeCommMsgMgr(ref commItem.msgMgrDriver);
			}

			DisposeFileLogger(ref fileLogMain);
			DisposeFileLogger(ref fileLogProtocol);
			DisposeFileLogger(ref fileLogDriver);
			isDisposed = true;
		}
		#region Datenbank-Methoden

		/// <summary>
		/// Adds a database that was loaded elsewhere. Unlike the loading overloads, it doesn't
		/// attach the database's messages to msgMgrSystem.
		/// </summary>
		public void addDatabase(String databaseName, ODXDatabase database)
		{
			msgMgrSystem.addMsg(AsMessageCategory.Debug, "Füge extern geladene Datenbank \"" + databaseName + "\" hinzu ...");
			if (dbs.ContainsKey(databaseName))
			{
				// addMsg returns the logged message, so the exception text matches the log entry
				// exactly.
				throw new ArgumentException(msgMgrSystem.addMsg(AsMessageCategory.Error, "Es ist bereits eine Datenbank mit dem Namen \"" + databaseName + "\" im System.").Text);
			}
			dbs.Add(databaseName, database);
			msgMgrSystem.addMsg(AsMessageCategory.Debug, String.Format("Extern geladene Datenbank \"{0}\" hinzugefügt (Name: {1}, SourceInfo: {2}, Fehler: {3}, Warnungen: {4}, fehlende Services: {5}, fehlende DiagLayer: {6})", databaseName, database.Name, database.SourceInfo, database.ReadResult.Errors.Count, database.ReadResult.Warnings.Count, database.ReadResult.UnavailableServices.Count, database.ReadResult.UnavailableLayers.Count));
		}

		/// <summary>
		/// Datenbank aus Datei laden
		/// </summary>
		public ODXDatabase addDatabase(String databaseName, String databaseFilename)
		{
			return addDatabase(databaseName, databaseFilename, null, null);
		}
		
		/// <summary>
		/// Datenbank aus XmlDocument laden
		/// </summary>
		public ODXDatabase addDatabase(string databaseName, XmlDocument dbXmlDoc, string sourceInfo, ODXDatabase.ComParamSpecLoadHandler comParamSpecLoadHandler)
		{
			// The argument order is swapped to reach the private overload; a null dbXmlDoc there
			// means loading from the file named by sourceInfo.
			return addDatabase(databaseName, sourceInfo, dbXmlDoc, comParamSpecLoadHandler);
		}

		/// <summary>
		/// Datenbank aus Datei oder aus XmlDocument laden
		/// </summary>
		private ODXDatabase addDatabase(string databaseName, string sourceInfo, XmlDocument dbXmlDoc, ODXDatabase.ComParamSpecLoadHandler comParamSpecLoadHandler)
		{
			msgMgrSystem.addMsg(AsMessageCategory.Debug, "Öffne Datenbank \"" + databaseName + "\" (" + sourceInfo + ") ...");
			if (dbs.ContainsKey(databaseName))
			{
				throw new ArgumentException(msgMgrSystem.addMsg(AsMessageCategory.Error, "Es ist bereits eine Datenbank mit dem Namen \"" + databaseName + "\" geladen.").Text);
			}
			// A per-database manager labelled "DB(name)" that forwards everything to the system
			// manager and so into the main log files.
			AsMessageManager msgMgr = new AsMessageManager("DB("+databaseName+")");
			msgMgr.addObserver(msgMgrSystem);
			try
			{
				ODXDatabase database;
				if (dbXmlDoc == null)
				{
					database = new ODXDatabase(databaseName, msgMgr, sourceInfo);
				}
				else
				{
					database = new ODXDatabase(databaseName, msgMgr, dbXmlDoc, sourceInfo, comParamSpecLoadHandler);
				}

				// Warnings and errors don't reject the database: it is still stored and returned,
				// and only the log records what is missing.
				if (database.ReadResult.Warnings.Count > 0 || database.ReadResult.Errors.Count > 0)
				{
					msgMgrSystem.addMsg(AsMessageCategory.Warning, String.Format("Datenbank mit {0} Fehlern und {1} Warnungen geladen", database.ReadResult.Errors.Count, database.ReadResult.Warnings.Count));
					if (database.ReadResult.UnavailableServices.Count > 0)
					{
						msgMgrSystem.addMsg(AsMessageCategory.Warning, String.Format("Folgende Services ({0}) sind nicht verfügbar", database.ReadResult.UnavailableServices.Count));
						foreach (String service in database.ReadResult.UnavailableServices)
						{
							msgMgrSystem.addMsg(AsMessageCategory.Warning, "  " + service);
						}
					}
					else
					{
						msgMgrSystem.addMsg(AsMessageCategory.Debug, "Alle Services verfügbar");
					}
				}
				else
				{
					msgMgrSystem.addMsg(AsMessageCategory.Debug, "Datenbank fehlerfrei geladen");
				}
				dbs.Add(databaseName, database);
				msgMgrSystem.addMsg(AsMessageCategory.Debug, "Datenbank \"" + databaseName + "\" hinzugefügt");
				// The collection runs on both the success and the failure path; a failed load is
				// logged and rethrown, and nothing is stored under the name.
				GC.Collect();
				return database;
			}
			catch (Exception ex)
			{
				msgMgrSystem.addMsg(AsMessageCategory.Error, "Datenbank öffnen: " + ex.Message);
				GC.Collect();
				throw;
			}
		}

		/// <summary>
		/// Returns null for unknown names instead of throwing; createCommunicator relies on this to
		/// raise its own ArgumentException.
		/// </summary>
		public ODXDatabase getDatabase(String databaseName)
		{
			if (!dbs.ContainsKey(databaseName))
				return null;
			return dbs[databaseName];
		}

		/// <summary>
		/// Only removes the entry. Communicators already built from the database keep their
		/// diagnostic layer.
		/// </summary>
		public void removeDatabase(String databaseName)
		{
			if (dbs.ContainsKey(databaseName))
			{
				dbs.Remove(databaseName);
				msgMgrSystem.addMsg(AsMessageCategory.Debug, "Datenbank \"" + databaseName + "\" entfernt");
			}
		}

		/// <summary>
		/// Returns a fresh copy, so the caller may change it without affecting the stored
		/// databases.
		/// </summary>
		public List<String> getDatabaseNames()
		{
			List<String> names = new List<String>();
			foreach (Object key in dbs.Keys)
			{
				names.Add(key.ToString());
			}
			return names;
		}

		public void clearDatabases()
		{
			if (dbs.Count > 0)
			{
				dbs.Clear();
				msgMgrSystem.addMsg(AsMessageCategory.Debug, "Alle Datenbanken entfernt");
			}
		}
		#endregion Datenbank-Methoden
		#region Creator-Methoden

		public ODXCommunicator createCommunicator()
		{
			// The name is only used for the log line. It is built from the created-instance count
			// before construction: with two communicators created so far, it reads Communicator3.
			String cName = "Communicator" + (ODXCommunicator.CreatedInstanceCount + 1);
			msgMgrSystem.addMsg(AsMessageCategory.Debug, "Erstelle \"" + cName + "\" (Dummy) ...");
			ODXDiagnosticLayer diagLayer = ODXDiagnosticLayer.CreateDummyDiagLayer();
			// A dummy diagnostic layer with a fixed device code, so no database has to be loaded.
			return createCommunicator_intern(diagLayer, "DummyDevice:DummyPort");
		}

		public ODXCommunicator createCommunicator(String databaseName, String activeDiagLayer_shortName, String deviceCode)
		{
			String cName = "Communicator" + (ODXCommunicator.CreatedInstanceCount + 1);
			msgMgrSystem.addMsg(AsMessageCategory.Debug, "Erstelle \"" + cName + "\" (DB: " + databaseName + ", DiagLayer: " + activeDiagLayer_shortName + ", Device: " + deviceCode + ") ...");

			ODXDatabase db = getDatabase(databaseName);
			if (db == null)
				throw new ArgumentException(msgMgrSystem.addMsg(AsMessageCategory.Error, "Datenbank \"" + databaseName + "\" ist nicht geladen.").Text);

			try
			{
				// The _withEx lookup throws for an unknown short name; the catch below logs that
				// message to the system log before rethrowing.
				ODXDiagnosticLayer diagLayer = db.DiagLayerContainer.getDiagLayerByShortName_withEx(activeDiagLayer_shortName);
				return createCommunicator_intern(diagLayer, deviceCode);
			}
			catch (Exception ex)
			{
				msgMgrSystem.addMsg(AsMessageCategory.Error, ex.Message);
				throw;
			}
		}

		/// <summary>
		/// Plain parameterless entry point for COM callers, which can't pick between overloads.
		/// </summary>
		public ODXCommunicator createCommunicator_Empty_COM()
		{
			return createCommunicator();
		}

		/// <param name="deviceCode">Eindeutige Kennung des Gerätes</param>
		private ODXCommunicator createCommunicator_intern(ODXDiagnosticLayer diagLayer, String deviceCode)
		{
			// Name and log prefix share the count plus one: with two instances so far, the files
			// are named ODX_Commu3_Protocol_ and ODX_Commu3_Driver_ in the logging directory.
			String cName = "Communicator" + (ODXCommunicator.CreatedInstanceCount + 1);
			String logFilePrefix = "ODX_Commu" + (ODXCommunicator.CreatedInstanceCount + 1);
			// Message-Manager:
			AsMessageManager msgMgr = new AsMessageManager(cName);
			msgMgr.addObserver(msgMgrSystem);
			AsMessageManager msgMgrCommProtocol = null;
			// Per-communicator files are opened only when communicatorLogging is on and that file
			// count is positive; otherwise the matching slot in the CommunicatorItem stays null.
			if (communicatorLogging && maxLogFileCountProtocol > 0)
			{
				msgMgrCommProtocol = new AsMessageManager(cName);
				// Same filter value as the system protocol manager in initLogging, so
				// per-communicator protocol files receive the same subset of messages.
				msgMgrCommProtocol.ObserverInCategoryFilter = 64;
				// File-Logger Protocol
				AsFileLoggerRingBuf fileLogCommProtocol = new AsFileLoggerRingBuf(loggingDirectory + logFilePrefix + "_Protocol_", maxLogFileSize, maxLogFileCountProtocol);
				fileLogCommProtocol.startLogging("Logging gestartet");
				fileLogCommProtocol.logLine("PelteNix Version: " + Version, true);
				msgMgrCommProtocol.FileLogger = fileLogCommProtocol;

				msgMgr.addObserver(msgMgrCommProtocol);
			}
			AsMessageManager msgMgrCommDriver = null;
			if (communicatorLogging && maxLogFileCountDriver > 0)
			{
				msgMgrCommDriver = new AsMessageManager(cName);
				// File-Logger Driver
				AsFileLoggerRingBuf fileLogCommDriver = new AsFileLoggerRingBuf(loggingDirectory + logFilePrefix + "_Driver_", maxLogFileSize, maxLogFileCountDriver);
				fileLogCommDriver.startLogging("Logging gestartet");
				fileLogCommDriver.logLine("PelteNix Version: " + Version, true);
				msgMgrCommDriver.FileLogger = fileLogCommDriver;
				// Driver files log timestamps with milliseconds, matching the system-wide driver
				// logger.
				msgMgrCommDriver.FileLoggerLogMilliSeconds = true;
				msgMgr.addObserver(msgMgrCommDriver);
			}

			ODXCommunicator communicator;
			try
			{
				communicator = new ODXCommunicator(this, msgMgr, diagLayer, deviceCode);
			}
			catch (Exception)
			{
				DisposeCommMsgMgr(ref msgMgrCommProtocol);
				DisposeCommMsgMgr(ref msgMgrCommDriver);
				throw;
			}
			msgMgr.addMsg(AsMessageCategory.Debug, "\"" + cName + "\" (" + diagLayer.ShortName + ", " + deviceCode + ") erstellt");
			// The handler closes this communicator's own log files and drops its item when it is
			// destroyed.
			communicator.OnDestroy += new EventHandler(communicator_OnDestroy);
			communicatorItems.Add(new CommunicatorItem(communicator, msgMgrCommProtocol, msgMgrCommDriver));
			return communicator;
		}

		/// <summary>
		/// Links a communicator to the file-backed managers created for it, so they can be closed
		/// together. Either manager may be null.
		/// </summary>
		private class CommunicatorItem : IEquatable<ODXCommunicator>
		{
			public readonly ODXCommunicator communicator;
			public AsMessageManager msgMgrProtocol;
			public AsMessageManager msgMgrDriver;
			public CommunicatorItem(ODXCommunicator communicator, AsMessageManager msgMgrProtocol, AsMessageManager msgMgrDriver)
			{
				this.communicator = communicator;
				this.msgMgrProtocol = msgMgrProtocol;
				this.msgMgrDriver = msgMgrDriver;
			}

			/// <summary>
			/// Equality against an ODXCommunicator, used by communicator_OnDestroy to find the item
			/// belonging to the sender.
			/// </summary>
			public bool Equals(ODXCommunicator other)
			{
				return communicator.Equals(other);
			}
		}


		#endregion Creator-Methoden

		private void initLogging(String loggingDirectory, int maxLogFileSize, int maxLogFileCountMain, int maxLogFileCountProtocol, int maxLogFileCountDriver, bool communicatorLogging)
		{
			this.maxLogFileSize = maxLogFileSize;
			this.maxLogFileCountProtocol = maxLogFileCountProtocol;
			this.maxLogFileCountDriver = maxLogFileCountDriver;
			this.communicatorLogging = communicatorLogging;
			// Normalises the directory: null becomes empty, so file prefixes are relative to the
			// current directory, and "C:\logs" becomes "C:\logs\".
			if (loggingDirectory == null)
			{
				loggingDirectory = "";
			}
			else if (!loggingDirectory.EndsWith("\\") && !loggingDirectory.EndsWith("/"))
			{
				loggingDirectory = loggingDirectory + "\\";
			}
			if (!String.IsNullOrEmpty(loggingDirectory))
			{
				DirectoryInfo loggingDirInfo = new DirectoryInfo(loggingDirectory);
				if (!loggingDirInfo.Exists)
				{
					loggingDirInfo.Create();
				}
			}
			this.loggingDirectory = loggingDirectory;

			// Message-Manager:
			msgMgrSystem = new AsMessageManager("System");
			
			// File-Logger Main
			if (maxLogFileCountMain > 0)
			{
				msgMgrMain = new AsMessageManager("System");
				msgMgrMain.ObserverInCategoryFilter = 112;
				fileLogMain = new AsFileLoggerRingBuf(loggingDirectory + "ODX_CommLib_", maxLogFileSize, maxLogFileCountMain);
				fileLogMain.DoNotFinalizeAutomatically = true;
				fileLogMain.startLogging("AS_ODXCommSystem gestartet");
				fileLogMain.logLine("Version: " + Version, true);
				msgMgrMain.FileLogger = fileLogMain;
				msgMgrSystem.addObserver(msgMgrMain);
			}

			// File-Logger Protocol
			if (!communicatorLogging && maxLogFileCountProtocol > 0)
			{
				msgMgrProtocol = new AsMessageManager("System");
				msgMgrProtocol.ObserverInCategoryFilter = 64;
				fileLogProtocol = new AsFileLoggerRingBuf(loggingDirectory + "ODX_CommLib_Protocol_", maxLogFileSize, maxLogFileCountProtocol);
				fileLogProtocol.DoNotFinalizeAutomatically = true;
				fileLogProtocol.startLogging("AS_ODXCommSystem gestartet");
				fileLogProtocol.logLine("Version: " + Version, true);
				msgMgrProtocol.FileLogger = fileLogProtocol;
				msgMgrSystem.addObserver(msgMgrProtocol);
			}

			// File-Logger Driver
			if (!communicatorLogging && maxLogFileCountDriver > 0)
			{
				msgMgrDriver = new AsMessageManager("System");
				fileLogDriver = new AsFileLoggerRingBuf(loggingDirectory + "ODX_CommLib_Driver_", maxLogFileSize, maxLogFileCountDriver);
				fileLogDriver.DoNotFinalizeAutomatically = true;
				fileLogDriver.startLogging("AS_ODXCommSystem gestartet");
				fileLogDriver.logLine("Version: " + Version, true);
				msgMgrDriver.FileLogger = fileLogDriver;
				msgMgrDriver.FileLoggerLogMilliSeconds = true;
				msgMgrSystem.addObserver(msgMgrDriver);
			}
		}

		/// <summary>
		/// Writes a closing line, disposes the logger and nulls the caller's field, so a second
		/// call finds null and does nothing. Errors are ignored.
		/// </summary>
		private static void DisposeFileLogger(ref AsFileLoggerRingBuf fileLogger)
		{
			try
			{
				if (fileLogger != null)
				{
					fileLogger.endLogging("AS_ODXCommSystem beendet");
					fileLogger.Dispose();
					fileLogger = null;
				}
			}
			catch (Exception) { }
		}

		/// <summary>
		/// Closes the file logger behind a per-communicator manager. The manager itself is only
		/// dropped by nulling the caller's field, so repeated calls are harmless.
		/// </summary>
		private static void DisposeCommMsgMgr(ref AsMessageManager msgMgr)
		{
			try
			{
				if (msgMgr != null)
				{
					msgMgr.FileLogger.endLogging("Logging beendet");
					msgMgr.FileLogger.Dispose();
					msgMgr = null;
				}
			}
			catch (Exception) { }
		}

		/// <summary>
		/// Linear search over the items. A sender that isn't tracked, for example one already
		/// removed, is ignored, and only the matching item's files are closed.
		/// </summary>
		void communicator_OnDestroy(object sender, EventArgs e)
		{
			ODXCommunicator communicator = (ODXCommunicator)sender;
			CommunicatorItem commItem = null;
			foreach (CommunicatorItem item in communicatorItems)
			{
				if (item.Equals(communicator))
				{
					commItem = item;
					break;
				}
			}
			if (commItem == null)
				return;
			
			DisposeCommMsgMgr(ref commItem.msgMgrProtocol);
			DisposeCommMsgMgr(ref commItem.msgMgrDriver);
			communicatorItems.Remove(commItem);
		}
	}
}
