/*
 * Holds a short-name reference, read from the SNREF attribute, to a data dictionary object. Each
 * time a PDU is built, parameter info is collected or a response is evaluated, it looks up the
 * named object in the active diagnostic layer passed to that call and delegates to it. Removal
 * reports and default parameters do nothing here.
 */
using System;
using System.Xml;
using PelteNix.Tools;

namespace PelteNix.ODXData
{
    public class ODXDdsShortNameRef : ODXDataDictionaryObject
    {
        /// <summary>
        /// The target is resolved anew on each call instead of at construction, so the object
        /// reached depends on the activeDiagLayer passed in.
        /// </summary>
        private string snRef;

        public string SNRef
        {
            get { return snRef; }
        }

        internal ODXDdsShortNameRef(ODXDiagnosticLayer parentDiagLayer, XmlNode parentXmlNode) : 
            base(parentDiagLayer, parentXmlNode, "DataDictSpec-ShortName-Ref")
        {
            snRef = getAttributStr_withEx(XMLNode, "SNREF");
            cleanUpAfterBuildUp();
        }

        protected override void reportRemovalToDiagLayer()
        {
        }

        internal override void setDefaultParameter(RequestResponseData parameters, string paramNamePrefix, ODXDiagnosticLayer activeDiagLayer, ODXRequestResponse requestResponse)
        {
            //Übergeordneter DataDictSpec kümmert sich um das Setzen der Default-Werte. 
        }

        internal override void buildPDU(ByteArrayEncoder bae, string paramNamePrefix, int byteOffset, int bitOffset,
            ODXDiagnosticLayer activeDiagLayer, RequestResponseData parameters, byte[] requestMessage)
        {
            // Lookup failures here, and in addParamInfos, propagate to the caller.
            activeDiagLayer.getDataDictObjByShortName_withEx(snRef).buildPDU(bae, paramNamePrefix, byteOffset, bitOffset, activeDiagLayer, parameters, requestMessage);
        }

        internal override void addParamInfos(RequestResponseParamInfos paramInfos, string paramNamePrefix,
            bool isInMuxStruct, bool isInArray, bool isInTableStruct, ODXDiagnosticLayer activeDiagLayer,
            RequestResponseData parameters, byte[] requestMessage)
        {
            activeDiagLayer.getDataDictObjByShortName_withEx(snRef).addParamInfos(paramInfos,
                paramNamePrefix, isInMuxStruct, isInArray, isInTableStruct, activeDiagLayer, parameters, requestMessage);
        }

        internal override void evaluatePDU(RequestResponseEvalResult r, string paramNamePrefix,
            bool isInMuxStruct, bool isInTableStruct, int byteOffset, int bitOffset, ODXDiagnosticLayer activeDiagLayer,
            ODXParam requestResponseParamDefinition, ByteArrayDecoder bad, byte[] requestMessage)
        {
            // Any exception, whether from the lookup or from the target's own evaluatePDU, is
            // recorded on r as CONFIG error 801 at byteOffset instead of being thrown, so target
            // failures are reported as an unresolvable reference too.
            try
            {
                activeDiagLayer.getDataDictObjByShortName_withEx(snRef).evaluatePDU(r, paramNamePrefix, isInMuxStruct,
                    isInTableStruct, byteOffset, bitOffset, activeDiagLayer, requestResponseParamDefinition,
                    bad, requestMessage);
                return;
            }
            catch (Exception ex)
            {
                r.setError(new ODXCommException(ODXErrorCategory.CONFIG, this, "ODXDDSShortNameRef", 801,
                    "ShortNameRef kann nicht aufgelöst werden", "Feheler", ex), byteOffset);
                return;
            }
        }
    }
}
