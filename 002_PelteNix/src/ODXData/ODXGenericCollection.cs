using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using System.Xml;

namespace PelteNix.ODXData
{
    /// <summary>
    /// Container for a list of ODXBase derived classes.
    /// </summary>
    /// <typeparam name="ItemType">ODXBase derived class for items of this container.</typeparam>
    public class ODXGenericCollection<ItemType> : ODXBase, IEnumerable<ItemType>
        where ItemType : ODXBase
    {
        internal delegate ItemType ODXItemReader(XmlNode parentXmlNode);

        /// <summary>
        /// Number of items.
        /// </summary>
        public int Count
        { get { return items.Count; } }

        /// <summary>
        /// Get item by index.
        /// </summary>
        /// <param name="index">Item index.</param>
        /// <returns>Item.</returns>
        public ItemType this[int index]
        { get { return items[index]; } }

        private string collectionName = "";

        // List of items in the container.
        private List<ItemType> items = new List<ItemType>();

        internal ODXGenericCollection(ODXElement parentElem, string collectionName)
            : base(parentElem)
        {
            this.collectionName = collectionName;
        }

        internal ODXGenericCollection(ODXElement parentElem, XmlNode parentXmlNode, string collectionName, string itemName, ODXItemReader itemHandler): base(parentElem)
        {
            this.collectionName = collectionName;

            readMembersFromXml(parentXmlNode, itemName, itemHandler);
        }

        internal void readMembersFromXml(XmlNode parentXmlNode, string itemName, ODXItemReader itemHandler)
        {
            XmlNode collectionXml = parentXmlNode.SelectSingleNode(collectionName);
            if (collectionXml == null)
            {
                return; // No Collection element is defined.
            }

            // XmlNodeList, which returned with XmlNode.SelectNodes, doesn't supply full document
            // namespace resolution, so we resort to create a document from XML string.
            XmlDocument fragmentDoc = new XmlDocument();

            // Parse over item nodes.
            foreach (XmlNode itemNode in collectionXml.SelectNodes(itemName))
            {
                // Load as a standalone document, since it gives more access to document root attributes.
                fragmentDoc.LoadXml("<A>" + itemNode.OuterXml + "</A>");
                ItemType item = itemHandler(fragmentDoc.DocumentElement);
                if (item != null)
                {
                    items.Add(item);
                }
            }
        }

        internal void add(ItemType elem)
        {
            items.Add(elem);
        }

        internal void remove(ItemType elem)
        {
            items.Remove(elem);
        }

        /// <summary>
        /// Converts the value of this instance to System.String.
        /// </summary>
        /// <returns>System.String whose value is the same as this instance.</returns>
        public override string ToString()
        {
            return GetType().Name + "(\"" + collectionName + "\")";
        }

        /// <summary>
        /// Converts value of this instance to System.String containing its ID and name if defined.
        /// </summary>
        /// <returns>String with ID and name or name if ID isn't defined.</returns>
        public override string ToIdString()
        {
            if (ParentElem != null)
            {
                return GetType().Name + "(\"" + collectionName + "\"):" + ParentElem.ToIdString();
            }
            else
            {
                return ToString();
            }
        }

        /// <summary>
        /// Pretty-Printing of collection elements and any children
        /// </summary>
        public override string getHierarchyStr(int currLevel)
        {
            StringBuilder sb = new StringBuilder(getEmptyString(currLevel));
            sb.AppendLine(ToString());
            foreach (ItemType o in items)
                sb.Append(o.getHierarchyStr(currLevel + 1));
            return sb.ToString();
        }

        /// <summary>
        /// Produce a new List of all the items
        /// </summary>
        public List<ItemType> toList()
        {
            List<ItemType> retList = new List<ItemType>(this.Count);
            retList.AddRange(items);
            return retList;
        }

        /// <summary>
        /// Produce a new ReadOnlyCollection of all the items
        /// </summary>
        public ReadOnlyCollection<ItemType> asReadOnly()
        {
            return items.AsReadOnly();
        }

        /// <summary>
        /// Append all of the items to the given list
        /// </summary>
        public void addToList(List<ItemType> list)
        {
            list.AddRange(items);
        }

        /// <summary>
        /// Sort the list of items using the item's default Compare method
        /// </summary>
        public void sort()
        {
            items.Sort();
        }

        /// <summary>
        /// Equivalent of the List:Contains method
        /// </summary>
        public bool contains(ItemType item)
        {
            return items.Contains(item);
        }

        /// <summary>
        /// Equivalent of the List:IndexOf method
        /// </summary>
        public int indexOf(ItemType item)
        {
            return items.IndexOf(item);
        }

        public IEnumerator<ItemType> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}
