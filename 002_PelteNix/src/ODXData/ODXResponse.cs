/*
 * Represents positive, negative and global negative responses and exposes them to COM through
 * IODXResponse. It is built from the matching XML element. On removal after a read error, it
 * deletes itself from the diagnostic layer list that matches its type.
 */
using System;
using System.Xml;
using AS.Logging;
using PelteNix.Tools;
using System.Runtime.InteropServices;

namespace PelteNix.ODXData
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("2F4095E4-4BA5-48DE-BD6A-69C265A32AA5")]
    public class ODXResponse : ODXRequestResponse, IODXResponse
	{
        /// <summary>
        /// Element and list names for the three response kinds; the element name given to the
        /// constructor sets Type through the base class.
        /// </summary>
        internal const string XMLELEMNAME_POS = "POS-RESPONSE";
        internal const string XMLLISTNAME_POS = "POS-RESPONSES";
        internal const string XMLELEMNAME_NEG = "NEG-RESPONSE";
        internal const string XMLLISTNAME_NEG = "NEG-RESPONSES";
        internal const string XMLELEMNAME_GLOBNEG = "GLOBAL-NEG-RESPONSE";
        internal const string XMLLISTNAME_GLOBNEG = "GLOBAL-NEG-RESPONSES";

        /// <summary>
        /// returns the type of the reponse as a string, according to the name of its RequestResponseType
        /// "POS_RESPONSE", "NEG_RESPONSE", "GLOBAL_NEG_RESPONSE"
        /// </summary>
        /// <returns>the type name as a string</returns>
        public String TypeName
        {
            // Returns the enum name, which uses underscores where the XML names use hyphens.
            get { return Type.ToString(); }
        }

		internal ODXResponse(ODXDiagnosticLayer parentDiagLayer, XmlNode parentXmlNode, String responseTypeName)
            : base(parentDiagLayer, parentXmlNode, responseTypeName)
		{
            cleanUpAfterBuildUp();
		}

		protected override void reportRemovalToDiagLayer()
		{
			this.addDbReadError("Infolge des letzten DB-Lese-Fehlers wurde das Element " + this.ToString() + " entfernt.");
			// Only the three response types lead to a removal call; any other Type only logs the
			// read error.
			switch (this.Type)
            {
                case RequestResponseType.POS_RESPONSE:
                    DiagnosticLayer.removePosResponse(this);
                    break;
                case RequestResponseType.NEG_RESPONSE:
                    DiagnosticLayer.removeNegResponse(this);
                    break;
                case RequestResponseType.GLOBAL_NEG_RESPONSE:
                    DiagnosticLayer.removeGlobNegResponse(this);
                    break;
            }
		}
    }
}
