using System.Xml;

namespace PelteNix.ODXData
{
    /// <summary>
    /// DEFAULT-CASE im ODX-tree (für Hash-Zugriff zu den Cases)
    /// </summary>
    public class ODXMuxDefaultCase : ODXMuxCaseAbstract
    {
        internal ODXMuxDefaultCase(ODXMultiplexer parentMux, XmlNode parentXmlNode)
            : base(parentMux, parentXmlNode, "DEFAULT-CASE")
        {
            cleanUpAfterBuildUp();
        }
    }
}
