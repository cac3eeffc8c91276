/*
 * Shows the diagnostic layers of an ODXDiagLayerContainer as a tree in a dropdown and reports the
 * user's choice to a DiagnosticLayerTreeViewPresenter built with this control as its view. The
 * control starts disabled and enables itself once a container is supplied, and it raises its own
 * EnabledChanged only while enabled. Selections made through CurrentDiagnosticLayer detach the
 * selection handler, so only user choices reach the presenter. Tree building relies on each parent
 * layer appearing before its children in the container.
 */
namespace UIControls
{
    using PelteNix.ODXData;
    using DevComponents.AdvTree;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using System;
    using System.Diagnostics;
    using System.Linq;
    using System.Windows.Forms;

    public class DiagnosticLayerComboTree : UserControl, IDiagnosticLayerTreeView
    {
        private System.ComponentModel.IContainer components;
        private ComboTree comboTreeDiagnosticLayer;
        private DevComponents.AdvTree.ColumnHeader columnHeader1;
        private SuperTooltip superTooltip1;
        /// <summary>
        /// Updated only when the user selects a node, and not by setting CurrentDiagnosticLayer or
        /// clearing the selection.
        /// </summary>
        private string diagLayer = string.Empty;

        #region Properties
        /// <summary>
        /// Declared here and hiding the inherited Control event of the same name. Subscribers
        /// through this type are notified only of changes to enabled.
        /// </summary>
        public event EventHandler<EventArgs> EnabledChanged;
        /// <summary>
        /// Null clears the selection, a name found anywhere in the tree selects the first match by
        /// Name, and an unknown name is ignored. The null branch bypasses UpdateUI, so it must run
        /// on the UI thread.
        /// </summary>
        public string CurrentDiagnosticLayer
        {
            get
            {
                return diagLayer;
            }
            set
            {
                if (value == null)
                {
                    comboTreeDiagnosticLayer.SelectionChanged -= comboTreeDiagnosticLayer_SelectionChanged;
                    comboTreeDiagnosticLayer.SelectedNode = null;
                    comboTreeDiagnosticLayer.SelectionChanged += comboTreeDiagnosticLayer_SelectionChanged;
                }
                else if (comboTreeDiagnosticLayer.Nodes.Find(value, true).Any())
                {
                    MethodInvoker methodInvoker = () =>
                    {
                        // The handler is detached so that this programmatic selection does not
                        // call the presenter.
                        comboTreeDiagnosticLayer.SelectionChanged -= comboTreeDiagnosticLayer_SelectionChanged;
                        comboTreeDiagnosticLayer.SelectedNode = comboTreeDiagnosticLayer.Nodes.Find(value, true)[0];
                        comboTreeDiagnosticLayer.SelectionChanged += comboTreeDiagnosticLayer_SelectionChanged;
                    };

                    UpdateUI(methodInvoker);
                }
            }
        }

        /// <summary>
        /// Write-only. It replaces all nodes, expands every level and enables the control,
        /// synchronously on the UI thread through Invoke.
        /// </summary>
        public ODXDiagLayerContainer DiagnosticLayerContainer
        {
            set
            {
                MethodInvoker methodInvoker = () =>
                {
                    comboTreeDiagnosticLayer.Nodes.Clear();
                    comboTreeDiagnosticLayer.Nodes.AddRange(CreateDiagLayerTreeNodeCollection(value));
                    comboTreeDiagnosticLayer.AdvTree.ExpandAll();
                    this.Enabled = true;
                };

                UpdateUI(methodInvoker);
            }
        }

        public DiagnosticLayerTreeViewPresenter Presenter
        {
            get;
            private set;
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Disabled until DiagnosticLayerContainer is set. The presenter receives this instance as
        /// its view.
        /// </summary>
        public DiagnosticLayerComboTree()
        {
            InitializeComponent();
            this.Enabled = false;
            Presenter = new DiagnosticLayerTreeViewPresenter(this);
        }

        #endregion

        #region Event Handling


         private void comboTreeDiagnosticLayer_EnabledChanged(object sender, EventArgs e)
        {
            if(EnabledChanged != null)
            {
                if (this.Enabled)
                {
                    EnabledChanged(sender, e);
                }
            }
        }


        private void comboTreeDiagnosticLayer_SelectionChanged(object sender, AdvTreeNodeEventArgs e)
        {
            // A cleared selection sends an empty string to the presenter but leaves diagLayer
            // unchanged.
            if (e.Node != null)
            {
                Presenter.SetDiagnosticLayer(e.Node.Text);
                diagLayer = e.Node.Text;
            }
            else
            {
                Presenter.SetDiagnosticLayer(string.Empty);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Nodes are gathered in a detached NodeCollection and copied to an array for AddRange. A
        /// child is attached only if its parent is already present, so order matters. For example,
        /// [Base, Variant(parent Base)] nests Variant under Base, while the reverse order drops
        /// Variant.
        /// </summary>
        private Node[] CreateDiagLayerTreeNodeCollection(ODXDiagLayerContainer layerContainer)
        {
            var nodeCollection = new NodeCollection();

            foreach (ODXDiagnosticLayer layer in layerContainer.DiagnosticLayers)
            {
                GetDiagLayerNode(layer, nodeCollection);
            }

            var layerNodes = new Node[nodeCollection.Count];
            nodeCollection.CopyTo(layerNodes, 0);

            return layerNodes;
        }

        private void GetDiagLayerNode(ODXDiagnosticLayer layer, NodeCollection nodeCollection)
        {
            Node parentLayerNode = null;

            // Root layers go to the top level. A child is attached under the first node, at any
            // depth, whose Name equals the parent's ShortName. Layer types outside the switch get
            // no image.
            if (layer.ParentDiagLayer == null)
            {
                var node = new Node(layer.ShortName) { Name = layer.ShortName };
                switch (layer.LayerType)
                {
                    case DiagLayerType.BASEVARIANT:
                        node.Image = global::UIControls.Properties.Resources.ODXECUBase_16;
                        break;
                    case DiagLayerType.ECUSHAREDDATA:
                        node.Image = global::UIControls.Properties.Resources.ODXShared_16;
                        break;
                    case DiagLayerType.ECUVARIANT:
                        node.Image = global::UIControls.Properties.Resources.ODXECUBaseVariants_16;
                        break;
                    case DiagLayerType.FUNCTIONALGROUP:
                        node.Image = global::UIControls.Properties.Resources.ODXFunction_16;
                        break;
                    case DiagLayerType.PROTOCOL:
                        node.Image = global::UIControls.Properties.Resources.ODXProtocol_16;
                        break;

                }
                nodeCollection.Add(node);

                if (nodeCollection.Find(layer.ShortName, true).Any())
                {
                    parentLayerNode = nodeCollection.Find(layer.ShortName, true)[0];
                }
            }
            else if (nodeCollection.Find(layer.ParentDiagLayer.ShortName, true).Any())
            {
                parentLayerNode = nodeCollection.Find(layer.ParentDiagLayer.ShortName, true)[0];
                var node = new Node(layer.ShortName) { Name = layer.ShortName };

                switch (layer.LayerType)
                {
                    case DiagLayerType.BASEVARIANT:
                        node.Image = global::UIControls.Properties.Resources.ODXECUBase_16;
                        break;
                    case DiagLayerType.ECUSHAREDDATA:
                        node.Image = global::UIControls.Properties.Resources.ODXShared_16;
                        break;
                    case DiagLayerType.ECUVARIANT:
                        node.Image = global::UIControls.Properties.Resources.ODXECUBaseVariants_16;
                        break;
                    case DiagLayerType.FUNCTIONALGROUP:
                        node.Image = global::UIControls.Properties.Resources.ODXFunction_16;
                        break;
                    case DiagLayerType.PROTOCOL:
                        node.Image = global::UIControls.Properties.Resources.ODXProtocol_16;
                        break;

                }
                parentLayerNode.Nodes.Add(node);
            }
        }

        /// <summary>
        /// Invoke blocks the caller until the UI thread runs the delegate. Its exceptions propagate
        /// back and are written only to debug output.
        /// </summary>
        private void UpdateUI(MethodInvoker uiDelegate)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(uiDelegate);
                }
                else
                {
                    uiDelegate.Invoke();
                }
            }
            catch (Exception exception)
            {
                Debug.WriteLine(exception.Message);
                Debug.Write(exception.StackTrace);
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.comboTreeDiagnosticLayer = new DevComponents.DotNetBar.Controls.ComboTree();
            this.columnHeader1 = new DevComponents.AdvTree.ColumnHeader();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.SuspendLayout();
            // 
            // comboTreeDiagnosticLayer
            // 
            this.comboTreeDiagnosticLayer.AntiAlias = true;
            this.comboTreeDiagnosticLayer.BackColor = System.Drawing.SystemColors.Window;
            this.comboTreeDiagnosticLayer.BackgroundStyle.Class = "TextBoxBorder";
            this.comboTreeDiagnosticLayer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.comboTreeDiagnosticLayer.ButtonDropDown.Visible = true;
            this.comboTreeDiagnosticLayer.Columns.Add(this.columnHeader1);
            this.comboTreeDiagnosticLayer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboTreeDiagnosticLayer.DropDownWidth = 250;
            this.comboTreeDiagnosticLayer.LicenseKey = "00000000-0000-0000-0000-000000000000";
            this.comboTreeDiagnosticLayer.Location = new System.Drawing.Point(0, 0);
            this.comboTreeDiagnosticLayer.Name = "comboTreeDiagnosticLayer";
            this.comboTreeDiagnosticLayer.Size = new System.Drawing.Size(150, 23);
            this.comboTreeDiagnosticLayer.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.superTooltip1.SetSuperTooltip(this.comboTreeDiagnosticLayer, new DevComponents.DotNetBar.SuperTooltipInfo("Diagnostic Layer Auswahl", "", "ECU BaseVariants\r\n\r\nECU Variants\r\n\r\nFunctional Groups\r\n\r\nProtocols\r\n\r\nShared Data", global::UIControls.Properties.Resources.ODXDiagnosticLayerAll_16x120, null, DevComponents.DotNetBar.eTooltipColor.System));
            this.comboTreeDiagnosticLayer.TabIndex = 0;
            this.comboTreeDiagnosticLayer.Text = "Diagnostic Layer";
            this.comboTreeDiagnosticLayer.WatermarkText = "Diagnostic Layer";
            this.comboTreeDiagnosticLayer.SelectionChanged += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.comboTreeDiagnosticLayer_SelectionChanged);
            this.comboTreeDiagnosticLayer.EnabledChanged += new System.EventHandler(this.comboTreeDiagnosticLayer_EnabledChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Name = "columnHeader1";
            this.columnHeader1.SortingEnabled = false;
            this.columnHeader1.Text = "Diagnostic Layer";
            this.columnHeader1.Width.Absolute = 150;
            this.columnHeader1.Width.AutoSize = true;
            this.columnHeader1.Width.AutoSizeMinHeader = true;
            // 
            // superTooltip1
            // 
            this.superTooltip1.LicenseKey = "00000000-0000-0000-0000-000000000000";
            // 
            // DiagnosticLayerComboTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.comboTreeDiagnosticLayer);
            this.Name = "DiagnosticLayerComboTree";
            this.Size = new System.Drawing.Size(150, 23);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
