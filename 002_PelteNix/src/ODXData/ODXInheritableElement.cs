/*
 * Lets ODX elements record which other elements use them and cascade removal. When an element is
 * removed, every user is removed first, depth first, and only then does the element report its own
 * removal to its layer.
 */
using System.Collections.Generic;
using System.Xml;

using AS.Logging;
using PelteNix.Tools;


namespace PelteNix.ODXData
{
    public abstract class ODXInheritableElement: ODXIdElement
    {
        protected List<ODXInheritableElement> userElements = new List<ODXInheritableElement>();

        #region Konstruktoren
        internal ODXInheritableElement(ODXIdElement parentElem, XmlNode parentXmlNode, string elemTypeName) : base(parentElem, parentXmlNode, elemTypeName) { }

        internal ODXInheritableElement(string shortName, string id) : base(shortName, id) {}
        #endregion

        #region Verknuepfungen verwalten
        internal void addAsUser(ODXInheritableElement user)
        { this.userElements.Add(user); }


        protected abstract void reportRemovalToDiagLayer();

        internal void removeFromDiagLayer()
        {
            foreach (ODXInheritableElement elem in this.userElements)
                elem.removeFromDiagLayer();
            // Clearing the list means a repeated call finds no users to remove again.
            this.userElements.Clear();

            reportRemovalToDiagLayer();
        }
        #endregion
    }
}
