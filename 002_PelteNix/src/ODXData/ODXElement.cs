/*
 * Base for every ODX object that carries a SHORT-NAME. The XML constructor picks the named child
 * element under the parent's node, keeps it for subclass constructors and reads SHORT-NAME from
 * it. Subclasses read their remaining data through XMLNode and then call cleanUpAfterBuildUp,
 * after which the node is gone. Text forms and ordering are based on the short name, and
 * GetShortName lets callers read a short name straight from XML without constructing an element.
 */
using System;
using System.Xml;

using AS.Logging;
using PelteNix.Tools;

namespace PelteNix.ODXData
{
    public abstract class ODXElement: ODXBase, IComparable<ODXElement>
    {
        private XmlNode xmlNode;
        private string shortName;

        protected XmlNode XMLNode { get { return this.xmlNode; } }
        public string ShortName { get { return this.shortName; } }



        #region Konstruktoren
        /// <param name="parentElem">übergeordneter Knoten</param>
        /// <param name="parentXmlNode">XML-Knoten, der den übergeordneten Knoten definiert</param>
        internal ODXElement(ODXElement parentElem, XmlNode parentXmlNode, string elemTypeName) : base(parentElem)
        {
            // The element's own node is the child named elemTypeName under the parent's node, and
            // subclass constructors later read all their data from it.
            this.xmlNode = getChildNode_withEx(parentXmlNode, elemTypeName);
            this.shortName = readXmlAtomWithEx(this.xmlNode, "SHORT-NAME");
        }
        
        /// <summary>
        /// wird nur vom Konstruktors der ODXDiagnosticLayer benötigt
        /// </summary>
        internal ODXElement(string shortName)
        {
            this.xmlNode = null;
            this.shortName = shortName;
        }
        #endregion

        #region Überschriebene Methoden
        /// <summary>
        /// Falls back to the base text when there is no short name; otherwise it produces, for
        /// example, ODXMultiplexer("Mux1").
        /// </summary>
        public override string ToString()
        {
            if (string.IsNullOrEmpty(this.shortName))
                return base.ToString();
            else
                return this.GetType().Name + "(\"" + this.shortName + "\")";
        }

        /// <summary>
        /// When there is a parent, the parent's id string is appended after a colon, so nested
        /// elements yield a chain that runs up to the root element.
        /// </summary>
        public override string ToIdString()
        {
            if (string.IsNullOrEmpty(this.shortName))
                return base.ToIdString();
            else if (this.ParentElem != null)
                return this.GetType().Name + "(\"" + this.shortName + "\"):" + this.ParentElem.ToIdString();
            else
                return this.GetType().Name + "(\"" + this.shortName + "\")";
        }
        #endregion

        #region virtuelle Methoden
        protected virtual void cleanUpAfterBuildUp()
        {
            // After this, XMLNode returns null, so any XML read placed after this call in a
            // constructor would find no node.
            this.xmlNode = null;
        }
        #endregion

        #region private + public Hilfsmethoden
        private static string getDesc(XmlNode xmlNode)
        {
            XmlNode descNode = xmlNode.SelectSingleNode("DESC");
            if (descNode == null)
                return "";
            else
                return descNode.InnerText;
        }
        #endregion

        #region IComparable<ODXElement> Member
        /// <summary>
        /// Uses the culture-sensitive string comparison of the two short names.
        /// </summary>
        public int CompareTo(ODXElement other)
        { return this.shortName.CompareTo(other.shortName); }
        #endregion

        #region static Methoden
        /// <summary>
        /// Einen String mit der ID für einen beliebigen ODXElement-Eintrag aus den XML-Daten extrahieren.
        /// </summary>
        /// <param name="parentXmlNode">XML-Knoten, in dem der ODXElement-Eintrag (als einer von mehreren) steht.</param>
        /// <param name="elemXmlName">Name des ODXElement-Eintrag im XML</param>
        /// <returns>ID des ODXElement-Eintrags</returns>
        internal static string GetShortName(XmlNode parentXmlNode, string elemXmlName)
        {
            // Returns null when the element, its SHORT-NAME child or that child's text is missing
            // or empty, so callers can test for the element without an exception.
            XmlNode myNode = parentXmlNode.SelectSingleNode(elemXmlName);
            if (myNode == null)
                return null;

            XmlNode xmlShortNameNode = myNode.SelectSingleNode("SHORT-NAME");
            if ((xmlShortNameNode == null) || (xmlShortNameNode.ChildNodes.Count == 0))
                return null;

            if (xmlShortNameNode.FirstChild.Value.Length == 0)
                return null;

            return xmlShortNameNode.FirstChild.Value;
        }
        #endregion
    }
}
