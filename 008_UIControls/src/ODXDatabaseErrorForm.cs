/*
 * Shows the outcome of reading a diagnostic database as a two-level tree, with one top-level node
 * per category and one leaf per message, plus count labels in a ribbon. The constructor builds the
 * controls first and then passes the read result to a presenter. Each interface setter writes a
 * count into its label and adds its messages through AddChildNode. AddChildNode finds the
 * category's parent node by name, or has AddParentNode create it. Select-all marks every leaf, and
 * copy turns the selected leaves into tab-separated lines on the clipboard.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using static PelteNix.ODXData.ODXDatabase;


namespace UIControls
{
    /// <summary>
    /// This form is there to give the user more information about warnings and error found during the reading process. So some words on the categories used here:
    /// - There are four different categories: Errors, warnings, unavailible layers, unavailible services
    /// - Errors: Found in the xml Files has no direct impact on the plug-in.
    /// - Warnings: Found in the xml Files has no direct impact on the plug-in.
    /// - Unavailible Layers: A layer defined in the xml files is not included in the DLLs. This has a direct impact on the functionality of the plug-in
    /// - Unavailible Services: A service defined in the xml files is not included in the DLLs. This has a direct impact on the functionality of the plug-in
    /// 
    /// Steps to add new Categories:
    /// 1. Exteded the ReadResult class with new readProperties and corresponding methods.
    /// 2. Add a new case statement to the add child node and add parent node methods.
    /// 
    /// </summary>
    public partial class ODXDatabaseErrorForm : Form, IODXDatabaseErrorForm
    {
        /// <summary>
        /// Created in the constructor with this form as its view, and kept for the form's lifetime.
        /// </summary>
        ODXDatabaseErrorFormPresenter _presenter;
        /// <summary>
        /// Looks up node images by resource name; ResourceManager.GetObject returns null for an
        /// unknown name, so such a node simply shows no image.
        /// </summary>
        readonly ComponentResourceManager _resources = new ComponentResourceManager(typeof(ODXDatabaseErrorForm));

        /// <summary>
        /// Copied nodes into clipboard
        /// </summary>
        private string copiedNodes = String.Empty;


        /// <summary>
        /// The constructor of the form. Creates the presenter and hands the read result over to it.
        /// </summary>
        /// <param name="readResuslt">The instance of the result class. This consists of lists contaioning the error results this form displays. </param>
        public ODXDatabaseErrorForm(DbReadResult readResuslt)
        {
            // The labels and the tree that the interface setters write to exist only after this
            // call, so it must run before anything can reach those setters.
            InitializeComponent();
            this._presenter = new ODXDatabaseErrorFormPresenter(this);

            if (this._presenter != null)
            {
                this._presenter.ODXDatabaseReadResult = readResuslt;
            }
        }

        #region IODXDatabaseErrorForm Members

        /// <summary>
        /// Initial display of the error count total.
        /// </summary>
        public Int32 CountErrors
        {
            // Replace swaps every '#' in the label text, so only the first assignment has an
            // effect; once the placeholder is gone, later values change nothing. For example, "#
            // entries" set to 7 reads "7 entries".
            set { this.labelItemAll.Text = this.labelItemAll.Text.Replace("#", value.ToString()); }
        }

        /// <summary>
        /// Initial display of the error result count.
        /// </summary>
        public ReadOnlyCollection<string> Errors
        {
            set 
            {
                // A null collection throws at value.Count. An empty one sets the count to 0 and
                // adds no leaves, so no ERRORS parent node is created.
                this.labelItemError.Text = this.labelItemError.Text.Replace("#", value.Count.ToString());
                // Each string becomes its own leaf in the given order, and duplicate messages give
                // duplicate leaves.
                foreach (string errorResult in value)
                {
                    AddChildNode(ReadResultCategory.ERRORS, errorResult);
                }
            }
        }

        /// <summary>
        /// Intial display of the warning result count.
        /// </summary>
        public ReadOnlyCollection<string> Warnings
        {
            set 
            {
                // Same pattern as Errors: the count goes into the label once, and each warning
                // becomes a leaf under the WARNINGS parent.
                this.labelItemWarnings.Text = this.labelItemWarnings.Text.Replace("#", value.Count.ToString());
                foreach (string warningResult in value)
                {
                    AddChildNode(ReadResultCategory.WARNINGS, warningResult);
                }
            }
        }

        /// <summary>
        /// Intial display of the unavailible layer result count.
        /// </summary>
        public ReadOnlyCollection<string> UnavailibleLayers
        {
            set
            {
                // Same pattern for missing layers, which are grouped under the UNAVAILIBLELAYERS
                // parent.
                this.labelItemUnavailibleLayer.Text = this.labelItemUnavailibleLayer.Text.Replace("#", value.Count.ToString());
                foreach (string unavailibleLayer in value)
                {
                    AddChildNode(ReadResultCategory.UNAVAILIBLELAYERS, unavailibleLayer);
                }
            }
        }

        /// <summary>
        /// Intial display of the unavailible services result count.
        /// </summary>
        public ReadOnlyCollection<string> UnavailibleServices
        {
            set
            {
                // Same pattern for missing services, which are grouped under the
                // UNAVAILIBLESERVICES parent.
                this.labelItemUnavailibleServices.Text = this.labelItemUnavailibleServices.Text.Replace("#", value.Count.ToString());
                foreach (string unavailibleService in value)
                {
                    AddChildNode(ReadResultCategory.UNAVAILIBLESERVICES, unavailibleService);
                }
            }
        }

        #endregion

        /// <summary>
        /// Adds a message node below the parent node of its category. The parent node is created if it does not exist yet.
        /// </summary>
        /// <param name="readResultCategory">Category of the error.</param>
        /// <param name="result">The message information text.</param>
        private void AddChildNode(ReadResultCategory readResultCategory, String result)
        {
            // The leaf's visible text is the message string itself, which is what the copy handler
            // later writes to the clipboard.
            DevComponents.AdvTree.Node childNode = new DevComponents.AdvTree.Node(result);

            // The leaf gets the same image as its category's parent; a category without a case
            // here keeps no image.
            switch (readResultCategory)
            {
                case ReadResultCategory.ERRORS:
                    {
                        childNode.Image = (Image)this._resources.GetObject("AllAnnotations_Error_32");
                        break;
                    }
                case ReadResultCategory.UNAVAILIBLELAYERS:
                    {
                        childNode.Image = (Image)this._resources.GetObject("UnavailibleLayer_32");
                        break;
                    }
                case ReadResultCategory.UNAVAILIBLESERVICES:
                    {
                        childNode.Image = (Image)this._resources.GetObject("UnavailibleService_32");
                        break;
                    }
                case ReadResultCategory.WARNINGS:
                    {
                        childNode.Image = (Image)this._resources.GetObject("AllAnnotations_Warning_32");
                        break;
                    }
            }

            // Searches only the top-level nodes, matching on the Name that AddParentNode sets to
            // the enum name, so each category maps to exactly one parent.
            DevComponents.AdvTree.Node[] parentNodes = this.advTreeODXDatabaseErrors.Nodes.Find(readResultCategory.ToString(), false);

            // The first message of a category creates the parent, and every later message of that
            // category reuses the first match.
            if (parentNodes.Count() == 0)
            {
                // The index returned by Add is used to reach the node that was just created,
                // instead of searching for it again.
                Int32 parentNodeIndex = AddParentNode(readResultCategory);
                this.advTreeODXDatabaseErrors.Nodes[parentNodeIndex].Nodes.Add(childNode);
            }
            else
            {
                parentNodes[0].Nodes.Add(childNode);
            }
        }

        /// <summary>
        /// Adds the parent node if the parent node dos not already exist. Return the index of the node.
        /// </summary>
        /// <param name="readResultCategory">Category of the error.</param>
        /// <returns>The index of the node in the tree.</returns>
        private Int32 AddParentNode(ReadResultCategory readResultCategory)
        {
            // Text and Name are both the enum name, for example ERRORS. The Name is what
            // AddChildNode's Find matches on, and the Text appears as the group column in copied
            // lines.
            DevComponents.AdvTree.Node parentNode = new DevComponents.AdvTree.Node(readResultCategory.ToString());
            parentNode.Name = readResultCategory.ToString();

            switch (readResultCategory)
            {
                case ReadResultCategory.ERRORS:
                    {
                        parentNode.Image = (Image)this._resources.GetObject("AllAnnotations_Error_32");
                        break;
                    }
                case ReadResultCategory.UNAVAILIBLELAYERS:
                    {
                        parentNode.Image = (Image)this._resources.GetObject("UnavailibleLayer_32");
                        break;
                    }
                case ReadResultCategory.UNAVAILIBLESERVICES:
                    {
                        parentNode.Image = (Image)this._resources.GetObject("UnavailibleService_32");
                        break;
                    }
                case ReadResultCategory.WARNINGS:
                    {
                        parentNode.Image = (Image)this._resources.GetObject("AllAnnotations_Warning_32");
                        break;
                    }
            }

            // The new node is appended at the end, so parents appear in the order their first
            // message arrived.
            return this.advTreeODXDatabaseErrors.Nodes.Add(parentNode);
        }

        /// <summary>
        /// Disposes and closes the form.
        /// </summary>
        /// <param name="sender">Button instance.</param>
        /// <param name="e">Event arguments.</param>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            Dispose(true);
            Close();
        }

        /// <summary>
        /// On Ctrl+A every leaf node is selected, the same as the select-all button.
        /// </summary>
        /// <param name="sender">Form instance.</param>
        /// <param name="e">Key event arguments.</param>
        private void ODXDatabaseErrorForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Reuses the select-all handler so that every leaf is selected and can be copied.
            // With no nodes, the selection is just cleared.
            if (e.Control && e.KeyCode == Keys.A)
            {
                buttonItemSelectAll_Click(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Copy Button was clicked. Only the selected leaves are copied to the clipboard.
        /// </summary>
        /// <param name="sender">Button instance.</param>
        /// <param name="e">Event arguments.</param>
        private void buttonItemCopy_Click(object sender, EventArgs e)
        {
            // Cleared on every click so the clipboard holds only the current selection and never
            // text from earlier copies.
            this.copiedNodes = String.Empty;
            foreach (DevComponents.AdvTree.Node selectedNode in this.advTreeODXDatabaseErrors.SelectedNodes)
            {
                // Only leaves (level 1) are copied, so top-level category nodes are skipped. If
                // only parents are selected, the text stays empty.
                if (selectedNode.Level == 1)
                {
                    // Each line is the zero-based position within the category, the category name
                    // and the message. For example, the second error gives "1", a tab, "ERRORS", a
                    // tab, the message text and a newline.
                    this.copiedNodes += selectedNode.Index.ToString() + "\t" + selectedNode.Parent.Text + "\t" + selectedNode.Text + "\n";
                }
            }
            // Passing true keeps the text on the clipboard after the application exits.
            Clipboard.SetDataObject(this.copiedNodes, true);
        }

        /// <summary>
        /// Button for selecting all nodes in the tree. Just for user friendliness.
        /// </summary>
        /// <param name="sender">Button instance.</param>
        /// <param name="e">Event arguments.</param>
        private void buttonItemSelectAll_Click(object sender, EventArgs e)
        {
            // Clearing first drops any earlier selection of parent nodes. The tree's SameLevel
            // multi-select rule means leaves could not be added alongside a selected parent, and
            // the copy handler only uses leaves anyway.
            this.advTreeODXDatabaseErrors.SelectedNodes.Clear();

            foreach (DevComponents.AdvTree.Node node in this.advTreeODXDatabaseErrors.Nodes)
            {
                // Expanding each parent makes the newly selected leaves visible to the user.
                node.Expand();   
                foreach (DevComponents.AdvTree.Node childNode in node.Nodes)
                {
                    this.advTreeODXDatabaseErrors.SelectedNodes.Add(childNode);
                }                
            }
        }
    }
}
