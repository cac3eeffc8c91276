/*
 * Parses one parameter definition from an XML node, then uses it to encode a request PDU, to list
 * its parameter infos for editing, or to decode and check a received PDU. The constructor reads
 * the position data and, chosen by the xsi:type attribute, the data of that parameter type.
 * finishConstruction has to run after the parent collection holds all its params, because a
 * TABLE-STRUCT param finds its TABLE-KEY sibling by ID there. Values that hang on a short-name
 * reference are not resolved at load time. They are resolved later through the active diagnostic
 * layer passed to buildPDU, addParamInfos, evaluatePDU and setDefaultParameter. All of these paths
 * share bytePos, bitPos, the bitPosOK flag and the cached constant values.
 */
using System;
using System.Xml;
using PelteNix.Tools;
using AS.Logging;

namespace PelteNix.ODXData
{
    /// <summary>
    /// Each instance has one ParamType, and mostly only the fields grouped under that type's
    /// comment below get filled. PHYS_CONST shares ddo with VALUE, and RESERVED reuses
    /// codedConstType and codedConstValue from CODED-CONST. Fields that belong to other types keep
    /// their defaults.
    /// </summary>
    public class ODXParam : ODXElement
    {
        #region ParamType Enum
        /// <summary>
        /// The constructor casts the value read with ENUM_ParamType straight to this enum, so the
        /// members must stay in the same order as that array.
        /// </summary>
        public enum ParamType
        {
            CODED_CONST = 0,
            VALUE,
            PHYS_CONST,
            MATCHING_REQUEST_PARAM,
            TABLE_KEY,
            TABLE_STRUCT,
            RESERVED
        }
        /// <summary>
        /// The xsi:type attribute texts, in the same order as the ParamType members; they use
        /// hyphens where the enum names use underscores.
        /// </summary>
        private static readonly string[] ENUM_ParamType = {
                                                     "CODED-CONST",
                                                     "VALUE",
                                                     "PHYS-CONST",
                                                     "MATCHING-REQUEST-PARAM",
                                                     "TABLE-KEY",
                                                     "TABLE-STRUCT",
                                                     "RESERVED"
                                                 };
        #endregion

        /// <summary>
        /// The collection that owns this param. finishConstruction searches it for the TABLE-KEY
        /// sibling, and it tells whether this param is the first one when no byte position is
        /// given.
        /// </summary>
        private IODXParamCollection parentParamCollection;
        private ParamType paramType;
        /// <summary>
        /// -1 means no BYTE-POSITION was given. Encoding and decoding then start at byteOffset if
        /// this is the first param of its collection, and otherwise at the encoder's or decoder's
        /// NextBytePos.
        /// </summary>
        private int bytePos = -1;
        /// <summary>
        /// The bit shift inside the start byte, from 0 to 7, checked in the constructor.
        /// checkBitPos rejects a non-zero shift unless the coded type has standard length.
        /// </summary>
        private int bitPos;
        /// <summary>
        /// Set after a successful checkBitPos so that the check, which may need to resolve the DOP,
        /// is not repeated. It stays false after a failed check, so the check runs again next time.
        /// </summary>
        private bool bitPosOK;
        /// <summary>
        /// The ID attribute; TABLE-STRUCT params of the same collection match their TABLE-KEY-REF
        /// against it.
        /// </summary>
        private string id;
        // CODED-CONST:
        ODXDiagCodedType codedConstType;
        /// <summary>
        /// The CODED-VALUE text converted to the coded type's base data type. For RESERVED it is
        /// set only when a DIAG-CODED-TYPE child exists.
        /// </summary>
        private object codedConstValue;
        // VALUE:
        private ODXDataDictionaryObject ddo;
        /// <summary>
        /// The raw PHYSICAL-DEFAULT-VALUE text, or null when the element is missing, in which case
        /// no defaults are produced.
        /// </summary>
        private string physicalDefaultValueStr;
        /// <summary>
        /// Computed once in the constructor for a direct dictionary object. Stays null for a
        /// short-name reference or after a failed conversion; for a short-name reference
        /// getCodedAndPhysicalDefaultValue recomputes the values on each call.
        /// </summary>
        private object physicalDefaultValue;
        private object codedDefaultValue;       
        //PHYS-CONST:
        private string physConstPhysicalValueStr;
        /// <summary>
        /// Filled lazily by setPhysConstCodedAndPhysicalValue. When both values are non-null, that
        /// conversion is treated as done.
        /// </summary>
        private object physConstPhysicalValue;
        private object physConstCodedValue;
        // MATCHING-REQUEST-PARAM:
        private int match_requestBytePos;
        private int match_byteLength;
        // TABLE-KEY:
        private ODXTable table;
        // TABLE-STRUCT:
        private ODXParam tableKeyParam;
        // RESERVED
        private int reserved_bitLength = -1;

        /// <summary>
        /// Reads everything that can be taken from this node alone; references into the sibling
        /// params are resolved later in finishConstruction. Invalid input throws, for example a
        /// wrong parent type, a bit position outside 0..7, or lengths out of range.
        /// </summary>
        internal ODXParam(ODXIdElement parentElem, XmlNode parentXmlNode)
            : base(parentElem, parentXmlNode, "PARAM")
        {
            // The parent has to be a param collection as well, because the param later looks up
            // its siblings and its own index through it.
            if ((parentElem is IODXParamCollection) == false)
                throw new ArgumentException("\"parentElem\" ist nicht von \"IODXParamCollection\"");
            parentParamCollection = (IODXParamCollection)parentElem;
            // The ID is read before the type because TABLE-STRUCT siblings compare against it in
            // finishConstruction.
            id = getAttributStr(XMLNode, "ID");

            // The attribute text is looked up in ENUM_ParamType, and the result is cast to
            // ParamType.
            paramType = (ParamType)readEnumValueFromAttribut_withEx(XMLNode, "xsi:type", ENUM_ParamType);
            // A missing BYTE-POSITION gives -1 and a missing BIT-POSITION gives 0. Text that is
            // not numeric makes Convert.ToInt32 throw.
            bytePos = Convert.ToInt32(readXmlAtom(XMLNode, "BYTE-POSITION", "-1"));
            bitPos = Convert.ToInt32(readXmlAtom(XMLNode, "BIT-POSITION", "0"));
            // For example, a BIT-POSITION of 8 or -1 is rejected here, before any type-specific
            // data is read.
            if (bitPos < 0 || bitPos > 7)
                throw new ArgumentException("Param " + ShortName + " von " + ParentElem.ToIdString() + " hat BitVerschiebung von " + bitPos);

            // The coded type is defined inline on the same node, so the bit shift can be checked
            // at once without a diagnostic layer.
            if (paramType == ParamType.CODED_CONST)
            {
                codedConstType = new ODXDiagCodedType(this, XMLNode);
                checkBitPos(null);
                string codedValue = readXmlAtomWithEx(XMLNode, "CODED-VALUE");
                // The constant is converted once here so that encoding and comparison later work
                // on a typed value rather than on text.
                codedConstValue = Coder.ConvertToCodedDataType(codedValue, codedConstType.BaseDataType);
            }
            // With a short-name reference, the target DOP depends on the active layer. So the bit
            // check and the value conversions are put off until a layer is passed at use time.
            if (paramType == ParamType.VALUE || paramType == ParamType.PHYS_CONST)
            {
                ddo = DiagnosticLayer.getDataDictObjByXML_withEx(XMLNode);
                if (!(ddo is ODXDdsShortNameRef))
                    checkBitPos(null);
            }
            if (paramType == ParamType.VALUE)
            {                
                // Null when missing; gatherCodedAndPhysicalDefaultValue then returns without
                // producing defaults.
                physicalDefaultValueStr = readXmlAtom(XMLNode, "PHYSICAL-DEFAULT-VALUE", null);
                if (!(ddo is ODXDdsShortNameRef))
                    gatherCodedAndPhysicalDefaultValue(true, null, out codedDefaultValue, out physicalDefaultValue);
            }
            if (paramType == ParamType.PHYS_CONST)
            {
                // This element is mandatory, so a PHYS_CONST param without a constant fails here.
                physConstPhysicalValueStr = readXmlAtomWithEx(XMLNode, "PHYS-CONSTANT-VALUE");
                if (!(ddo is ODXDdsShortNameRef))
                    setPhysConstCodedAndPhysicalValue();
            }
            if (paramType == ParamType.MATCHING_REQUEST_PARAM)
            {
                // For example, REQUEST-BYTE-POS 1 with BYTE-LENGTH 2 means bytes 1 and 2 of the
                // request must come back in the response.
                match_requestBytePos = Convert.ToInt32(readXmlAtomWithEx(XMLNode, "REQUEST-BYTE-POS"));
                if (match_requestBytePos < 0)
                    throw new ArgumentException("Param " + ShortName + " (Typ: " + paramType + ") von " + ParentElem.ToIdString() + " hat REQUEST-BYTE-POS < 0 (" + match_requestBytePos + ")");
                match_byteLength = Convert.ToInt32(readXmlAtomWithEx(XMLNode, "BYTE-LENGTH"));
                if (match_byteLength <= 0)
                    throw new ArgumentException("Param " + ShortName + " (Typ: " + paramType + ") von " + ParentElem.ToIdString() + " hat BYTE-LENGTH <= 0 (" + match_byteLength + ")");
                // The matched bytes are copied and written as whole bytes, so any bit shift is
                // rejected.
                if (bitPos != 0)
                    throw new ArgumentException("Param " + ShortName + " (Typ: " + paramType + ") von " + ParentElem.ToIdString() + " hat BIT-POSITION != 0 (" + bitPos + ")");
            }
            if (paramType == ParamType.TABLE_KEY)
            {
                // The table is found by the ID-REF attribute of the mandatory TABLE-REF child.
                table = DiagnosticLayer.getTableByID_withEx(getAttributStr_withEx(getChildNode_withEx(XMLNode, "TABLE-REF"), "ID-REF"));
                
            }
            if (paramType == ParamType.RESERVED)
            {
                // BIT-LENGTH is mandatory and gives the width of the field that is written or read
                // when there is no coded type.
                reserved_bitLength = Convert.ToInt32(readXmlAtomWithEx(XMLNode, "BIT-LENGTH"));
                if (reserved_bitLength <= 0)
                    throw new ArgumentException("Param " + ShortName + " (Typ: " + paramType + ") von " + ParentElem.ToIdString() + " hat ungültige Angabe für BIT-LENGTH (" + reserved_bitLength + ")");
                // The DIAG-CODED-TYPE child is optional; without it the field is handled as a
                // plain unsigned integer of reserved_bitLength bits.
                if (getChildNode(XMLNode, "DIAG-CODED-TYPE") != null)
                {
                    codedConstType = new ODXDiagCodedType(this, XMLNode);
                    checkBitPos(null);
                    // Only standard length types are accepted, and their bit length has to equal
                    // BIT-LENGTH. For example, BIT-LENGTH 4 with an 8-bit coded type throws.
                    if (codedConstType.LengthInfo != ODXDiagCodedType.LengthType.STANDARD_LENGTH_TYPE)
                        throw new ArgumentException("Param " + ShortName + " (Typ: " + paramType + ") von " + ParentElem.ToIdString() +
                            " hat CodedType mit nicht unterstützten LengthType (" + codedConstType.LengthInfo + ")");
                    if (codedConstType.BitLength != reserved_bitLength)
                        throw new ArgumentException("Param " + ShortName + " (Typ: " + paramType + ") von " + ParentElem.ToIdString() +
                            ": BitLength des ODXParams (" + reserved_bitLength + ") und des CodedType (" + codedConstType.BitLength + ") sind ungleich");
                }
                // This is true exactly when the block above created a coded type. Without one, no
                // CODED-VALUE is read, and encoding writes 0 unless a raw value is given.
                if (codedConstType != null)
                {
                    string codedValue = readXmlAtomWithEx(XMLNode, "CODED-VALUE");
                    codedConstValue = Coder.ConvertToCodedDataType(codedValue, codedConstType.BaseDataType);
                }
            }
        }

        /// <summary>
        /// muss nach dem Aufbau der übergeordneten ODXParamCollection aufgerufen werden
        /// </summary>
        internal void finishConstruction()
        {
            // This runs here rather than in the constructor because the referenced TABLE-KEY param
            // may come later in the same collection and may not exist yet while params are still
            // being built.
            if (paramType == ParamType.TABLE_STRUCT)
            {
                string tableKeyParamID = getAttributStr_withEx(getChildNode_withEx(XMLNode, "TABLE-KEY-REF"), "ID-REF");
                // An empty reference is rejected before the search, because params without an ID
                // are skipped below and could never match.
                if (tableKeyParamID.Length == 0)
                    throw new Exception("Die ID für die TABLE-KEY-REF ist leer.");
                ODXParam found = null;
                // Compare-IDs
                foreach (ODXParam p in parentParamCollection.OdxParams)
                {
                    // Params without an ID are passed over; the first param whose ID compares
                    // equal wins, and later duplicates are ignored.
                    if (string.IsNullOrEmpty(p.id))
                        continue;
                    if (p.id.CompareTo(tableKeyParamID) == 0)
                    {
                        found = p;
                        break;
                    }
                }
                if (found == null)
                    throw new Exception("Der mit TABLE-KEY-REF ID:" + tableKeyParamID + " referenzierte ODXParam wurde nicht in der ODXParamCollection von " + ParentElem.ToString() + " gefunden");
                else
                {
                    // The reference has to point to a TABLE_KEY param, because encoding and
                    // decoding read its table and its key value.
                    if (found.paramType != ParamType.TABLE_KEY)
                        throw new Exception("Der mit TABLE-KEY-REF referenzierte Parameter (ID:" + tableKeyParamID + ") ist nicht vom Typ TABLE_KEY (sondern " + found.paramType + ")");
                    tableKeyParam = found;
                }
            }
            // This runs for every param type, also when nothing was looked up above.
            cleanUpAfterBuildUp();
        }


        #region Properties
        /// <summary>
        /// liefert den ParamType
        /// </summary>
        public ParamType Type { get { return paramType; } }
        /// <summary>
        /// liefert die Byte-Position
        /// </summary>
        public int BytePos { get { return bytePos; } }
        /// <summary>
        /// liefert die Bit-Verschiebung der Param-Nutzdaten
        /// </summary>
        public int BitPos { get { return bitPos; } }
        /// <summary>
        /// liefert den referenzierten Parameter der ODXParamCollection bzw. null
        /// </summary>
        public ODXDataDictionaryObject DDO { get { return ddo; } }
        /// <summary>
        /// liefert den referenzierten Table oder null
        /// </summary>
        public ODXTable Table { get { return table; } }
        internal int Match_ByteLength { get { return match_byteLength; } }
        #endregion

        /// <summary>
        /// Builds "ToString()[bytePos.bitPos, type: details]". For example, a
        /// MATCHING_REQUEST_PARAM with no byte position, bit 0, request position 1 and length 2
        /// gives "...[-1.0, MATCHING_REQUEST_PARAM: P1, L2]".
        /// </summary>
        public override string ToDetailString()
        {
            string result = ToString() + "[" + bytePos + "." + bitPos + ", "+paramType;
            switch (paramType)
            {
                case ParamType.CODED_CONST: result += ": <" + codedConstValue + ">, " + codedConstType.ToDetailString() + "]"; break;
                case ParamType.VALUE: result += ": " + ddo.ToString() + "]"; break;
                case ParamType.PHYS_CONST:
                    // Once the constant has been converted, both the physical and the coded value
                    // are shown; before that, only the raw constant text.
                    if (physConstCodedValue != null && physConstPhysicalValue != null)
                        result += ": <" + physConstPhysicalValue + ">, <" + physConstCodedValue + ">, " + ddo.ToString() + "]";
                    else
                        result += ": <" + physConstPhysicalValueStr + ">, " + ddo.ToString() + "]"; 
                    break;
                case ParamType.MATCHING_REQUEST_PARAM: result += ": P" + match_requestBytePos + ", L" + match_byteLength + "]"; break;
                case ParamType.TABLE_KEY: result += ": " + table.ToString() + "]"; break;
                case ParamType.TABLE_STRUCT: result += ": " + tableKeyParam.ToString() + "]"; break;
                case ParamType.RESERVED:
                    // The # marks the bit length; the coded constant and its type follow only when
                    // a coded type was defined.
                    result += ": #" + reserved_bitLength;
                    if (codedConstType != null)
                        result += ", <" + codedConstValue + ">, " + codedConstType.ToDetailString();
                    result += "]"; break;
                default: result += "]"; break;
            }
            return result;
        }

        /// <summary>
        /// gibt den DOP des Params zurück
        /// </summary>
        /// <param name="activeDiagLayer">der ActiveDiagLayer (bei ShortNameRef-Auflösung)</param>
        /// <param name="reason">der Anlass für die Anfrage (bei Fehlermeldung)</param>
        /// <returns>der DOP (bei ShortNameRef aufgelöst)</returns>
        private ODXDataObjectProperty getDop(ODXDiagnosticLayer activeDiagLayer, string reason)
        {
            // Works on a local copy so that resolving a short-name reference never replaces the
            // field. The reference is resolved again on each call for whatever layer is passed.
            ODXDataDictionaryObject ddo = this.ddo;
            if (ddo == null)
                throw new ODXCommException(ODXErrorCategory.CONFIG, this, "ODXParam", 21,
                    "Ermittlung des DOPs des ODXParams: Es wurde kein DataDictionaryObject angegeben.",
                    "ODXParam", ShortName, "PatentElement", ParentElem.ToIdString(), "Anlass", reason);
            // A short-name reference can only be resolved through an active layer, so a missing
            // layer is a configuration error.
            if (ddo is ODXDdsShortNameRef)
            {
                if (activeDiagLayer == null)
                    throw new ODXCommException(ODXErrorCategory.CONFIG, this, "ODXParam", 24,
                        "Ermittlung des DOPs des ODXParams: Die gegebene ShortNameRef kann nicht aufgelöst werden, weil kein ActiveDiagLayer übergeben wurde.",
                        "ODXParam", ShortName, "PatentElement", ParentElem.ToIdString(), "Anlass", reason, "ShortNameRef", ddo.ShortName);
                // Any failure of the lookup is rethrown as a CONFIG error that names the
                // short-name reference; the original exception is not attached.
                try { ddo = activeDiagLayer.getDataDictObjByShortName_withEx(((ODXDdsShortNameRef)ddo).SNRef); }
                catch (Exception) {
                    throw new ODXCommException(ODXErrorCategory.CONFIG, this, "ODXParam", 22,
                        "Ermittlung des DOPs des ODXParams: Die gegebene ShortNameRef kann nicht aufgelöst werden.",
                        "ODXParam", ShortName, "PatentElement", ParentElem.ToIdString(), "Anlass", reason, "ShortNameRef", ddo.ShortName);
                }
            }
            // Only a DOP is accepted as the result; any other kind of dictionary object throws
            // with its type name.
            if (ddo is ODXDataObjectProperty)
                return (ODXDataObjectProperty)ddo;
            else
                throw new ODXCommException(ODXErrorCategory.CONFIG, this, "ODXParam", 23,
                    "Ermittlung des DOPs des ODXParams: Das gegebene DataDictionaryObject ist kein DataObjectProperty.",
                    "ODXParam", ShortName, "PatentElement", ParentElem.ToIdString(), "Anlass", reason, "DataDictionaryObject", ddo.ShortName, "DDO-Type", ddo.GetType().Name);
        }
      
        /// <summary>
        /// ermittelt den Standard-CodedValue und den Standard-PhysicalValue
        /// </summary>
        /// <param name="dbReadingInProgress">wird noch die Datenbank gelesen?</param>
        /// <param name="activeDiagLayer">zum Auflösen von ShortNameRefs</param>
        /// <param name="codedDfltValue">out default coded value</param>
        /// <param name="physicalDfltValue">out default phys. value</param>
        private void gatherCodedAndPhysicalDefaultValue(bool dbReadingInProgress, ODXDiagnosticLayer activeDiagLayer, out object codedDfltValue, out object physicalDfltValue)
        {
            // Both outputs start at null, so every early return below leaves them null.
            codedDfltValue = physicalDfltValue = null;
            // Defaults exist only for VALUE params that have a default text; every other case
            // returns null for both values.
            if (string.IsNullOrEmpty(physicalDefaultValueStr) || paramType != ParamType.VALUE)
                return;            
            string committerName = "Auswertung des PhysicalDefaultValues (" + physicalDefaultValueStr + ")" +
                " bei ODXParam \"" + ShortName + "\" von " + ParentElem.ToIdString();
            string error = null;
            // holen dedr DOP                
            ODXDataDictionaryObject ddo = this.ddo;
            error = null;
            string isViaSNR = "";
            // Unlike getDop, this uses the non-throwing lookup and collects problems as text, so
            // the caller never gets an exception from this method.
            if (ddo is ODXDdsShortNameRef)
            {
                if (activeDiagLayer != null)
                {
                    // A null result from the lookup ends up in the missing-DDO message below.
                    ddo = activeDiagLayer.getDataDictObjByShortName(((ODXDdsShortNameRef)ddo).SNRef);
                    isViaSNR = " (über ShortNameRef)";
                }
                else
                    error = "Habe ShortNameRef aber keinen ActiveDiagLayer.";
            }
            ODXDataObjectProperty dop = null;
            if (string.IsNullOrEmpty(error))
            {
                if (ddo == null)
                    error = "Es ist kein DDO angegeben.";
                else if (ddo is ODXDataObjectProperty)
                    dop = (ODXDataObjectProperty)ddo;
                else
                    error = "Der angegebene DDO ist vom falschen Typ (" + ddo.GetType().Name + ").";
            }
            // While the database is being read, a failure is stored as a read warning and logged;
            // at run time it is only logged. In both cases the defaults stay null.
            if (!string.IsNullOrEmpty(error))
            {
                error = committerName + ": DOP holen: " + error + isViaSNR;
                if (dbReadingInProgress)
                { addDbReadWarning(error); logDbReadMsg(AsMessageCategory.DATABASE, error); }
                else
                    logRuntimeMsg(AsMessageCategory.DATABASE, error);                                
                return;
            }
            string physDefaultValue = physicalDefaultValueStr;
            // Konvertieren in Wert
            try
            { physicalDfltValue = Coder.ConvertToPhysicalDataType(physDefaultValue, dop.PhysicalType); }
            catch (Exception ex)
            {
                error = committerName + ": Konvertierung in den PhysicalValue: " + ex.Message;
                if (dbReadingInProgress)
                { addDbReadWarning(error); logDbReadMsg(AsMessageCategory.DATABASE, error); }
                else
                    logRuntimeMsg(AsMessageCategory.DATABASE, error); 
                return;
            }
            try { codedDfltValue = dop.physicalValueToCodedValue(physicalDfltValue); }
            catch (Exception ex)
            {
                error = committerName + ": Konvertierung in den CodedValue: " + ex.Message;
                if (dbReadingInProgress)
                { addDbReadWarning(error); logDbReadMsg(AsMessageCategory.DATABASE, error); }
                else
                    logRuntimeMsg(AsMessageCategory.DATABASE, error); 
            }
        }

        /// <summary>
        /// gibt den Standard-CodedValue und den Standard-PhysicalValue zurück, wenn vorhanden
        /// </summary>
        /// <param name="activeDiagLayer">zum Auflösen von ShortNameRefs</param>
        /// <param name="codedDfltValue">out default coded value</param>
        /// <param name="physicalDfltValue">out default phys. value</param>
        private void getCodedAndPhysicalDefaultValue(ODXDiagnosticLayer activeDiagLayer, out object codedDfltValue, out object physicalDfltValue)
        {
            // A short-name reference is resolved on each call because its target depends on the
            // active layer. A direct dictionary object reuses the values computed once in the
            // constructor.
            if (ddo != null)
            {
                if (ddo is ODXDdsShortNameRef)
                {
                    gatherCodedAndPhysicalDefaultValue(false, activeDiagLayer, out codedDfltValue, out physicalDfltValue);
                }
                else
                {
                    codedDfltValue = codedDefaultValue;
                    physicalDfltValue = physicalDefaultValue;
                }
            }
            else
                codedDfltValue = physicalDfltValue = null;
        }

        /// <summary>
        /// ermittelt den CodedValue für die PhysicalConstant des ODXPhysicalConstParams
        /// </summary>
        private void setPhysConstCodedAndPhysicalValue()
        {
            // Passes no layer; the constructor calls this only when the dictionary object is not a
            // short-name reference, so getDop needs no layer there.
            setPhysConstCodedAndPhysicalValue(null);
        }

        /// <summary>
        /// ermittelt den CodedValue für die PhysicalConstant des ODXPhysicalConstParams
        /// </summary>
        /// <param name="activeDiagLayer">der ActiveDiagLayer (bei ShortNameRef-Auflösung)</param>
        private void setPhysConstCodedAndPhysicalValue(ODXDiagnosticLayer activeDiagLayer)
        {
            // nur einmal auswerten
            if (physConstCodedValue != null && physConstPhysicalValue != null)
                return;
            // The check above caches only a fully successful run. If the coded conversion failed,
            // the physical value is set but the coded one is null, so the work is retried on the
            // next call.
            string commiterName = "Auswertung der PhysicalConstant (" + physConstPhysicalValueStr+") bei ODXParam \"" + ShortName + "\" von " + ParentElem.ToIdString();
            // An empty constant text throws before any DOP lookup.
            if (string.IsNullOrEmpty(physConstPhysicalValueStr))
                throw new ArgumentException(commiterName+": es ist kein Wert angegeben");
            if (paramType != ParamType.PHYS_CONST)
                throw new ArgumentException(commiterName+": die Funktion wurde auf einen ODXParam falschen Typs angewendet");
            // Errors from getDop, such as a missing layer or a DDO that is not a DOP, are passed
            // on unchanged as ODXCommException, unlike the conversion errors below.
            ODXDataObjectProperty dop = getDop(activeDiagLayer, "Auswertung der PhysicalConstant (" + physConstPhysicalValueStr + ")");
            // Konvertieren in Wert
            try
            {
                physConstPhysicalValue = Coder.ConvertToPhysicalDataType(physConstPhysicalValueStr, dop.PhysicalType);
            }
            catch (Exception ex)
            {
                // Conversion errors are rethrown as ArgumentException that keeps only the original
                // message.
                throw new ArgumentException(commiterName + ": " + ex.Message);
            }
            // Konvertieren in CodedValue
            try
            {
                physConstCodedValue = dop.physicalValueToCodedValue(physConstPhysicalValue);
            }
            catch (Exception ex)
            {
                throw new ArgumentException(commiterName + ": Konvertierung in den CodedValue: " + ex.Message);
            }
        }

        /// <summary>
        /// für checkBitPos(): Prüft, ob die BitVerschiebung des ODXParams okay ist.
        /// </summary>
        /// <param name="codedType">der CodedType</param>
        private void checkBitPos_intern(ODXDiagCodedType codedType)
        {
            // A bit shift is only allowed for standard length coded types; checkBitPos calls this
            // only when bitPos is non-zero.
            if (codedType.LengthInfo != ODXDiagCodedType.LengthType.STANDARD_LENGTH_TYPE)
                throw new ODXCommException(ODXErrorCategory.ARGUMENT, this, "ODXParam", 12, "Ungültige Bitverschiebung",
                    "Bitverschiebung", bitPos, "ODXParam", ShortName, "ParamType", paramType, "CodedType-LengthType", codedType.LengthInfo, "CodedType-BitLength", codedType.BitLength,
                    "ParentElement", ParentElem.ToIdString());
        }

        /// <summary>
        /// Prüft, ob die BitVerschiebung des ODXParams okay ist und merkt sie.
        /// </summary>
        /// <param name="activeDiagLayer">der ActiveDiagLayer (bei ShortNameRef-Auflösung)</param>
        private void checkBitPos(ODXDiagnosticLayer activeDiagLayer)
        {
            // Returns at once once a check has succeeded; a failed check throws and leaves
            // bitPosOK false.
            if (bitPosOK)
                return;
            // A shift of 0 is valid for every param type, so no coded type is needed.
            if (bitPos == 0)
            {
                bitPosOK = true;
                return;
            }
            if (paramType == ParamType.CODED_CONST)
            {
                checkBitPos_intern(codedConstType);
            }
            else if (paramType == ParamType.VALUE || paramType == ParamType.PHYS_CONST)
            {
                // For VALUE and PHYS_CONST the coded type comes from the resolved DOP, so with a
                // short-name reference this needs the active layer.
                ODXDataObjectProperty dop = getDop(activeDiagLayer, "Prüfung der Bitverschiebung");
                checkBitPos_intern(dop.CodedType);
            }
            else if (paramType == ParamType.RESERVED)
            {
                // A RESERVED param without a coded type accepts any shift from 0 to 7, because it
                // is written and read bit-wise with reserved_bitLength bits.
                if (codedConstType != null)
                    checkBitPos_intern(codedConstType);
            }
            else
                throw new ODXCommException(ODXErrorCategory.ARGUMENT, this, "ODXParam", 11, "Ungültige Bitverschiebung",
                    "Bitverschiebung", bitPos, "ODXParam", ShortName, "ParamType", paramType,
                    "ParentElement", ParentElem.ToIdString());
            bitPosOK = true;
        }

        /// <summary>
        /// Writes this param's default into the request data under prefix plus ShortName. Params
        /// without a dictionary object, such as CODED_CONST, TABLE_KEY or RESERVED, return right
        /// away.
        /// </summary>
        public void setDefaultParameter(RequestResponseData parameters, string paramNamePrefix, ODXDiagnosticLayer activeDiagLayer, ODXRequestResponse requestResponse)
        {
            // wenn DDO = SNR: evtl. Default Value über die SNR holen
            ODXDataDictionaryObject ddo = this.ddo;
            // A short-name reference is swapped for the dictionary object that the active layer
            // resolves; a null result ends the method.
            if (ddo is ODXDdsShortNameRef)
                ddo = activeDiagLayer.getDataDictObjByShortName(((ODXDdsShortNameRef)ddo).SNRef);
            if (ddo == null)
                return; // nichts zu tun

            // prüfen, ob ddo ein DOP ist. Wenn nicht: Standard-Einträge per DDO holen
            if ((ddo is ODXDataObjectProperty) == false)
            {
                // A dictionary object that is not a DOP sets its own defaults, with this param's
                // full name as the new prefix.
                ddo.setDefaultParameter(parameters, paramNamePrefix + ShortName, activeDiagLayer, requestResponse);
            }
            else
            {
                object codedDfltValue, physicalDfltValue;
                // For a PHYS_CONST param the coded default comes back null, so nothing is written
                // for it.
                getCodedAndPhysicalDefaultValue(activeDiagLayer, out codedDfltValue, out physicalDfltValue);
                // A null coded default means that no default was defined or that it could not be
                // converted; the request data then stays untouched.
                if (codedDfltValue == null)
                    return; // die Werte konnten nicht ermittelt werden.
                // ReqRes-Parameter prüfen bzw. anlegen
                RequestResponseData.DataObject parameter = parameters.getValueObject(paramNamePrefix + ShortName);
                // An existing parameter keeps its object and gets the coded default; the physical
                // value is set only when it is known.
                if (parameter != null)
                {
                    parameter.setCodedValue(codedDfltValue);
                    if (physicalDfltValue != null)
                        parameter.setAssociatedPhysicalValue(physicalDfltValue);
                }
                else
                {
                    parameter = new RequestResponseData.DataObject(paramNamePrefix + ShortName, false, false, physicalDfltValue, codedDfltValue, true);
                    parameters.add(parameter);
                }
                // Logs the request/response type and name together with both defaults, so the
                // source of a changed request value can be traced.
                logRuntimeMsg(AsMessageCategory.ODX_COMM_LIB_EDIT_REQUEST, requestResponse.Type+" \"" + requestResponse.ShortName + "\": Parameter \"" + ShortName + "\" auf Standard-Wert gesetzt (Coded: <" + codedDfltValue + ">, Physical: <" + physicalDfltValue + ">)");
            }
        }

        /// <summary>
        /// Encodes this param into bae at its computed byte position. The switch dispatches on the
        /// param type, and nested dictionary objects, table key DOPs and table row structures
        /// encode themselves with the full parameter name.
        /// </summary>
        internal void buildPDU(Tools.ByteArrayEncoder bae, string paramNamePrefix, int byteOffset, ODXDiagnosticLayer activeDiagLayer, RequestResponseData parameters, byte[] requestMessage)
        {
            // The bit shift is checked before anything is written, so an invalid shift fails
            // without touching bae.
            checkBitPos(activeDiagLayer);

            int bp;
            // With BYTE-POSITION given, the position is relative to byteOffset; for example,
            // byteOffset 10 and BYTE-POSITION 2 give bp 12. Without it, the first param of the
            // collection starts at byteOffset and later ones continue at bae.NextBytePos.
            if (bytePos < 0)
            {
                if (parentParamCollection.OdxParams.indexOf(this) == 0)
                    bp = byteOffset;
                else
                    bp = bae.NextBytePos;
            }
            else
                bp = byteOffset + bytePos;

            // An ODXCommException thrown inside passes through unchanged; any other exception
            // becomes an ARGUMENT error carrying the full parameter name.
            try
            {
                switch (paramType)
                {
                    case ParamType.CODED_CONST:
                        codedConstType.buildPDU(bae, bp, bitPos, codedConstValue, false);
                        break;
                    case ParamType.VALUE:
                        // VALUE params take their value from the request data under the full name.
                        ddo.buildPDU(bae, paramNamePrefix+ShortName, bp, bitPos, activeDiagLayer, parameters, requestMessage);
                        break;
                    case ParamType.PHYS_CONST:
                        // The constant is converted here, at the latest, because with a short-name
                        // reference it could not be converted while loading.
                        setPhysConstCodedAndPhysicalValue(activeDiagLayer);
                        ODXDataObjectProperty dop = getDop(activeDiagLayer, "");
                        dop.CodedType.buildPDU(bae, bp, bitPos, physConstCodedValue, false);
                        break;
                    case ParamType.MATCHING_REQUEST_PARAM:
                        // When neither the request message nor the request data gives a value,
                        // nothing is written for this param.
                        byte[] matchVal = getMatchingRequestValue(paramNamePrefix, parameters, requestMessage);
                        if (matchVal != null)
                            bae.writeByteArray(matchVal, bp, true);
                        break;
                    case ParamType.TABLE_KEY:
                        // The key must exist in the table unless it was given as a raw value; for
                        // example, a coded key that matches no table row throws before encoding.
                        RequestResponseData.DataObject pseudoRequestParam = table.KeyDOP.prepareRequestParamForBuildPDU(paramNamePrefix+ShortName, parameters);
                        if (!pseudoRequestParam.IsSetByRawValue && !(table.doesCodedKeyExists(pseudoRequestParam.CodedValue)))
                            throw new ODXCommException(ODXErrorCategory.ARGUMENT, this, "ODXParam", 711, "Der gegebene TABLE-KEY für den geforderten TABLE existiert nicht.", 
                                "TableKey-CodedValue", pseudoRequestParam.CodedValue, "Table", table.ShortName, "ReqRes-Param", paramNamePrefix+ShortName, "ParentElement", ParentElem.ToIdString());
                        table.KeyDOP.buildPDU(bae, paramNamePrefix + ShortName, bp, bitPos, activeDiagLayer, parameters, requestMessage);
                        break;
                    case ParamType.TABLE_STRUCT:
                        // Reads the value of the key param from the same prefix level, finds the
                        // row with that coded key, and encodes that row's structure in place of
                        // this param.
                        string fqName_tableKeyParam = paramNamePrefix + tableKeyParam.ShortName;
                        RequestResponseData.DataObject pseudoRequestParam2 = tableKeyParam.table.KeyDOP.prepareRequestParamForBuildPDU(fqName_tableKeyParam, parameters);
                        ODXTableRow currentRow = tableKeyParam.table.getRowByCodedKey(pseudoRequestParam2.CodedValue);
                        if (currentRow == null)
                            throw new ODXCommException(ODXErrorCategory.ARGUMENT, this, "ODXParam", 712, "Der gegebene TABLE-KEY für den geforderten TABLE existiert nicht.", 
                                "TableKey-CodedValue", pseudoRequestParam2.CodedValue, "Table", tableKeyParam.table.ShortName, "ReqRes-Param", paramNamePrefix+ShortName, "ParentElement", ParentElem.ToIdString());
                        currentRow.Structure.buildPDU(bae, paramNamePrefix+ShortName, bp, bitPos, activeDiagLayer, parameters, requestMessage);
                        break;
                    case ParamType.RESERVED:
                        RequestResponseData.DataObject resParam = parameters.getValueObject(paramNamePrefix + ShortName);
                        // A caller-given value is used only if it was set as a raw value with no
                        // physical value. Otherwise the defined constant is written, or, without a
                        // coded type, 0 across reserved_bitLength bits.
                        if (resParam != null  && resParam.RawValue != null && resParam.PhysicalValue == null && resParam.IsSetByRawValue)
                        {// per Parameter gegebenen Wert verwenden
                            if (codedConstType != null)
                            {
                                // The raw value is first checked and converted to the coded type's
                                // base type, with UINT32 as the physical type.
                                try
                                { resParam.checkAndConvertValuesToOdxTypes(codedConstType.BaseDataType, ODXDataObjectProperty.PhysicalDataType.UINT32); }
                                catch (Exception ex) { throw new ODXCommException(ODXErrorCategory.ARGUMENT, this, "ODXParam", 713, "Der für den RESERVED-Param gegebene CodedValue konnte nicht in den internen Typ konvertiert werden.",
                                        "ParamName", paramNamePrefix + ShortName, "Fehler", ex); }
                                codedConstType.buildPDU(bae, bp, bitPos, resParam.RawValue, true);
                            }
                            else 
                                bae.writeUInt(Convert.ToUInt32(resParam.CodedValue), reserved_bitLength, bp, bitPos, true);
                        }
                        else
                        {// definitions Wert/default verwenden
                            if (codedConstType != null)
                                codedConstType.buildPDU(bae, bp, bitPos, codedConstValue, false);
                            else
                                bae.writeUInt(0, reserved_bitLength, bp, bitPos, true);
                        }
                        break;
                    default:
                        throw new ODXCommException(ODXErrorCategory.INTERN, this, "ODXParam", 799, "Unbekannter ParamType bei ODXParam", "ParamType", paramType, "ODXParam", ShortName, "ParentElement", ParentElem.ToIdString());
                }
            }
            catch (ODXCommException) { throw; }
            catch (Exception ex)
            { throw new ODXCommException(ODXErrorCategory.ARGUMENT, this, "ODXParam", 798, "Fehler beim Kodieren der PDU",
                "ParamName", paramNamePrefix + ShortName, "Fehler", ex); }
        }

        /// <summary>
        /// Takes the expected bytes from the request message first. It falls back to the request
        /// data only when the message is null or too short.
        /// </summary>
        private byte[] getMatchingRequestValue(string paramNamePrefix, RequestResponseData parameters, byte[] requestMessage)
        {
            // Wert aus Request-Message extrahieren
            byte[] reqVal = null;
            // For example, position 1 and length 2 need a message of at least 3 bytes; the message
            // AA BB CC then gives BB CC.
            if (requestMessage != null && requestMessage.Length >= match_requestBytePos + match_byteLength)
            {
                reqVal = new byte[match_byteLength];
                Array.Copy(requestMessage, match_requestBytePos, reqVal, 0, match_byteLength);
            }
            // aus Parameter holen
            if (reqVal == null)
            {
                RequestResponseData.DataObject ddd = parameters.getValueObject(paramNamePrefix+ShortName);
                if (ddd != null)
                {
                    // Only coded values of a type that Coder accepts for matching params are
                    // turned into bytes.
                    if (ddd.CodedValue != null && Coder.ObjectIsSupportedForMatchingRequestParam(ddd.CodedValue))
                    {
                        // Conversion errors are swallowed, so the result is then null and the
                        // param is skipped when encoding.
                        try
                        {
                            byte[] value = Coder.ObjectToByteArray(ddd.CodedValue, true);
                            // For example, a coded value that converts to the single byte 12 with
                            // length 3 gives 00 00 12.
                            if (value.Length <= match_byteLength) // zu lange Werte werden nicht übernommen, kürzere werden vorne mit 0x00 aufgefüllt
                            {
                                reqVal = new byte[match_byteLength];
                                ByteArrayTools.FillByteArray(reqVal, 0, match_byteLength - value.Length, 0x00);
                                Array.Copy(value, 0, reqVal, match_byteLength - value.Length, value.Length);
                            }
                        }
                        catch (Exception) { }
                    }
                }
            }
            // Null when neither source gave a usable value.
            return reqVal;
        }

        /// <summary>
        /// Adds descriptive info about this param for editing a request. Unlike buildPDU, most
        /// failures here drop the param or add it without a value instead of throwing.
        /// </summary>
        internal void addParamInfos(RequestResponseParamInfos paramInfos, string paramNamePrefix, bool isInMuxStruct, bool isInArray, bool isInTableStruct, ODXDiagnosticLayer activeDiagLayer, RequestResponseData parameters, byte[] requestMessage)
        {
            // An invalid bit shift silently leaves this param out of the infos.
            try { checkBitPos(activeDiagLayer); }
            catch (Exception) { return; }

            switch (paramType)
            {
                case ParamType.CODED_CONST:
                    // The constant and its coded type are listed without a DOP, because
                    // CODED_CONST params have none.
                    paramInfos.addParamInfo(new RequestResponseParamInfo(paramNamePrefix+ShortName, isInMuxStruct, isInArray, isInTableStruct, codedConstType, codedConstValue)); 
                    break;
                case ParamType.VALUE:
                    // VALUE params let their dictionary object add its own infos under the full
                    // name.
                    ddo.addParamInfos(paramInfos, paramNamePrefix+ShortName, isInMuxStruct, isInArray, isInTableStruct, activeDiagLayer, parameters, requestMessage);
                    break;
                case ParamType.PHYS_CONST:
                    // Any failure to resolve the DOP or convert the constant leaves this param out
                    // of the infos.
                    try
                    {
                        setPhysConstCodedAndPhysicalValue(activeDiagLayer);
                        ODXDataObjectProperty dop = getDop(activeDiagLayer, "");
                        paramInfos.addParamInfo(new RequestResponseParamInfo(paramNamePrefix+ShortName, isInMuxStruct, isInArray, isInTableStruct, dop, physConstCodedValue, physConstCodedValue, physConstPhysicalValue,
                            RequestResponseParamInfo.ParamType.PHYSCONST, null));
                    }
                    catch (Exception) { }
                    break;
                case ParamType.MATCHING_REQUEST_PARAM:
                    // The value may be null; the info is still added with the byte length so the
                    // param stays visible.
                    byte[] reqVal = getMatchingRequestValue(paramNamePrefix, parameters, requestMessage);
                    // addParamInfo()
                    paramInfos.addParamInfo(new RequestResponseParamInfo(paramNamePrefix+ShortName, isInMuxStruct, isInArray, isInTableStruct, match_byteLength, reqVal));
                    // Marks the collected infos as depending on the request message, since this
                    // param's value comes from it.
                    paramInfos.setDependsOnRequestMessage();
                    // The value is handed to the request/response object only when both the value
                    // and that object exist.
                    if (reqVal != null && paramInfos.RequestResponse != null)
                        paramInfos.RequestResponse.addSetParamValueForMatchingRequestParam(this, reqVal, activeDiagLayer, parameters);
                    break;
                case ParamType.TABLE_KEY:
                    // Current key values come from the request data; without a request object, the
                    // info is added with null values.
                    RequestResponseData.DataObject request = table.KeyDOP.prepareRequestParamForAddParamInfos(paramNamePrefix+ShortName, parameters);
                    object codedV = null;
                    object physV = null;
                    if (request != null)
                    {
                        codedV = request.CodedValue;
                        physV = request.PhysicalValue;
                    }
                    paramInfos.addParamInfo(new RequestResponseParamInfo(paramNamePrefix+ShortName, isInMuxStruct, isInArray, isInTableStruct, table, codedV, physV)); 
                    break;
                case ParamType.TABLE_STRUCT:
                    // If the key value selects a row, that row's structure adds its infos with
                    // isInTableStruct set to true, and the break leaves the switch. Otherwise an
                    // EMPTY_TABLESTRUCT entry is added.
                    string fqName_tableKeyParam = paramNamePrefix + tableKeyParam.ShortName;
                    RequestResponseData.DataObject request2 = tableKeyParam.table.KeyDOP.prepareRequestParamForAddParamInfos(fqName_tableKeyParam, parameters);
                    if (request2 != null && request2.CodedValue != null)
                    {
                        try
                        {
                            ODXTableRow row = tableKeyParam.table.getRowByCodedKey(request2.CodedValue);
                            if (row != null)
                            {
                                row.Structure.addParamInfos(paramInfos, paramNamePrefix+ShortName, isInMuxStruct, isInArray, true, activeDiagLayer, parameters, requestMessage);
                                break;
                            }
                            // This is reached only when the key has a value but no row matches it,
                            // so an unknown key is logged before the empty entry is added.
                            logRuntimeMsg(AsMessageCategory.ODX_COMM_LIB_EDIT_REQUEST, "ODXParam: addParamInfos(): Der TABLE-KEY " + request2.CodedValue + " (CodedValue) für TABLE \"" + tableKeyParam.table.ShortName + "\" existiert nicht bei Param \"" + paramNamePrefix + ShortName + "\" (von " + ParentElem.ToIdString() + ")");
                        }
                        catch (Exception) { }
                    }
                    paramInfos.addParamInfo(new RequestResponseParamInfo(paramNamePrefix+ShortName, isInMuxStruct, isInArray, isInTableStruct, RequestResponseParamInfo.ParamType.EMPTY_TABLESTRUCT));
                    break;
                case ParamType.RESERVED:
                    // Without a given value, the info carries the defined constant and the coded
                    // type, which may be null.
                    RequestResponseData.DataObject resParam = parameters.getDataObject(paramNamePrefix + ShortName);
                    if (resParam == null)
                    { // ohne gegebenen Wert
                        paramInfos.addParamInfo(new RequestResponseParamInfo(paramNamePrefix+ShortName, isInMuxStruct, isInArray, isInTableStruct, reserved_bitLength, codedConstType, codedConstValue, false));
                    }
                    else
                    { // mit dem per Parameter gegebenem Wert
                        // Conversion errors are ignored; without a coded type, UINT32 is used as
                        // the coded base type.
                        try
                        {
                            if (codedConstType != null)
                                resParam.checkAndConvertValuesToOdxTypes(codedConstType.BaseDataType, ODXDataObjectProperty.PhysicalDataType.UINT32);
                            else
                                resParam.checkAndConvertValuesToOdxTypes(ODXDiagCodedType.CodedDataType.UINT32, ODXDataObjectProperty.PhysicalDataType.UINT32);                        
                        }
                        catch (Exception) { }
                        // The last argument tells whether the shown value came in as a raw value
                        // or as a coded value.
                        if (resParam.IsSetByRawValue)
                            paramInfos.addParamInfo(new RequestResponseParamInfo(paramNamePrefix+ShortName, isInMuxStruct, isInArray, isInTableStruct, reserved_bitLength, codedConstType, resParam.RawValue, true));
                        else
                            paramInfos.addParamInfo(new RequestResponseParamInfo(paramNamePrefix+ShortName, isInMuxStruct, isInArray, isInTableStruct, reserved_bitLength, codedConstType, resParam.CodedValue, false));
                    }
                    break;
            }
        }

        /// <summary>
        /// Decodes this param from bad and adds the decoded value objects to r.Values. Problems are
        /// reported through r.setError rather than thrown; r.Error is checked again after each
        /// nested call to stop at the first error.
        /// </summary>
        internal void evaluatePDU(RequestResponseEvalResult r, string paramNamePrefix, bool isInMuxStruct, bool isInTableStruct, int byteOffset, ODXDiagnosticLayer activeDiagLayer, ODXParam requestResponseParamDefinition, Tools.ByteArrayDecoder bad, byte[] requestMessage)
        {
            // Same position rule as in buildPDU; bp is computed before the bit check so that
            // errors can report it.
            int bp;
            if (bytePos < 0)
            {
                if (parentParamCollection.OdxParams.indexOf(this) == 0)
                    bp = byteOffset;
                else
                    bp = bad.NextBytePos;
            }
            else
                bp = byteOffset + bytePos;

            // An invalid bit shift is turned into an error on r at position bp, and decoding of
            // this param ends.
            try { checkBitPos(activeDiagLayer); }
            catch (Exception ex) { r.setError(ODXCommException.Create(ex, this, "ODXParam", 801, "ungültig BitPos-Angabe"), bp);  return; }
            
            // The full name is the key under which this param's values are stored in r.Values.
            string fqName = paramNamePrefix+ShortName;

            object value;
            ODXCommException valueConversionExc;
            switch (paramType)
            {
                case ParamType.CODED_CONST:
                    // The decoded value is added to r.Values before the comparison, so a
                    // mismatching constant is still visible next to the error.
                    object value_codedConst = codedConstType.evaluatePDU(r, bp, bitPos, bad, out value, out valueConversionExc);
                    if (r.Error != null) return;
                    if (valueConversionExc != null) { r.setError(valueConversionExc, bp); return; }
                    RequestResponseData.DataObject dobj_codedConst = new RequestResponseData.DataObject(fqName, isInMuxStruct, isInTableStruct, codedConstType,
                        value_codedConst, requestResponseParamDefinition);
                    r.Values.add(dobj_codedConst);
                    // A received constant that differs from the defined one makes the answer
                    // unknown.
                    if (codedConstType.compareCodedValues(value_codedConst, codedConstValue) != 0)
                    { r.setError(new ODXCommException(ODXErrorCategory.UNKNOWNANSWER, this, "ODXParam", 851, "Die dekodierte CodedConstant ist ungleich der definierten.", "CodedConst_IstValue", value_codedConst, "CodedConst_SollValue", codedConstValue), bp); return; }
                    break;
                case ParamType.VALUE:
                    // The dictionary object stores its own values and errors, so nothing is left
                    // to do here.
                    ddo.evaluatePDU(r, fqName, isInMuxStruct, isInTableStruct, bp, bitPos, activeDiagLayer, requestResponseParamDefinition, bad, requestMessage);
                    return; // interne Realisierung
                case ParamType.PHYS_CONST:
                    ODXDataObjectProperty dop;
                    // A DOP that cannot be resolved sets an error and leaves the switch without
                    // reading any bits.
                    try { dop = getDop(activeDiagLayer, "Auswertung der PhysicalConstant (" + physConstPhysicalValueStr + ")"); }
                    catch (Exception ex) { r.setError(ODXCommException.Create(ex, this, "ODXParam", 862, "DOP kann nicht gefunden werden"), bp); break; }
                    object value_physConst = dop.CodedType.evaluatePDU(r, bp, bitPos, bad, out value, out valueConversionExc);
                    if (r.Error != null) return;
                    if (valueConversionExc != null) { r.setError(valueConversionExc, bp); return; }
                    object physValue_physConst = null;
                    // The decoded coded value is converted through the DOP so that the stored
                    // object carries both values.
                    try { physValue_physConst = dop.codedValueToPhysicalValue(value_physConst); }
                    catch (Exception ex) { r.setError(new ODXCommException(ODXErrorCategory.UNKNOWNANSWER, this, "ODXParam", 863, "Aus dem Wert der dekodierte PhysicalConstant lässt sich nicht der physikalische Wert bestimmen.",
                        "CodedValue", value_physConst, "ODXParam", ShortName, "ParentElement", ParentElem.ToIdString(), "Fehler", ex), bp); break; }
                    // The object is marked as a physical constant and linked to its DOP and to the
                    // param definition before it is added.
                    RequestResponseData.DataObject dobj_physConst = new RequestResponseData.DataObject(fqName, isInMuxStruct, isInTableStruct, physValue_physConst, value_physConst);
                    dobj_physConst.setValueToPhysConst();
                    
                    dobj_physConst.setLinksToDataDefinitionValue(dop, requestResponseParamDefinition);
                    r.Values.add(dobj_physConst);
                    // The expected constant is computed only after the decoded value was stored,
                    // so a configuration error about the constant still leaves the decoded value
                    // in r.Values.
                    try { setPhysConstCodedAndPhysicalValue(activeDiagLayer); }
                    catch (Exception ex) { r.setError(new ODXCommException(ODXErrorCategory.CONFIG, this, "ODXParam", 864, "ungültiger Coded- oder PhysicalValue", "Fehler", ex), bp); break; }
                    // The comparison is done on coded values, so two different physical texts that
                    // map to the same coded value count as equal.
                    if (dop.CodedType.compareCodedValues(value_physConst, physConstCodedValue) != 0)
                    { r.setError(new ODXCommException(ODXErrorCategory.UNKNOWNANSWER, this, "ODXParam", 861, "Die dekodierte PhysicalConstant ist ungleich der definierten.", "CodedValue-Ist", value_physConst, "CodedValue-Soll", physConstCodedValue, "PhysicalValue-Ist",
                        physValue_physConst, "PhysicalValue-Soll", physConstPhysicalValue, "ODXParam", ShortName, "ParentElement", ParentElem.ToIdString()), bp); return; }
                    break;
                case ParamType.MATCHING_REQUEST_PARAM:
                    byte[] value_match;
                    // Reads exactly match_byteLength whole bytes at bp.
                    try { value_match = bad.readByteArray(bp, match_byteLength, match_byteLength, true); }
                    catch (Exception ex) { r.setError(new ODXCommException(ODXErrorCategory.UNKNOWNANSWER, this, "ODXParam", 821, "Fehler beim Extrahieren des Wertes eines MATCHING-REQUEST-PARAMs", "ParamName", fqName, "Fehler", ex, "ODXParam", ShortName, "ParentElement", ParentElem.ToIdString()), bp); break; }
                    RequestResponseData.DataObject dobj_match = new RequestResponseData.DataObject(fqName, isInMuxStruct, isInTableStruct, match_byteLength, value_match,
                        requestResponseParamDefinition);
                    r.Values.add(dobj_match);
                    // Without a request message the read bytes are accepted unchecked.
                    if (requestMessage != null)
                    {
                        // For example, position 4 and length 2 need a request message of at least
                        // 6 bytes.
                        if (requestMessage.Length < match_requestBytePos + match_byteLength)
                        { r.setError(new ODXCommException(ODXErrorCategory.UNKNOWNANSWER, this, "ODXParam", 822, "Auswertung eines MATCHING-REQUEST-PARAM: Die RequestMessage ist zu kurz für den Soll-Wert.", "ParamName", fqName, "RequestMessage",
                            Tools.Coder.ByteArrayToHexString(requestMessage, ""), "BytePos", match_requestBytePos, "ByteLength", match_byteLength, "ODXParam", ShortName, "ParentElement", ParentElem.ToIdString()), bp); return; }
                        byte[] value_request = new byte[match_byteLength];
                        Array.Copy(requestMessage, match_requestBytePos, value_request, 0, match_byteLength);
                        // The response bytes have to equal the request bytes exactly, byte for
                        // byte.
                        if (ByteArrayTools.CompareByteArrays(value_match, value_request) != 0)
                        { r.setError(new ODXCommException(ODXErrorCategory.UNKNOWNANSWER, this, "ODXParam", 823, "Der Wert eines MATCHING-REQUEST-PARAM stimmt nicht mit dem aus der RequestMessage überein.", "ParamName", fqName, "Wert-Ist", Coder.ByteArrayToHexString(value_match, ""),
                            "Wert-Soll", Coder.ByteArrayToHexString(value_request, ""), "ODXParam", ShortName, "ParentElement", ParentElem.ToIdString()), bp); return; }
                    }
                    break;
                case ParamType.TABLE_KEY:
                    // The key is decoded through the table's key DOP under this param's full name.
                    table.KeyDOP.evaluatePDU(r, fqName, isInMuxStruct, isInTableStruct, bp, bitPos, activeDiagLayer, requestResponseParamDefinition, bad, requestMessage);
                    if (r.Error != null) return;
                    // The key is then linked to the shared table object, which is created on the
                    // first use.
                    RequestResponseData.DataObject_Table tableObject_key = getOrGenerateAndAddIfNessecaryDataObjectTable(r.Values, fqName, table, isInMuxStruct, isInTableStruct);
                    if (tableObject_key != null) r.Values[fqName].setValueToTableKey(tableObject_key);
                    break;
                case ParamType.TABLE_STRUCT:
                    // Relies on the TABLE-KEY param at the same prefix having been decoded earlier
                    // in this evaluation; if it was not, or has no coded value, an error is set.
                    string fqName_tableKeyParam = paramNamePrefix + tableKeyParam.ShortName;
                    RequestResponseData.DataObject tableKeyDataObject = r.Values[fqName_tableKeyParam];
                    if (tableKeyDataObject == null || tableKeyDataObject.CodedValue == null)
                    { r.setError(new ODXCommException(ODXErrorCategory.UNKNOWNANSWER, this, "ODXParam", 871, "Der Wert des TableKeys für den TableStruct-Param ist unbekannt.", "TableKey", fqName_tableKeyParam, "TableStruct-Param", fqName), bp); return; }
                    // The row is chosen by the decoded coded key; a key that matches no row sets
                    // an error with both key values.
                    ODXTableRow row = tableKeyParam.table.getRowByCodedKey(tableKeyDataObject.CodedValue);
                    if (row == null)
                    { r.setError(new ODXCommException(ODXErrorCategory.UNKNOWNANSWER, this, "ODXParam", 872, "Der Wert des TableKeys für den TableStruct-Param hat einen unbekannten Wert.", "TableKey", fqName_tableKeyParam, "TableStruct-Param", fqName, "CodedValue", tableKeyDataObject.CodedValue, "PhysicalValue", tableKeyDataObject.PhysicalValue), bp); return; }
                    // The row's structure decodes in place of this param, with isInTableStruct set
                    // to true for its values.
                    row.Structure.evaluatePDU(r, fqName, isInMuxStruct, true, bp, bitPos, activeDiagLayer, requestResponseParamDefinition, bad, requestMessage);
                    if (r.Error != null) return;
                    // Looked up under the key param's full name, the same name the TABLE_KEY
                    // branch used, so key and struct end up in one table object.
                    RequestResponseData.DataObject_Table tableObject = getOrGenerateAndAddIfNessecaryDataObjectTable(r.Values, fqName_tableKeyParam, tableKeyParam.table, isInMuxStruct, isInTableStruct);
                    if (tableObject != null)
                        tableObject.add(row.CodedKey, row.PhysicalKey, r.Values[fqName].Structure);
                    break;
                case ParamType.RESERVED:
                    if (codedConstType != null)
                    {
                        object value_res = codedConstType.evaluatePDU(r, bp, bitPos, bad, out value, out valueConversionExc);
                        if (r.Error != null) return;
                        // A conversion failure of a reserved value is not an error; the value from
                        // the out parameter is stored instead.
                        if (valueConversionExc != null) value_res = value;
                        RequestResponseData.DataObject dobj_res = new RequestResponseData.DataObject(fqName, isInMuxStruct, isInTableStruct, reserved_bitLength, codedConstType,
                            value_res, requestResponseParamDefinition);
                        r.Values.add(dobj_res);
                    }
                    else
                    {
                        object value_res;
                        // Without a coded type, the field is read as an unsigned integer of
                        // reserved_bitLength bits.
                        try { value_res = bad.readUInt(reserved_bitLength, bp, bitPos, true, uint.MaxValue); }
                        catch (Exception ex) { r.setError(new ODXCommException(ODXErrorCategory.UNKNOWNANSWER, this, "ODXParam", 811, "Fehler beim Extrahieren des Wertes eines RESERVED Params", "ParamName", fqName,
                            "Fehler", ex, "ODXParam", ShortName, "ParentElement", ParentElem.ToIdString()), bp); break; }
                        RequestResponseData.DataObject dobj_res = new RequestResponseData.DataObject(fqName, isInMuxStruct, isInTableStruct, reserved_bitLength, codedConstType, value_res,
                            requestResponseParamDefinition);
                        r.Values.add(dobj_res);
                    }
                    break;
                default:
                    // Sets an INTERN error for a type the switch does not handle.
                    r.setError(new ODXCommException(ODXErrorCategory.INTERN, this, "ODXParam", 881, "Unbekannter ParamType des Params", "ParamType", paramType, "ODXParam", ShortName, "ParentElement", ParentElem.ToIdString()), bp); return;
            }
        }

        /// <summary>
        /// holt ein TableDataObject, bei Bedarf generiert dieses DataObject und fügt es ein
        /// </summary>
        /// <param name="r">die Datenverwaltung, in der das TableDataObject eingefügt wird und bereits wird</param>
        /// <param name="tableKeyParamFullQualifiedName">ShortName des Parameters im Table (vollqualifiziert)</param>
        /// <param name="table">der Table</param>
        /// <param name="isInMuxStruct">wird das TableDataObject in einer Struct verwendet, die sich in einer Mux-Structure befindet?</param>
        /// <param name="isInTableStruct">wird das TableDataObject in einer Struct verwendet, die sich in einem ODXTable befindet?</param>
        /// <returns>das generierte neue DataObject (dieses wurde bereits zu r hinzugefügt. Ist null, wenn ein anderes DataObject mit dem selben Name schon vorhanden ist und es kein TableDataObject ist</returns>
        private RequestResponseData.DataObject_Table getOrGenerateAndAddIfNessecaryDataObjectTable(RequestResponseData r, string tableKeyParamFullQualifiedName, ODXTable table, bool isInMuxStruct, bool isInTableStruct)
        {
            // Parameter-ShortName evtl. aufspalten, um die ArrayIndexe rauszuwerfen
            string[] shortNames = tableKeyParamFullQualifiedName.Split('.');
            // Each dot-separated part that IsArrayField reports as an array field is replaced by
            // its bare field name. As a result, all array elements map to one table object name.
            string currentField;
            int index;
            for (int i=0; i<shortNames.Length; i++)
            {
                if (RequestResponseData.DataObject_Container.IsArrayField(shortNames[i], out currentField, out index))
                    shortNames[i] = currentField;
            }

            // The name is the cleaned parts joined with dots, with <TABLE> appended, so it cannot
            // clash with a parameter's own full name.
            string tabName = Tools.PelteNix_Tools.StringsToString(shortNames, ".") + "<TABLE>";
            RequestResponseData.DataObject tabObject = r[tabName];
            // An existing object of the TABLE type is reused. An object of another type under that
            // name is logged, and null is returned so that callers skip the link.
            if (tabObject != null)
            {
                if (tabObject.Type != RequestResponseData.DataObject_Type.TABLE)
                {
                    logRuntimeMsg(AsMessageCategory.DATABASE, "getOrGenerateAndAddIfNessecaryDataObjectTable(): Unter dem Namen des TABLE-DataObjects \""+tabName+"\" existiert bereits ein anderes DataOject (" + tabObject.ToString() + ")");
                    return null;
                }
                // existiert bereits
            }
            else
            {
                // A new table object is registered through addDataObjectTable and not through add.
                tabObject = new RequestResponseData.DataObject(tabName, isInMuxStruct, isInTableStruct, new RequestResponseData.DataObject_Table(table, r));
                r.addDataObjectTable(tabObject);
            }
            // Returns the table part of the found or created object.
            return tabObject.Table;
        }
    }
}
