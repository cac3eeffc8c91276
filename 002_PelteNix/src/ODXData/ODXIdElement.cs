/*
 * Adds the ID attribute to a named ODX element and supplies the Hashtable helpers used to store
 * and look up elements by key with descriptive exceptions. Elements built from XML read the ID
 * from their own node, while the second constructor takes the short name and ID directly. GetID
 * extracts an element's ID from XML without constructing the element.
 */
using System;
using System.Xml;
using System.Collections;

using AS.Logging;
using PelteNix.Tools;

namespace PelteNix.ODXData
{
    public abstract class ODXIdElement: ODXElement
    {
        private string id = "";

        public string ID {get {return this.id; } }


        #region Konstruktoren
        /// <param name="parentElem">übergeordneter Knoten</param>
        /// <param name="parentXmlNode">XML-Knoten, der den übergeordneten Knoten definiert</param>
        internal ODXIdElement(ODXElement parentElem, XmlNode parentXmlNode, string elemTypeName)
            : base(parentElem, parentXmlNode, elemTypeName)
        {
            // The ID comes from the element's own ID attribute and is read while the XML node is
            // still held.
            this.id = getAttributStr_withEx(this.XMLNode, "ID");
        }

        internal ODXIdElement(string shortName, string id) : base(shortName)
        {
            this.id = id;
        }
        #endregion

        #region Überschriebene Methoden
        public override string ToIdString()
        {
            // Unlike the base form, the ID form does not append the parent chain; it produces, for
            // example, ODXRequest("Req1":R_1).
            if (string.IsNullOrEmpty(id))
                return base.ToIdString();
            else
                return this.GetType().Name + "(\"" + ShortName + "\":" + this.id + ")";
        }
        #endregion

        #region protected static einfache Hash-Operationen
        protected static void addElementToHash(Hashtable table, string key, object elem, string tableNameForEx)
        {
            // A duplicate key is rethrown with a message naming both the new element and the one
            // already stored, so an existing entry is never silently replaced.
            try { table.Add(key, elem); }
            catch (System.ArgumentNullException) { } // kommt vor wenn XML fehlerhaft ist oder nicht vollständig eingelsen werden konnte ( z.B. "UnknownByDefault")
            catch (System.ArgumentException)
            {
                object elemAtKey = table[key];
                throw new ArgumentException("ODX-Element "+ elem.ToString() + " hinzufügen: ein Element (" + elemAtKey.ToString() + ") mit dem Schlüssel \"" + key + "\" ist bereits in Gruppe \"" + tableNameForEx + "\" vorhanden.");
            }
        }

        protected static object getElementFromHash(Hashtable table, string key, string tableNameForEx)
        {
            // Hashtable returns null for an unknown key, so both a missing key and a stored null
            // value end in the exception.
            object elem = table[key];
            if (elem == null)
                throw new ArgumentException("Das ODX-Element mit dem Schlüssel \"" + key + "\" wurde nicht in der Gruppe \"" + tableNameForEx + "\" gefunden.");

            return elem;
        }

        /// <summary>
        /// Performs the same lookup, with addErrText placed after the key in the message to carry
        /// the caller's context.
        /// </summary>
        protected static object getElementFromHash(Hashtable table, string key, string tableNameForEx, string addErrText)
        {
            object elem = table[key];
            if (elem == null)
                throw new ArgumentException("Das ODX-Element mit dem Schlüssel \"" + key + "\" " + addErrText + " wurde nicht in der Gruppe \"" + tableNameForEx + "\" gefunden.");

            return elem;
        }
        #endregion

        #region static Methoden
        /// <summary>
        /// Einen String mit der ID für einen beliebigen ODXElement-Eintrag aus den XML-Daten extrahieren.
        /// </summary>
        /// <param name="parentXmlNode">XML-Knoten, in dem der ODXElement-Eintrag (als einer von mehreren) steht.</param>
        /// <param name="elemXmlName">Name des ODXElement-Eintrag im XML</param>
        /// <returns>ID des ODXElement-Eintrags</returns>
        internal static string GetID(XmlNode parentXmlNode, string elemXmlName)
        {
            // Returns null when the element is missing, its ID attribute is missing or the
            // attribute is empty.
            XmlNode myNode = parentXmlNode.SelectSingleNode(elemXmlName);
            if (myNode == null)
                return null;

            XmlAttribute attribute = myNode.Attributes["ID"];
            if (attribute == null)
                return null;

            if (attribute.Value.Length == 0)
                return null;

            return attribute.Value;
        }
        #endregion
    }
}
