/*
 * Shared base for requests and responses: it parses the element type, reads and finishes the
 * parameter list from XML, and registers this element as a user of each parameter's data object.
 * At run time, the parameters are walked in list order against a single shared encoder or decoder.
 * That is how a message is built from values (buildPDU), how parameter metadata is gathered
 * (getParamInfos) and how a received message is decoded (evaluatePDU). A response's
 * matching-request parameter can also copy matching request bytes into later parameters as preset
 * values.
 */
using System;
using System.Xml;
using System.Text;
using AS.Logging;
using PelteNix.Tools;

namespace PelteNix.ODXData
{
	public abstract class ODXRequestResponse : ODXInheritableElement, IODXParamCollection
	{
        protected ODXGenericCollection<ODXParam> odxParams;

        /// <summary>
        /// The index of a matching name is cast directly to RequestResponseType, so this array's
        /// order must match the enum's order.
        /// </summary>
        private static readonly String[] ENUM_RequestResponseType = { "REQUEST", "POS-RESPONSE", "NEG-RESPONSE", "GLOBAL-NEG-RESPONSE" };
        private RequestResponseType type;
        public RequestResponseType Type { get { return type; } }

        internal ODXRequestResponse(ODXDiagnosticLayer parentDiagLayer, XmlNode parentXmlNode, String requestResponseTypeName)
            : base(parentDiagLayer, parentXmlNode, requestResponseTypeName)
		{
            // A value of -1 means the name is not in the list, which stops construction with an
            // exception.
            int tmp = getEnumValueFromString(requestResponseTypeName, ENUM_RequestResponseType);
            if (tmp == -1)
                throw new ArgumentException("Element \"" + ToIdString() +
                    "\" hat einen ungültigen Wert für den RequestResponseType (" + requestResponseTypeName + ").");
            type = (RequestResponseType)tmp;

            //parameter
            odxParams = new ODXGenericCollection<ODXParam>(this, XMLNode, "PARAMS", "PARAM",
                new ODXGenericCollection<ODXParam>.ODXItemReader(createParam));
            // An element without parameters is rejected, so every later walk over odxParams has at
            // least one entry.
            if (odxParams.Count == 0)
                throw new ArgumentException(requestResponseTypeName + " " + this.ToIdString() +
                    " hat keine/leere Parameterliste");
            // Parameters are finished first; only then is this element registered as a user of
            // each non-null DDO.
            finishConstructionOfAllOdxParams();
            foreach (ODXParam tmpParam in odxParams)
                if (tmpParam.DDO != null)
                    tmpParam.DDO.addAsUser(this);
        }

        private ODXParam createParam(XmlNode parentXmlNode)
        {
            return new ODXParam(this, parentXmlNode);
        }

        public override string getHierarchyStr(int currLevel)
        {
            StringBuilder tmpSB = new StringBuilder(base.getHierarchyStr(currLevel));
            tmpSB.Append(odxParams.getHierarchyStr(currLevel + 1));
            return tmpSB.ToString();
        }

        /// <summary>
        /// Each top-level parameter writes its own default into parameters, starting with an empty
        /// name prefix.
        /// </summary>
        public void setDefaultParameter(RequestResponseData parameters,
            ODXDiagnosticLayer activeDiagLayer)
        {
            foreach (ODXParam tmpParam in odxParams)
                tmpParam.setDefaultParameter(parameters, "", activeDiagLayer, this);
        }

        public byte[] buildPDU(ODXDiagnosticLayer activeDiagLayer, RequestResponseData parameters)
        {
            return buildPDU(activeDiagLayer, parameters, null);
        }

        /// <summary>
        /// All parameters write into one encoder at their own positions, with offset 0 and an empty
        /// prefix. requestMessage is passed through to them and is null in the two-argument
        /// overload.
        /// </summary>
        public byte[] buildPDU(ODXDiagnosticLayer activeDiagLayer, RequestResponseData parameters,
            byte[] requestMessage)
        {
            ByteArrayEncoder bae = new ByteArrayEncoder();
            foreach (ODXParam tmpParam in odxParams)
                tmpParam.buildPDU(bae, "", 0, activeDiagLayer, parameters, requestMessage);

            return bae.toByteArray();
        }

        public RequestResponseParamInfos getParamInfos(ODXDiagnosticLayer activeDiagLayer, RequestResponseData parameters)
        {
            return getParamInfos(activeDiagLayer, parameters, null);
        }

		/// <summary>
		/// At top level, the mux, array and table-struct flags all start false; nested structures
		/// set them for their own children.
		/// </summary>
		public RequestResponseParamInfos getParamInfos(ODXDiagnosticLayer activeDiagLayer, RequestResponseData parameters,
			byte[] requestMessage)
		{
			RequestResponseParamInfos tmpParamInfos = new RequestResponseParamInfos(this);
			foreach (ODXParam tmpParam in odxParams)
				tmpParam.addParamInfos(tmpParamInfos, "", false, false, false, activeDiagLayer, parameters, requestMessage);
			return tmpParamInfos;
		}

		public RequestResponseEvalResult evaluatePDU(byte[] message, ODXDiagnosticLayer activeDiagLayer)
		{
			return evaluatePDU(message, activeDiagLayer, null, false);
		}

		public RequestResponseEvalResult evaluatePDU(byte[] message, ODXDiagnosticLayer activeDiagLayer,
			byte[] requestMessage)
		{
			return evaluatePDU(message, activeDiagLayer, requestMessage, false);
		}

		/// <summary>
		/// Returns a result object and never throws; failures are reported through ret.Error
		/// together with a byte position.
		/// </summary>
		public RequestResponseEvalResult evaluatePDU(byte[] message, ODXDiagnosticLayer activeDiagLayer,
			byte[] requestMessage, bool ignoreFillerBytes)
		{
			RequestResponseEvalResult ret = new RequestResponseEvalResult();
			ByteArrayDecoder bad = null;

			try
			{
				bad = new ByteArrayDecoder(message);

				foreach (ODXParam tmpParam in odxParams)
				{
					try
					{
						// Parameters read in list order from the shared decoder bad, so each one
						// sees the position state left by the ones before it.
						tmpParam.evaluatePDU(ret, "", false, false, 0, activeDiagLayer, tmpParam, bad, requestMessage);
					}
					catch (Exception e)
					{
						// An exception inside one parameter becomes error 803 at the decoder's
						// current position.
						ret.setError(new ODXCommException(ODXErrorCategory.INTERN, this, "ODXRequestResponse", 803, "Paramfehler",
							new object[] { "Param", tmpParam.ShortName, "Fehler", e }), bad.NextBytePos);
					}

					// Decoding stops at the first error, whether it came from an exception or was
					// set by the parameter itself.
					if (ret.Error != null)
						return ret;
				}

				// Unread trailing bytes are an error unless ignoreFillerBytes is set. Example: a
				// 10-byte message whose parameters read only up to index 8 gives error 801 with
				// actual length 10 and expected length 8, reported at position 8.
				if (!ignoreFillerBytes && bad.FirstNeverReadBytePos < bad.ByteCount)
				{
					ret.setError(new ODXCommException(ODXErrorCategory.UNKNOWNANSWER, this, "ODXRequestResponse", 801,
						"Die Nachricht ist länger als definiert",
						new object[] { "Ist-Länge", bad.ByteCount, "Soll-Länge", bad.FirstNeverReadBytePos }), bad.FirstNeverReadBytePos);
					return ret;
				}
			}
			catch (Exception e)
			{
				// This catches failures outside the per-parameter loop, such as the decoder's
				// constructor; the position is 0 if no decoder exists yet.
				ret.setError(ODXCommException.Create(e, this, "ODXRequestResponse", 802, "Evaluate-Fehler"), (bad == null ? 0 : bad.NextBytePos));
			}

			return ret;
		}

        /// <summary>
        /// Finds later parameters that start on the caller's byte and copies the caller's bytes,
        /// read as an unsigned integer, into parameters as their values. A match must have VALUE or
        /// TABLE_KEY type, bit position 0, and a resolved DOP or multiplexer. Its coded type must
        /// be standard length, unsigned, and exactly Match_ByteLength*8 bits. All matches get a
        /// value, not just the first.
        /// </summary>
        internal void addSetParamValueForMatchingRequestParam(ODXParam caller, byte[] value,
            ODXDiagnosticLayer activeDiagLayer, RequestResponseData parameters)
        {
            if (caller.Type != ODXParam.ParamType.MATCHING_REQUEST_PARAM)
                throw new ArgumentException("\"caller\" muss vom Typ MATCHING_REQUEST_PARAM sein (und nicht von " +
                    caller.Type + ")", "caller");

            // A caller from a different parameter list is ignored without an error.
            if (!odxParams.contains(caller)) return;

            for (int i = odxParams.indexOf(caller) + 1; i < odxParams.Count; ++i)
            {
                ODXParam tmpParam = odxParams[i];
                if ((tmpParam.Type != ODXParam.ParamType.VALUE) &&
                    (tmpParam.Type != ODXParam.ParamType.TABLE_KEY))
                    continue;
                if (tmpParam.BitPos != 0)
                    continue;

                ODXDataDictionaryObject ddo = (tmpParam.Type == ODXParam.ParamType.VALUE ?
                    tmpParam.DDO : tmpParam.Table.KeyDOP);
                if (ddo == null) continue;
                if ((!(ddo is ODXDdsShortNameRef)) && (!(ddo is ODXDataObjectProperty)) &&
                    (!(ddo is ODXMultiplexer)))
                    continue;

                // Short-name references are resolved against the active layer; an unresolved or
                // unsuitable result skips the parameter.
                if (ddo is ODXDdsShortNameRef)
                    ddo = activeDiagLayer.getDataDictObjByShortName(((ODXDdsShortNameRef)ddo).SNRef);
                if (ddo == null)
                    continue;
                if ((!(ddo is ODXDataObjectProperty)) && (!(ddo is ODXMultiplexer)))
                    continue;

                //caller byte and the current param are compatible WRT match value, fill in value

                if (ddo is ODXMultiplexer)
                {
                    ODXMultiplexer tmpMux = (ODXMultiplexer)ddo;
                    //caller byte = mux selector?
                    if (tmpParam.BytePos + tmpMux.SwitchKeyBytePos != caller.BytePos)
                        continue;
                    if (tmpMux.SwitchKeyBitPos != 0)
                        continue;
                }
                else if (tmpParam.BytePos != caller.BytePos)
                    continue;

                //get DOP for evaluation
                ODXDataObjectProperty tmpDop = (ddo is ODXDataObjectProperty ? (ODXDataObjectProperty)ddo :
                    ((ODXMultiplexer)ddo).SwitchKeyDOP);
                if (tmpDop.CodedType.LengthInfo != ODXDiagCodedType.LengthType.STANDARD_LENGTH_TYPE)
                    continue;
                // Example: a Match_ByteLength of 1 requires an 8-bit coded type.
                if (tmpDop.CodedType.BitLength != caller.Match_ByteLength * 8)
                    continue;

                if (tmpDop.CodedType.BaseDataType != ODXDiagCodedType.CodedDataType.UINT32)
                    continue;

                //evaluate value and fill in param value
                try
                {
                    //add PDU value
                    string paramName = (ddo is ODXDataObjectProperty ? tmpParam.ShortName :
                        tmpParam.ShortName + ".SwitchKey");

                    // Conversion failures are swallowed, so a parameter that cannot take the value
                    // just gets no entry.
                    object paramValue = Coder.ConvertToCodedDataType(Coder.ByteArrayToUInt(value), tmpDop.CodedType.BaseDataType);
                    RequestResponseData.DataObject tmpParamRRData = new RequestResponseData.DataObject(paramName, false, false, null, paramValue);
                    parameters.add(tmpParamRRData);
                }
                catch (Exception)
                {
                    //may be a request param that does not have information about the response
                }
            }
        }

        public ODXGenericCollection<ODXParam> OdxParams { get { return this.odxParams; } }
        public void finishConstructionOfAllOdxParams()
        {
            foreach (ODXParam odxParam in odxParams)
                odxParam.finishConstruction();
        }

    }
}
