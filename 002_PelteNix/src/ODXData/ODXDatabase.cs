/*
 * Loads an ODX diagnostic database either from a file path or from an XML document the caller has
 * already parsed. It then builds the diagnostic layer container from the root element and seals
 * the read results. Referenced communication parameter specs are loaded on request. In file mode
 * they come from an ".odx-c" file in the database's directory. In extern mode a handler supplied
 * by the caller returns them as XML. DbReadResult gathers messages in mutable lists while loading
 * and exposes read-only views once sealed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml;
using AS.Logging;

namespace PelteNix.ODXData
{
  public class ODXDatabase
  {
    internal AsMessageManager MsgMgr { get { return msgMgr; } }
    public string SourceInfo { get { return sourceInfo; } }
    public DbReadResult ReadResult { get { return dbReadResult; } }
    public ODXDiagLayerContainer DiagLayerContainer { get { return diagLayerContainer; } }
    public string Name { get { return name; } }

    #region Fields
    /// <summary>
    /// Initialized with the field so the result object exists before initDatabaseAfterLoading seals
    /// it at the end of either constructor.
    /// </summary>
    DbReadResult dbReadResult = new DbReadResult();
    #endregion


    #region Class ODXDatabase
    public ODXDatabase(string name, AsMessageManager msgMgr, string databaseFilename)
    {
      this.name = name;
      this.msgMgr = msgMgr;
      sourceIsExtern = false;
      sourceInfo = databaseFilename;

      FileInfo fi = new FileInfo(databaseFilename); // Pfadinfo der Odx-Datei holen
      // Kept because getComParamSpec_SourceInfo builds spec paths from it. A database at
      // C:\odx\db.odx gives the directory C:\odx.
      dbPath = fi.DirectoryName; // Pfad der Odx-Datei merken (wird für das Einlesen der odx-c benötigt)

      XmlDocument xmlDoc = new XmlDocument();
      // Load throws on a missing file or malformed XML, and the exception leaves the constructor
      // unhandled.
      xmlDoc.Load(databaseFilename);
      initDatabaseAfterLoading(xmlDoc);
    }
    #endregion

    #region Class ODXDatabase
    /// <summary>
    /// Given a document reference, the handler returns the parsed spec document and sets a
    /// description of its source. It is used only in extern mode.
    /// </summary>
    public delegate XmlDocument ComParamSpecLoadHandler(string docRef, out string sourceInfo);
    private readonly AsMessageManager msgMgr;
    private readonly string name;
    private readonly bool sourceIsExtern;
    private readonly string sourceInfo;
    private readonly string dbPath;
    private readonly ODXDatabase.ComParamSpecLoadHandler comParamSpecLoadHandler;
    private string odxVersion;
    private ODXDiagLayerContainer diagLayerContainer;

    public ODXDatabase(string name, AsMessageManager msgMgr, XmlDocument xmlDoc, string sourceInfo, ODXDatabase.ComParamSpecLoadHandler comParamSpecLoadHandler)
    {
      this.name = name;
      this.msgMgr = msgMgr;
      sourceIsExtern = true;
      this.sourceInfo = string.IsNullOrEmpty(sourceInfo) ? "<EXTERN>" : sourceInfo;
      this.comParamSpecLoadHandler = comParamSpecLoadHandler;

      // Checked before loading because loadComParamSpec invokes the handler without its own null
      // check in extern mode.
      if (this.comParamSpecLoadHandler == null) { throw new ArgumentException("Der ComParamSpecLoadHandler darf nicht NULL sein."); }

      initDatabaseAfterLoading(xmlDoc);
    }


    private void initDatabaseAfterLoading(XmlDocument xmlDoc)
    {
      XmlNode root = xmlDoc.DocumentElement;
      // DocumentElement is null when the document has no root element.
      if (root == null) { throw new ArgumentException("XML-Element ODX wurde nicht gefunden"); }

      // The attribute indexer returns null if MODEL-VERSION is absent, so reading Value then
      // throws a NullReferenceException.
      odxVersion = root.Attributes["MODEL-VERSION"].Value;
      msgMgr.addMsg(AsMessageCategory.INFO, "ODX-Version: " + odxVersion);

      // The container receives this database, which gives it access to the internal loading
      // members and the message manager.
      diagLayerContainer = new ODXDiagLayerContainer(this, root);

      // Sealing runs last so that anything recorded while the container was built appears in
      // ReadResult. Until then, the public result properties return null.
      dbReadResult.sealResults();
    }

    internal ODXComParamSpec loadComParamSpec(string docRef, ODXDiagLayerContainer parentDiagLayerContainer)
    {
      if (sourceIsExtern)
      {
        XmlDocument xmlDoc;
        string xmlDocSourceInfo;
        try { xmlDoc = comParamSpecLoadHandler.Invoke(docRef, out xmlDocSourceInfo); }
        catch (Exception ex) { throw new Exception("Fehler bei Aufruf des ComParamSpecLoadHandlers: " + ex.Message); }
        if (xmlDoc == null) { throw new Exception("Der ComParamSpecLoadHandler hat NULL zurückgegeben."); }

        // The source description set by the handler is passed on with the document.
        return ODXComParamSpec.LoadComParamSpec(xmlDoc, xmlDocSourceInfo, docRef, parentDiagLayerContainer);
      }
      else { return ODXComParamSpec.LoadComParamSpec(getComParamSpec_SourceInfo(docRef), docRef, parentDiagLayerContainer); }
    }

    internal string getComParamSpec_SourceInfo(string docRef)
    {
      // In extern mode every spec reports the database's own source info rather than a path of its
      // own.
      if (sourceIsExtern) { return sourceInfo; }
      else { return dbPath + "\\" + docRef + ".odx-c"; }
    }
    #endregion

    #region Overrides
    public override string ToString()
    {
      return GetType().Name + " (ODX-Version: " + odxVersion + "; Quelle: " + sourceInfo + ")";
    }

    /// <summary>
    /// Gibt einen mehrzeiligen String mit der Hierarchiestruktur der zugeordneten Objekte zurück.
    /// </summary>
    public virtual string getHierarchyStr()
    {
      string cr = Environment.NewLine;
      // Level 1 indents the container's hierarchy beneath the header line produced by ToString.
      string info = ToString() + cr + diagLayerContainer.getHierarchyStr(1) + cr;
      return info;
    }
    #endregion

    #region Class DbReadResult
    /// <summary>
    /// Stellt Ergebnisinformationen des Einlesens der Datenbank bereit
    /// </summary>
    public class DbReadResult
    {
      #region Result properties
      /// <summary>
      /// Gibt die aufgetretenen Datenbank-Fehler zurück.
      /// </summary>
      public ReadOnlyCollection<string> Errors { get { return errorsSealed; } }

      /// <summary>
      /// Gibt die aufgetretenen Datenbank-Warnungen zurück.
      /// </summary>
      public ReadOnlyCollection<string> Warnings { get { return warningsSealed; } }

      /// <summary>
      /// Gibt die nicht verfügbaren Diagnose-Layer zurück.
      /// </summary>
      public ReadOnlyCollection<string> UnavailableLayers { get { return layersSealed; } }

      /// <summary>
      /// Gibt die nicht verfügbaren Dienste zurück.
      /// </summary>
      public ReadOnlyCollection<string> UnavailableServices { get { return servicesSealed; } }
      #endregion

      #region Pre-finalized result storage
      internal List<string> errors = new List<string>(); ReadOnlyCollection<string> errorsSealed;
      internal List<string> warnings = new List<string>(); ReadOnlyCollection<string> warningsSealed;
      internal List<string> unavailableLayers = new List<string>(); ReadOnlyCollection<string> layersSealed;
      internal List<string> unavailableServices = new List<string>(); ReadOnlyCollection<string> servicesSealed;

      internal void sealResults()
      {
        errorsSealed = errors.AsReadOnly();
        warningsSealed = warnings.AsReadOnly();
        layersSealed = unavailableLayers.AsReadOnly();
        servicesSealed = unavailableServices.AsReadOnly();
        // Once the lists are nulled, any later attempt to add through the internal fields throws,
        // so all recording must happen before sealing.
        errors = null; warnings = null; unavailableLayers = null; unavailableServices = null;
      }
      #endregion
    }
    #endregion
  }
}
