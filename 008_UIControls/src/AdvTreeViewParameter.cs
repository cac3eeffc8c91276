/*
 * Shows parameters that have a Parameter display mode, grouped under editable category nodes that
 * come from a ParameterDataProvider. UpdateParameterView never touches nodes directly: it finds or
 * creates the named category in the provider and adds the parameter to it or removes it. Category
 * nodes enter the tree only through the provider's CategoryAdded event. Category names are edited
 * in place, and drag feedback and drop offsets depend on the kind of node involved. The Delete key
 * removes categories or detaches parameters, and SetDongleState hides dongle-only parameters and
 * the raw-value column.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

using DevComponents.AdvTree;
using DevComponents.DotNetBar;

using Business.Entities;
using Business.Entities.Extension;
using Business.MultiLanguage;
using Business.MultiLanguage.Properties;
using Business.Services;

using ColumnHeader = DevComponents.AdvTree.ColumnHeader;

namespace UIControls
{
    public class AdvTreeViewParameter : AdvTreeViewDefault
    {
        private ParameterDataProvider _dataProvider;

        #region constructors
        public AdvTreeViewParameter() : base()
        {
            _dataProvider = new ParameterDataProvider();
            // The handler stays subscribed for the control's lifetime and is removed in Dispose.
            // Removing a newly built delegate works because delegates with the same target and
            // method compare equal.
            _dataProvider.Instance.CategoryAdded += new EventHandler<LogEntryParameterCategoryEventArgs>(Instance_CategoryAdded);

            CreateColumnHeader();

            // Multi-selection is limited to nodes that share a parent.
            MultiSelectRule = eMultiSelectRule.SameParent;

            // These handlers make category names editable in place; edits on other nodes are
            // ignored.
            BeforeCellEdit += new CellEditEventHandler(AdvTreeViewParameterBeforeCellEdit);
            AfterCellEditComplete += new CellEditEventHandler(AdvTreeViewParameter_AfterCellEditComplete);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _dataProvider.Instance.CategoryAdded -= new EventHandler<LogEntryParameterCategoryEventArgs>(Instance_CategoryAdded);
            }

            base.Dispose(disposing);
        }

        #region override Methods
        protected override bool CheckParameter(LogEntryParameter parameter)
        {
            // A parameter qualifies only if it has Parameter settings with Exists set.
            var view = parameter.GetDisplayMode(EDisplayMode.Parameter) as DisplayParameter;

            if(view == null)
            {
                return false;
            }

            if(!view.Exists)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// holt sich Parameter, quasi dem Dongle und fügt den Parameter in die Anzeige ein
        /// </summary>
        /// <param name="parameter">Parameter zum einfügen</param>
        protected override void UpdateParameterView(LogEntryParameter parameter)
        {
            var view = parameter.GetDisplayMode(EDisplayMode.Parameter) as DisplayParameter;
            var generalView = parameter.GetDisplayMode(EDisplayMode.General) as DisplayGeneral;

            LogEntryParameterCategory category;

            // Categories are matched by exact name, and an unknown name is created in the provider
            // first.
            if (!string.IsNullOrEmpty(view.ParameterCategory))
            {
                category = _dataProvider.Instance.LogEntryParameterCategoryList.Find(c => c.Name == view.ParameterCategory);

                if(category == null)
                {
                    category = _dataProvider.Instance.AddParameterCategory(view.ParameterCategory);
                }

                if (parameter.Enabled)
                {
                    // Enabled parameters are added to the category with position -1, and disabled
                    // ones are removed from it.
                    category.AddParameter(parameter, -1);
                }
                else
                {
                    category.RemoveParameter(parameter);
                }
            }
            else
            {
                // A parameter without a category gets the default category "sonstiges", and that
                // name is written back into its settings. The recursive call then takes the branch
                // above, so it ends after one step as long as the returned name is not empty.
                var defaultCategory = _dataProvider.Instance.AddParameterCategory("sonstiges");

                view.ParameterCategory = defaultCategory.Name;

                UpdateParameterView(parameter);
            }
        }

        void AdvTreeViewParameter_AfterCellEditComplete(object sender, CellEditEventArgs e)
        {
            LogEntryParameter_ParameterViewCategoryNode node = e.Cell.Parent as LogEntryParameter_ParameterViewCategoryNode;

            if (node == null)
            {
                return;
            }

            // The edited text becomes the category's name in the model, and the node is then
            // refreshed from it.
            node.LogEntryParamaterCategory.Name = e.NewText;

            node.Refresh();
        }

        void AdvTreeViewParameterBeforeCellEdit(object sender, CellEditEventArgs e)
        {
            LogEntryParameter_ParameterViewCategoryNode node = e.Cell.Parent as LogEntryParameter_ParameterViewCategoryNode;

            if (node == null)
            {
                return;
            }

            MethodInvoker methodInvoker = () =>
                {
                    // Editing starts from the stored category name rather than from whatever text
                    // the cell shows.
                    e.Cell.Text = node.LogEntryParamaterCategory.Name;
                };

            UpdateUI(methodInvoker);
        }

        void Instance_CategoryAdded(object sender, LogEntryParameterCategoryEventArgs e)
        {
            // The node is built on the thread that raised the event; adding, refreshing and
            // expanding all nodes run through ExecuteThreadSafe.
            LogEntryParameter_ParameterViewCategoryNode node = new LogEntryParameter_ParameterViewCategoryNode(e.Value);

            this.ExecuteThreadSafe(() =>
            {
                Nodes.Add(node);
                node.Refresh();
                ExpandAll();
            }, false);
        }

        /// <summary>
        /// Erstellt die Spaltendefinitionen.
        /// </summary>
        protected sealed override void CreateColumnHeader()
        {
            //------------------------------
            var columnHeader1 = new ColumnHeader(Translate.TranslateRes(() => Resource_CommonTranslation.IDS_NAME))
            {
                // Columns use DisplayIndex 0 to 4 in the order they are added; the fourth one, raw
                // value, is the Columns[3] that SetDongleState toggles.
                DisplayIndex = 0,
                ColumnName = "ColName",
            };

            columnHeader1.Width.AutoSize = true;
            columnHeader1.Width.AutoSizeMinHeader = true;
            //------------------------------
            var columnHeader2 = new ColumnHeader(Translate.TranslateRes(() => Resource_CommonTranslation.IDS_VALUE))
            {
                DisplayIndex = 1,
                ColumnName = "ColValue",
            };

            columnHeader2.Width.AutoSize = true;
            columnHeader2.Width.AutoSizeMinHeader = true;
            //------------------------------
            var columnHeader3 = new ColumnHeader(Translate.TranslateRes(() => Resource_CommonTranslation.IDS_UNIT))
            {
                DisplayIndex = 2,
                ColumnName = "ColUnit",
            };

            columnHeader3.Width.AutoSize = true;
            columnHeader3.Width.AutoSizeMinHeader = true;
            //------------------------------
            var columnHeader4 = new ColumnHeader(Translate.TranslateRes(() => Resource_CommonTranslation.IDS_RAWVALUE))
            {
                DisplayIndex = 3,
                ColumnName = "ColRawValue",
            };

            columnHeader4.Width.AutoSize = true;
            columnHeader4.Width.AutoSizeMinHeader = true;
            //------------------------------
            var columnHeader5 = new ColumnHeader("")
            {
                DisplayIndex = 4,
                ColumnName = "ColDummy",
            };

            // The caption-less last column takes up the remaining width.
            columnHeader5.StretchToFill = true;
            //------------------------------
            Columns.Add(columnHeader1);
            Columns.Add(columnHeader2);
            Columns.Add(columnHeader3);
            Columns.Add(columnHeader4);
            Columns.Add(columnHeader5);
        }

        protected override void OnDragOver(DragEventArgs drgevent)
        {
            base.OnDragOver(drgevent);

            var targetCategoryNode = GetNodeAt(PointToClient(new System.Drawing.Point(drgevent.X, drgevent.Y))) as LogEntryParameter_ParameterViewCategoryNode;
            var targetparameterNode = GetNodeAt(PointToClient(new System.Drawing.Point(drgevent.X, drgevent.Y))) as LogEntryParameter_ParameterViewNode;
            
            // The drop-as-child offset is 48 over a category node, the node's own width over a
            // parameter node, and the whole control width elsewhere.
            if(targetCategoryNode != null)
            {
                DropAsChildOffset = 48;

                Debug.WriteLine("DROP " + targetCategoryNode.LogEntryParamaterCategory.Name);
            }
            else if(targetparameterNode != null)
            {
                Debug.WriteLine("DROP " + targetparameterNode.LogEntryParameterObject.Name + "  " + targetparameterNode.Bounds.Width.ToString());
                DropAsChildOffset = targetparameterNode.Bounds.Width;
            }
            else
            {
                Debug.WriteLine("DROP NOTHING");

                DropAsChildOffset = Bounds.Width;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            try
            {
                base.OnKeyDown(e);

                if (e.KeyCode != Keys.Delete)
                {
                    return;
                }

                var nodes = SelectedNodes;

                for (int i = 0; i < nodes.Count; i++)
                {
                    ///Löschen der Parameterstermpel
                    if (nodes[i] is LogEntryParameter_ParameterViewCategoryNode)
                    {
                        // A selected category is removed from the provider.
                        _dataProvider.Instance.RemoveParameterCategory(((LogEntryParameter_ParameterViewCategoryNode)nodes[i]).LogEntryParamaterCategory);
                    }
                    else if (nodes[i] is LogEntryParameter_ParameterViewNode)
                    {
                        var parameter = ((LogEntryParameter_ParameterViewNode)nodes[i]).LogEntryParameterObject;

                        // A parameter is detached only if it has both Identifier and Parameter
                        // settings: its identifier Exists flag is cleared and its category is
                        // emptied. Nothing is removed from the tree here.
                        if (parameter.IsDisplayMode(EDisplayMode.Identifier) && parameter.IsDisplayMode(EDisplayMode.Parameter))
                        {
                            ((DisplayIdentifier)parameter.GetDisplayMode(EDisplayMode.Identifier) as DisplayIdentifier).Exists = false;
                            ((DisplayParameter)parameter.GetDisplayMode(EDisplayMode.Parameter) as DisplayParameter).ParameterCategory = string.Empty;
                        }
                    }
                }
            }
            catch
            {
                // Any exception during deletion is swallowed and only written to debug output.
                Debug.WriteLine("OnKeyDown exception");
            }
        }

        protected override void OnNodeDragFeedback(TreeDragFeedbackEventArgs e)
        {
            base.OnNodeDragFeedback(e);

            // Parameter view nodes move, category nodes cannot be dropped and other parameter
            // nodes link. The specific node types are tested before LogEntryParameterNode, which
            // matters if they derive from it.
            if (e.DragNode is LogEntryParameter_ParameterViewNode)
            {
                e.Effect = DragDropEffects.Move;
            }
            else if (e.DragNode is LogEntryParameter_ParameterViewCategoryNode)
            {
                e.AllowDrop = false;
            }
            else if (e.DragNode is LogEntryParameterNode)
            {
                e.Effect = DragDropEffects.Link;
            }
        }
        #endregion

        #region additional methods
        public void RemoveSelectedItem()
        {
            // Reuses the Delete handling for the current selection.
            OnKeyDown(new KeyEventArgs(Keys.Delete));
        }

        public void RenameSelectedCategory()
        {
            // Only a selected category node enters in-place editing; any other selection is
            // ignored.
            LogEntryParameter_ParameterViewCategoryNode node = SelectedNode as LogEntryParameter_ParameterViewCategoryNode;

            if (node == null)
            {
                return;
            }

            MethodInvoker methodInvoker = node.BeginEdit;

            UpdateUI(methodInvoker);
        }

        public void SetDongleState(bool donglestate)
        {
            // Every child of a top-level node is cast to LogEntryParameterNode. Without a dongle,
            // only children whose General settings allow it stay visible; children without General
            // settings keep their current visibility.
            foreach (Node category in Nodes)
            {
                foreach (var node in category.Nodes)
                {
                    var generalDisplay = ((LogEntryParameterNode)node).LogEntryParameterObject.GetDisplayMode(EDisplayMode.General) as DisplayGeneral;
                    if(generalDisplay != null)
                    {
                        ((LogEntryParameterNode)node).Visible = donglestate || generalDisplay.VisibleWithoutDongle;
                    }
                }
            }

            // The raw-value column is shown only when a dongle is present.
            Columns[3].Visible = donglestate;
        }
        #endregion
    }

}
