/*
 * Models an array with a fixed number of items, each encoded by a single structure looked up from
 * the same XML node. Default values, parameter metadata, encoding and decoding all loop over the
 * items and hand each one to the structure with an indexed name prefix such as "p[0]". The end of
 * each item, as tracked by a byte-position counter, becomes the start of the next item.
 */
using System;
using System.Xml;
using AS.Logging;
using PelteNix.Tools;

namespace PelteNix.ODXData
{
	public class ODXStaticField : ODXDataDictionaryObject
	{
		internal const string XMLELEMNAME = "STATIC-FIELD";
		internal const string XMLLISTNAME = "STATIC-FIELDS";

		private int fixedNumberOfItems;
		private int itemByteSize;
		private ODXStructure structure;

		internal ODXStaticField(ODXDiagnosticLayer parentDiagLayer, XmlNode parentXmlNode) : base(parentDiagLayer, parentXmlNode, XMLELEMNAME)
		{
			// Both counts are required XML atoms, and Convert.ToInt32 throws on text that is not a
			// number, so construction fails instead of using a default.
			fixedNumberOfItems = Convert.ToInt32(this.readXmlAtomWithEx(this.XMLNode, "FIXED-NUMBER-OF-ITEMS"));
			itemByteSize = Convert.ToInt32(this.readXmlAtomWithEx(this.XMLNode, "ITEM-BYTE-SIZE"));

			// The item structure is resolved through the parent layer from this element's own XML
			// node, and this array is registered as one of its users.
			structure = parentDiagLayer.getStructureBasicByXML_withEx(this.XMLNode);
			structure.addAsUser(this);
            cleanUpAfterBuildUp();
		}

		public override string ToDetailString()
		{
			return this.ToString() + "[" + fixedNumberOfItems + "x " + itemByteSize + " Byte : " + structure.ToString() + "]";
		}

		protected override void reportRemovalToDiagLayer()
		{
			this.addDbReadError("Infolge des letzten DB-Lese-Fehlers wurde das Element " + this.ToString() + " entfernt.");
			DiagnosticLayer.removeStaticField(this);
		}

		internal override void setDefaultParameter(RequestResponseData parameters, string paramNamePrefix,
            ODXDiagnosticLayer activeDiagLayer, ODXRequestResponse requestResponse)
		{
			// This array info only supplies the qualified name of each field, which the structure
			// then uses as its prefix for defaults.
			RequestResponseParamInfo.Array arr = new RequestResponseParamInfo.Array(paramNamePrefix, fixedNumberOfItems, fixedNumberOfItems);
			for (int i = 0; i < fixedNumberOfItems; i++)
			{
				RequestResponseParamInfo.ArrayField field = arr.addGetField(i);
				structure.setDefaultParameter(parameters, field.FullQualifiedName, activeDiagLayer, requestResponse);
			}
		}

		internal override void buildPDU(ByteArrayEncoder bae, string paramNamePrefix, int byteOffset, int bitOffset,
            ODXDiagnosticLayer activeDiagLayer, RequestResponseData parameters, byte[] requestMessage)
		{
			// The value must already be in parameters as an array data object with exactly
			// fixedNumberOfItems fields; otherwise an ArgumentException names the problem.
			RequestResponseData.DataObject val = parameters.getDataObject(paramNamePrefix);
			if (val == null)
				throw new ArgumentException("Für den Array-Parameter \"" + paramNamePrefix + "\" wurde kein Wert angegeben.");
			if (val.Type != RequestResponseData.DataObject_Type.ARRAY)
				throw new ArgumentException("Der Parameter \"" + paramNamePrefix + "\" ist kein Array-Parameter, sondern vom Typ " + val.Type + ".");
			if (val.Array.FieldCount != fixedNumberOfItems)
				throw new ArgumentException("Für den Array-Parameter \"" + paramNamePrefix + "\" wurden Werte für " + val.Array.FieldCount + " statt der fest vorgeschriebenen " + fixedNumberOfItems + " Felder angegeben.");

			int itemBytePos = byteOffset;
			for (int i = 0; i < fixedNumberOfItems; i++)
			{
				// A fresh counter records the highest byte the structure writes for this item.
				// Example: an item starting at 4 that writes 3 bytes gives MaxIdx 7, so the next
				// item starts at 7.
				MaxIndexCounter itemCtr = bae.createNextBytePosMaxCounter();
				// The structure appends "." to this prefix, which gives names like "p[0].x".
				structure.buildPDU(bae, paramNamePrefix + "[" + i + "]", itemBytePos, 0, activeDiagLayer, parameters, requestMessage);
				itemBytePos = itemCtr.MaxIdx;
				bae.disconnectNextBytePosMaxCounter(itemCtr);
			}
		}

		internal override void addParamInfos(RequestResponseParamInfos paramInfos, string paramNamePrefix, bool isInMuxStruct, bool isInArray,
			bool isInTableStruct, ODXDiagnosticLayer activeDiagLayer, RequestResponseData parameters, byte[] requestMessage)
		{
			// One info entry describes the whole array. The structure's parameters are described
			// once, with an empty prefix, as the field definition, and then once again for each
			// indexed field; isInArray is true in both cases.
			RequestResponseParamInfo.Array arr = new RequestResponseParamInfo.Array(paramNamePrefix, fixedNumberOfItems, fixedNumberOfItems);
			RequestResponseParamInfo info = new RequestResponseParamInfo(paramNamePrefix, isInMuxStruct, isInArray, isInTableStruct, arr);
			paramInfos.addParamInfo(info);
			structure.addParamInfos(arr.FieldDefinition, "", isInMuxStruct, true, isInTableStruct, activeDiagLayer, parameters, requestMessage);

			for (int i = 0; i < fixedNumberOfItems; i++)
			{
				RequestResponseParamInfo.ArrayField field = arr.addGetField(i);
				structure.addParamInfos(field.ParamInfos, field.FullQualifiedName, isInMuxStruct, true, isInTableStruct, activeDiagLayer, parameters, requestMessage);
			}
		}

		internal override void evaluatePDU(RequestResponseEvalResult r, string paramNamePrefix, bool isInMuxStruct, bool isInTableStruct,
			int byteOffset, int bitOffset, ODXDiagnosticLayer activeDiagLayer,
			ODXParam requestResponseParamDefinition, ByteArrayDecoder bad, byte[] requestMessage)
		{
			// The array data object is added before its items are decoded, so it comes ahead of
			// them in r.Values.
			RequestResponseData.DataObject val = new RequestResponseData.DataObject(paramNamePrefix, isInMuxStruct, isInTableStruct,
				fixedNumberOfItems, fixedNumberOfItems);
			r.Values.add(val);

			int itemBytePos = byteOffset;
			for (int i = 0; i < fixedNumberOfItems; i++)
			{
				MaxIndexCounter itemCtr = bad.createNextBytePosMaxCounter();
				structure.evaluatePDU(r, paramNamePrefix + "[" + i + "]", isInMuxStruct, isInTableStruct, itemBytePos, 0, activeDiagLayer,
					requestResponseParamDefinition, bad, requestMessage);
				// The first item error ends decoding; the caller then sees r.Error.
				if (r.Error != null)
					return;
				itemBytePos = itemCtr.MaxIdx;
				bad.disconnectNextBytePosMaxCounter(itemCtr);
			}
		}
	}
}
