/*
 * Adapts an AdvTree NodeCollection to ITreeNodes. It either wraps an existing collection, so edits
 * reach the live tree, or owns a new empty one. Nodes added through Add are keyed by their text.
 * GetNode searches every level by DataKeyString and returns a fresh BaseTreeNode wrapper for the
 * match.
 */
using System;
using DevComponents.AdvTree;

namespace UIControls
{
    /// <summary>
    ///     Knotenliste
    /// </summary>
    public class BaseTreeNodeCollection : ITreeNodes
    {
        NodeCollection Nodes { get; set; }

        /// <summary>
        ///     Konstruktor für bestehende Liste
        /// </summary>
        /// <param name="collection">Liste</param>
        public BaseTreeNodeCollection(NodeCollection collection)
        {
            Nodes = collection;
        }

        /// <summary>
        ///     Konstruktor
        /// </summary>
        public BaseTreeNodeCollection()
        {
            Nodes = new NodeCollection();
        }

        /// <summary>
        ///     Knoten hinzufügen
        /// </summary>
        /// <param name="text">Text</param>
        /// <returns>Knoten</returns>
        public ITreeNode Add(string text)
        {
            // The wrapper sets the new node's key to text, so GetNode(text) can find it later.
            var newNode = new BaseTreeNode(new Node(text));
            Nodes.Add(newNode.Node);
            return newNode;
        }

        /// <summary>
        ///     Nach Elementen filtern
        /// </summary>
        /// <param name="nodeKey">Key der gefiltert werden soll</param>
        /// <returns>Knoten der gefunden wird, sonst null</returns>
        public ITreeNode GetNode(string nodeKey)
        {
            ITreeNode node = null;
            // Searches depth-first, in pre-order, across every root node. The first match wins, so
            // with duplicate keys the topmost, leftmost node is returned; the result is null when
            // nothing matches.
            foreach (Node n in Nodes)
            {
                node = GetNodeFromCollection(n, nodeKey);
                if (node != null)
                    break;
            }
            return node;
        }

        /// <summary>
        ///     Nach Elementen filtern
        /// </summary>
        /// <param name="nodeKey">Key der gefiltert werden soll</param>
        /// <returns>Knoten der gefunden wird, sonst null</returns>
        ITreeNode GetNodeFromCollection(Node node, string nodeKey)
        {
            ITreeNode nodefound = null;
            // Each hit is wrapped anew; the wrapper keeps the node's DataKeyString.
            if (node.DataKeyString == nodeKey)
                nodefound = new BaseTreeNode(node);
            else
            {
                foreach (Node n in node.Nodes)
                {
                    if (n.DataKeyString == nodeKey)
                    {
                        nodefound = new BaseTreeNode(n);
                        break;
                    }
                    nodefound = GetNodeFromCollection(n, nodeKey);
                    if (nodefound != null)
                        break;
                }
            }
            return nodefound;
        }

        /// <summary>
        ///     Mehrere Knoten auf einmal hinzufügen
        /// </summary>
        /// <param name="nodes">Array von Knoten</param>
        public void AddRange(ITreeNode[] nodes)
        {
            Nodes.AddRange(Array.ConvertAll(nodes, n => ((BaseTreeNode)n).Node));
        }

        /// <summary>
        ///     Liste leeren
        /// </summary>
        public void Clear()
        {
            Nodes.Clear();
        }

        /// <summary>
        ///     Enthält einen Eintrag mit dem übereinstimmenden Schlüssel
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool ContainsKey(string name)
        {
            // Searches every level by DataKeyString, as GetNode does.
            if (GetNode(name) != null)
                return true;

            return false;
        }
    }
}
