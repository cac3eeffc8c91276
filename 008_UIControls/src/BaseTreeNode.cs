/*
 * Wraps an AdvTree Node behind the ITreeNode interface. Key, Tag and Text read and write the
 * node's DataKeyString, DataKey and Text directly. Nodes is a BaseTreeNodeCollection over the
 * node's own child collection, so children added through it appear in the real tree.
 */
using DevComponents.AdvTree;

namespace UIControls
{
    /// <summary>
    ///     Tree-Element
    /// </summary>
    public class BaseTreeNode : ITreeNode
    {
        BaseTreeNodeCollection nodes;

        /// <summary>
        ///     Das Devcomponents.Treenode
        /// </summary>
        public Node Node { get; set; }

        /// <summary>
        ///     Konstruktor aus bestehendem Treenode
        /// </summary>
        /// <param name="node">Treenode</param>
        public BaseTreeNode(Node node)
        {
            Node = node;
            // A node without a DataKeyString is keyed by its Text until Key is set; an existing
            // DataKeyString is kept.
            if (string.IsNullOrEmpty(Node.DataKeyString))
                Node.DataKeyString = node.Text;
            nodes = new BaseTreeNodeCollection(node.Nodes);
        }

        /// <summary>
        ///     Konstruktor
        /// </summary>
        public BaseTreeNode()
        {
            Node = new Node();
            nodes = new BaseTreeNodeCollection(Node.Nodes);
        }

        /// <summary>
        ///     Gibt die Kinder wieder
        /// </summary>
        public ITreeNodes Nodes
        {
            get { return nodes; }
        }

        /// <summary>
        ///     Der eindeutige Schlüssel
        /// </summary>
        public string Key
        {
            get { return Node.DataKeyString; }
            set { Node.DataKeyString = value; }
        }

        /// <summary>
        ///     Generischer Datenträger
        /// </summary>
        public object Tag
        {
            get { return Node.DataKey; }
            set { Node.DataKey = value; }
        }

        /// <summary>
        ///     Dauerhaft anzuzeigender Text
        /// </summary>
        public string Text
        {
            get { return Node.Text; }
            set { Node.Text = value; }
        }
    }
}
