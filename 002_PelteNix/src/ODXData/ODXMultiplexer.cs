/*
 * Encodes and decodes an ODX multiplexer, whose switch key sits at a fixed byte and bit position
 * and whose coded value picks one of several cases, each with its own structure placed at the data
 * byte position. Both positions are relative to the byte offset the caller passes. With offset 4,
 * switch position 0 and data position 1, the key is read at byte 4 and the chosen structure starts
 * at byte 5. The key's parameter is named prefix.SwitchKey, while the chosen structure's
 * parameters keep the multiplexer's own prefix. getMatchingMuxCase turns a coded value into a case
 * for defaults, parameter info, encoding and decoding alike.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.Text;

using AS.Logging;
using PelteNix.Tools;


namespace PelteNix.ODXData
{
    public class ODXMultiplexer: ODXDataDictionaryObject
    {
        internal const string XMLELEMNAME = "MUX";
        internal const string XMLLISTNAME = "MUXS";

        /// <summary>
        /// These suffixes are appended after a dot to the multiplexer's parameter prefix.
        /// </summary>
        public const string PARAMSUFIX_SWITCHKEY = "SwitchKey";
        public const string PARAMSUFIX_SWITCHSTRUCT = "SwitchStruct";


        /// <summary>
        /// Byte offset of the selected case's structure, relative to the offset handed to buildPDU
        /// and evaluatePDU.
        /// </summary>
        private int dataBytePos;
        private int switchKeyBytePos;
        private int switchKeyBitPos;
        private ODXDataObjectProperty switchKeyDOP;

        /// <summary>
        /// Explicit cases are checked in order by getMatchingMuxCase; defaultCase is used only when
        /// none of them match, and it may be null.
        /// </summary>
        private ODXGenericCollection<ODXMuxCase> cases;
        private ODXMuxDefaultCase defaultCase;


        public int SwitchKeyBytePos
        { get { return switchKeyBytePos; } }
        public int SwitchKeyBitPos
        { get { return switchKeyBitPos; } }
        public ODXDataObjectProperty SwitchKeyDOP
        { get { return switchKeyDOP; } }


        public int DataBytePos
        { get { return dataBytePos; } }


        #region Konstruktor
        internal ODXMultiplexer(ODXDiagnosticLayer parentDiagLayer, XmlNode parentXmlNode)
            : base(parentDiagLayer, parentXmlNode, XMLELEMNAME)
        {
            #region BytePos
            this.dataBytePos = Convert.ToInt32(readXmlAtomWithEx(this.XMLNode, "BYTE-POSITION"));
            #endregion

            #region SwitchKey-Position und DOP
            XmlNode switchKeyNode = getChildNode_withEx(this.XMLNode, "SWITCH-KEY");
            this.switchKeyBytePos = Convert.ToInt32(readXmlAtomWithEx(switchKeyNode, "BYTE-POSITION"));
            this.switchKeyBitPos = Convert.ToInt32(readXmlAtom(switchKeyNode, "BIT-POSITION", "0"));
            this.switchKeyDOP = parentDiagLayer.getDopByXML_withEx(switchKeyNode);
            // The coded value is later converted to double to pick a case, and only these four
            // coded base types are accepted.
            if (switchKeyDOP.CodedType.BaseDataType != ODXDiagCodedType.CodedDataType.INT32 && 
                switchKeyDOP.CodedType.BaseDataType != ODXDiagCodedType.CodedDataType.UINT32 &&
                switchKeyDOP.CodedType.BaseDataType != ODXDiagCodedType.CodedDataType.FLOAT32 &&
                switchKeyDOP.CodedType.BaseDataType != ODXDiagCodedType.CodedDataType.FLOAT64)
                throw new ArgumentException("Multiplexer " + ToIdString() + " hat SwitchKey (" + switchKeyDOP.ToString() + ") vom falschen DatenTyp");
            // A bit position above 0 requires a key shorter than one byte that fits into the
            // remaining bits. For example, bit position 3 allows at most 5 bits and rejects 6. The
            // first test reports a key of 8 or more bits with its own message.
            if (this.switchKeyBitPos > 0 && switchKeyDOP.CodedType.BitLength >=8 )
                throw new ArgumentException("Multiplexer " + ToIdString() + " hat SwitchKey (" + switchKeyDOP.ToString() + ") mit BitVerschiebung (" + switchKeyBitPos + ") " +
                                             "obwohl der SwitchKey mind. 1 Byte lang ist");
            if (switchKeyBitPos > 0 && switchKeyDOP.CodedType.BitLength > (8 - switchKeyBitPos))
                throw new ArgumentException("Multiplexer " + ToIdString() + " hat SwitchKey (" + switchKeyDOP.ToString() + ") mit BitVerschiebung (" + switchKeyBitPos + ") " +
                                             "der nicht ins Byte passt");
            #endregion

            #region Cases
            // Each CASE element under CASES is read through createMuxCase, and a multiplexer
            // without cases is rejected.
            this.cases = new ODXGenericCollection<ODXMuxCase>(this, this.XMLNode, "CASES", "CASE", new ODXGenericCollection<ODXMuxCase>.ODXItemReader(createMuxCase));
            if (this.cases.Count == 0)
                throw new Exception("Es wurden keine Cases angegeben.");

            // prüfen ob zwei Cases Werte-Überschneidungen haben
            for (int firstCount = 0; firstCount < cases.Count; firstCount++)
            {
                // Each pair of cases is compared exactly once because the inner loop starts after
                // the outer index, and the first overlap found aborts construction.
                for (int otherCount = firstCount + 1; otherCount < cases.Count; otherCount++)
                {
                    if (cases[firstCount].doesOverlapWith(cases[otherCount]))
                        throw new Exception("Case \"" + cases[firstCount] + "\" und \"" + cases[otherCount] + "\" überlappen sich.");
                }
            }

            // Each case structure records this multiplexer as a user, so removing a case structure
            // also removes the multiplexer.
            foreach (ODXMuxCase muxCase in cases)
                muxCase.Structure.addAsUser(this);


            #endregion

            #region Default-Cases
            // DEFAULT-CASE is optional; without it, a switch value that matches no explicit case
            // has no case at all.
            if (getChildNode(this.XMLNode, "DEFAULT-CASE") != null)
            {
                // A read error is rethrown with its message prefixed so it shows where reading
                // failed.
                try
                {
                    this.defaultCase = new ODXMuxDefaultCase(this, this.XMLNode);
                }
                catch (Exception ex)
                { throw new Exception("Einlesen des DefaultCase: " + ex.Message); }
            }
            #endregion

            cleanUpAfterBuildUp();
        }
        #region callback für ODXGenericCollection
        /// <summary>
        /// The collection calls this for each CASE node, and failures get a prefix naming the cases
        /// in their message.
        /// </summary>
        private ODXMuxCase createMuxCase(XmlNode parentXmlNode)
        {
            try { return new ODXMuxCase(this, parentXmlNode); }
            catch (Exception ex)
            { throw new Exception("Einlesen der Cases: " + ex.Message); }
        }
        #endregion
        #endregion

        #region ODXElement
        public override string ToDetailString()
        {
            // Produces, for example, [DataBytePos: 1; SwitchKeyPos: 0.0, SwitchKeyDOP: Key; Cases:
            // 3; DefaultCase: True], with the key position written as byte.bit.
            string defaultCaseState = (this.defaultCase != null).ToString();
            return this.ToString() + "[DataBytePos: " + dataBytePos + "; SwitchKeyPos: " + switchKeyBytePos + "." + switchKeyBitPos + ", SwitchKeyDOP: " + switchKeyDOP.ShortName + "; Cases: " + cases.Count + "; DefaultCase: " + defaultCaseState + "]";
        }

        public override string getHierarchyStr(int currLevel)
        {
            StringBuilder sb = new StringBuilder(base.getHierarchyStr(currLevel));
            // Cases appear one level deeper; the default case's label sits at that level and its
            // content one level further.
            sb.Append(this.cases.getHierarchyStr(currLevel + 1));
            if (defaultCase != null)
            {
                sb.Append(getEmptyString(currLevel + 1));
                sb.AppendLine("DefaultCase:");
                sb.Append(defaultCase.getHierarchyStr(currLevel + 2));
            }
            return sb.ToString();
        }

        protected override void reportRemovalToDiagLayer()
        {
            addDbReadError("Infolge des letzten DB-Lese-Fehlers wurde das Element " + this.ToString() + " entfernt.");

            DiagnosticLayer.removeMux(this);
        }


        internal override void setDefaultParameter(RequestResponseData parameters, string paramNamePrefix, ODXDiagnosticLayer activeDiagLayer, ODXRequestResponse requestResponse)
        {
            string switchKeyParamName = paramNamePrefix + "." + ODXMultiplexer.PARAMSUFIX_SWITCHKEY;
            RequestResponseData.DataObject switchKeyParam = switchKeyDOP.prepareRequestParamForAddParamInfos(switchKeyParamName, parameters);
            object switchKeyCodedValue = null;
            object switchKeyPhysicalValue = null;
            if (switchKeyParam != null)
            {
                switchKeyCodedValue = switchKeyParam.CodedValue;
                switchKeyPhysicalValue = switchKeyParam.PhysicalValue;
            }

            if (switchKeyCodedValue == null)
                return; // kein SwitchWert angegeben

            ODXMuxCaseAbstract muxCase = null;
            // A value that matches no case is only logged, so the structure parameters get no
            // defaults instead of the call failing.
            try { muxCase = this.getMatchingMuxCase(Convert.ToDouble(switchKeyCodedValue)); }
            catch (Exception) 
            {
                logRuntimeMsg(AsMessageCategory.DIAG_INTERPRETER, "ODXMultiplexer: setDefaultParameter(): Der MuxCase " + switchKeyCodedValue + " (CodedValue) für MUX \"" + this.ShortName + "\" existiert nicht bei Param \"" + paramNamePrefix + "\"");
                return; // Switch-Key-Wert ist ungültig
            }

            // The selected structure's defaults go under the multiplexer's own prefix, not under a
            // SwitchStruct name.
            muxCase.Structure.setDefaultParameter(parameters, paramNamePrefix, activeDiagLayer, requestResponse);
        }

        internal override void buildPDU(ByteArrayEncoder bae, string paramNamePrefix, int byteOffset, int bitOffset, ODXDiagnosticLayer activeDiagLayer, RequestResponseData parameters, byte[] requestMessage)
        {
            // zunächst den SwitchKey kodieren die anderen Strukturen frameabhängig (je nach Case) assemblieren
            string switchKeyParamName = paramNamePrefix + "." + PARAMSUFIX_SWITCHKEY;
            RequestResponseData.DataObject switchKeyParam = switchKeyDOP.prepareRequestParamForBuildPDU(switchKeyParamName, parameters);
            // The key is written at byteOffset plus the SWITCH-KEY byte position with its own bit
            // position, while the case structure always starts at bit 0 of its data byte.
            switchKeyDOP.buildPDU(bae, switchKeyParamName, byteOffset + this.switchKeyBytePos, this.switchKeyBitPos, activeDiagLayer, parameters, requestMessage);

            // A coded value that matches no case makes getMatchingMuxCase throw, so encoding fails
            // rather than leaving the structure out.
            ODXMuxCaseAbstract muxCase = this.getMatchingMuxCase(Convert.ToDouble(switchKeyParam.CodedValue));
            muxCase.Structure.buildPDU(bae, paramNamePrefix, byteOffset + this.dataBytePos, 0, activeDiagLayer, parameters, requestMessage);
        }

        internal override void addParamInfos(RequestResponseParamInfos paramInfos, string paramNamePrefix, bool isInMuxStruct, bool isInArray, bool isInTableStruct, ODXDiagnosticLayer activeDiagLayer, RequestResponseData parameters, byte[] requestMessage)
        { 
            // Placeholder entry that stands in for the case parameters whenever no case can be
            // determined.
            RequestResponseParamInfo switchStructProps = new RequestResponseParamInfo(paramNamePrefix + ".SwitchStruct", isInMuxStruct, isInArray, isInTableStruct, RequestResponseParamInfo.ParamType.EMPTY_MUXSTRUCT);

            string switchKeyParamName = paramNamePrefix + ".SwitchKey";
            RequestResponseData.DataObject switchKeyParam = switchKeyDOP.prepareRequestParamForAddParamInfos(switchKeyParamName, parameters);
            ConstraintInfo switchKeyConstrInfo = null;
            // Constraint info already present on the parameter is reused. Otherwise it is computed
            // from the DOP constraints for the coded value and stored on the parameter for later
            // calls.
            if (switchKeyParam != null)
            {
                if (switchKeyParam.ConstraintInfo != null)
                    switchKeyConstrInfo = switchKeyParam.ConstraintInfo;
                else if (switchKeyDOP.Constraints != null && switchKeyParam.CodedValue != null)
                {
                    switchKeyConstrInfo = switchKeyDOP.Constraints.getConstraintInfo(switchKeyParam.CodedValue);
                    switchKeyParam.setConstraintInfo(switchKeyConstrInfo);
                }
            }

            object switchKeyRawValue = null;
            object switchKeyCodedValue = null;
            object switchKeyPhysicalValue = null;
            if (switchKeyParam != null)
            {
                switchKeyRawValue = switchKeyParam.RawValue;
                switchKeyCodedValue = switchKeyParam.CodedValue;
                switchKeyPhysicalValue = switchKeyParam.PhysicalValue;
            }
            // The switch key entry is added in every outcome, even without a value, so the
            // MUXSWITCH parameter is always listed.
            paramInfos.addParamInfo(new RequestResponseParamInfo(switchKeyParamName, isInMuxStruct, isInArray, isInTableStruct, switchKeyDOP, switchKeyRawValue, switchKeyCodedValue, switchKeyPhysicalValue, RequestResponseParamInfo.ParamType.MUXSWITCH, switchKeyConstrInfo));
            
            if (switchKeyCodedValue == null)
            {
                paramInfos.addParamInfo(switchStructProps); // kein SwitchWert angegeben
                return;
            }

            ODXMuxCaseAbstract muxCase = null;
            try { muxCase = this.getMatchingMuxCase(Convert.ToDouble(switchKeyCodedValue)); }
            catch (Exception) 
            { 
                logRuntimeMsg(AsMessageCategory.DIAG_INTERPRETER, "ODXMultiplexer: addParamInfos(): Der MuxCase " + switchKeyCodedValue + " (CodedValue) für MUX \"" + this.ShortName + "\" existiert nicht bei Param \"" + paramNamePrefix + "\"");
                paramInfos.addParamInfo(switchStructProps);
                return;
            } // Switch-Key-Wert ist ungültig

            // Case parameters are flagged as being inside a mux structure, whatever the caller
            // passed.
            muxCase.Structure.addParamInfos(paramInfos, paramNamePrefix, /*isInMuxStruct: */ true, isInArray, isInTableStruct, activeDiagLayer, parameters, requestMessage);
        }

        internal override void evaluatePDU(RequestResponseEvalResult r, string paramNamePrefix, bool isInMuxStruct, bool isInTableStruct, int byteOffset, int bitOffset, ODXDiagnosticLayer activeDiagLayer, ODXParam requestResponseParamDefinition, ByteArrayDecoder bad, byte[] requestMessage)
        {
            string switchKeyParamName = paramNamePrefix + ".SwitchKey";
            // The key is decoded first and its result is then looked up in r.Values by name. Every
            // failure from here on is reported through r.setError at the key's byte offset and
            // stops decoding.
            switchKeyDOP.evaluatePDU(r, switchKeyParamName, isInMuxStruct, isInTableStruct, byteOffset + this.switchKeyBytePos, this.switchKeyBitPos, activeDiagLayer, requestResponseParamDefinition, bad, requestMessage);
            if (r.Error != null)
                return;

            RequestResponseData.DataObject switchKeyParam = r.Values.getValueObject(switchKeyParamName);
            if (switchKeyParam == null)
            {
                r.setError(new ODXCommException(ODXErrorCategory.INTERN, this, "ODXMultiplexer", 801, "Der dekodierte SwitchKey wurde nicht gefunden."), byteOffset + this.switchKeyBytePos);
                return;
            }
            switchKeyParam.setValueToMuxSwitch();

            double switchKeyCodedValue;
            // Error 802 covers a coded value that cannot be converted to double, and 803 below
            // covers a value that matches no case and has no default.
            try { switchKeyCodedValue = Convert.ToDouble(switchKeyParam.CodedValue); }
            catch (Exception)
            {
                r.setError(new ODXCommException(ODXErrorCategory.INTERN, this, "ODXMultiplexer", 802, "Der dekodierte SwitchKey ist keine Zahl.", "SwitchKey-Typ", switchKeyParam.CodedValue.GetType().Name, "SwitchKey-Wert", switchKeyParam.CodedValue), byteOffset + this.switchKeyBytePos);
                return;
            }

            ODXMuxCaseAbstract muxCase;
            try { muxCase = this.getMatchingMuxCase(switchKeyCodedValue); }
            catch (Exception)
            {
                r.setError(new ODXCommException(ODXErrorCategory.UNKNOWNANSWER, this, "ODXMultiplexer", 803, "Der Muliplexer besitzt keinen Case für den SwitchKey.", "Muliplexer", ToIdString(), "SwitchKey-Wert", switchKeyCodedValue), byteOffset + this.switchKeyBytePos);
                return;
            }
            // The chosen structure is decoded at byteOffset plus the data byte position, bit 0,
            // with isInMuxStruct set.
            muxCase.Structure.evaluatePDU(r, paramNamePrefix, /*isInMuxStruct: */ true, isInTableStruct, byteOffset + this.dataBytePos, 0, activeDiagLayer, requestResponseParamDefinition, bad, requestMessage);
        }
        #endregion

        #region andere Methoden
        /// <summary>
        /// Explicit cases are tried in collection order, and the first one whose amIMeant accepts
        /// the value wins. The default case is tried only after that, and if neither applies an
        /// ArgumentException is thrown. Callers above turn that exception into a log entry, an
        /// error result or a failed build.
        /// </summary>
        internal ODXMuxCaseAbstract getMatchingMuxCase(double switchValue)
        {
            foreach (ODXMuxCase muxCase in this.cases)
            {
                if (muxCase.amIMeant(switchValue))
                    return muxCase;
            }

            if (this.defaultCase != null)
                return defaultCase;

            throw new ArgumentException("Der Muliplexer \"" + ToIdString() + "\" besitzt keinen Case für den SwitchKey \"" + switchValue + "\".");
        }
        #endregion
    }
}
