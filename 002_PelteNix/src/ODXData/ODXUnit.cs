/*
 * Represents a measurement unit read from a UNIT element; its required DISPLAY-NAME is shown in
 * the detail string.
 */
using System.Xml;
using AS.Logging;
using PelteNix.Tools;

namespace PelteNix.ODXData
{
	public class ODXUnit : ODXInheritableElement
	{
		internal const string XMLELEMNAME = "UNIT";
		internal const string XMLLISTNAME = "UNITS";

		private string displayName;

		public string DisplayName
		{
			get { return displayName; }
		}

		internal ODXUnit(ODXIdElement parentElem, XmlNode parentXmlNode) : base(parentElem, parentXmlNode, XMLELEMNAME)
		{
			// DISPLAY-NAME is required; the WithEx read variant raises an exception when it is
			// missing.
			displayName = this.readXmlAtomWithEx(this.XMLNode, "DISPLAY-NAME");
            cleanUpAfterBuildUp();
		}

		public override string ToDetailString()
		{
			return this.ToString() + "[" + displayName + "]";
		}

		/// <summary>
		/// Logs the read error and removes this unit from the diagnostic layer.
		/// </summary>
		protected override void reportRemovalToDiagLayer()
		{
			this.addDbReadError("Infolge des letzten DB-Lese-Fehlers wurde das Element " + this.ToString() + " entfernt.");
			DiagnosticLayer.removeUnit(this);
		}
	}
}
