/*
 * Reads a DIAG-LAYER-CONTAINER XML element into five typed groups of diagnostic layers and exposes
 * them, their combined list and the known ComParamSpecs as read-only collections. The constructor
 * builds each group from its XML wrapper element through a per-type factory, sorts and seals the
 * groups, concatenates them in a fixed order and then snapshots the ComParamSpecs collected so
 * far. Internal add methods fill hashtables keyed by ID, short name or DocRef, and the lookup
 * methods resolve references from these tables, throwing ArgumentException when a key is missing
 * or a check fails. A factory that fails logs a read error, records the layer's short name as
 * unavailable and yields null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using System.Xml;


namespace PelteNix.ODXData
{
    /// <summary>
    /// Diese Klasse beinhaltet die ODXDiagnosticLayers der ODXDatenbasis.
    /// Die Klasse ist Teil der Datenbasisklassen der API, welche die ODX-Elemente widerspiegeln.
    /// </summary>
    public class ODXDiagLayerContainer : ODXIdElement
    {

        /// <summary>
        /// Owning database, used to record unavailable layers, to load ComParamSpecs missing from
        /// the cache and to name the source in error texts.
        /// </summary>
        private ODXDatabase database;

        /// <summary>
        /// Mutable per-type groups, each bound to one XML wrapper element; they are kept after
        /// construction because getHierarchyStr walks them.
        /// </summary>
        private ODXGenericCollection<ODXDiagnosticLayer> ecuSharedDatas;
        private ODXGenericCollection<ODXDiagnosticLayer> protocols;
        private ODXGenericCollection<ODXDiagnosticLayer> functionalGroups;
        private ODXGenericCollection<ODXDiagnosticLayer> baseVariants;
        private ODXGenericCollection<ODXDiagnosticLayer> ecuVariants;

        /// <summary>
        /// ComParamSpecs keyed by DocRef, filled through addComParamSpec; only entries present when
        /// the constructor takes its snapshot appear in ComParamSpecs.
        /// </summary>
        private Hashtable comParamSpecsByDocRef = new Hashtable();

        /// <summary>
        /// Layers are registered under both ID and short name by addDiagLayer, so each layer can be
        /// found by either key.
        /// </summary>
        private Hashtable diagLayersByID = new Hashtable();
        private Hashtable diagLayersByShortName = new Hashtable();
        /// <summary>
        /// Inheritable elements of all layers share this one ID table, so an ID is looked up across
        /// the whole container and then checked for type and origin layer.
        /// </summary>
        private Hashtable diagLayerInheritElemsByID = new Hashtable();

        /// <summary>
        /// Read-only views assigned once in the constructor; until then the public properties
        /// return null.
        /// </summary>
        private ReadOnlyCollection<ODXDiagnosticLayer> diagLayers_Sealed, ecuSharedDatas_Sealed, protocols_Sealed, functionalGroups_Sealed, baseVariants_Sealed, ecuVariants_Sealed;
        private ReadOnlyCollection<ODXComParamSpec> comParamSpecs_Sealed;


        /// <summary>
        /// Diese Property liefert die ODXDatabase, welche diese ODXClass beinhaltet.
        /// </summary>
        public ODXDatabase Database
        {
            get { return this.database; }
        }

        /// <summary>
        /// Diese Property liefert alle ComParamSpecs der DiagLayer, die bereits geladen sind.
        /// </summary>
        public ReadOnlyCollection<ODXComParamSpec> ComParamSpecs
        {
            // Snapshot taken at the end of the constructor, so specs added to the cache afterwards
            // are reachable by DocRef lookup but not listed here.
            get { return comParamSpecs_Sealed; }
        }


        /// <summary>
        /// Diese Property liefert alle ODXDiagLayers, Typ ECUSHAREDDATA OR PROTOCOL OR FUNCTIONALGROUP OR BASEVARIANT OR ECUVARIANT.
        /// Achtung: Die Elemente dürfen nicht verändert werden.
        /// </summary>
        public ReadOnlyCollection<ODXDiagnosticLayer> DiagnosticLayers
        {
            // Order is all ECU shared datas, then protocols, functional groups, base variants and
            // ECU variants, each group sorted within itself.
            get { return this.diagLayers_Sealed; }
        }

        /// <summary>
        /// Diese Property liefert alle ODXDiagLayers, Typ ECUSHAREDDATA.
        /// Achtung: Die Elemente dürfen nicht verändert werden.
        /// </summary>
        public ReadOnlyCollection<ODXDiagnosticLayer> ECUSharedDatas
        {
            get { return this.ecuSharedDatas_Sealed; }
        }

        /// <summary>
        /// Diese Property liefert alle ODXDiagLayers, Typ PROTOCOL.
        /// Achtung: Die Elemente dürfen nicht verändert werden.
        /// </summary>
        public ReadOnlyCollection<ODXDiagnosticLayer> Protocols
        {
            get { return this.protocols_Sealed; }
        }

        /// <summary>
        /// Diese Property liefert alle ODXDiagLayers, Typ FUNCTIONALGROUP.
        /// Achtung: Die Elemente dürfen nicht verändert werden.
        /// </summary>
        public ReadOnlyCollection<ODXDiagnosticLayer> FunctionalGroups
        {
            get { return this.functionalGroups_Sealed; }
        }

        /// <summary>
        /// Diese Property liefert alle ODXDiagLayers, Typ BASEVARIANT.
        /// Achtung: Die Elemente dürfen nicht verändert werden.
        /// </summary>
        public ReadOnlyCollection<ODXDiagnosticLayer> BaseVariants
        {
            get { return this.baseVariants_Sealed; }
        }

        /// <summary>
        /// Diese Property liefert alle ODXDiagLayers, Typ ECUVARIANT.
        /// Achtung: Die Elemente dürfen nicht verändert werden.
        /// </summary>
        public ReadOnlyCollection<ODXDiagnosticLayer> ECUVariants
        {
            get { return this.ecuVariants_Sealed; }
        }


        /// <summary>
        /// The base is given no parent element and the tag DIAG-LAYER-CONTAINER, and the resulting
        /// XMLNode is the parent the five groups read from.
        /// </summary>
        internal ODXDiagLayerContainer(ODXDatabase database, XmlNode parentXmlNode)
            : base(null, parentXmlNode, "DIAG-LAYER-CONTAINER")
        {
            this.database = database;

            // Each group gets its wrapper tag, its child tag and the factory that turns one child
            // node into a layer; a factory returns null when the layer cannot be built.
            ecuSharedDatas = new ODXGenericCollection<ODXDiagnosticLayer>(this, XMLNode, "ECU-SHARED-DATAS", "ECU-SHARED-DATA",
                this.createECUSharedData);
            protocols = new ODXGenericCollection<ODXDiagnosticLayer>(this, XMLNode, "PROTOCOLS", "PROTOCOL",
                this.createProtocol);
            functionalGroups = new ODXGenericCollection<ODXDiagnosticLayer>(this, XMLNode, "FUNCTIONAL-GROUPS", "FUNCTIONAL-GROUP",
                this.createFunctionalGroup);
            baseVariants = new ODXGenericCollection<ODXDiagnosticLayer>(this, XMLNode, "BASE-VARIANTS", "BASE-VARIANT",
                this.createBaseVariant);
            ecuVariants = new ODXGenericCollection<ODXDiagnosticLayer>(this, XMLNode, "ECU-VARIANTS", "ECU-VARIANT",
                this.createECUVariant);

            // Sorting happens before sealing and before the combined list is built, so the
            // per-type views and DiagnosticLayers both reflect the sorted order.
            ecuSharedDatas.sort();
            protocols.sort();
            functionalGroups.sort();
            baseVariants.sort();
            ecuVariants.sort();

            ecuSharedDatas_Sealed = ecuSharedDatas.asReadOnly();
            protocols_Sealed = protocols.asReadOnly();
            functionalGroups_Sealed = functionalGroups.asReadOnly();
            baseVariants_Sealed = baseVariants.asReadOnly();
            ecuVariants_Sealed = ecuVariants.asReadOnly();


            // Appending the groups in this fixed order gives DiagnosticLayers its type-grouped
            // sequence.
            List<ODXDiagnosticLayer> tmpLayers = new List<ODXDiagnosticLayer>();
            ecuSharedDatas.addToList(tmpLayers);
            protocols.addToList(tmpLayers);
            functionalGroups.addToList(tmpLayers);
            baseVariants.addToList(tmpLayers);
            ecuVariants.addToList(tmpLayers);

            diagLayers_Sealed = tmpLayers.AsReadOnly();

            // Hashtable enumeration order is unspecified, so ComParamSpecs has no defined order.
            List<ODXComParamSpec> tmpSpecs = new List<ODXComParamSpec>();
            foreach (ODXComParamSpec comParamSpec in comParamSpecsByDocRef.Values)
            {
                tmpSpecs.Add(comParamSpec);
            }

            comParamSpecs_Sealed = tmpSpecs.AsReadOnly();
            // Called last, after every snapshot has been taken.
            cleanUpAfterBuildUp();
        }


        /// <summary>
        /// Builds one ECU-SHARED-DATA layer; any exception is logged with the element's name and
        /// ID, the layer's short name is added to the read result's unavailable layers, and null is
        /// returned instead of aborting the whole container.
        /// </summary>
        private ODXDiagnosticLayer createECUSharedData(XmlNode parentXmlNode)
        {
            try
            {
                return new ODXDiagnosticLayer(this, parentXmlNode, DiagLayerType.ECUSHAREDDATA, "ECU-SHARED-DATA");
            }
            catch (Exception ex)
            {
                addDbReadError("Grundlegender Fehler beim Einlesen des DiagLayers " + GetElemNameAndIdForLog(parentXmlNode, "ECU-SHARED-DATA")
                    + " vom Typ ECU-SHARED-DATA: " + ex.Message);

                database.ReadResult.unavailableLayers.Add(ODXDiagnosticLayer.GetShortName(parentXmlNode, "ECU-SHARED-DATA"));
                return null;
            }
        }

        /// <summary>
        /// Same pattern as the ECU-SHARED-DATA factory, for PROTOCOL layers.
        /// </summary>
        private ODXDiagnosticLayer createProtocol(XmlNode parentXmlNode)
        {
            try
            {
                return new ODXDiagnosticLayer(this, parentXmlNode, DiagLayerType.PROTOCOL, "PROTOCOL");
            }
            catch (Exception ex)
            {
                addDbReadError("Grundlegender Fehler beim Einlesen des DiagLayers " + GetElemNameAndIdForLog(parentXmlNode, "PROTOCOL")
                    + " vom Typ PROTOCOL: " + ex.Message);

                database.ReadResult.unavailableLayers.Add(ODXDiagnosticLayer.GetShortName(parentXmlNode, "PROTOCOL"));
                return null;
            }
        }

        /// <summary>
        /// Same pattern, for FUNCTIONAL-GROUP layers.
        /// </summary>
        private ODXDiagnosticLayer createFunctionalGroup(XmlNode parentXmlNode)
        {
            try
            {
                return new ODXDiagnosticLayer(this, parentXmlNode, DiagLayerType.FUNCTIONALGROUP, "FUNCTIONAL-GROUP");
            }
            catch (Exception ex)
            {
                addDbReadError("Grundlegender Fehler beim Einlesen des DiagLayers " + GetElemNameAndIdForLog(parentXmlNode, "FUNCTIONAL-GROUP")
                    + " vom Typ FUNCTIONAL-GROUP: " + ex.Message);

                database.ReadResult.unavailableLayers.Add(ODXDiagnosticLayer.GetShortName(parentXmlNode, "FUNCTIONAL-GROUP"));
                return null;
            }
        }

        /// <summary>
        /// Same pattern, for BASE-VARIANT layers.
        /// </summary>
        private ODXDiagnosticLayer createBaseVariant(XmlNode parentXmlNode)
        {
            try
            {
                return new ODXDiagnosticLayer(this, parentXmlNode, DiagLayerType.BASEVARIANT, "BASE-VARIANT");
            }
            catch (Exception ex)
            {
                addDbReadError("Grundlegender Fehler beim Einlesen des DiagLayers " + GetElemNameAndIdForLog(parentXmlNode, "BASE-VARIANT")
                    + " vom Typ BASE-VARIANT: " + ex.Message);

                database.ReadResult.unavailableLayers.Add(ODXDiagnosticLayer.GetShortName(parentXmlNode, "BASE-VARIANT"));
                return null;
            }
        }

        /// <summary>
        /// Same pattern, for ECU-VARIANT layers.
        /// </summary>
        private ODXDiagnosticLayer createECUVariant(XmlNode parentXmlNode)
        {
            try
            {
                return new ODXDiagnosticLayer(this, parentXmlNode, DiagLayerType.ECUVARIANT, "ECU-VARIANT");
            }
            catch (Exception ex)
            {
                addDbReadError("Grundlegender Fehler beim Einlesen des DiagLayers " + GetElemNameAndIdForLog(parentXmlNode, "ECU-VARIANT")
                    + " vom Typ ECU-VARIANT: " + ex.Message);

                database.ReadResult.unavailableLayers.Add(ODXDiagnosticLayer.GetShortName(parentXmlNode, "ECU-VARIANT"));
                return null;
            }
        }


        /// <summary>
        /// Diese Funktion liefert eine textuelle Darstellung der Hierarchie aller ODXClasses, die unterhalb von ODXDiagLayerContainer liegen.
        /// </summary>
        public override String getHierarchyStr(int currLevel)
        {
            // The container's own line comes at currLevel, then each group at currLevel + 1 in the
            // same order as DiagnosticLayers.
            StringBuilder ret = new StringBuilder(base.getHierarchyStr(currLevel));

            ret.Append(ecuSharedDatas.getHierarchyStr(currLevel + 1));
            ret.Append(protocols.getHierarchyStr(currLevel + 1));
            ret.Append(functionalGroups.getHierarchyStr(currLevel + 1));
            ret.Append(baseVariants.getHierarchyStr(currLevel + 1));
            ret.Append(ecuVariants.getHierarchyStr(currLevel + 1));

            return ret.ToString();
        }


        internal void addComParamSpec(ODXComParamSpec comParamSpec)
        {
            // The spec is keyed by its DocRef, the key that the lookups below use.
            addElementToHash(comParamSpecsByDocRef, comParamSpec.DocRef, comParamSpec, "ComParamSpecs");
        }

        /// <summary>
        /// Diese Funktion liefert den ODXComParamSpec mit dem angegebenen DocRef aus dem Cache zurück.
        /// </summary>
        /// <exception cref="System.ArgumentException">Wird geworfen, wenn der ODXComParamSpec mit dem angegebenen Schlüssel nicht gefunden werden kann.</exception>
        public ODXComParamSpec getComParamSpecByDocRef_withEx(string docRef)
        {
            // Looks only in the cache and never loads.
            return getElementFromHash(comParamSpecsByDocRef, docRef, "ComParamSpecs_DR") as ODXComParamSpec;
        }

        /// <summary>
        /// Resolves a DocRef from the cache first and falls back to loading it through the
        /// database.
        /// </summary>
        internal ODXComParamSpec getOrLoadComParamSpecByDocRef_withEx(string docRef)
        {
            try
            {
                return getElementFromHash(comParamSpecsByDocRef, docRef, "ComParamSpecs_DR") as ODXComParamSpec;
            }
            catch (Exception) { }

            try
            {
                return database.loadComParamSpec(docRef, this);
            }
            catch (Exception ex)
            {
                // A load failure is rethrown as ArgumentException carrying the DocRef, the
                // database's source info for it and the inner message, so callers see one
                // exception type for both lookup paths.
                throw new ArgumentException("ComParamSpec (DocRef: " + docRef + ", Quelle: " + database.getComParamSpec_SourceInfo(docRef) + ") konnte nicht geladen werden:\n" + ex.Message);
            }
        }


        internal void addDiagLayer(ODXDiagnosticLayer diagLayer)
        {
            addElementToHash(diagLayersByShortName, diagLayer.ShortName, diagLayer, "DiagLayers_SN");
            addElementToHash(diagLayersByID, diagLayer.ID, diagLayer, "DiagLayers_ID");
        }

        /// <summary>
        /// Diese Funktion liefert den ODXDiagnosticLayer mit der angegebenen ID zurück.
        /// </summary>
        /// <exception cref="System.ArgumentException">Wird geworfen, wenn der ODXDiagnosticLayer mit der angegebenen ID nicht gefunden werden kann.</exception>
        public ODXDiagnosticLayer getDiagLayerByID_withEx(string id)
        {
            return getElementFromHash(diagLayersByID, id, "DiagLayers_ID") as ODXDiagnosticLayer;
        }

        /// <summary>
        /// Like the public overload, but also rejects a layer whose LayerType compares greater than
        /// minLayerType, so only types ordered at or below the given one in DiagLayerType are
        /// accepted.
        /// </summary>
        internal ODXDiagnosticLayer getDiagLayerByID_withEx(string id, DiagLayerType minLayerType)
        {
            // A missing ID already fails inside getElementFromHash, so diagLayer is expected to be
            // set when the type check runs.
            ODXDiagnosticLayer diagLayer = getElementFromHash(diagLayersByID, id, "DiagLayers_ID") as ODXDiagnosticLayer;

            if (diagLayer.LayerType > minLayerType)
            {
                throw new ArgumentException("Der gefundene DiagLayer (" + diagLayer.ShortName + ", ID:" + id
                    + ") hat den falschen DiagLayerType (Ist: " + diagLayer.LayerType.ToString()
                    + ", MindestSoll: " + minLayerType.ToString() + ")");
            }

            return diagLayer;
        }

        /// <summary>
        /// Diese Funktion liefert den ODXDiagnosticLayer mit dem angegebenen ShortName zurück.
        /// </summary>
        /// <exception cref="System.ArgumentException">Wird geworfen, wenn der ODXDiagnosticLayer mit dem angegebenen ShortName nicht gefunden werden kann.</exception>
        public ODXDiagnosticLayer getDiagLayerByShortName_withEx(string shortName)
        {
            // Hashtable's indexer returns null for an unknown key, so the null check turns a miss
            // into an ArgumentException naming the database source; a null shortName instead makes
            // the indexer throw ArgumentNullException.
            ODXDiagnosticLayer diagLayer = diagLayersByShortName[shortName] as ODXDiagnosticLayer;

            if (diagLayer == null)
            {
                throw new ArgumentException("DiagnosticLayer \"" + shortName + "\" nicht in Datenbank \"" + database.SourceInfo + "\" gefunden");
            }

            return diagLayer;
        }


        internal void addDiagLayerInheritElem(ODXInheritableElement odxElem)
        {
            // Registers the element under its ID for later reference resolution through
            // getDiagLayerInheritElemByID_withEx.
            addElementToHash(diagLayerInheritElemsByID, odxElem.ID, odxElem, "DiagLayerInheritElems_ID");
        }

        /// <summary>
        /// Resolves a referenced element by ID and checks three things in order: it exists, it has
        /// the expected type, and the requesting layer may reference elements from the element's
        /// own layer.
        /// </summary>
        internal ODXInheritableElement getDiagLayerInheritElemByID_withEx(string id, Type elemTypToCheck,
            ODXDiagnosticLayer diagLayerToCheck)
        {
            ODXInheritableElement odxElem = getElementFromHash(diagLayerInheritElemsByID, id, "DiagLayerInheritElems_ID",
                "(Typ: " + elemTypToCheck.Name + ")") as ODXInheritableElement;

            // IsInstanceOfType also accepts subclasses of elemTypToCheck, so a derived element
            // satisfies a check for its base type.
            if (!elemTypToCheck.IsInstanceOfType(odxElem))
            {
                throw new ArgumentException("Das ODX-Element mit dem Schlüssel \"" + id + "\" wurde gefunden, aber die Typen stimmen nicht (Ist: "
                    + odxElem.GetType().Name + ", Soll: " + elemTypToCheck.Name + ").");
            }

            ODXDiagnosticLayer diagnosticLayer = odxElem.DiagnosticLayer;

            // The layer that owns the element is asked of the requesting layer, not the other way
            // round, so the rule for which layers are visible is decided by the referencing layer.
            if (!diagLayerToCheck.canThisLayerReferenceElementsFrom(diagnosticLayer))
            {
                throw new ArgumentException("Das ODX-Element (" + odxElem.ToString() + ") mit dem Schlüssel \"" + id + "\" wurde gefunden, aber es stammt aus dem falschen DiagLayer (Ist: "
                    + diagnosticLayer.ShortName + ", Soll: " + diagLayerToCheck.ShortName + ").");
            }

            return odxElem;
        }


        internal void removeDiagLayerObject(ODXIdElement odxElem)
        {
            // Only the inheritable-element table is touched; the layer tables stay as they are,
            // and Hashtable.Remove does nothing for an ID that is not present.
            diagLayerInheritElemsByID.Remove(odxElem.ID);
        }
    }
}
