/*
 * Loads a communication-parameter specification from an XML document and holds its units, data
 * object properties and communication parameters. The static loaders either read a file or take an
 * in-memory document, then read the root element and its MODEL-VERSION and run the constructor.
 * The constructor builds the three collections in a fixed order through the create callbacks, then
 * registers the finished spec with its container. Each create callback builds one item, enters it
 * in the lookup hashtables and turns any failure into a read error, so one bad item does not stop
 * the load. The get methods answer references by ID or short name from those hashtables.
 */
using System;
using System.Xml;
using System.Collections;
using System.Text;

namespace PelteNix.ODXData
{
    /// <summary>
    /// ODX-Item für die Com-Parameterdaten (anstatt des <ODX>-Roots)
    /// </summary>
    public class ODXComParamSpec : ODXIdElement
    {
        private ODXDiagLayerContainer parentDiagLayerContainer;

        /// <summary>
        /// der eindeutige Dokument-Schlüssel dieses Compramspec-Elements
        /// </summary>
        private string docRef;
        public string DocRef { get { return docRef; } }

        /// <summary>
        /// die Quelle, von der diese Compramspec-Datei geladen wurde
        /// </summary>
        private string sourceInfo;
        public string SourceInfo { get { return sourceInfo; } }

        /// <summary>
        /// die ODXVersion, in der diese Compramspec-Datei geschrieben wurde
        /// </summary>
        private string odxVersion;

        /// <summary>
        /// These collections are filled by the constructor and used for the hierarchy dump, while
        /// the shown lookups go through the hashtables below.
        /// </summary>
        private ODXGenericCollection<ODXUnit> units;
        private ODXGenericCollection<ODXDataObjectProperty> dops;
        private ODXGenericCollection<ODXComParam> comParams;


        // Collections für Hashzugriff
        private Hashtable unitsByID = new Hashtable();
        private Hashtable dopsByID = new Hashtable();
        /// <summary>
        /// ComParams are hashed twice, by short name and by ID, so both getComParamByShortName and
        /// getComParamByID can find them.
        /// </summary>
        private Hashtable comParamsByShortName = new Hashtable();
        private Hashtable comParamsByID = new Hashtable();


        internal ODXComParamSpec(ODXDiagLayerContainer parentDiagLayerContainer, XmlNode parentXmlNode, string docRef, string sourceInfo, string odxVersion)
            : base(parentDiagLayerContainer, parentXmlNode, "COMPARAM-SPEC")
        {
            this.parentDiagLayerContainer = parentDiagLayerContainer;
            this.docRef = docRef;
            this.sourceInfo = sourceInfo;
            this.odxVersion = odxVersion;
            // UnitSpec
            XmlNode xmlNodeUnitSpec = getChildNode(XMLNode, "UNIT-SPEC");
            // UNIT-SPEC is optional. Without it an empty units collection is still created, so
            // getHierarchyStr can call units.getHierarchyStr without a null check.
            if (xmlNodeUnitSpec != null)
            {
                units = new ODXGenericCollection<ODXUnit>(this, xmlNodeUnitSpec, "UNITS", "UNIT", createUnit);
            }
            else
            {
                units = new ODXGenericCollection<ODXUnit>(this, "UNITS");
            }

            // DOPs
            dops = new ODXGenericCollection<ODXDataObjectProperty>(this, XMLNode, "DATA-OBJECT-PROPS", "DATA-OBJECT-PROP", createDOP);

            // ComParams
            comParams = new ODXGenericCollection<ODXComParam>(this, XMLNode, ODXComParam.XMLLISTNAME, ODXComParam.XMLELEMNAME, createComParam);

            // Registration runs only after units, DOPs and ComParams are built, in that order. The
            // order matters because each ComParam looks up its DOP by ID while it is being
            // constructed. An exception thrown before this line leaves the container without this
            // spec.
            this.parentDiagLayerContainer.addComParamSpec(this);
            cleanUpAfterBuildUp();
        }
        
        #region Create-Methoden für ODX-Items
        /// <summary>
        /// ODXUnit erzeugen
        /// </summary>
        /// <param name="parentXmlNode"></param>
        /// <returns></returns>
        private ODXUnit createUnit(XmlNode parentXmlNode)
        {
            // Called once per UNIT element. Any exception, including one from addUnit after the
            // unit was built, is recorded with the spec's short name and the element's name and
            // ID, and null is returned instead of the unit.
            try
            {
                ODXUnit unit = new ODXUnit(this, parentXmlNode);
                addUnit(unit);
                return unit;
            }
            catch (Exception e)
            {
                // addDbReadError stores the text in the database read result only when this
                // element has a diagnostic layer or is itself a layer container; otherwise it
                // returns false.
                addDbReadError("ComParamSpec \"" + ShortName + "\", Unit " + GetElemNameAndIdForLog(parentXmlNode, "UNIT")
                    + " lesen: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// ODXDataObjectProperty erzeugen
        /// </summary>
        /// <param name="parentXmlNode"></param>
        /// <returns></returns>
        private ODXDataObjectProperty createDOP(XmlNode parentXmlNode)
        {
            // This follows the same pattern as createUnit. A DOP enters dopsByID only if its
            // constructor succeeds, so a ComParam referring to a broken DOP fails during its own
            // construction.
            try
            {
                ODXDataObjectProperty dop = new ODXDataObjectProperty(this, parentXmlNode);
                addDOP(dop);
                return dop;
            }
            catch (Exception e)
            {
                addDbReadError("ComParamSpec \"" + ShortName + "\", DOP " + GetElemNameAndIdForLog(parentXmlNode, "DATA-OBJECT-PROP") 
                    + " lesen: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// ODXComParam erzeugen
        /// </summary>
        /// <param name="parentXmlNode"></param>
        /// <returns></returns>
        private ODXComParam createComParam(XmlNode parentXmlNode)
        {
            // Errors caught here include a DOP reference that cannot be resolved, because
            // ODXComParam looks up its DOP while constructing.
            try
            {
                ODXComParam comParam = new ODXComParam(this, parentXmlNode);
                addComParam(comParam);
                return comParam;
            }
            catch (Exception e)
            {
                addDbReadError("ComParamSpec \"" + ShortName + "\", ComParam " + GetElemNameAndIdForLog(parentXmlNode, ODXComParam.XMLELEMNAME) 
                    + " lesen: " + e.Message);
                return null;
            }
        }
        #endregion

        #region ToString-Methoden
        /// <summary>
        /// Appends the ComParams, then the DOPs, then the units after this spec's own line, each
        /// passed one level deeper. The base line is indented by two spaces per level, so level 2
        /// gives four spaces.
        /// </summary>
        public override String getHierarchyStr(int currLevel)
        {
            StringBuilder strBldr = new StringBuilder(base.getHierarchyStr(currLevel));

            strBldr.Append(comParams.getHierarchyStr(currLevel + 1));
            strBldr.Append(dops.getHierarchyStr(currLevel + 1));
            strBldr.Append(units.getHierarchyStr(currLevel + 1));
            return (strBldr.ToString());
        }
        #endregion

        #region Hash-Zugriff für Ref-Objekte
        /// <summary>
        /// für Hash-Zugriff
        /// </summary>
        /// <param name="unit"></param>
        private void addUnit(ODXUnit unit)
        {
            ODXIdElement.addElementToHash(unitsByID, unit.ID, unit, "Unit");
        }
        /// <summary>
        /// ODXUnit-Referenzen anhand ihrer ID abrufen
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ODXUnit getUnitByID(string id)
        {
            return ODXIdElement.getElementFromHash(unitsByID, id, "Unit") as ODXUnit;
        }

        /// <summary>
        /// für Hash-Zugriff
        /// </summary>
        /// <param name="dop"></param>
        private void addDOP(ODXDataObjectProperty dop)
        {
            ODXIdElement.addElementToHash(dopsByID, dop.ID, dop, "DOP");
        }
        /// <summary>
        /// ODXDataObjectProperty-Referenzen anhand ihrer ID abrufen
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ODXDataObjectProperty getDOPByID(string id)
        {
            return ODXIdElement.getElementFromHash(dopsByID, id, "DOP") as ODXDataObjectProperty;
        }

        /// <summary>
        /// für Hash-Zugriff
        /// </summary>
        /// <param name="comParam"></param>
        private void addComParam(ODXComParam comParam)
        {
            ODXIdElement.addElementToHash(comParamsByShortName, comParam.ShortName, comParam, "ComParam_SN");
            ODXIdElement.addElementToHash(comParamsByID, comParam.ID, comParam, "ComParam_ID");
        }
        public ODXComParam getComParamByShortName(string shortName)
        {
            return ODXIdElement.getElementFromHash(comParamsByShortName, shortName, "ComParam_SN") as ODXComParam;
        }
        public ODXComParam getComParamByID(string id)
        {
            return ODXIdElement.getElementFromHash(comParamsByID, id, "ComParam_ID") as ODXComParam;
        }
        #endregion


        #region Laden und Speichern
        /// <summary>
        /// Com-Paramter-Datei aus Datei laden
        /// </summary>
        /// <param name="paramSpecFilename"></param>
        /// <param name="docRef"></param>
        /// <param name="parentDiagLayerContainer"></param>
        /// <returns></returns>
        /// <remarks>
        /// ODX-File ist v_1.9.2
        /// </remarks>
        public static ODXComParamSpec LoadComParamSpec(string paramSpecFilename, string docRef, ODXDiagLayerContainer parentDiagLayerContainer)
        {
            // Setting the resolver to null stops XmlDocument from fetching external DTDs or
            // entities while loading. Load throws on a missing file or malformed XML, and the file
            // name is passed on as sourceInfo.
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(paramSpecFilename);
            return LoadComParamSpec(xmlDoc, paramSpecFilename, docRef, parentDiagLayerContainer);
        }

        /// <summary>
        /// Com-Parameter-Datei aus Memory laden
        /// </summary>
        /// <param name="paramSpecXmlDoc"></param>
        /// <param name="sourceInfo"></param>
        /// <param name="docRef"></param>
        /// <param name="parentDiagLayerContainer"></param>
        /// <returns></returns>
        /// <remarks>
        /// ODX-File ist v_1.9.2
        /// </remarks>
        public static ODXComParamSpec LoadComParamSpec(XmlDocument paramSpecXmlDoc, string sourceInfo, string docRef, ODXDiagLayerContainer parentDiagLayerContainer)
        {
            // The root element's name is not checked, so whatever element is at the root becomes
            // the node to read from. A document without a root throws ArgumentException.
            XmlNode odxNode = paramSpecXmlDoc.DocumentElement;
            if (odxNode == null)
            {
                throw new ArgumentException("XML-Element ODX wurde nicht gefunden");
            }

            // MODEL-VERSION must be present on the root. If it is missing, the indexer returns
            // null and reading Value throws NullReferenceException.
            String odxVersion = odxNode.Attributes["MODEL-VERSION"].Value;

            return new ODXComParamSpec(parentDiagLayerContainer, odxNode, docRef, sourceInfo, odxVersion);
        }

        #endregion
    }
}
