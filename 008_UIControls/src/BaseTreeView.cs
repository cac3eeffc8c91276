/*
 * Wraps one AdvTree so its nodes, selection and expansion can be used from any thread. Every
 * member that touches the tree, apart from DragDropEnabled, builds a MethodInvoker and passes it
 * to UpdateUI, which runs it on the control's UI thread. Selection changes in the tree are
 * re-raised through SelectedIndexChanged.
 */
using System;
using System.Windows.Forms;
using DevComponents.AdvTree;

namespace UIControls
{
    public partial class BaseTreeView : UserControl, ITreeView
    {
        public BaseTreeView()
        {
            this.InitializeComponent();
            this.Nodes = new BaseTreeNodeCollection(this.advTree1.Nodes);
            advTree1.ExpandAll();
        }
        
        public void ExpandAll()
        {
            MethodInvoker uiDelegate = () => this.advTree1.ExpandAll();
            this.UpdateUI(uiDelegate);
        }

        public BaseTreeNodeCollection Nodes { get; set; }

        public BaseTreeNode SelectedNode
        {
            get
            {
                // Each read builds a new wrapper. Invoke waits for the delegate, so node.Node is
                // filled in before the wrapper is returned.
                BaseTreeNode node = new BaseTreeNode();
                MethodInvoker uiDelegate = () => node.Node = this.advTree1.SelectedNode;
                this.UpdateUI(uiDelegate);
                return node;
            }
            set
            {
                MethodInvoker uiDelegate = () => this.advTree1.SelectedNode = value.Node;
                this.UpdateUI(uiDelegate);
            }
        }

        public int SelectedNodeIndex
        {
            get
            {
                int nodeIndex = -1;
                MethodInvoker uiDelegate = () => nodeIndex = this.advTree1.SelectedIndex;
                this.UpdateUI(uiDelegate);
                return nodeIndex;
            }
            set
            {
                MethodInvoker uiDelegate = () => this.advTree1.SelectedIndex = value;
                this.UpdateUI(uiDelegate);
            }
        }

        public void ClearTreeView()
        {
            MethodInvoker uiDelegate = () => this.advTree1.Nodes.Clear();
            this.UpdateUI(uiDelegate);
        }

        public bool DragDropEnabled
        {
            get
            {
                return this.advTree1.DragDropEnabled;
            }
            set
            {
                this.advTree1.DragDropEnabled = value;
            }
        }

        /// <summary>
        /// Updates the UI.
        /// </summary>
        /// <param name="uiDelegate">The UI delegate.</param>
        protected void UpdateUI(MethodInvoker uiDelegate)
        {
            // Invoke blocks until the delegate has run on the UI thread, so a getter can read the
            // value its delegate captured as soon as the call returns.
            if (InvokeRequired)
            {
                this.Invoke(uiDelegate);
                return;
            }
            uiDelegate();
        }

        public event EventHandler SelectedIndexChanged;

        /// <summary>
        /// The designer wires this to advTree1.SelectedIndexChanged. The tree's sender is passed on
        /// unchanged, so handlers receive the AdvTree, not this control.
        /// </summary>
        public void AdvTree1SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.SelectedIndexChanged != null)
            {
                this.SelectedIndexChanged(sender, e);
            }
        }
    }
}
