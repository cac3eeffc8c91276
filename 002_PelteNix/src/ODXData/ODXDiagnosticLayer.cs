/*
 * Builds one diagnostic layer of an ODX database from its XML node, and answers lookups and
 * byte-message interpretation against that layer. The constructor first resolves the PARENT-REF
 * and IMPORT-REF targets through the owning container. It then reads data dictionary objects,
 * requests, responses and services through per-kind factory methods, which register each object
 * with the container and, for most kinds, in a short-name table. Next it computes the global
 * negative responses and services inherited from parent layers, and finally registers itself with
 * the container. Short-name lookups for dictionary objects, services and comparams fall back
 * through parent layers, while ID lookups are delegated to the container with this layer as the
 * requester. Interpretation tries each request and response of the accessible services against a
 * byte array and keeps the best-scoring candidate, optionally over all derived layers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using System.Collections;
using PelteNix.Tools;
using AS.Logging;
using System.Xml;

namespace PelteNix.ODXData
{
    /// <summary>
    /// Speichert einen ODX-Diagnostic-Layer.
    /// </summary>
    public class ODXDiagnosticLayer : ODXIdElement, IComparable<ODXDiagnosticLayer>
    {
        /// <summary>
        /// Element and list names used in the ODX XML. Each list name is the element name plus "S",
        /// so "PROTOCOL" gives "PROTOCOLS"; CreateDummyDiagLayer builds its wrapper XML from the
        /// protocol pair.
        /// </summary>
        internal const string XMLELEMNAME_ECUSHAREDDATA = "ECU-SHARED-DATA";
        internal const string XMLLISTNAME_ECUSHAREDDATA = XMLELEMNAME_ECUSHAREDDATA + "S";
        internal const string XMLELEMNAME_PROTOCOL = "PROTOCOL";
        internal const string XMLLISTNAME_PROTOCOL = XMLELEMNAME_PROTOCOL + "S";
        internal const string XMLELEMNAME_FUNCTIONALGROUP = "FUNCTIONAL-GROUP";
        internal const string XMLLISTNAME_FUNCTIONALGROUP = XMLELEMNAME_FUNCTIONALGROUP + "S";
        internal const string XMLELEMNAME_BASEVARIANT = "BASE-VARIANT";
        internal const string XMLLISTNAME_BASEVARIANT = XMLELEMNAME_BASEVARIANT + "S";
        internal const string XMLELEMNAME_ECUVARIANT = "ECU-VARIANT";
        internal const string XMLLISTNAME_ECUVARIANT = XMLELEMNAME_ECUVARIANT + "S";

        // XML-Strukturen
        private ODXDiagLayerContainer parentContainer;
        /// <summary>
        /// handleParentRefs subtracts one from the integer value of this type to get the type it
        /// asks the container for. The declaration order of DiagLayerType is therefore part of the
        /// parent rules.
        /// </summary>
        private DiagLayerType layerType;
        /// <summary>
        /// Set to this for a PROTOCOL. Other non-shared layers take it from the one parent that has
        /// a root protocol, and handleParentRefs throws if none or two of the parents have one. An
        /// ECU-SHARED-DATA layer keeps null.
        /// </summary>
        private ODXDiagnosticLayer rootProtocol = null;                                 // Root-Protokoll des DiagLayers
        /// <summary>
        /// The parent that supplied rootProtocol. getComParamByShortName follows this single chain
        /// upward, and the parent lists this layer in its derivedDiagLayer.
        /// </summary>
        private ODXDiagnosticLayer parentDiagLayer = null;                              // Bei einem Protokoll kann ein anderes Protokoll der Parent sein
        /// <summary>
        /// Filled from IMPORT-REF entries and checked to be ECU-SHARED-DATA layers.
        /// canThisLayerReferenceElementsFrom consults this list only for this layer, not for its
        /// ancestors.
        /// </summary>
        private List<ODXDiagnosticLayer> importedDiagLayers = new List<ODXDiagnosticLayer>();
        /// <summary>
        /// Every PARENT-REF target in document order, including the ECU-SHARED-DATA ones. The
        /// recursive lookups and the inheritance walks below use this list.
        /// </summary>
        private List<ODXDiagnosticLayer> parentDiagLayers = new List<ODXDiagnosticLayer>();
        /// <summary>
        /// The ECU-SHARED-DATA subset of parentDiagLayers. Short-name lookups try these before the
        /// full parent list, so the same objects may be searched twice on a miss.
        /// </summary>
        private List<ODXDiagnosticLayer> parentECUSharedDatas = new List<ODXDiagnosticLayer>();
        /// <summary>
        /// Filled by child layers in their handleParentRefs, so it grows after this layer's own
        /// constructor has finished. interpreteMessageDeep traverses it to order the layers.
        /// </summary>
        private List<ODXDiagnosticLayer> derivedDiagLayer = new List<ODXDiagnosticLayer>();
        /// <summary>
        /// Created on first access of DerivedDiagLayer and then reused. Because AsReadOnly wraps
        /// the list, later additions are still visible through it.
        /// </summary>
        private ReadOnlyCollection<ODXDiagnosticLayer> derivedDiagLayerExport = null;
        private ODXComParamSpec comParamSpec = null;
        /// <summary>
        /// Keyed by the comparam's short name. Dictionary.Add throws on a duplicate, so
        /// readComParamsRefs logs the second reference to the same comparam and keeps the first.
        /// </summary>
        private Dictionary<string, ComParamRef> comParamRefsByShortName = new Dictionary<string, ComParamRef>();
        private ReadOnlyCollection<ODXResponse> allAccessibleGlobNegResponses;                                      // All Global-Neg-Responses dieses und aller Elternknoten
        /// <summary>
        /// Short names from the NOT-INHERITED-DIAG-COMM entries of all parent refs, pooled
        /// regardless of which parent they came from. They stop getDiagServiceByShortName from
        /// searching parents and are removed from the inherited set in addAllDiagServicesTo.
        /// </summary>
        private List<string> nonInheritedDiagServices = new List<string>();
        private ReadOnlyCollection<ODXDiagnosticService> allAccessibleDiagServices;                                 // Alle direkt bzw. über die Vererbung zugänglichen Diag-Services
        /// <summary>
        /// A Hashtable indexer returns null for a missing key. This is why
        /// getDataDictObjByShortName tests for null instead of catching an exception.
        /// </summary>
        private Hashtable dataDictObjsByShortName = new Hashtable();                                                // Datadictionary wird hier nach Kurznamen gelistet, alle enthaltenen ODXDataDictionaryObject abgespeichert
        /// <summary>
        /// Holds only this layer's own services. Inherited services are reached by recursion in
        /// getDiagServiceByShortName, not by copying them in here.
        /// </summary>
        private Hashtable diagServicesByShortName = new Hashtable();                                                // Diagnose-Services können auch hierarchisch sortiert sein. Erzeugt ShortName -> ODXDiagnosticService

        /// <summary>
        /// Enthält alle Units des DiagLayers
        /// </summary>
        private ODXGenericCollection<ODXUnit> units;
        /// <summary>
        /// Enthält alle DOPs des DiagLayers
        /// </summary>
        private ODXGenericCollection<ODXDataObjectProperty> dops;
        /// <summary>
        /// Enthält alle Structures des DiagLayers
        /// </summary>
        private ODXGenericCollection<ODXStructure> structures;
        /// <summary>
        /// Enthält alle StaticFields des DiagLayers
        /// </summary>
        private ODXGenericCollection<ODXStaticField> staticFields;
        /// <summary>
        /// Enthält alle DynamicLengthFields des DiagLayers
        /// </summary>
        private ODXGenericCollection<ODXDynamicLengthField> dynamicLengthFields;
        /// <summary>
        /// Enthält alle EndOfPduFields des DiagLayers
        /// </summary>
        private ODXGenericCollection<ODXEndOfPduField> endOfPduFields;
        /// <summary>
        /// Enthält alle Multplexers des DiagLayers
        /// </summary>
        private ODXGenericCollection<ODXMultiplexer> muxs;
        /// <summary>
        /// Enthält alle Tabellen des DiagLayers
        /// </summary>
        private ODXGenericCollection<ODXTable> tables;
        /// <summary>
        /// Enthält alle Requests des DiagLayers
        /// </summary>
        private ODXGenericCollection<ODXRequest> requests;
        /// <summary>
        /// Enthält alle PosResponses des DiagLayers
        /// </summary>
        private ODXGenericCollection<ODXResponse> posResponses;
        /// <summary>
        /// Enthält alle NegResponses des DiagLayers
        /// </summary>
        private ODXGenericCollection<ODXResponse> negResponses;
        /// <summary>
        /// Enthält alle GlobNegResponses des DiagLayers
        /// </summary>
        private ODXGenericCollection<ODXResponse> globNegResponses;
        /// <summary>
        /// Enthält alle DiagnosticServices des DiagLayers
        /// </summary>
        private ODXGenericCollection<ODXDiagnosticService> diagServices;



        // Interpreteration
        private List<InterpreterContainer> inter_requests = null;
        /// <summary>
        /// Built together with inter_requests on the first interpreteMessage call. Only
        /// inter_requests is tested for null, so all three lists must be created in the same step.
        /// </summary>
        private List<InterpreterContainer> inter_posResponses = null;
        private List<InterpreterContainer> inter_negResponses = null;
        /// <summary>
        /// Filled in the constructor from allAccessibleGlobNegResponses, with a null diag service
        /// for every entry, because global negative responses belong to no particular service.
        /// </summary>
        internal List<InterpreterContainer> inter_globNegResponses = null;
        /// <summary>
        /// Layer orderings for interpreteMessageDeep, each computed on first use. The breadth-first
        /// list starts with this layer; the depth-first list ends with it.
        /// </summary>
        private List<ODXDiagnosticLayer> inter_diagLayer_breadthFirst = null;
        private List<ODXDiagnosticLayer> inter_diagLayer_depthFirst = null;


        /// <summary>
        /// Gibt den Container zurück, der den DiagLayer enthält.
        /// </summary>
        public ODXDiagLayerContainer ParentDiagContainer
        {
            // Null for the dummy layer from CreateDummyDiagLayer, so container-based lookups
            // cannot be used on that instance.
            get { return parentContainer; }
        }

        /// <summary>
        /// Typ des Diagnostic-Layers (ECU-SHARED, PROTOCOL, FNC-GROUP, BASE, ECU)  
        /// </summary>
        public DiagLayerType LayerType
        {
            get { return layerType; }
        }
        /// <summary>
        /// Root-Protokoll des DiagLayers
        /// </summary>
        public ODXDiagnosticLayer RootProtocol
        {
            get { return rootProtocol; }
        }

        /// <summary>
        /// Parent, falls der DiagLayer an ein anderes Protokoll angehängt ist. 
        /// </summary>
        public ODXDiagnosticLayer ParentDiagLayer
        {
            get { return parentDiagLayer; }
        }

        /// <summary>
        /// Verweis auf ale ComparmSpecs des DiagLayers
        /// </summary>
        public ODXComParamSpec ComParamSpec
        {
            get { return comParamSpec; }
        }

        /// <summary>
        /// Lists the layers that picked this layer as their parentDiagLayer, that is, the layers
        /// that got their root protocol through it.
        /// </summary>
        public ReadOnlyCollection<ODXDiagnosticLayer> DerivedDiagLayer
        {
            get
            {
                return (derivedDiagLayerExport == null) ? derivedDiagLayerExport = derivedDiagLayer.AsReadOnly() : derivedDiagLayerExport;
            }
        }

        /// <summary>
        /// Alle Global-Neg-Responses dieses und aller Elternknoten.
        /// </summary>
        public ReadOnlyCollection<ODXResponse> AllGlobNegResponses
        {
            // Computed once in the constructor by setAllGlobNegResponses. A response defined
            // nearer to this layer shadows an ancestor's response with the same short name.
            get { return allAccessibleGlobNegResponses; }
        }

        /// <summary>
        /// Computed once in the constructor by setAllDiagServices and sorted with the services'
        /// default comparison. This is the candidate set for every interpreteMessage call.
        /// </summary>
        public ReadOnlyCollection<ODXDiagnosticService> AllDiagnosticServices
        {
            get { return allAccessibleDiagServices; }
        }


        /// <summary>
        /// Konstruktor, der den Protokoll-Node des XML-Diagnose-DiagLayerContainers übergeben erhält.
        /// </summary>
        /// <param name="parentContainer"></param>
        /// <param name="parentXmlNode"></param>
        /// <param name="layerType"></param>
        /// <param name="diagLayerTypeName"></param>
        public ODXDiagnosticLayer(ODXDiagLayerContainer parentContainer, XmlNode parentXmlNode, DiagLayerType layerType, string diagLayerTypeName)
            : base(parentContainer, parentXmlNode, diagLayerTypeName)
        {
            // The steps run in a fixed order. Parent and import references are resolved first, so
            // lookups through this layer can already fall back to parents while members are read.
            // Then the data dictionary objects are read, then requests, responses and services,
            // then the comparam references. The inherited sets are computed only after all own
            // members exist. The layer is added to the container last, so the container sees it
            // only once it is fully built.
            this.parentContainer = parentContainer;
            this.layerType = layerType;

            // Listen anlegen
            units = new ODXGenericCollection<ODXUnit>(this, "UNITS");
            // The collections are created before any reading, because the factory methods and the
            // remove methods work on them.
            dops = new ODXGenericCollection<ODXDataObjectProperty>(this, "DATA-OBJECT-PROPS");
            structures = new ODXGenericCollection<ODXStructure>(this, "STRUCTURES");
            staticFields = new ODXGenericCollection<ODXStaticField>(this, "STATIC-FIELDS");
            dynamicLengthFields = new ODXGenericCollection<ODXDynamicLengthField>(this, "DYNAMIC-LENGTH-FIELDS");
            endOfPduFields = new ODXGenericCollection<ODXEndOfPduField>(this, "END-OF-PDU-FIELDS");
            muxs = new ODXGenericCollection<ODXMultiplexer>(this, "MUXS");
            tables = new ODXGenericCollection<ODXTable>(this, "TABLES");
            requests = new ODXGenericCollection<ODXRequest>(this, "REQUESTS");
            posResponses = new ODXGenericCollection<ODXResponse>(this, "POS-RESPONSES");
            negResponses = new ODXGenericCollection<ODXResponse>(this, "NEG-RESPONSES");
            globNegResponses = new ODXGenericCollection<ODXResponse>(this, "GLOBAL-NEG-RESPONSES");
            diagServices = new ODXGenericCollection<ODXDiagnosticService>(this, "DIAG-COMMS");


            // nach Vaterelementen suchen (wichtig bei der DataDictionary Vererbung)
            switch (this.layerType)
            {
                // An ECU-SHARED-DATA layer reads no references here. Its rootProtocol and
                // parentDiagLayer stay null, which ends the comparam lookup chain at such a layer.
                case DiagLayerType.ECUSHAREDDATA:
                    break;

                case DiagLayerType.PROTOCOL:
                    // A protocol is its own root. This must be set before handleParentRefs runs,
                    // so that the final "no root protocol" check there passes for protocols.
                    rootProtocol = this;
                    // COMPARAM-SPEC-REF is fetched with the _withEx variant here, while
                    // PARENT-REFS and IMPORT-REFS below are fetched with getChildNode and checked
                    // for null.
                    handleComParamSpecRef(getChildNode_withEx(XMLNode, "COMPARAM-SPEC-REF"));
                    {
                        // Parent references of a protocol are optional, so handleParentRefs is
                        // only called when the node exists.
                        XmlNode parentRefsNode = getChildNode(XMLNode, "PARENT-REFS");
                        if (parentRefsNode != null)
                            handleParentRefs(parentRefsNode);
                    }
                    {
                        XmlNode importRefsNode = getChildNode(XMLNode, "IMPORT-REFS");
                        if (importRefsNode != null)
                            handleImportRefs(importRefsNode);
                    }
                    break;

                default:
                    // For every other non-shared layer, the PARENT-REFS node is fetched with the
                    // _withEx variant. handleParentRefs then has to find exactly one parent that
                    // has a root protocol.
                    handleParentRefs(getChildNode_withEx(XMLNode, "PARENT-REFS"));
                    {
                        XmlNode importRefsNode = getChildNode(XMLNode, "IMPORT-REFS");
                        // Import references are optional for all layer types except
                        // ECU-SHARED-DATA, which reads none.
                        if (importRefsNode != null)
                            handleImportRefs(importRefsNode);
                    }
                    break;
            }


            // Referenzierte Elemente einlesen
            XmlNode diagObjectNode = getChildNode(XMLNode, "DIAG-DATA-DICTIONARY-SPEC");
            // A layer without DIAG-DATA-DICTIONARY-SPEC skips all dictionary reading. Its services
            // then rely on objects inherited from parents.
            if (diagObjectNode != null)
            {
                // Unit. Hat eine andere Struktur wie die anderen DataDictionaryObjs!
                XmlNode unitSpecNode = getChildNode(diagObjectNode, "UNIT-SPEC");
                // Units sit one level deeper, under UNIT-SPEC, unlike the other dictionary kinds,
                // which are direct children of the spec node.
                if (unitSpecNode != null)
                    units.readMembersFromXml(unitSpecNode, "UNIT", createUnit);

                // Each factory returns null for an element that fails to load. The collection then
                // leaves that element out, and the rest of the layer is still read.
                dops.readMembersFromXml(diagObjectNode, "DATA-OBJECT-PROP", createDOP);
                structures.readMembersFromXml(diagObjectNode, "STRUCTURE", createStructure);
                staticFields.readMembersFromXml(diagObjectNode, "STATIC-FIELD", createStaticField);
                dynamicLengthFields.readMembersFromXml(diagObjectNode, "DYNAMIC-LENGTH-FIELD", createDynamicLengthField);
                endOfPduFields.readMembersFromXml(diagObjectNode, "END-OF-PDU-FIELD", createEndOfPduField);
                muxs.readMembersFromXml(diagObjectNode, "MUX", createMux);
                tables.readMembersFromXml(diagObjectNode, "TABLE", createTable);

                // bei ENVDATA-DESC finishConstruction() erst am Ende aufrufen, da dies System.InvalidOperaionException beim Diag-Job Addressing.clearDTCs() wirft
                bool wasError;
                // Finishes structures whose construction is pending. When one throws, the error is
                // logged and the structure is removed, and the foreach is left with break before
                // enumerating further. Another full pass then starts over the updated collection,
                // and the loop repeats until a pass completes without an exception.
                do
                {
                    wasError = false;
                    foreach (ODXStructure structure in structures)
                    {
                        if (structure.FinishConstructionIsPending)
                        {
                            try
                            {
                                structure.finishConstruction();
                            }
                            catch (Exception e)
                            {
                                // Allgemeine Fehlermeldung, dass die ODX-Datenbank nicht richtig gelesen werden konnte
                                addDbReadError("DiagLayer \"" + ShortName + "\", " + structure.ToIdString() + " vervollständigen: " + e.Message);
                                // Dropping the failing structure keeps it out of later lookups, so
                                // the other structures and services can still be read.
                                structure.removeFromDiagLayer();
                                wasError = true;
                                break;
                            }
                        }
                    }
                } while (wasError);
            }

            // Alle DiagLayer-Spezifischen Diagnostic-Services einlesen
            requests.readMembersFromXml(XMLNode, "REQUEST", createRequest);
            // Requests and responses are read before the services, so service construction can
            // resolve them through the container by ID.
            posResponses.readMembersFromXml(XMLNode, "POS-RESPONSE", createPosResponse);
            negResponses.readMembersFromXml(XMLNode, "NEG-RESPONSE", createNegResponse);
            globNegResponses.readMembersFromXml(XMLNode, "GLOBAL-NEG-RESPONSE", createGlobNegResponse);
            // A failing service is also listed in the database read result as unavailable, see
            // createDiagService.
            diagServices.readMembersFromXml(XMLNode, "DIAG-SERVICE", createDiagService);

            // alle im DiagLayer eingestellten ComParams lieferen
            readComParamsRefs();


            // danach sind im DiagLayer alle Requests und Negative Responses (neg. Resp. with. Bytes) verfügbar, die für die Diag-Services zur Verfügung stehen (inkl. die vom Eltern-DiagLayern)
            setAllGlobNegResponses();
            // The comparam references were read just before. Both inherited sets read the parents'
            // collections recursively, which works because each parent was fully constructed
            // before this layer could find it by ID.
            setAllDiagServices();


            // für Interpretation eine Liste von globaleNegResponses erzeugen
            inter_globNegResponses = new List<InterpreterContainer>();
            // Global negative responses are paired with a null service. interpreteMessage tries
            // them first when responses are requested.
            addResponseListToRequestResponseList(inter_globNegResponses, null, allAccessibleGlobNegResponses);


            // DiagLayer zu Diag-Container hinzufügen
            this.parentContainer.addDiagLayer(this);
            // cleanUpAfterBuildUp runs after the layer has been added to the container, so it does
            // not affect registration.
            cleanUpAfterBuildUp();
        }




        /// <summary>
        /// Erstellt informationslosen Protokoll-Dummy-DiagLayer, der an einen TestJob vorbeigereicht 
        /// werden kann, wenn ein Real-Dummy benötigt wird.
        /// </summary>
        /// <returns></returns>
        public static ODXDiagnosticLayer CreateDummyDiagLayer()
        {
            // Builds a PROTOCOLS element holding a single PROTOCOL with a fixed ID and the short
            // name "Dummy". The document element, i.e. the list node, is passed on as the parent
            // node.
            string xml = "<" + XMLLISTNAME_PROTOCOL + "><" + XMLELEMNAME_PROTOCOL + " ID=\"" + "Dummy_Protocoll_ID" + "\" TYPE=\"" + "" + "\"><SHORT-NAME>Dummy</SHORT-NAME></" + XMLELEMNAME_PROTOCOL + "></" + XMLLISTNAME_PROTOCOL + ">";
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xml);
            return new ODXDiagnosticLayer(xmlDoc.DocumentElement);
        }



        /// <summary>
        /// Skips the container entirely: no parent references, no comparam spec, no members read,
        /// and no registration.
        /// </summary>
        private ODXDiagnosticLayer(XmlNode fakedParentXmlNode)
            : base(null, fakedParentXmlNode, XMLELEMNAME_PROTOCOL)
        {
            parentContainer = null;
            layerType = DiagLayerType.PROTOCOL;
            rootProtocol = this;
            comParamSpec = null;

            // Listen anlegen
            units = new ODXGenericCollection<ODXUnit>(this, "UNITS");
            dops = new ODXGenericCollection<ODXDataObjectProperty>(this, "DATA-OBJECT-PROPS");
            structures = new ODXGenericCollection<ODXStructure>(this, "STRUCTURES");
            staticFields = new ODXGenericCollection<ODXStaticField>(this, "STATIC-FIELDS");
            dynamicLengthFields = new ODXGenericCollection<ODXDynamicLengthField>(this, "DYNAMIC-LENGTH-FIELDS");
            endOfPduFields = new ODXGenericCollection<ODXEndOfPduField>(this, "END-OF-PDU-FIELDS");
            muxs = new ODXGenericCollection<ODXMultiplexer>(this, "MUXS");
            tables = new ODXGenericCollection<ODXTable>(this, "TABLES");
            requests = new ODXGenericCollection<ODXRequest>(this, "REQUESTS");
            posResponses = new ODXGenericCollection<ODXResponse>(this, "POS-RESPONSES");
            negResponses = new ODXGenericCollection<ODXResponse>(this, "NEG-RESPONSES");
            globNegResponses = new ODXGenericCollection<ODXResponse>(this, "GLOBAL-NEG-RESPONSES");
            diagServices = new ODXGenericCollection<ODXDiagnosticService>(this, "DIAG-COMMS");
            // The lists are empty rather than null, so interpreteMessage on the dummy has no
            // candidates and returns a result that holds only the input bytes.
            allAccessibleGlobNegResponses = new List<ODXResponse>().AsReadOnly();
            allAccessibleDiagServices = new List<ODXDiagnosticService>().AsReadOnly();
            // getComParamByShortName on the dummy takes the PROTOCOL branch with a null
            // comParamSpec; the resulting exception is caught there and the call returns null.
            inter_globNegResponses = new List<InterpreterContainer>();

        }



        /// <summary>
        /// All factory methods follow one pattern: construct the object from its XML node, register
        /// it with the layer and the container, and return it. Any exception is logged through
        /// addDbReadError with the element name and ID and turned into a null return, so one bad
        /// element does not abort the layer.
        /// </summary>
        private ODXUnit createUnit(XmlNode parentXmlNode)
        {
            try
            {
                ODXUnit unit = new ODXUnit(this, parentXmlNode);
                addUnit(unit);                          // DiagLayer bekanntmachen
                return unit;
            }
            catch (Exception e)
            {
                addDbReadError("DiagLayer \"" + ShortName + "\", Unit " + ODXBase.GetElemNameAndIdForLog(parentXmlNode, "UNIT") + " lesen: " + e.Message);
                return null;                            // Im Fehlerfall null zurückgeben. ODXGenericCollection ignoriert null-Werte.
            }
        }

        private ODXDataObjectProperty createDOP(XmlNode parentXmlNode)
        {
            try
            {
                ODXDataObjectProperty dop = new ODXDataObjectProperty(this, parentXmlNode);
                addDOP(dop);                            // DiagLayer bekanntmachen
                return dop;
            }
            catch (Exception e)
            {
                addDbReadError("DiagLayer \"" + ShortName + "\", DOP " + ODXBase.GetElemNameAndIdForLog(parentXmlNode, "DATA-OBJECT-PROP") + " lesen: " + e.Message);
                return null;                            // Im Fehlerfall null zurückgeben. ODXGenericCollection ignoriert null-Werte.
            }
        }

        private ODXStructure createStructure(XmlNode parentXmlNode)
        {
            try
            {
                ODXStructure structure = new ODXStructure(this, parentXmlNode);
                // addStructure enters the short-name table before the container. If the container
                // rejects the object, the table entry is removed again before the exception
                // reaches this catch.
                addStructure(structure);                    // DiagLayer bekanntmachen
                return structure;
            }
            catch (Exception e)
            {
                addDbReadError("DiagLayer \"" + ShortName + "\", Structure " + ODXBase.GetElemNameAndIdForLog(parentXmlNode, "STRUCTURE") + " lesen: " + e.Message);
                return null;                            // Im Fehlerfall null zurückgeben. ODXGenericCollection ignoriert null-Werte.
            }
        }


        private ODXStaticField createStaticField(XmlNode parentXmlNode)
        {
            try
            {
                ODXStaticField staticField = new ODXStaticField(this, parentXmlNode);
                addStaticField(staticField);                    // DiagLayer bekanntmachen
                return staticField;
            }
            catch (Exception e)
            {
                addDbReadError("DiagLayer \"" + ShortName + "\", StaticField " + ODXBase.GetElemNameAndIdForLog(parentXmlNode, "STATIC-FIELD") + " lesen: " + e.Message);
                return null;                            // Im Fehlerfall null zurückgeben. ODXGenericCollection ignoriert null-Werte.
            }
        }

        private ODXDynamicLengthField createDynamicLengthField(XmlNode parentXmlNode)
        {
            try
            {
                ODXDynamicLengthField dynamicLengthField = new ODXDynamicLengthField(this, parentXmlNode);
                addDynamicLengthField(dynamicLengthField);                    // DiagLayer bekanntmachen
                return dynamicLengthField;
            }
            catch (Exception e)
            {
                addDbReadError("DiagLayer \"" + ShortName + "\", DynamicLengthField " + ODXBase.GetElemNameAndIdForLog(parentXmlNode, "DYNAMIC-LENGTH-FIELD") + " lesen: " + e.Message);
                return null;                            // Im Fehlerfall null zurückgeben. ODXGenericCollection ignoriert null-Werte.
            }
        }

        private ODXEndOfPduField createEndOfPduField(XmlNode parentXmlNode)
        {
            try
            {
                ODXEndOfPduField endOfPduField = new ODXEndOfPduField(this, parentXmlNode);
                addEndOfPduField(endOfPduField);                    // DiagLayer bekanntmachen
                return endOfPduField;
            }
            catch (Exception e)
            {
                addDbReadError("DiagLayer \"" + ShortName + "\", EndOfPduField " + ODXBase.GetElemNameAndIdForLog(parentXmlNode, "END-OF-PDU-FIELD") + " lesen: " + e.Message);
                return null;                            // Im Fehlerfall null zurückgeben. ODXGenericCollection ignoriert null-Werte.
            }
        }

        private ODXMultiplexer createMux(XmlNode parentXmlNode)
        {
            try
            {
                ODXMultiplexer mux = new ODXMultiplexer(this, parentXmlNode);
                addMux(mux);                    // DiagLayer bekanntmachen
                return mux;
            }
            catch (Exception e)
            {
                addDbReadError("DiagLayer \"" + ShortName + "\", Multiplexer " + ODXBase.GetElemNameAndIdForLog(parentXmlNode, "MUX") + " lesen: " + e.Message);
                return null;                            // Im Fehlerfall null zurückgeben. ODXGenericCollection ignoriert null-Werte.
            }
        }

        private ODXTable createTable(XmlNode parentXmlNode)
        {
            try
            {
                ODXTable table = new ODXTable(this, parentXmlNode);
                addTable(table);                    // DiagLayer bekanntmachen
                return table;
            }
            catch (Exception e)
            {
                addDbReadError("DiagLayer \"" + ShortName + "\", Table " + ODXBase.GetElemNameAndIdForLog(parentXmlNode, "TABLE") + " lesen: " + e.Message);
                return null;                            // Im Fehlerfall null zurückgeben. ODXGenericCollection ignoriert null-Werte.
            }
        }


        private ODXRequest createRequest(XmlNode parentXmlNode)
        {
            try
            {
                ODXRequest request = new ODXRequest(this, parentXmlNode);
                addRequest(request);                  // DiagLayer bekanntmachen
                return request;
            }
            catch (Exception e)
            {
                addDbReadError("DiagLayer \"" + ShortName + "\", Request " + ODXBase.GetElemNameAndIdForLog(parentXmlNode, "REQUEST") + " lesen: " + e.Message);
                return null;                            // Im Fehlerfall null zurückgeben. ODXGenericCollection ignoriert null-Werte.
            }
        }
        private ODXResponse createPosResponse(XmlNode parentXmlNode)
        {
            try
            {
                // The same ODXResponse type serves positive, negative and global negative
                // responses. The element name passed here is what separates them, and the
                // getXxxResponseByID_withEx methods check this later.
                ODXResponse posResponse = new ODXResponse(this, parentXmlNode, "POS-RESPONSE");
                addPosResponse(posResponse);                  // DiagLayer bekanntmachen
                return posResponse;
            }
            catch (Exception e)
            {
                addDbReadError("DiagLayer \"" + ShortName + "\", PosResponse " + ODXBase.GetElemNameAndIdForLog(parentXmlNode, "POS-RESPONSE") + " lesen: " + e.Message);
                return null;                            // Im Fehlerfall null zurückgeben. ODXGenericCollection ignoriert null-Werte.
            }
        }
        private ODXResponse createNegResponse(XmlNode parentXmlNode)
        {
            try
            {
                ODXResponse negResponse = new ODXResponse(this, parentXmlNode, "NEG-RESPONSE");
                addNegResponse(negResponse);                  // DiagLayer bekanntmachen
                return negResponse;
            }
            catch (Exception e)
            {
                addDbReadError("DiagLayer \"" + ShortName + "\", NegResponse " + ODXBase.GetElemNameAndIdForLog(parentXmlNode, "NEG-RESPONSE") + " lesen: " + e.Message);
                return null;                            // Im Fehlerfall null zurückgeben. ODXGenericCollection ignoriert null-Werte.
            }
        }
        private ODXResponse createGlobNegResponse(XmlNode parentXmlNode)
        {
            try
            {
                ODXResponse globNegResponse = new ODXResponse(this, parentXmlNode, "GLOBAL-NEG-RESPONSE");
                addGlobNegResponse(globNegResponse);                  // DiagLayer bekanntmachen
                return globNegResponse;
            }
            catch (Exception e)
            {
                addDbReadError("DiagLayer \"" + ShortName + "\", GlobNegResponse " + ODXBase.GetElemNameAndIdForLog(parentXmlNode, "GLOBAL-NEG-RESPONSE") + " lesen: " + e.Message);
                return null;                            // Im Fehlerfall null zurückgeben. ODXGenericCollection ignoriert null-Werte.
            }
        }

        private ODXDiagnosticService createDiagService(XmlNode parentXmlNode)
        {
            try
            {
                ODXDiagnosticService diagService = new ODXDiagnosticService(this, parentXmlNode);
                addDiagService(diagService);                  // DiagLayer bekanntmachen
                return diagService;
            }
            catch (Exception e)
            {
                addDbReadError("DiagLayer \"" + ShortName + "\", ODXDiagnosticService " + ODXBase.GetElemNameAndIdForLog(parentXmlNode, "DIAG-SERVICE") + " lesen: " + e.Message);
                // Besides the read error, the failing service is recorded as "<layer>.<service>":
                // a service "Y" in layer "X" gives "X.Y". The short name is taken straight from
                // the XML node, because the service object was never built.
                parentContainer.Database.ReadResult.unavailableServices.Add(ShortName + "." + ODXElement.GetShortName(parentXmlNode, "DIAG-SERVICE"));
                return null;                            // Im Fehlerfall null zurückgeben. ODXGenericCollection ignoriert null-Werte.
            }
        }



        private void handleComParamSpecRef(XmlNode specRefNode)
        {
            // The DOCREF attribute names the comparam spec document. The container returns it,
            // loading it on demand if needed, and the spec is stored for the protocol-level
            // comparam defaults.
            this.comParamSpec = parentContainer.getOrLoadComParamSpecByDocRef_withEx(getAttributStr_withEx(specRefNode, "DOCREF"));
        }

        /// <summary>
        /// Liest die Parents und, falls vorhanden, den direkten Vater eines Protokolls ein.
        /// Die direkt erreichbaren übergeordneten DiagLayer werden in "deriviedFrom" eingetragen.
        /// </summary>
        /// <param name="parent"></param>
        private void handleParentRefs(XmlNode parentRefsNode)
        {
            // Each PARENT-REF adds one parent. Any failing lookup throws out of the constructor,
            // so a layer with an unresolved parent is not built at all.
            foreach (XmlNode parentRefNode in parentRefsNode.SelectNodes("PARENT-REF"))
            {
                string reference = getAttributStr_withEx(parentRefNode, "ID-REF");
                // The expected parent type is the layer's own enum value minus one. For example, a
                // layer whose type value is 3 asks the container for a type-2 layer with that ID.
                ODXDiagnosticLayer parentElement = parentContainer.getDiagLayerByID_withEx(reference, (DiagLayerType)((int)this.layerType - 1));             // PARENT-REF-Typ = LayerType - 1    (Bsp: bei PROTOCOL ist der Parent dann ein ECUSHAREDDATA)
                parentDiagLayers.Add(parentElement);

                // ECUSHAREDDATA's sind einfach Parents
                if (parentElement.LayerType == DiagLayerType.ECUSHAREDDATA)
                    parentECUSharedDatas.Add(parentElement);

                // bei Protokollen kann ein anderes Protokoll der Parent sein => Parent auf Derived Protokoll setllen
                ODXDiagnosticLayer otherRootProtocol = parentElement.RootProtocol;
                // Only a parent that itself has a root protocol decides the root. ECU-SHARED-DATA
                // parents have none and are skipped here, so they never become parentDiagLayer.
                if (otherRootProtocol != null)
                {
                    // Falls man Vater-DiagLayers eine Hierarchie haben, kann schon durch andere Zweige ein RootProtocoll feststehen.
                    // Falls dies nicht der erste angegebene ist, gibt's einen Konflikt
                    if (rootProtocol != null)
                        throw new ArgumentException("Der DiagnosticLayer \"" + ToString() + "\" besitzt mehr als ein RootProtocol (" + rootProtocol.ToString() + " und " + otherRootProtocol.ToString() + ")");

                    // The parent providing the root becomes the single parentDiagLayer, and it
                    // records this layer as derived, which interpreteMessageDeep uses later.
                    rootProtocol = otherRootProtocol;
                    parentDiagLayer = parentElement;
                    parentDiagLayer.derivedDiagLayer.Add(this);
                }

                // alle bei einem PARENT-REF gesammelten Dienste einlesen, die nicht geerbt werden sollen
                XmlNode notInheritedDiagCommsNode = parentRefNode.SelectSingleNode("NOT-INHERITED-DIAG-COMMS");
                // NOT-INHERITED-DIAG-COMMS is optional per parent ref. Every listed short name
                // goes into one shared list, even though it was given under a particular parent.
                if (notInheritedDiagCommsNode != null)
                {
                    foreach (XmlNode notInheritedDiagCommNode in notInheritedDiagCommsNode.SelectNodes("NOT-INHERITED-DIAG-COMM"))
                    {
                        XmlNode diagCommSNRefNode = getChildNode_withEx(notInheritedDiagCommNode, "DIAG-COMM-SNREF");
                        // Only the SHORT-NAME attribute of the DIAG-COMM-SNREF is stored. Matching
                        // against services later is done by short name.
                        nonInheritedDiagServices.Add(getAttributStr_withEx(diagCommSNRefNode, "SHORT-NAME"));
                    }
                }
            } // for über die Eltern-Node's

            // Reached after all parents were processed. A protocol passes because rootProtocol was
            // set to this before the call; any other layer with no root-bearing parent fails.
            if (rootProtocol == null)
                throw new ArgumentException("Der DiagnosticLayer \"" + ToString() + "\" besitzt kein RootProtocol.");
        } // parent herausfinden


        /// <summary>
        /// Liest die importierten ECU-Shared Datas im.
        /// Die importierten DiagLayers werden in der Liste "importedDiagLayers" abgelegt.
        /// </summary>
        /// <param name="parent"></param>
        private void handleImportRefs(XmlNode importRefsNode)
        {
            foreach (XmlNode importRefNode in importRefsNode.SelectNodes("IMPORT-REF"))
            {
                ODXDiagnosticLayer importDiagLayer;
                string reference = getAttributStr_withEx(importRefNode, "ID-REF");
                // The container is asked for an ECU-SHARED-DATA layer. The type is then checked
                // again on the result, and any other type throws.
                importDiagLayer = parentContainer.getDiagLayerByID_withEx(reference, DiagLayerType.ECUSHAREDDATA);
                if (importDiagLayer.LayerType != DiagLayerType.ECUSHAREDDATA)
                    throw new Exception("Der importierte DiagLayer " + importDiagLayer.ToString() + " hat den falschen Typ");
                importedDiagLayers.Add(importDiagLayer);
            }
        }





        /// <summary>
        /// Optional per layer. Each COMPARAM-REF names a comparam by ID-REF inside the spec given
        /// by DOCREF and supplies a VALUE. The value is converted to the comparam's physical type,
        /// then to its coded form, and both are stored. A failing reference is logged and skipped,
        /// so the other references are still read.
        /// </summary>
        private void readComParamsRefs()
        {
            XmlNode comParamRefsNode = this.XMLNode.SelectSingleNode("COMPARAM-REFS");
            if (comParamRefsNode == null)
                return;

            foreach (XmlNode comParamRefNode in comParamRefsNode.SelectNodes("COMPARAM-REF"))
            {
                // Placeholders so that the log message still names something when the failure
                // happens before the attribute or value could be read.
                string comparamRef = "unbekannt";
                string valueStr = "unbekannt";
                try
                {
                    comparamRef = getAttributStr_withEx(comParamRefNode, "ID-REF");
                    string comParamSpecRef = getAttributStr_withEx(comParamRefNode, "DOCREF");
                    valueStr = readXmlAtomWithEx(comParamRefNode, "VALUE");

                    // Here the spec is fetched with getComParamSpecByDocRef_withEx rather than the
                    // get-or-load variant used for COMPARAM-SPEC-REF, so the referenced spec must
                    // already be known to the container.
                    ODXComParam comParam = this.ParentDiagContainer.getComParamSpecByDocRef_withEx(comParamSpecRef).getComParamByID(comparamRef);

                    // Check und Konvertierung des einzustellenden Parameters
                    object physicalValue = Coder.ConvertToPhysicalDataType(valueStr, comParam.Dop.PhysicalType);
                    // The physical value is checked by converting it to the DOP's physical data
                    // type first. A value that does not fit that type fails there and is logged.
                    object codedValue = comParam.Dop.physicalValueToCodedValue(physicalValue);

                    // Keyed by the comparam's short name, not by the ID-REF, because
                    // getComParamByShortName searches by short name.
                    this.comParamRefsByShortName.Add(comParam.ShortName, new ComParamRef(comParam, physicalValue, codedValue));
                }
                catch (Exception ex)
                {
                    addDbReadError("DiagLayer \"" + ShortName + "\", ComParam \"" + comparamRef + "\" mit Wert \"" + valueStr + "\" lesen: " + ex.Message);
                }
            }
        }


        /// <summary>
        /// Builds an indented text tree of this layer for diagnostics. The marker lines are "!!!"
        /// for the comparam spec, "&lt;R&gt;" for the root protocol, "R&gt;&gt;" for
        /// parentDiagLayer, "&lt;==" for each parent and "&lt;&lt;&lt;" for each import. Dictionary
        /// collections are indented two levels below the layer, and request, response and service
        /// collections one level.
        /// </summary>
        public override string getHierarchyStr(int currLevel)
        {
            StringBuilder resultSB = new StringBuilder(base.getHierarchyStr(currLevel));

            if (this.comParamSpec != null)
                resultSB.AppendLine(getEmptyString(currLevel + 1) + "!!! " + this.comParamSpec.ToString());

            if (this.rootProtocol != null)
                resultSB.AppendLine(getEmptyString(currLevel + 1) + "<R> " + this.rootProtocol.ToString());

            if (this.parentDiagLayer != null)
                resultSB.AppendLine(getEmptyString(currLevel + 1) + "R>> " + this.parentDiagLayer.ToString());

            // The loop variable hides the parentDiagLayer field within the loop. Each entry of
            // parentDiagLayers is printed, including the one already shown with "R>>".
            foreach (ODXDiagnosticLayer parentDiagLayer in this.parentDiagLayers)
                resultSB.AppendLine(getEmptyString(currLevel + 1) + "<== " + parentDiagLayer.ToString());

            foreach (ODXDiagnosticLayer importDiagLayer in this.importedDiagLayers)
                resultSB.AppendLine(getEmptyString(currLevel + 1) + "<<< " + importDiagLayer.ToString());


            // alle Einträge der DiagLayer-Spezifischen Services abgreifen => Dienste werden nur direkt zugegriffen
            resultSB.AppendLine(getEmptyString(currLevel + 1) + "DiagDataDictionarySpec");
            resultSB.Append(units.getHierarchyStr(currLevel + 2));
            resultSB.Append(dops.getHierarchyStr(currLevel + 2));
            resultSB.Append(structures.getHierarchyStr(currLevel + 2));
            resultSB.Append(staticFields.getHierarchyStr(currLevel + 2));
            resultSB.Append(dynamicLengthFields.getHierarchyStr(currLevel + 2));
            resultSB.Append(endOfPduFields.getHierarchyStr(currLevel + 2));
            resultSB.Append(muxs.getHierarchyStr(currLevel + 2));
            resultSB.Append(tables.getHierarchyStr(currLevel + 2));

            resultSB.Append(requests.getHierarchyStr(currLevel + 1));
            resultSB.Append(posResponses.getHierarchyStr(currLevel + 1));
            resultSB.Append(negResponses.getHierarchyStr(currLevel + 1));
            resultSB.Append(globNegResponses.getHierarchyStr(currLevel + 1));
            resultSB.Append(diagServices.getHierarchyStr(currLevel + 1));

            // alle ComParams auflisten, die dieser DiagLayer überschreibt
            resultSB.Append(getEmptyString(currLevel + 1));
            resultSB.AppendLine("ComParamRefs");
            // Only the comparams set in this layer are listed, not defaults or values inherited
            // from parents. Each value is shown through the DOP's physical display string.
            foreach (ComParamRef comParamRef in this.comParamRefsByShortName.Values)
            {
                resultSB.Append(getEmptyString(currLevel + 2));
                resultSB.Append(comParamRef.ComParam.ShortName);
                resultSB.Append(":= ");
                resultSB.AppendLine(comParamRef.ComParam.Dop.getPhysicalValueDisplayString(comParamRef.PhysicalValue, true));
            }

            return resultSB.ToString();
        }



        /// <summary>
        /// Prüft, ob dieser DiagLayer bzw. ein übergeordneter auf die DOPs und Diag-Services des übergebenen DiagLayers zum Lesen zugreifen darf.
        /// Basistest, ob der DiagLayer über den Paramter "IMPORT-REF" von diesem DiagLayer "this" importiert wird.
        /// Ansonsten Rekursionsaufruf auf die Parents vom "this".
        /// </summary>
        /// <param name="parentDiagLayer"></param>
        /// <returns></returns>
        public bool canThisLayerReferenceElementsFrom(ODXDiagnosticLayer otherLayer)
        {
            // this importiert otherlayer , damit hat "this" ggf das Recht auf otherLayer zuzugreifen
            if (importedDiagLayers.Contains(otherLayer))
                return true;

            // Rekursionsaufruf
            return isThisSubDiagLayerOf(otherLayer);
        }


        /// <summary>
        /// Prüft den aktuellen DiagLayer "this", ob er ein Kind vom übergebenen DiagLayer ist (rekursiv)
        /// </summary>
        /// <param name="otherDiagLayer"></param>
        /// <returns></returns>
        public bool isThisSubDiagLayerOf(ODXDiagnosticLayer otherDiagLayer)
        {
            // Treffer
            if (this == otherDiagLayer)
                return true;

            // Rekursionsaufruf die Parents
            foreach (ODXDiagnosticLayer parent in parentDiagLayers)
            {
                // Parent oder ein rekursiver Parent vom Parent ist der DiagLayer
                if (parent.isThisSubDiagLayerOf(otherDiagLayer))
                    return true;
            }

            // Reached when neither this layer nor any ancestor is the given layer. The recursion
            // follows parentDiagLayers only, so imports of ancestors are not consulted here.
            return false;
        }


        /// <summary>
        /// Prüft den aktuellen DiagLayer "this", ob er ein pot. Parent von einem DiagLayer ist, dessen Name mit otherDiagLayerName übereinstimmt. (rekursiv)
        /// </summary>
        /// <param name="otherDiagLayerName"></param>
        /// <returns></returns>
        public bool isThisSubDiagLayerOf(string otherDiagLayerShortName)
        {
            // Treffer
            if (this.ShortName.CompareTo(otherDiagLayerShortName) == 0)
                return true;

            // Rekursionsaufruf die Parents
            foreach (ODXDiagnosticLayer parent in parentDiagLayers)
            {
                // Parent oder ein rekursiver Parent vom Parent ist der DiagLayer
                if (parent.isThisSubDiagLayerOf(otherDiagLayerShortName))
                    return true;
            }

            // Matches on ShortName through string.CompareTo, a culture-sensitive comparison,
            // instead of object identity. Like the overload above, it may visit a shared ancestor
            // more than once in a diamond-shaped hierarchy, which costs time but does not change
            // the result.
            return false;
        }



        /// <summary>
        /// Tries only request candidates and passes no request message to the evaluation.
        /// </summary>
        public IntertreterResult interpreteRequestMsg(byte[] requestMsg, bool ignoreFillerBytes = false)
        {
            return this.interpreteMessage(requestMsg, true, false, null, ignoreFillerBytes);
        }

        /// <summary>
        /// Tries only response candidates. The request message is handed to each response's
        /// evaluatePDU.
        /// </summary>
        public IntertreterResult interpreteResponseMsg(byte[] responseMsg, byte[] requestMessage, bool ignoreFillerBytes = false)
        {
            return this.interpreteMessage(responseMsg, false, true, requestMessage, ignoreFillerBytes);
        }

        /// <summary>
        /// Tries response candidates first and then requests. Because ties keep the earlier
        /// candidate, an equally good response wins over a request.
        /// </summary>
        public IntertreterResult interpreteAnyMsg(byte[] anyMsg, byte[] requestMessage = null, bool ignoreFillerBytes = false)
        {
            return this.interpreteMessage(anyMsg, true, true, requestMessage, ignoreFillerBytes);
        }

        /// <summary>
        /// Like interpreteAnyMsg with chosen candidate kinds, but the search covers this layer and
        /// all layers derived from it in the chosen order.
        /// </summary>
        public IntertreterResult interpreteMsgDeep(byte[] bytes, bool useRequests, bool useResponses, bool depthFirst, byte[] requestMessage = null, bool ignoreFillerBytes = false)
        {
            return this.interpreteMessageDeep(bytes, useRequests, useResponses, requestMessage, ignoreFillerBytes, depthFirst);
        }

        /// <summary>
        /// Evaluates the bytes against every candidate and keeps the best one, judged on error
        /// status first, then on bytes evaluated, then on constraint violations. The search stops
        /// at the first candidate that parses without error and without violations.
        /// </summary>
        private IntertreterResult interpreteMessage(byte[] bytes, bool useRequests, bool useResponses, byte[] requestMessage, bool ignoreFillerBytes)
        {

            // The candidate lists are derived from allAccessibleDiagServices on first use and
            // reused afterwards. They do not change after construction.
            if (this.inter_requests == null)
            {
                this.inter_requests = new List<InterpreterContainer>();
                this.addRequestResponseToList(this.inter_requests, this.allAccessibleDiagServices, RequestResponseType.REQUEST);

                this.inter_posResponses = new List<InterpreterContainer>();
                this.addRequestResponseToList(this.inter_posResponses, this.allAccessibleDiagServices, RequestResponseType.POS_RESPONSE);

                this.inter_negResponses = new List<InterpreterContainer>();
                this.addRequestResponseToList(this.inter_negResponses, this.allAccessibleDiagServices, RequestResponseType.NEG_RESPONSE);
            }

            // Starts with only the bytes set. If there are no candidates, or none was accepted,
            // the result is returned as is.
            IntertreterResult result = new IntertreterResult(bytes);
            List<InterpreterContainer> containers = new List<InterpreterContainer>();

            // Candidate order is global negative responses, then positive and negative service
            // responses, then requests. Among equally scored candidates the first one in this
            // order is kept.
            if (useResponses)
            {
                containers.AddRange(this.inter_globNegResponses);
                containers.AddRange(this.inter_posResponses);
                containers.AddRange(this.inter_negResponses);
            }

            if (useRequests)
            {
                containers.AddRange(this.inter_requests);
            }

            RequestResponseEvalResult locResult = null;
            bool first = true;
            bool errorBefore = false;

            foreach (InterpreterContainer container in containers)
            {

                locResult = container.requestResponse.evaluatePDU(bytes, this, requestMessage);

                bool error = locResult.Error != null;
                // On success the whole message counts as evaluated; on error only up to
                // ErrorBytePos. So a candidate that fails later in the message scores higher than
                // one that fails earlier.
                int byteCounter = locResult.Error == null ? bytes.Length : locResult.ErrorBytePos;
                int errors = locResult.Values.getConstraintViolationCount();

                bool replace;
                if (first == true)
                {
                    replace = true;
                }
                else
                {
                    // A candidate replaces the current best when it has no error while the best
                    // has one, or when both share the same error status and it evaluated more
                    // bytes, or when it evaluated as many bytes but has fewer constraint
                    // violations. For example, a best with an error at byte 3 is replaced by a
                    // candidate failing at byte 5, and an error-free best with 2 violations over 8
                    // bytes is replaced by one with 1 violation over 8 bytes.
                    replace = (errorBefore == true && error == false)
                              || (errorBefore == error && result.BytesEvaluated < byteCounter)
                              || (errorBefore == error && result.BytesEvaluated == byteCounter && result.ConstraintViolationCount > errors);
                }

                if (replace == true)
                {
                    result.setResults(byteCounter, locResult.Values, errors, locResult.Error, this, container.diagService, container.requestResponse);

                    first = false;
                    // Tracks the error status of the current best, which the next comparison
                    // needs.
                    errorBefore = error;

                    // A perfect match cannot be beaten, so the remaining candidates are skipped.
                    if (locResult.Error == null && errors == 0)
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// A REQUEST gives one container per service for its single request. POS_RESPONSE and
        /// NEG_RESPONSE give one container per response of each service. Any other type adds
        /// nothing, because global negative responses are collected separately in the constructor.
        /// </summary>
        private void addRequestResponseToList(List<InterpreterContainer> intContList, IEnumerable<ODXDiagnosticService> diagServices, RequestResponseType reqResType)
        {
            switch (reqResType)
            {
                case RequestResponseType.REQUEST:
                    foreach (ODXDiagnosticService serv in diagServices)
                    {
                        intContList.Add(new InterpreterContainer(serv, serv.Request));
                    }
                    break;
                case RequestResponseType.POS_RESPONSE:
                    foreach (ODXDiagnosticService serv in diagServices)
                    {
                        this.addResponseListToRequestResponseList(intContList, serv, serv.PosResponses);
                    }
                    break;
                case RequestResponseType.NEG_RESPONSE:
                    foreach (ODXDiagnosticService serv in diagServices)
                    {
                        this.addResponseListToRequestResponseList(intContList, serv, serv.NegResponses);
                    }
                    break;
                default:
                    return;
            }

        }

        /// <summary>
        /// The diagService may be null, as for the global negative responses, where the response
        /// belongs to no service.
        /// </summary>
        private void addResponseListToRequestResponseList(List<InterpreterContainer> intContList, ODXDiagnosticService diagService, IEnumerable<ODXResponse> resList)
        {
            foreach (ODXRequestResponse pos in resList)
            {
                intContList.Add(new InterpreterContainer(diagService, pos));
            }
        }


        /// <summary>
        /// Interprets the bytes in each layer of the chosen ordering, using each layer's own
        /// candidate sets, and keeps the best layer result under the same rules as
        /// interpreteMessage. It returns immediately on a perfect match.
        /// </summary>
        private IntertreterResult interpreteMessageDeep(byte[] bytes, bool useRequest, bool useResponses, byte[] requestMessage, bool ignoreFillerBytes, bool depthFirst)
        {

            // Both orderings are built on the first call, whichever one was requested. They are
            // then cached, which assumes no derived layers are added after the first deep
            // interpretation.
            if (this.inter_diagLayer_breadthFirst == null)
            {
                this.inter_diagLayer_breadthFirst = new List<ODXDiagnosticLayer>();
                this.interpreter_initDiagLayerList_breadthFirst();
            }

            if (this.inter_diagLayer_depthFirst == null)
            {
                this.inter_diagLayer_depthFirst = new List<ODXDiagnosticLayer>();
                this.interpreter_initDiagLayerList_depthFirst(this);
            }

            List<ODXDiagnosticLayer> lay = depthFirst ? this.inter_diagLayer_depthFirst : this.inter_diagLayer_breadthFirst;

            IntertreterResult result = null;
            bool errorBefore = false;

            foreach (ODXDiagnosticLayer layer in lay)
            {
                IntertreterResult locResult = layer.interpreteMessage(bytes, useRequest, useResponses, requestMessage, ignoreFillerBytes);
                bool error = locResult.Error != null;

                bool replace;
                if (result == null)
                {
                    replace = true;
                }
                else
                {
                    // These are the same replacement rules as in interpreteMessage, applied to
                    // whole layer results. BytesEvaluated already reflects full length or error
                    // position.
                    replace = (errorBefore == true && error == false)
                              || (errorBefore == error && result.BytesEvaluated < locResult.BytesEvaluated)
                              || (errorBefore == error && result.BytesEvaluated == locResult.BytesEvaluated && result.ConstraintViolationCount > locResult.ConstraintViolationCount);
                }

                if (replace == true)
                {
                    result = locResult;
                    errorBefore = error;

                    if (locResult.Error == null && locResult.ConstraintViolationCount == 0)
                        return locResult;
                }
            }

            // Null only if the ordering were empty. That does not happen, because both orderings
            // contain this layer.
            return result;
        }

        /// <summary>
        /// Visits the layers level by level: this layer first, then its direct derived layers, then
        /// theirs. Each level is sorted with CompareTo, i.e. by short name. For example, if this
        /// layer has derived layers B and A, and A has derived C, the order is this, A, B, C.
        /// </summary>
        private void interpreter_initDiagLayerList_breadthFirst()
        {
            this.inter_diagLayer_breadthFirst.Add(this);

            List<ODXDiagnosticLayer> queueA = new List<ODXDiagnosticLayer>();
            List<ODXDiagnosticLayer> queueB = new List<ODXDiagnosticLayer>();

            queueA.AddRange(derivedDiagLayer);

            while (queueA.Count > 0)
            {
                queueA.Sort();
                foreach (ODXDiagnosticLayer layer in queueA)
                {
                    this.inter_diagLayer_breadthFirst.Add(layer);
                    queueB.AddRange(layer.derivedDiagLayer);
                }
                queueA.Clear();

                // After the swap, queueA holds the next level. queueB reuses the list that was
                // just cleared, so it starts empty for the following level.
                List<ODXDiagnosticLayer> temp = queueA;
                queueA = queueB;
                queueB = temp;
            }
        }

        /// <summary>
        /// Post-order walk: all derived layers of a layer are added before the layer itself, in
        /// derivedDiagLayer insertion order and unsorted. With this → A → C and this → B, the list
        /// is C, A, B, this, so the most specific layers are tried first.
        /// </summary>
        private void interpreter_initDiagLayerList_depthFirst(ODXDiagnosticLayer currLayer)
        {
            foreach (ODXDiagnosticLayer layer in currLayer.derivedDiagLayer)
            {
                interpreter_initDiagLayerList_depthFirst(layer);
            }

            this.inter_diagLayer_depthFirst.Add(currLayer);
        }

        //
        // DATADICTIONARYOBJECT-Funktionen
        //


        /// <summary>
        /// Fügt ein neues DataDictionaryObjekt zur Liste hinzu.
        /// </summary>
        /// <param name="dataDictObj"></param>
        private void addDataDictObj(ODXDataDictionaryObject dataDictObj)
        {
            // Enters the object in this layer's short-name table. The label string is passed along
            // to addElementToHash.
            addElementToHash(dataDictObjsByShortName, dataDictObj.ShortName, dataDictObj, "DataDictionarySpec_SN");
        }

        /// <summary>
        /// Sucht ein DataDictionaryObj über die eindeutige ID. Bei Fehler Exception vom Typ KeyNotFoundException oder InvalidCastException
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ODXDataDictionaryObject getDataDictObjByID_withEx(string id)
        {
            // ID lookup is delegated to the container, which receives this layer as the requesting
            // layer together with the expected type.
            return (ODXDataDictionaryObject)parentContainer.getDiagLayerInheritElemByID_withEx(id, typeof(ODXDataDictionaryObject), this);
        }

        /// <summary>
        /// Sucht ein DataDictionaryObj über den Kurznamen.
        /// Wenn das Objekt nicht im aktuell durchsuchten DiagLayer gefunden wird, wird die Suche rekursiv in den Parent-DiagLayer fortgesetzt.
        /// Bei Fehler Exception
        /// </summary>
        /// <param name="shortName"></param>
        /// <returns></returns>
        public ODXDataDictionaryObject getDataDictObjByShortName_withEx(string shortName)
        {
            ODXDataDictionaryObject dObj;
            dObj = getDataDictObjByShortName(shortName);
            // Turns the null result of the search into an ArgumentException that names the short
            // name and this layer.
            if (dObj == null)
                throw new ArgumentException("DataDict-Objekt mit SNREF \"" + shortName + "\" kann nicht in Diag-Layer \"" + ShortName + "\" gefunden werden.");
            return dObj;
        }

        /// <summary>
        /// Sucht ein DataDictionaryObj über den Kurznamen.
        /// Wenn das Objekt nicht im aktuell durchsuchten DiagLayer gefunden wird, wird die Suche rekursiv in den Parent-DiagLayer fortgesetzt.
        /// Bei Fehler null.
        /// </summary>
        /// <param name="shortName"></param>
        /// <returns></returns>
        public ODXDataDictionaryObject getDataDictObjByShortName(string shortName)
        {
            ODXDataDictionaryObject dObj;
            // Search order is: this layer's table, then each ECU-SHARED-DATA parent, then each
            // parent, each recursively, and the first hit wins. For example, if a base layer and
            // its ECU-SHARED-DATA parent both define "X", a layer below the base gets the base's
            // "X" only if none of its own shared-data parents defines one.
            dObj = (ODXDataDictionaryObject)(dataDictObjsByShortName[shortName]);
            if (dObj != null)
                return dObj;

            foreach (ODXDiagnosticLayer parentdl in parentECUSharedDatas)
            {
                dObj = parentdl.getDataDictObjByShortName(shortName);
                if (dObj != null)
                    return dObj;
            }

            foreach (ODXDiagnosticLayer parentdl in parentDiagLayers)
            {
                dObj = parentdl.getDataDictObjByShortName(shortName);
                if (dObj != null)
                    return dObj;
            }

            return null;
        }

        /// <summary>
        /// Erstellt für ein im Diag-Layer nicht auffindbares DD-Objekt eine künstlichen "ShortNameRef".
        /// Der im DD-Knoten vorgegebene Kurzname wird im DiagLayer gesucht. Existiert er nicht, was z.B. beim Protokoll "KWPFAST_XF86_MCANAIS" der Fall ist, wird
        /// eine ArgumentException geworfen.
        /// </summary>
        /// <param name="snRefNode"></param>
        /// <returns></returns>
        private ODXDdsShortNameRef buildDataDictObjShortNameRef(XmlNode snRefNode)
        {
            // The existence check throws when the name cannot be found anywhere through the
            // parents; its result is not used. The synthetic XML gives layer "L" and name "N" the
            // ID "DiagLayer.L.DataDictSpec-ShortName-Ref.N", with SNREF, SHORT-NAME and LONG-NAME
            // all set to "N". This produces a fresh ODXDdsShortNameRef each call.
            string kurzname = getAttributStr_withEx(snRefNode, "SHORT-NAME");
            getDataDictObjByShortName_withEx(kurzname);
            string xml = "<A><" + "DataDictSpec-ShortName-Ref ID=\"DiagLayer." + ShortName + ".DataDictSpec-ShortName-Ref." + kurzname + "\" SNREF=\"" + kurzname + "\"><SHORT-NAME>" + kurzname + "</SHORT-NAME><LONG-NAME>" + kurzname + "</LONG-NAME></" + "DataDictSpec-ShortName-Ref></A>";
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xml);
            return new ODXDdsShortNameRef(this, xmlDoc.DocumentElement);
        }


        internal ODXDataDictionaryObject getDataDictObjByXML_withEx(XmlNode elemNode)
        {

            // If an element has both a DOP-REF and a DOP-SNREF, the ID reference is used and the
            // short-name reference is ignored.
            XmlNode idRefNode = elemNode.SelectSingleNode("DOP-REF");
            XmlNode snRefNode = elemNode.SelectSingleNode("DOP-SNREF");

            // Hat der Speicher der DatenNode einen ID oder einen SNRef?
            if (idRefNode != null)
            {
                return getDataDictObjByID_withEx(getAttributStr_withEx(idRefNode, "ID-REF"));
            }
            else if (snRefNode != null)
            {
                try
                {
                    return buildDataDictObjShortNameRef(snRefNode);
                }
                catch (Exception e)
                {
                    // The element's full XML and the inner exception are kept, so the failing
                    // reference can be traced in the log.
                    throw new ArgumentException("Im DiagLayer " + ToIdString() + " konnte im Element \"" + elemNode.OuterXml + "\" eine ShortNameRef nicht aufgelöst werden: " + e.Message, e);
                }
            }
            else
                throw new ArgumentException("Im DiagLayer " + ToIdString() + " wurde keine DOP-REF/DOP-SNREF-Angabe im Element \"" + elemNode.OuterXml + "\" gefunden");
        }




        /// <summary>
        /// Löscht ein datadictobj
        /// </summary>
        /// <param name="dataDictObj"></param>
        private void removeDataDictObj(ODXDataDictionaryObject dataDictObj)
        {
            // Removes the object from the container first and then from the short-name table. The
            // removeXxx methods below call this in addition to removing the object from their own
            // collection.
            parentContainer.removeDiagLayerObject(dataDictObj);
            this.dataDictObjsByShortName.Remove(dataDictObj.ShortName);
        }








        //
        // UNIT-Funktionen
        //

        /// <summary>
        /// Unit hinzufügen
        /// </summary>
        /// <param name="unit"></param>
        private void addUnit(ODXUnit unit)
        {
            // Units are registered only with the container and not in the short-name table, so
            // getDataDictObjByShortName does not find them; they are reached by ID.
            parentContainer.addDiagLayerInheritElem(unit);
        }

        /// <summary>
        /// Unit-Objekt suchen
        /// </summary>
        /// <param name="id">UID des Objekts</param>
        public ODXUnit getUnitByID_withEx(string id)
        {
            return (ODXUnit)this.parentContainer.getDiagLayerInheritElemByID_withEx(id, typeof(ODXUnit), this);
        }

        /// <summary>
        /// Called from outside the class with a unit of this layer. It removes the unit from the
        /// collection and from the container.
        /// </summary>
        internal void removeUnit(ODXUnit unit)
        {
            this.units.remove(unit);
            this.parentContainer.removeDiagLayerObject(unit);
        }






        //
        // DOP-Funktionen
        //

        /// <summary>
        /// DOP hinzufügen
        /// </summary>
        /// <param name="dop"></param>
        private void addDOP(ODXDataObjectProperty dop)
        {
            // Adds the DOP to the short-name table first, then to the container. If the container
            // throws, the table entry is rolled back and the exception rethrown, so the factory
            // method logs it and the DOP appears in neither place.
            this.addDataDictObj(dop);
            try
            {
                this.parentContainer.addDiagLayerInheritElem(dop);
            }
            catch (Exception)
            {
                this.removeDataDictObj(dop);
                throw;
            }
        }

        /// <summary>
        /// DOP-Objekt suchen
        /// </summary>
        /// <param name="id">UID des Objekts</param>
        public ODXDataObjectProperty getDopByID_withEx(string id)
        {
            return (ODXDataObjectProperty)this.parentContainer.getDiagLayerInheritElemByID_withEx(id, typeof(ODXDataObjectProperty), this);
        }

        internal ODXDataObjectProperty getDopByXML_withEx(XmlNode elemNode)
        {
            // Expects a DATA-OBJECT-PROP-REF child carrying an ID-REF attribute, and resolves it
            // by ID.
            return getDopByID_withEx(getAttributStr_withEx(getChildNode_withEx(elemNode, "DATA-OBJECT-PROP-REF"), "ID-REF"));
        }

        internal void removeDOP(ODXDataObjectProperty dop)
        {
            this.removeDataDictObj(dop);
            this.dops.remove(dop);
            this.parentContainer.removeDiagLayerObject(dop);
        }





        //
        // STRUCTURE-Funktionen
        //

        /// <summary>
        /// Structure hinzufügen
        /// </summary>
        /// <param name="dop"></param>
        private void addStructure(ODXStructure structure)
        {
            this.addDataDictObj(structure);
            try
            {
                this.parentContainer.addDiagLayerInheritElem(structure);
            }
            catch (Exception)
            {
                this.removeDataDictObj(structure);
                throw;
            }
        }

        /// <summary>
        /// Structure-Objekt suchen
        /// </summary>
        /// <param name="id">UID des Objekts</param>
        public ODXStructure getStructureByID_withEx(string id)
        {
            return (ODXStructure)this.parentContainer.getDiagLayerInheritElemByID_withEx(id, typeof(ODXStructure), this);
        }

        internal ODXStructure getStructureByXML_withEx(XmlNode elemNode)
        {
            // STRUCTURE-REF and BASIC-STRUCTURE-REF (next method) are both resolved by ID. They
            // differ only in which child element carries the ID-REF.
            return getStructureByID_withEx(getAttributStr_withEx(getChildNode_withEx(elemNode, "STRUCTURE-REF"), "ID-REF"));
        }

        internal ODXStructure getStructureBasicByXML_withEx(XmlNode elemNode)
        {
            return getStructureByID_withEx(getAttributStr_withEx(getChildNode_withEx(elemNode, "BASIC-STRUCTURE-REF"), "ID-REF"));
        }

        internal void removeStructure(ODXStructure structure)
        {
            this.removeDataDictObj(structure);
            this.structures.remove(structure);
            this.parentContainer.removeDiagLayerObject(structure);
        }

        #region STATIC_FIELD

        /// <summary>
        /// StaticField hinzufügen
        /// </summary>
        /// <param name="staticField"></param>
        private void addStaticField(ODXStaticField staticField)
        {
            this.addDataDictObj(staticField);
            try
            {
                this.parentContainer.addDiagLayerInheritElem(staticField);
            }
            catch (Exception)
            {
                this.removeDataDictObj(staticField);
                throw;
            }
        }

        /// <summary>
        /// StaticField-Objekt suchen
        /// </summary>
        /// <param name="id">UID des Objekts</param>
        public ODXStaticField getStaticFieldByID_withEx(string id)
        {
            return (ODXStaticField)this.parentContainer.getDiagLayerInheritElemByID_withEx(id, typeof(ODXStaticField), this);
        }

        internal void removeStaticField(ODXStaticField staticField)
        {
            this.removeDataDictObj(staticField);
            this.staticFields.remove(staticField);
            this.parentContainer.removeDiagLayerObject(staticField);
        }
        #endregion


        #region DYNAMIC_LENGTH_FIELD
        /// <summary>
        /// DynamicLengthField hinzufügen
        /// </summary>
        /// <param name="dynamicLengthField"></param>
        private void addDynamicLengthField(ODXDynamicLengthField dynamicLengthField)
        {
            this.addDataDictObj(dynamicLengthField);
            try
            {
                this.parentContainer.addDiagLayerInheritElem(dynamicLengthField);
            }
            catch (Exception)
            {
                this.removeDataDictObj(dynamicLengthField);
                throw;
            }
        }

        /// <summary>
        /// DynamicLengthField-Objekt suchen
        /// </summary>
        /// <param name="id">UID des Objekts</param>
        public ODXDynamicLengthField getDynamicLengthFieldByID_withEx(string id)
        {
            return (ODXDynamicLengthField)this.parentContainer.getDiagLayerInheritElemByID_withEx(id, typeof(ODXDynamicLengthField), this);
        }

        internal void removeDynamicLengthField(ODXDynamicLengthField dynamicLengthField)
        {
            this.removeDataDictObj(dynamicLengthField);
            this.dynamicLengthFields.remove(dynamicLengthField);
            this.parentContainer.removeDiagLayerObject(dynamicLengthField);
        }
        #endregion


        #region END_OF_PDU_FIELD
        /// <summary>
        /// EndOfPduField hinzufügen
        /// </summary>
        /// <param name="endOfPduField"></param>
        private void addEndOfPduField(ODXEndOfPduField endOfPduField)
        {
            this.addDataDictObj(endOfPduField);
            try
            {
                this.parentContainer.addDiagLayerInheritElem(endOfPduField);
            }
            catch (Exception)
            {
                this.removeDataDictObj(endOfPduField);
                throw;
            }
        }

        /// <summary>
        /// EndOfPduField-Objekt suchen
        /// </summary>
        /// <param name="id">UID des Objekts</param>
        public ODXEndOfPduField getEndOfPduFieldByID_withEx(string id)
        {
            return (ODXEndOfPduField)this.parentContainer.getDiagLayerInheritElemByID_withEx(id, typeof(ODXEndOfPduField), this);
        }

        internal void removeEndOfPduField(ODXEndOfPduField endOfPduField)
        {
            this.removeDataDictObj(endOfPduField);
            this.endOfPduFields.remove(endOfPduField);
            this.parentContainer.removeDiagLayerObject(endOfPduField);
        }
        #endregion


        #region MULTIPLEXER
        /// <summary>
        /// Multiplexer hinzufügen
        /// </summary>
        /// <param name="mux"></param>
        private void addMux(ODXMultiplexer mux)
        {
            this.addDataDictObj(mux);
            try
            {
                this.parentContainer.addDiagLayerInheritElem(mux);
            }
            catch (Exception)
            {
                this.removeDataDictObj(mux);
                throw;
            }
        }

        /// <summary>
        /// Multiplexer-Objekt suchen
        /// </summary>
        /// <param name="id">UID des Objekts</param>
        public ODXMultiplexer getMuxByID_withEx(string id)
        {
            return (ODXMultiplexer)this.parentContainer.getDiagLayerInheritElemByID_withEx(id, typeof(ODXMultiplexer), this);
        }

        internal void removeMux(ODXMultiplexer mux)
        {
            this.removeDataDictObj(mux);
            this.muxs.remove(mux);
            this.parentContainer.removeDiagLayerObject(mux);
        }
        #endregion


        #region TABLE
        /// <summary>
        /// Tabelle hinzufügen
        /// </summary>
        /// <param name="table"></param>
        private void addTable(ODXTable table)
        {
            // This method registers the table only with the container and does not enter it in
            // dataDictObjsByShortName.
            try
            {
                this.parentContainer.addDiagLayerInheritElem(table);
            }
            catch (Exception)
            {
                this.removeDataDictObj(table);
                throw;
            }
        }

        /// <summary>
        /// Tabelle-Objekt suchen
        /// </summary>
        /// <param name="id">UID des Objekts</param>
        public ODXTable getTableByID_withEx(string id)
        {
            return (ODXTable)this.parentContainer.getDiagLayerInheritElemByID_withEx(id, typeof(ODXTable), this);
        }

        internal void removeTable(ODXTable table)
        {
            this.removeDataDictObj(table);
            this.tables.remove(table);
            this.parentContainer.removeDiagLayerObject(table);
        }
        #endregion




        //
        // REQUEST-Funktionen
        //

        /// <summary>
        /// Request hinzufügen
        /// </summary>
        /// <param name="request"></param>
        private void addRequest(ODXRequest request)
        {
            // Requests and all three response kinds are registered only with the container, so
            // they are found by ID, not by short name.
            this.parentContainer.addDiagLayerInheritElem(request);
        }

        /// <summary>
        /// Request-Objekt suchen
        /// </summary>
        /// <param name="id">UID des Objekts</param>
        public ODXRequest getRequestByID_withEx(string id)
        {
            return (ODXRequest)this.parentContainer.getDiagLayerInheritElemByID_withEx(id, typeof(ODXRequest), this);
        }

        internal void removeRequest(ODXRequest request)
        {
            this.requests.remove(request);
            this.parentContainer.removeDiagLayerObject(request);
        }

        /// <summary>
        /// PosResponse hinzufügen
        /// </summary>
        /// <param name="posResponse"></param>
        private void addPosResponse(ODXResponse posResponse)
        {
            this.parentContainer.addDiagLayerInheritElem(posResponse);
        }

        /// <summary>
        /// PosResponse-Objekt suchen
        /// </summary>
        /// <param name="id">UID des Objekts</param>
        public ODXResponse getPosResponseByID_withEx(string id)
        {
            // The container only knows the shared ODXResponse type, so the response kind is
            // checked after the lookup. An ID that points to a negative response fails here.
            return checkResponseType((ODXResponse)this.parentContainer.getDiagLayerInheritElemByID_withEx(id, typeof(ODXResponse), this), RequestResponseType.POS_RESPONSE);
        }

        internal void removePosResponse(ODXResponse posResponse)
        {
            this.posResponses.remove(posResponse);
            this.parentContainer.removeDiagLayerObject(posResponse);
        }

        private ODXResponse checkResponseType(ODXResponse response, RequestResponseType type)
        {
            // The message names the response ID and short name with the actual and the expected
            // kind.
            if (response.Type != type)
                throw new ArgumentException("Die mit dem Schlüssel \"" + response.ID + "\" gefundene Response \"" + response.ShortName + "\" ist vom falschen Typ (Ist: " + response.Type + ", Soll: " + type + ").");
            return response;
        }

        /// <summary>
        /// NegResponse hinzufügen
        /// </summary>
        /// <param name="negResponse"></param>
        private void addNegResponse(ODXResponse negResponse)
        {
            this.parentContainer.addDiagLayerInheritElem(negResponse);
        }

        /// <summary>
        /// NegResponse-Objekt suchen
        /// </summary>
        /// <param name="id">UID des Objekts</param>
        public ODXResponse getNegResponseByID_withEx(string id)
        {
            return checkResponseType((ODXResponse)this.parentContainer.getDiagLayerInheritElemByID_withEx(id, typeof(ODXResponse), this), RequestResponseType.NEG_RESPONSE);
        }

        internal void removeNegResponse(ODXResponse negResponse)
        {
            this.negResponses.remove(negResponse);
            this.parentContainer.removeDiagLayerObject(negResponse);
        }

        /// <summary>
        /// GlobalNegResponse hinzufügen
        /// </summary>
        /// <param name="negResponse"></param>
        private void addGlobNegResponse(ODXResponse globNegResponse)
        {
            this.parentContainer.addDiagLayerInheritElem(globNegResponse);
        }

        /// <summary>
        /// GlobalNegResponse-Objekt suchen
        /// </summary>
        /// <param name="id">UID des Objekts</param>
        public ODXResponse getGlobNegResponseByID_withEx(string id)
        {
            return checkResponseType((ODXResponse)this.parentContainer.getDiagLayerInheritElemByID_withEx(id, typeof(ODXResponse), this), RequestResponseType.GLOBAL_NEG_RESPONSE);
        }

        internal void removeGlobNegResponse(ODXResponse globNegResponse)
        {
            this.globNegResponses.remove(globNegResponse);
            this.parentContainer.removeDiagLayerObject(globNegResponse);
        }

        private void setAllGlobNegResponses()
        {
            // Collects global negative responses by short name. This layer's own come first, then
            // those of the ECU-SHARED-DATA parents, then those of all parents, each recursively.
            // Because an existing name is never replaced, the nearest definition wins: if both
            // this layer and a parent define "N", this layer's "N" is kept.
            Dictionary<string, ODXResponse> helpDict = new Dictionary<string, ODXResponse>();
            this.addAllGlobNegResponsesTo(helpDict);
            this.allAccessibleGlobNegResponses = new List<ODXResponse>(helpDict.Values).AsReadOnly();
        }

        private void addAllGlobNegResponsesTo(Dictionary<string, ODXResponse> dict)
        {
            foreach (ODXResponse resp in this.globNegResponses)
            {
                if (!dict.ContainsKey(resp.ShortName))
                    dict.Add(resp.ShortName, resp);
            }

            foreach (ODXDiagnosticLayer layer in this.parentECUSharedDatas)
            {
                layer.addAllGlobNegResponsesTo(dict);
            }

            foreach (ODXDiagnosticLayer layer in this.parentDiagLayers)
            {
                layer.addAllGlobNegResponsesTo(dict);
            }

        }



        //
        // DIAG_SERVICE-Funktionen
        //

        /// <summary>
        /// DiagService hinzufügen
        /// </summary>
        /// <param name="diagService"></param>
        private void addDiagService(ODXDiagnosticService diagService)
        {
            // A service goes into the short-name table first, then into the container. If the
            // container throws, the table entry is rolled back and the exception rethrown to
            // createDiagService.
            addElementToHash(diagServicesByShortName, diagService.ShortName, diagService, "DiagService_SN");
            try
            {
                this.parentContainer.addDiagLayerInheritElem(diagService);
            }
            catch (Exception)
            {
                this.diagServicesByShortName.Remove(diagService.ShortName);
                throw;
            }
        }

        /// <summary>
        /// DiagService-Objekt suchen
        /// </summary>
        /// <param name="id">UID des Objekts</param>
        public ODXDiagnosticService getDiagServiceByID_withEx(string id)
        {
            return (ODXDiagnosticService)this.parentContainer.getDiagLayerInheritElemByID_withEx(id, typeof(ODXDiagnosticService), this);
        }

        /// <summary>
        /// Liefert einen das Diagnostic-Service-Objekt im Diagnostic-Layer. Falls nicht gefunden wird Exception geliefert.
        /// </summary>
        /// <param name="shortName">Kurzname des Diang-Services</param>
        public ODXDiagnosticService getDiagServiceByShortName_withEx(string shortName)
        {
            // Throws an ArgumentException naming the service and this layer when the search finds
            // nothing, including when the name is listed as not inherited.
            ODXDiagnosticService diagSrv = this.getDiagServiceByShortName(shortName);

            if (diagSrv == null)
                throw new ArgumentException("Diag-Service mit SNREF \"" + shortName + "\" kann nicht in Diag-Layer \"" + this.ShortName + "\" gefunden werden.");
            return diagSrv;
        }

        /// <summary>
        /// Liefert einen das Diagnostic-Service-Objekt im Diagnostic-Layer, null falls nicht vorhanden.
        /// </summary>
        /// <param name="shortName">Kurzname des Diang-Services</param>
        private ODXDiagnosticService getDiagServiceByShortName(string shortName)
        {
            ODXDiagnosticService diagSrv;
            // This layer's own services always win, even if their names are listed as not
            // inherited.
            diagSrv = (ODXDiagnosticService)this.diagServicesByShortName[shortName];
            if (diagSrv != null)
                return diagSrv;

            // Gehört zu den Unerlaubten Dienstnamen und wird daher auch nicht abgespeichert.
            if (nonInheritedDiagServices.Contains(shortName))
                return null;

            // The not-inherited check above runs before any parent is searched. Each parent
            // reached by the recursion applies its own list again. Among parents, ECU-SHARED-DATA
            // ones come first and the first hit wins.
            foreach (ODXDiagnosticLayer parentdl in parentECUSharedDatas)
            {
                diagSrv = parentdl.getDiagServiceByShortName(shortName);
                if (diagSrv != null)
                    return diagSrv;
            }

            // Im RootDiagLayer suchen
            foreach (ODXDiagnosticLayer parentdl in parentDiagLayers)
            {
                diagSrv = parentdl.getDiagServiceByShortName(shortName);
                if (diagSrv != null)
                    return diagSrv;
            }

            return null;
        }

        internal void removeDiagService(ODXDiagnosticService diagService)
        {
            // Removes the service from the collection, the short-name table and the container.
            // allAccessibleDiagServices and the interpretation lists are not rebuilt here.
            this.diagServices.remove(diagService);
            this.diagServicesByShortName.Remove(diagService.ShortName);
            this.parentContainer.removeDiagLayerObject(diagService);
        }

        /// <summary>
        /// Merges the accessible services by short name and sorts the result once. The sorted order
        /// is also the order in which interpreteMessage tries requests and responses.
        /// </summary>
        private void setAllDiagServices()
        {
            Dictionary<string, ODXDiagnosticService> helpDict = new Dictionary<string, ODXDiagnosticService>();
            this.addAllDiagServicesTo(helpDict);
            List<ODXDiagnosticService> helpList = new List<ODXDiagnosticService>(helpDict.Values);
            helpList.Sort();

            this.allAccessibleDiagServices = helpList.AsReadOnly();
        }

        /// <summary>
        /// Adds the parents' sets first, then the ECU-SHARED-DATA parents' sets, so for a name
        /// defined in several places the one processed last stays. Next it removes the names listed
        /// as not inherited, and finally adds this layer's own services. For example, if a parent
        /// gives A and B, B is not inherited and this layer defines its own A, the result holds
        /// only this layer's A.
        /// </summary>
        private void addAllDiagServicesTo(Dictionary<string, ODXDiagnosticService> dict)
        {
            foreach (ODXDiagnosticLayer layer in this.parentDiagLayers)
            {
                layer.addAllDiagServicesTo(dict);
            }

            foreach (ODXDiagnosticLayer layer in this.parentECUSharedDatas)
            {
                layer.addAllDiagServicesTo(dict);
            }

            foreach (string diagSrv in this.nonInheritedDiagServices)
            {
                if (dict.ContainsKey(diagSrv))
                    dict.Remove(diagSrv);
            }

            foreach (ODXDiagnosticService diagSrv in this.diagServices)
            {
                if (dict.ContainsKey(diagSrv.ShortName))
                    dict.Remove(diagSrv.ShortName);
                // Removing the key before adding is what lets an own service replace an inherited
                // one with the same short name, because Add alone would throw on the existing key.
                dict.Add(diagSrv.ShortName, diagSrv);
            }
        }



        #region ComParams


        /// <summary>
        /// Sucht den ComParam im aktuellen DiagLayer.
        /// Falls nicht vorhanden wird im übergeordneten DiagLayer nachgesehen. Sooft, bis kein weiteres parentDiagLayer-Elemen vorhanden ist.
        /// Das erstgefundene Objekt wird geliefert.
        /// </summary>
        /// <param name="shortName"></param>
        /// <returns></returns>
        public ComParamRef getComParamByShortName(string shortName)
        {
            // aktueller DiagLayer
            if (this.comParamRefsByShortName.ContainsKey(shortName))
                return this.comParamRefsByShortName[shortName];

            // Ersatzcomparams liefern. Ersatzcomparams sind im ComParamSpec verlinkt, obwohl sie technisch hier zugreifbar sein sollten. 
            // Das normale Exceptionverhalten kann nicht eingesetzt werden, da die Ersatzcomparams im Comparam-Knoten instanziert wurden.
            else if (this.layerType == DiagLayerType.PROTOCOL)
            {
                // For a protocol, a comparam it does not set itself falls back to the default
                // values from its comparam spec, and the search ends here without looking at the
                // protocol's parents. Any exception during this lookup, including from a null
                // spec, yields null.
                ODXComParam comParam = null;
                try
                {
                    comParam = this.comParamSpec.getComParamByShortName(shortName);
                    // A new ComParamRef is built on every call from the comparam's physical and
                    // coded default values. Callers get equal but distinct objects.
                    return new ComParamRef(comParam, comParam.PhysicalDefaultValue, comParam.CodedDefaultValue);
                }
                catch (Exception)
                {
                    return null;
                }
            }

            // falls nicht gefunden und ein parentDiagLayer vorhanden ist, den Parent durchsuchen
            else if (this.parentDiagLayer != null)
            {
                // Only the parentDiagLayer chain toward the root protocol is followed. Comparams
                // set in other parents are not consulted, and an ECU-SHARED-DATA layer, which has
                // no parentDiagLayer, ends the search with null.
                return this.parentDiagLayer.getComParamByShortName(shortName);
            }

            // obere parents nach dem comParam suchen
            return null;
        }


        /// <summary>
        /// Holds a comparam together with the physical and coded value that apply in a layer,
        /// either read from a COMPARAM-REF or taken from the spec defaults. All fields are
        /// readonly, so a ref never changes after it is created.
        /// </summary>
        public class ComParamRef
        {
            private readonly ODXComParam comParam;
            private readonly object physicalValue;
            private readonly object codedValue;

            public ODXComParam ComParam
            {
                get { return comParam; }
            }

            public object PhysicalValue
            {
                get { return physicalValue; }
            }

            public object CodedValue
            {
                get { return codedValue; }
            }

            internal ComParamRef(ODXComParam comParam, object physicalValue, object codedValue)
            {
                this.comParam = comParam;
                this.physicalValue = physicalValue;
                this.codedValue = codedValue;
            }
        }

        #endregion

        /// <summary>
        /// Orders layers by short name. interpreter_initDiagLayerList_breadthFirst sorts with it.
        /// Passing a null other throws a NullReferenceException.
        /// </summary>
        public int CompareTo(ODXDiagnosticLayer other)
        {
            return this.ShortName.CompareTo(other.ShortName);
        }
    }
}
