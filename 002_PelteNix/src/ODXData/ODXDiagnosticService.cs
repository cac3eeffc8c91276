/*
 * Represents one DIAG-SERVICE of a diagnostic layer by linking it to its request and to its
 * positive and negative responses. The constructor resolves each of them by ID-REF through the
 * parent layer while the XML node is still held. Each resolved request and response records this
 * service as a user, so removing any of them later cascades into removing the service through the
 * inherited removeFromDiagLayer. On removal the service adds a read error, lists itself among the
 * database's unavailable services and asks its layer to drop it.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.Text;
using System.Collections.Generic;

using AS.Logging;
using PelteNix.Tools;



namespace PelteNix.ODXData
{
    public class ODXDiagnosticService: ODXInheritableElement, IComparable<ODXDiagnosticService>
    {
        internal const string XMLELEMNAME = "DIAG-SERVICE";
        internal const string XMLLISTNAME = "DIAG-COMMS";

        private List<ODXResponse> posResponses = new List<ODXResponse>();
        private List<ODXResponse> negResponses = new List<ODXResponse>();

        #region Properties
        private ODXRequest request;
        public ODXRequest Request
        { get { return this.request; } }

        public List<ODXResponse> PosResponses
        { get { return this.posResponses; } }

        public List<ODXResponse> NegResponses
        { get { return this.negResponses; } }
        #endregion

        #region Konstruktor
        internal  ODXDiagnosticService(ODXDiagnosticLayer parentDiagLayer, XmlNode parentXmlNode)
            : base (parentDiagLayer, parentXmlNode, XMLELEMNAME)
        {
            #region Request einlesen
            // Exactly one request is resolved from the ID-REF of REQUEST-REF and registered first;
            // the two response lists below are optional by contrast.
            this.request = parentDiagLayer.getRequestByID_withEx(getAttributStr_withEx(getChildNode_withEx(this.XMLNode, "REQUEST-REF"), "ID-REF"));
            request.addAsUser(this);
            #endregion

            #region PosResponses einlesen
            // When a reference list is absent its collection stays empty. Inside a present list
            // every entry needs an ID-REF, and entries are kept in document order.
            XmlNode posResponsesNode = getChildNode(this.XMLNode, "POS-RESPONSE-REFS");
            if (posResponsesNode != null)
            {
                foreach (XmlNode posResponseNode in posResponsesNode.SelectNodes("POS-RESPONSE-REF"))
                {
                    ODXResponse response = parentDiagLayer.getPosResponseByID_withEx(getAttributStr_withEx(posResponseNode, "ID-REF"));
                    posResponses.Add(response);
                    response.addAsUser(this);
                }
            }
            #endregion

            #region NegResponses einlesen
            XmlNode negResponsesNode = getChildNode(this.XMLNode, "NEG-RESPONSE-REFS");
            if (negResponsesNode != null)
            {
                foreach (XmlNode negResponseNode in negResponsesNode.SelectNodes("NEG-RESPONSE-REF"))
                {
                    ODXResponse negResponse = parentDiagLayer.getNegResponseByID_withEx(getAttributStr_withEx(negResponseNode, "ID-REF"));
                    negResponses.Add(negResponse);
                    negResponse.addAsUser(this);
                }
            }
            #endregion

            // Runs only after every reference is resolved, because it drops the XML node that all
            // the lookups above read from.
            cleanUpAfterBuildUp();
        }
        #endregion



        #region ODXElement
        public override string getHierarchyStr(int currLevel)
        {
            StringBuilder sb = new StringBuilder(base.getHierarchyStr(currLevel));
            // The request line and the two section headers are indented one level below the
            // element's own line and each response one level further, so level 0 puts the headers
            // at 1 and the responses at 2.
            sb.AppendLine(getEmptyString(currLevel + 1) + "REQUEST: " + this.request.ToString());

            sb.AppendLine(getEmptyString(currLevel + 1) + "POS-RESPONSES");
            foreach (ODXResponse posResponse in posResponses)
                sb.AppendLine(getEmptyString(currLevel + 2) + posResponse.ToString());

            sb.AppendLine(getEmptyString(currLevel + 1) + "NEG-RESPONSES");
            foreach (ODXResponse negResponse in negResponses)
                sb.AppendLine(getEmptyString(currLevel + 2) + negResponse.ToString());

            return sb.ToString();
        }

        protected override void reportRemovalToDiagLayer()
        {
            addDbReadError("Infolge des letzten DB-Lese-Fehlers wurde das Element " + this.ToString() + " entfernt.");

            // Entries take the form layer short name, dot, service short name, for example
            // "L1.ReadId".
            this.DiagnosticLayer.ParentDiagContainer.Database.ReadResult.unavailableServices.Add(DiagnosticLayer.ShortName + "." + this.ShortName);
            DiagnosticLayer.removeDiagService(this);
        }

        #endregion
        #region IComparable
        /// <summary>
        /// Orders services by short name using the culture-sensitive string comparison.
        /// </summary>
        public int CompareTo(ODXDiagnosticService other)
        { return this.ShortName.CompareTo(other.ShortName); }
        #endregion
    }
}
