/*
 * Encodes, describes and decodes an ODX dynamic length field. The field is an element count, held
 * by a count DOP at a fixed byte and bit position, followed by that many repetitions of one
 * structure starting at OFFSET. The constructor validates the positions and the count DOP and
 * registers the field as a user of the structure. buildPDU and evaluatePDU pass the count to or
 * from the count DOP through a temporary parameter named prefix plus "<DYNCOUNT>". Each element is
 * placed at the MaxIdx that a MaxIndexCounter records for the previous element, and elements are
 * named prefix[0], prefix[1] and so on.
 */
using System;
using System.Xml;
using PelteNix.Tools;


namespace PelteNix.ODXData {
	//==========================================================

	/// <summary>
	/// Ein einzelnes Dynamic-Length-Field in ODX. Dieses wird nicht als eigenstaendiges Element deklariert,
	/// sondern immer ueber die Liste benutzt.
	/// </summary>
	public class ODXDynamicLengthField : ODXDataDictionaryObject {

		internal const string XMLELEMNAME = "DYNAMIC-LENGTH-FIELD";
		internal const string XMLLISTNAME = "DYNAMIC-LENGTH-FIELDS";

		//---------------------------------------------

		private const string PARAMDATA_SUFFIX = "<DYNCOUNT>";


		//---------------------------------------------

		private int fieldCountIndicatorBytePos = 0;
		/// <summary>
		/// Bit offset inside the count's byte, validated to the range 0..7.
		/// </summary>
		private int fieldCountIndicatorBitPos = 0;
		/// <summary>
		/// DOP that encodes the element count; it must have physical type UINT32.
		/// </summary>
		private ODXDataObjectProperty fieldCountIndicator = null;

		/// <summary>
		/// Byte offset of the first element, relative to the byteOffset the field is placed at.
		/// </summary>
		private int structureBytePos = 0;
		private ODXStructure structure = null;



		//---------------------------------------------

		internal ODXDynamicLengthField(ODXDiagnosticLayer parentDiagLayer, XmlNode parentXmlNode)
			: base(parentDiagLayer, parentXmlNode, XMLELEMNAME) {

			XmlNode fieldCountIndicatorNode = getChildNode_withEx(XMLNode, "DETERMINE-NUMBER-OF-ITEMS");

			// BYTE-POSITION is read as required and must not be negative.
			fieldCountIndicatorBytePos = Convert.ToInt32(readXmlAtomWithEx(fieldCountIndicatorNode, "BYTE-POSITION"));
			if (fieldCountIndicatorBytePos < 0)
				throw new ArgumentException(XMLELEMNAME + " (" + ShortName + ", " + ID + ") hat einen ungültigen Wert (" +
						fieldCountIndicatorBytePos + ") bei BYTE-POSITION für das DETERMINE-NUMBER-OF-ITEMS Element");

			// BIT-POSITION defaults to 0 when absent.
			fieldCountIndicatorBitPos = Convert.ToInt32(readXmlAtom(fieldCountIndicatorNode, "BIT-POSITION", "0"));
			if ((fieldCountIndicatorBitPos < 0) || (fieldCountIndicatorBitPos > 7))
				throw new ArgumentException(XMLELEMNAME + " (" + ShortName + ", " + ID + ") hat einen ungültigen Wert (" +
						fieldCountIndicatorBitPos + ") bei BIT-POSITION für das DETERMINE-NUMBER-OF-ITEMS Element");

			fieldCountIndicator = parentDiagLayer.getDopByXML_withEx(fieldCountIndicatorNode);
			// The count has to be an unsigned integer because evaluatePDU converts it into an int
			// loop bound.
			if (fieldCountIndicator.PhysicalType != ODXDataObjectProperty.PhysicalDataType.UINT32)
				throw new ArgumentException(XMLELEMNAME + " (" + ShortName + ", " + ID + ") hat das DOP " + fieldCountIndicator.ShortName + " als LengthIndicator, es ist aber nicht vom physical Type UINT");



			structureBytePos = Convert.ToInt32(readXmlAtomWithEx(XMLNode, "OFFSET"));
			if (structureBytePos < 0)
				throw new ArgumentException(XMLELEMNAME + " (" + ShortName + ", " + ID + ") hat einen ungültigen Wert bei OFFSET für die Structure");

			structure = parentDiagLayer.getStructureBasicByXML_withEx(XMLNode);
			// Registers this field as a user of the shared structure.
			structure.addAsUser(this);

			cleanUpAfterBuildUp();
		}



		//-----------------------------------------

		public override String ToDetailString() {
			return ToString() + "[" + fieldCountIndicator.ToString() + " @ BytePos " + fieldCountIndicatorBytePos + " : " + structure.ToString() + " @ BytePos " + structureBytePos + "]";
		}

		protected override void reportRemovalToDiagLayer() {
			addDbReadError("Infolge des letzten DB-Lese-Fehlers wurde das Element " + this.ToString() + " entfernt.");
			this.DiagnosticLayer.removeDynamicLengthField(this);
		}


		//-----------------------------------------

		internal override void setDefaultParameter(RequestResponseData parameters, String paramNamePrefix, ODXDiagnosticLayer activeDiagLayer, ODXRequestResponse requestResponse) {
		}

		internal override void buildPDU(ByteArrayEncoder bae, String paramNamePrefix, int byteOffset, int bitOffset,
					ODXDiagnosticLayer activeDiagLayer, RequestResponseData parameters, byte[] requestMessage) {

			//- Die Dynamische Feldlaenge auslesen

			int fieldCount = 0;
			// The element count is the FieldCount of the array parameter named by the prefix. A
			// missing parameter encodes a count of 0 and no elements, and a non-array parameter is
			// rejected.
			RequestResponseData.DataObject arrayDataObject = parameters.getDataObject(paramNamePrefix);
			if (arrayDataObject != null) {
				if (arrayDataObject.Type != RequestResponseData.DataObject_Type.ARRAY)
					throw new ArgumentException("Der Parameter \"" + paramNamePrefix + "\" ist kein Array-Parameter, sondern vom Typ " + arrayDataObject.Type + ".");
				fieldCount = arrayDataObject.Array.FieldCount;
			}


			//- An die Parameterlist ein Feld fuer die Anzahl hinzufuegen, mit dessen Hilfe spaeter auf die Feldlaenge zugegriffen wird

			String fieldCountParamName = paramNamePrefix + PARAMDATA_SUFFIX;
			// The count DOP looks its value up by parameter name, so the count is added under a
			// temporary name such as "Items<DYNCOUNT>". It is removed again right after encoding
			// so it does not remain in the caller's parameters.
			RequestResponseData.DataObject fieldCountDataObject = new RequestResponseData.DataObject(fieldCountParamName, false, false, fieldCount, null);
			parameters.add(fieldCountDataObject);

			// Count position is the field offset plus BYTE-POSITION, e.g. byteOffset 4 with
			// BYTE-POSITION 1 writes the count at byte 5.
			fieldCountIndicator.buildPDU(bae, fieldCountParamName, byteOffset + fieldCountIndicatorBytePos, fieldCountIndicatorBitPos, activeDiagLayer, parameters, requestMessage);
			parameters.remove(fieldCountDataObject);


			//- Die Einzelfelder aufbauen, hierbei für jede Feldgruppe den MaxIdx-ByteCounter neu initializieren

			int bytePos = byteOffset + structureBytePos;
			// The first element begins at byteOffset + OFFSET. Each element gets a new
			// MaxIndexCounter whose MaxIdx becomes the start of the next element. The counter is
			// disconnected before the next iteration creates another one.
			for (int i = 0; i < fieldCount; i++) {
				MaxIndexCounter miCounter = bae.createNextBytePosMaxCounter();
				structure.buildPDU(bae, paramNamePrefix + "[" + i + "]", bytePos, 0, activeDiagLayer, parameters, requestMessage);
				bytePos = miCounter.MaxIdx;
				bae.disconnectNextBytePosMaxCounter(miCounter);
			}
		}


		//-----------------------------------------

		internal override void addParamInfos(RequestResponseParamInfos paramInfos, String paramNamePrefix, bool isInMuxStruct, bool isInArray, bool isInTableStruct, ODXDiagnosticLayer activeDiagLayer, RequestResponseData parameters, byte[] requestMessage) {

			//- Die Dynamische Feldlänge aus den Dataobjects holen

			int fieldCount = 0;
			RequestResponseData.DataObject arrayDataObject = parameters.getDataObject(paramNamePrefix);
			// Only an existing array parameter contributes a count; otherwise no per-element infos
			// are added.
			if ((arrayDataObject != null) && (arrayDataObject.Type == RequestResponseData.DataObject_Type.ARRAY))
				fieldCount = Math.Max(fieldCount, arrayDataObject.Array.FieldCount);



			//- Der Beschreibungssatz anlegen

			RequestResponseParamInfo.Array paramInfoArray = new RequestResponseParamInfo.Array(paramNamePrefix, 0, -1);

			// The array info is registered under the prefix. Its FieldDefinition receives the
			// structure's infos with an empty prefix and isInArray set, as the template for any
			// element.
			RequestResponseParamInfo paramInfo = new RequestResponseParamInfo(paramNamePrefix, isInMuxStruct, isInArray, isInTableStruct, paramInfoArray);
			paramInfos.addParamInfo(paramInfo);

			//- Die ParamInfos ins FieldDefinition einsetzen

			structure.addParamInfos(paramInfoArray.FieldDefinition, "", isInMuxStruct, true, isInTableStruct, activeDiagLayer, parameters, requestMessage);



			//--- Und noch die Felder der Feldliste einzeln mit Infos auffüllen

			for (int fieldIdx = 0; fieldIdx < fieldCount; fieldIdx++) {
				// Each element already present in the parameters also gets its own infos under its
				// fully qualified name.
				RequestResponseParamInfo.ArrayField paramInfoArrayField = paramInfoArray.addGetField(fieldIdx);
				structure.addParamInfos(paramInfoArrayField.ParamInfos, paramInfoArrayField.FullQualifiedName, isInMuxStruct, true, isInTableStruct, activeDiagLayer, parameters, requestMessage);
			}
		}


		//-----------------------------------------

		internal override void evaluatePDU(RequestResponseEvalResult r, String paramNamePrefix, bool isInMuxStruct, bool isInTableStruct, int byteOffset, int bitOffset,
					ODXDiagnosticLayer activeDiagLayer, ODXParam requestResponseParamDefinition, ByteArrayDecoder bad, byte[] requestMessage) {

			//- Die Dynamische Feldlaenge auslesen

			String fieldCountParamName = paramNamePrefix + PARAMDATA_SUFFIX;
			// Decoding mirrors buildPDU: the count DOP writes its result into r.Values under the
			// temporary name. Any decode error ends this field at once.
			fieldCountIndicator.evaluatePDU(r, fieldCountParamName, isInMuxStruct, isInTableStruct, byteOffset + fieldCountIndicatorBytePos, fieldCountIndicatorBitPos, activeDiagLayer, requestResponseParamDefinition, bad, requestMessage);
			if (r.Error != null)
				return;

			RequestResponseData.DataObject fieldCountDataObject = r.Values.getDataObject(fieldCountParamName);
			// The physical count is read out, and the temporary entry is removed so it does not
			// stay in r.Values.
			int fieldCount = Convert.ToInt32(fieldCountDataObject.PhysicalValue);
			r.Values.remove(fieldCountDataObject);



			//- Für die Arraywerte den ParameterValue anlegen

			RequestResponseData.DataObject arrayDataObject = new RequestResponseData.DataObject(paramNamePrefix, isInMuxStruct, isInTableStruct, 0, -1);
			// The array entry is added before any element is decoded, and is added even when the
			// count is 0.
			r.Values.add(arrayDataObject);



			//- Die Einzelfelder auswerten, hierbei für jede Feldgruppe den MaxIdx-ByteCounter neu initializieren

			int bytePos = byteOffset + structureBytePos;
			// Same positioning as in buildPDU, one fresh MaxIndexCounter per element, stopping at
			// the first element that sets r.Error.
			for (int i = 0; i < fieldCount; i++) {
				MaxIndexCounter miCounter = bad.createNextBytePosMaxCounter();
				structure.evaluatePDU(r, paramNamePrefix + "[" + i + "]", isInMuxStruct, isInTableStruct, bytePos, 0, activeDiagLayer, requestResponseParamDefinition, bad, requestMessage);
				if (r.Error != null)
					return;

				bytePos = miCounter.MaxIdx;
				bad.disconnectNextBytePosMaxCounter(miCounter);
			}
		}
	}
}
