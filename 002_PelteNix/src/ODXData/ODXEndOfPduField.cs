/*
 * Handles an END-OF-PDU-FIELD, an array whose items all share one structure and repeat up to the
 * end of the PDU, bounded by MIN-NUMBER-OF-ITEMS and MAX-NUMBER-OF-ITEMS. Item parameters are
 * addressed as prefix[i]. Each item starts at the byte where the previous one stopped, which is
 * found through a max byte position counter on the encoder or decoder. Encoding checks the
 * supplied array against the bounds, while decoding reads items until the data runs out and then
 * checks the minimum. The structure records this field as a user, so removing the structure
 * removes the field as well.
 */
using System;
using System.Xml;

using AS.Logging;
using PelteNix.Tools;

namespace PelteNix.ODXData
{
    public class ODXEndOfPduField: ODXDataDictionaryObject
    {
        internal const string XMLELEMNAME = "END-OF-PDU-FIELD";
        internal const string XMLLISTNAME = "END-OF-PDU-FIELDS";

        /// <summary>
        /// Defaults to 0 when the XML omits MIN-NUMBER-OF-ITEMS.
        /// </summary>
        private int minNumberOfItems = 0;
        /// <summary>
        /// Set to -1 when MAX-NUMBER-OF-ITEMS is absent; encoding and decoding treat any value of 0
        /// or less as having no upper bound.
        /// </summary>
        private int maxNumberOfItems = -1;
        private ODXStructure structure;

        #region Konstruktoren
        internal ODXEndOfPduField(ODXDiagnosticLayer parentDiagLayer, XmlNode parentXmlNode)
            : base(parentDiagLayer, parentXmlNode, XMLELEMNAME)
        {
            this.minNumberOfItems = Convert.ToInt32(readXmlAtom(this.XMLNode, "MIN-NUMBER-OF-ITEMS", "0"));
            this.maxNumberOfItems = Convert.ToInt32(readXmlAtom(this.XMLNode, "MAX-NUMBER-OF-ITEMS", "-1"));
            this.structure = parentDiagLayer.getStructureBasicByXML_withEx(this.XMLNode);
            // Registers this field as a user of the structure, so a removed structure cascades
            // into removing this field.
            this.structure.addAsUser(this);

            cleanUpAfterBuildUp();
        }
        #endregion

        #region override
        public override string ToDetailString()
        { return this.ToString() + "[" + this.minNumberOfItems + ".." + this.maxNumberOfItems + " : " + this.structure.ToIdString() + "]"; }

        protected override void reportRemovalToDiagLayer()
        {
            addDbReadError("Infolge des letzten DB-Lese-Fehlers wurde das Element " + this.ToString() + " entfernt.");
            
            DiagnosticLayer.removeEndOfPduField(this);
        }


        internal override void setDefaultParameter(RequestResponseData parameters, string paramNamePrefix, ODXDiagnosticLayer activeDiagLayer, ODXRequestResponse requestResponse)
        {
            // Defaults are generated for exactly minNumberOfItems items, each under its fully
            // qualified item name; with a minimum of 0 no item defaults are set.
            RequestResponseParamInfo.Array eofPaProps = new RequestResponseParamInfo.Array(paramNamePrefix, minNumberOfItems, maxNumberOfItems);
            for (int i = 0; i < minNumberOfItems; i++)
            {
                RequestResponseParamInfo.ArrayField arrayIndexProps = eofPaProps.addGetField(i);
                structure.setDefaultParameter(parameters, arrayIndexProps.FullQualifiedName, activeDiagLayer, requestResponse);
            }
        }

        internal override void buildPDU(ByteArrayEncoder bae, string paramNamePrefix, int byteOffset, int bitOffset, ODXDiagnosticLayer activeDiagLayer, RequestResponseData parameters, byte[] requestMessage)
        {
            RequestResponseData.DataObject eofParam = parameters.getDataObject(paramNamePrefix);
            // An absent parameter is accepted only when zero items are allowed, and then nothing
            // at all is encoded.
            if (eofParam == null)
            {
                if (minNumberOfItems == 0)
                    return;
                else
                    throw new ArgumentException("Für den Array-Parameter \"" + paramNamePrefix + "\" wurde kein Wert angegeben.");
            }
            if (eofParam.Type != RequestResponseData.DataObject_Type.ARRAY)
                throw new ArgumentException("Der Parameter \"" + paramNamePrefix + "\" ist kein Array-Parameter, sondern vom Typ " + eofParam.Type + ".");
            // A maximum of 0 or less skips the upper check. For example, min 1 with max -1 accepts
            // any count from 1 upward, while min 1 with max 3 rejects 4 supplied fields.
            if ((eofParam.Array.FieldCount < minNumberOfItems) || ((maxNumberOfItems > 0) && (eofParam.Array.FieldCount > maxNumberOfItems)))
                throw new ArgumentException("Für den Array-Parameter \"" + paramNamePrefix + "\" wurden Werte für " + eofParam.Array.FieldCount + " Felder angegben (zulässiger Bereich: " + minNumberOfItems + ".." + maxNumberOfItems + ").");

            int currbyteOffset = byteOffset;
            for (int i = 0; i < eofParam.Array.FieldCount; i++)
            {
                // The counter follows the highest byte position reached while this item is
                // encoded, and its MaxIdx becomes the start of the next item. This packs items of
                // varying length back to back, and each counter is disconnected once its item is
                // done.
                MaxIndexCounter nextBytePosCounter = bae.createNextBytePosMaxCounter();
                structure.buildPDU(bae, paramNamePrefix + "[" + i + "]", currbyteOffset, 0, activeDiagLayer, parameters, requestMessage);
                currbyteOffset = nextBytePosCounter.MaxIdx;
                bae.disconnectNextBytePosMaxCounter(nextBytePosCounter);
            }
        }

        internal override void addParamInfos(RequestResponseParamInfos paramInfos, string paramNamePrefix, bool isInMuxStruct, bool isInArray, bool isInTableStruct, ODXDiagnosticLayer activeDiagLayer, RequestResponseData parameters, byte[] requestMessage)
        {
            // The item count is the larger of the minimum and the supplied array length. For
            // example, min 2 with 3 supplied fields gives 3 entries, and min 2 with no array
            // parameter gives 2.
            int realNumberOfItems = minNumberOfItems;
            RequestResponseData.DataObject eofParam = parameters.getDataObject(paramNamePrefix);
            if ((eofParam != null) && (eofParam.Type == RequestResponseData.DataObject_Type.ARRAY))
                realNumberOfItems = Math.Max(realNumberOfItems, eofParam.Array.FieldCount);

            RequestResponseParamInfo.Array arrayProps = new RequestResponseParamInfo.Array(paramNamePrefix, minNumberOfItems, maxNumberOfItems);
            RequestResponseParamInfo paramInfoOfArray = new RequestResponseParamInfo(paramNamePrefix, isInMuxStruct, isInArray, isInTableStruct, arrayProps);
            paramInfos.addParamInfo(paramInfoOfArray);

            // Fills the array's field definition with the structure's parameters under an empty
            // prefix, separately from the per-item entries added below.
            structure.addParamInfos(arrayProps.FieldDefinition, "", isInMuxStruct, /*isInArray: */true, isInTableStruct, activeDiagLayer, parameters, requestMessage);
            for (int i = 0; i < realNumberOfItems; i++)
            {
                RequestResponseParamInfo.ArrayField arrayIndexProps = arrayProps.addGetField(i);
                structure.addParamInfos(arrayIndexProps.ParamInfos, arrayIndexProps.FullQualifiedName, isInMuxStruct, /*isInArray: */true, isInTableStruct, activeDiagLayer, parameters, requestMessage);
            }
        }

        internal override void evaluatePDU(RequestResponseEvalResult r, string paramNamePrefix, bool isInMuxStruct, bool isInTableStruct, int byteOffset, int bitOffset, ODXDiagnosticLayer activeDiagLayer, ODXParam requestResponseParamDefinition, ByteArrayDecoder bad, byte[] requestMessage)
        {
            // The array value is registered in the result before any item is decoded, so it exists
            // even when decoding stops early.
            RequestResponseData.DataObject eofPdoValue = new RequestResponseData.DataObject(paramNamePrefix, isInMuxStruct, isInTableStruct, minNumberOfItems, maxNumberOfItems);
            r.Values.add(eofPdoValue);

            int currbyteOffset = byteOffset;
            // A maximum of 0 or less means items are read until the data is exhausted.
            int loopCounts = maxNumberOfItems <= 0 ? int.MaxValue : maxNumberOfItems;
            for (int i = 0; i < loopCounts; i++)
            {
                // Suppose a 4-byte structure, 10 bytes of data, a start at offset 2 and a minimum
                // of 1, with each item taking 4 bytes. Items start at 2 and 6, then the offset
                // reaches 10, which equals ByteCount, and the loop stops after 2 items. A
                // fixed-size item that would run past the end stops the loop only once the minimum
                // is met.
                if (currbyteOffset >= bad.ByteCount || (structure.ByteSize > 0 &&  currbyteOffset + structure.ByteSize - 1 >= bad.ByteCount && i >= minNumberOfItems))
                    break; // bei i<minNumberOfItems wird beim nächsten evaluatePDU ein Abruch erfogen

                MaxIndexCounter nextBytePosCounter = bad.createNextBytePosMaxCounter();
                structure.evaluatePDU(r, paramNamePrefix + "[" + i + "]", isInMuxStruct, isInTableStruct, currbyteOffset, 0, activeDiagLayer, requestResponseParamDefinition, bad, requestMessage);
                // Any error set while decoding an item ends decoding at once, and the minimum
                // check below is then skipped.
                if (r.Error != null)
                    return;

                currbyteOffset = nextBytePosCounter.MaxIdx;
                bad.disconnectNextBytePosMaxCounter(nextBytePosCounter);
            }

            // Reached when the data ran out before the minimum; the error carries the offset at
            // which decoding stopped.
            if (eofPdoValue.Array.FieldCount < minNumberOfItems)
            {
                r.setError(new ODXCommException(ODXErrorCategory.UNKNOWNANSWER, this, "ODXEndOfPduField", 801, "Ein END-OF-PDU-FIELD wurde mit zu wenigen Feldern ausgewertet.",
                                                "Param", paramNamePrefix, "ODXParam", this.ToIdString(), "FieldCount", eofPdoValue.Array.FieldCount, "MinFieldCount", minNumberOfItems), currbyteOffset);
                return ;
            }

        }
        #endregion
    }
}
