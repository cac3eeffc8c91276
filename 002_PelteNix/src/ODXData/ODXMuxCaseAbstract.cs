/*
 * Shared base of a multiplexer's case and default case. It keeps the owning multiplexer and
 * resolves the case's structure through the enclosing diagnostic layer while constructing.
 */
using System;
using System.Xml;

namespace PelteNix.ODXData
{
    /// <summary>
    /// Base-Klasse für Mux-Case und Mux-Default-Case im ODX_Tree
    /// </summary>
    public abstract class ODXMuxCaseAbstract : ODXElement
    {
        private ODXMultiplexer parentMux;

        private ODXStructure structure;
        public ODXStructure Structure { get { return structure; } }

        internal ODXMuxCaseAbstract(ODXMultiplexer parentMux, XmlNode parentXmlNode, String elemXmlName)
            : base(parentMux, parentXmlNode, elemXmlName)
        {
            this.parentMux = parentMux;
            // DiagnosticLayer was set by ODXBase walking up the parent chain, so a case needs an
            // ODXDiagnosticLayer above it.
            structure = DiagnosticLayer.getStructureByXML_withEx(XMLNode);
        }

        public override String ToDetailString()
        {
            return ToString() + "[" + structure.ToString() + "]";
        }
    }
}
