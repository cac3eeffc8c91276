/*
 * Defines the diagnostic request element: it is built from a REQUEST XML node, and if a database
 * read error makes it unusable, it removes itself from its diagnostic layer.
 */
using System.Xml;
using AS.Logging;
using PelteNix.Tools;

namespace PelteNix.ODXData
{
	public class ODXRequest : ODXRequestResponse
	{
		internal const string XMLELEMNAME = "REQUEST";
		internal const string XMLLISTNAME = "REQUESTS";

		internal ODXRequest(ODXDiagnosticLayer parentDiagLayer, XmlNode parentXmlNode) : base(parentDiagLayer, parentXmlNode, XMLELEMNAME)
		{
			cleanUpAfterBuildUp();
		}

		/// <summary>
		/// Adds a read error that names this element, then removes this request from the diagnostic
		/// layer's request list.
		/// </summary>
		protected override void reportRemovalToDiagLayer()
		{
			addDbReadError("Infolge des letzten DB-Lese-Fehlers wurde das Element " + this.ToString() + " entfernt.");
			DiagnosticLayer.removeRequest(this);
		}
	}
}
