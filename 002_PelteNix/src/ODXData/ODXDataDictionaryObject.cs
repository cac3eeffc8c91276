namespace PelteNix.ODXData
{
    using System;
    using System.Xml;
    using PelteNix.Tools;
    using AS.Logging;

    /// <summary>
    /// A Property of an object of the data dictionary.
    /// Inherits some function from ODXIdElement.
    /// </summary>
    public abstract class ODXDataDictionaryObject : ODXInheritableElement
    {
        internal abstract void setDefaultParameter(RequestResponseData parameters,
            String paramNamePrefix, ODXDiagnosticLayer activeDiagLayer, ODXRequestResponse requestResponse);

        internal abstract void buildPDU(ByteArrayEncoder bae,
            String paramNamePrefix, int byteOffset, int bitOffset, ODXDiagnosticLayer activeDiagLayer,
            RequestResponseData parameters, byte[] requestMessage);

        /// <summary>
        /// Prepares an object of RequestResponseParamInfos, which has its list beeing filled with the params.
        /// This object is used, to pass the following infos to the GUI component, who constructs the DiagRequestGUI, which
        /// asks the user for the diag job parameters which are necessary to build up the diagnosis telegramm
        /// </summary>
        internal abstract void addParamInfos(RequestResponseParamInfos list,
            String paramNamePrefix, bool isInMuxStruct, bool isInArray, bool isInTableStruct, ODXDiagnosticLayer activeDiagLayer,
            RequestResponseData parameters, byte[] requestMessage);

        internal abstract void evaluatePDU(RequestResponseEvalResult r, String paramNamePrefix,
            bool isInMuxStruct, bool isInTableStruct, int byteOffset, int bitOffset, ODXDiagnosticLayer activeDiagLayer,
            ODXParam requestResponseParamDefinition, ByteArrayDecoder bad, byte[] requestMessage);

        internal ODXDataDictionaryObject(ODXIdElement parentIdElem, XmlNode parentXmlNode, String elemTypeName)
            : base(parentIdElem, parentXmlNode, elemTypeName)
        {
        }

        internal ODXDataDictionaryObject(String shortName, String id)
            : base(shortName, id)
        {
        }
    }

}
