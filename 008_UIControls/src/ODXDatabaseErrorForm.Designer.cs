using System;
using System.ComponentModel;

using DevComponents.AdvTree;
using DevComponents.DotNetBar;

namespace UIControls
{
    public partial class ODXDatabaseErrorForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private ButtonX buttonClose;
        private AdvTree advTreeODXDatabaseErrors;
        private NodeConnector nodeConnector1;
        private ElementStyle elementStyle1;
        private RibbonBar ribbonBar1;
        private ButtonItem buttonItemCopy;
        private ButtonItem buttonItemSelectAll;
        private ItemContainer itemContainer1;
        private LabelItem labelItemError;
        private LabelItem labelItemWarnings;
        private LabelItem labelItemUnavailibleLayer;
        private LabelItem labelItemUnavailibleServices;
        private LabelItem labelItemAll;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ODXDatabaseErrorForm));
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.buttonClose = new DevComponents.DotNetBar.ButtonX();
            this.advTreeODXDatabaseErrors = new DevComponents.AdvTree.AdvTree();
            this.ribbonBar1 = new DevComponents.DotNetBar.RibbonBar();
            this.buttonItemSelectAll = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemCopy = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItemError = new DevComponents.DotNetBar.LabelItem();
            this.labelItemWarnings = new DevComponents.DotNetBar.LabelItem();
            this.labelItemUnavailibleLayer = new DevComponents.DotNetBar.LabelItem();
            this.labelItemUnavailibleServices = new DevComponents.DotNetBar.LabelItem();
            this.labelItemAll = new DevComponents.DotNetBar.LabelItem();
            ((System.ComponentModel.ISupportInitialize)(this.advTreeODXDatabaseErrors)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonClose.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonClose.Image = global::UIControls.Properties.Resources.AllAnnotations_Error_32;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // advTreeODXDatabaseErrors
            // 
            resources.ApplyResources(this.advTreeODXDatabaseErrors, "advTreeODXDatabaseErrors");
            this.advTreeODXDatabaseErrors.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTreeODXDatabaseErrors.AllowDrop = true;
            this.advTreeODXDatabaseErrors.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            this.advTreeODXDatabaseErrors.BackgroundStyle.Class = "TreeBorderKey";
            this.advTreeODXDatabaseErrors.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.advTreeODXDatabaseErrors.GridRowLines = true;
            this.advTreeODXDatabaseErrors.HotTracking = true;
            this.advTreeODXDatabaseErrors.LicenseKey = "DOTNETBAR-LICENSE-KEY-PLACEHOLDER";
            this.advTreeODXDatabaseErrors.MultiSelect = true;
            this.advTreeODXDatabaseErrors.MultiSelectRule = DevComponents.AdvTree.eMultiSelectRule.SameLevel;
            this.advTreeODXDatabaseErrors.Name = "advTreeODXDatabaseErrors";
            this.advTreeODXDatabaseErrors.NodesConnector = this.nodeConnector1;
            this.advTreeODXDatabaseErrors.NodeStyle = this.elementStyle1;
            this.advTreeODXDatabaseErrors.PathSeparator = ";";
            this.advTreeODXDatabaseErrors.Styles.Add(this.elementStyle1);
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // ribbonBar1
            // 
            resources.ApplyResources(this.ribbonBar1, "ribbonBar1");
            // 
            // 
            // 
            this.ribbonBar1.AutoOverflowEnabled = true;
            // 
            // 
            // 
            this.ribbonBar1.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar1.ContainerControlProcessDialogKey = true;
            this.ribbonBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemSelectAll,
            this.buttonItemCopy,
            this.itemContainer1,
            this.labelItemAll});
            this.ribbonBar1.LicenseKey = "DOTNETBAR-LICENSE-KEY-PLACEHOLDER";
            this.ribbonBar1.Name = "ribbonBar1";
            this.ribbonBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // 
            // 
            this.ribbonBar1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar1.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemSelectAll
            // 
            resources.ApplyResources(this.buttonItemSelectAll, "buttonItemSelectAll");
            this.buttonItemSelectAll.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemSelectAll.Image = global::UIControls.Properties.Resources.settings_32;
            this.buttonItemSelectAll.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemSelectAll.Name = "buttonItemSelectAll";
            this.buttonItemSelectAll.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlA);
            this.buttonItemSelectAll.Stretch = true;
            this.buttonItemSelectAll.SubItemsExpandWidth = 14;
            this.buttonItemSelectAll.Click += new System.EventHandler(this.buttonItemSelectAll_Click);
            // 
            // buttonItemCopy
            // 
            resources.ApplyResources(this.buttonItemCopy, "buttonItemCopy");
            this.buttonItemCopy.AutoCollapseOnClick = false;
            this.buttonItemCopy.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemCopy.Image = global::UIControls.Properties.Resources.copy_48;
            this.buttonItemCopy.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemCopy.Name = "buttonItemCopy";
            this.buttonItemCopy.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlC);
            this.buttonItemCopy.SubItemsExpandWidth = 14;
            this.buttonItemCopy.Click += new System.EventHandler(this.buttonItemCopy_Click);
            // 
            // itemContainer1
            // 
            // 
            // 
            // 
            this.itemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.itemContainer1, "itemContainer1");
            this.itemContainer1.ItemSpacing = 5;
            this.itemContainer1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer1.Name = "itemContainer1";
            this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItemError,
            this.labelItemWarnings,
            this.labelItemUnavailibleLayer,
            this.labelItemUnavailibleServices});
            // 
            // 
            // 
            this.itemContainer1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItemError
            // 
            resources.ApplyResources(this.labelItemError, "labelItemError");
            this.labelItemError.Name = "labelItemError";
            // 
            // labelItemWarnings
            // 
            resources.ApplyResources(this.labelItemWarnings, "labelItemWarnings");
            this.labelItemWarnings.Name = "labelItemWarnings";
            // 
            // labelItemUnavailibleLayer
            // 
            resources.ApplyResources(this.labelItemUnavailibleLayer, "labelItemUnavailibleLayer");
            this.labelItemUnavailibleLayer.Name = "labelItemUnavailibleLayer";
            // 
            // labelItemUnavailibleServices
            // 
            resources.ApplyResources(this.labelItemUnavailibleServices, "labelItemUnavailibleServices");
            this.labelItemUnavailibleServices.Name = "labelItemUnavailibleServices";
            // 
            // labelItemAll
            // 
            this.labelItemAll.BeginGroup = true;
            resources.ApplyResources(this.labelItemAll, "labelItemAll");
            this.labelItemAll.Name = "labelItemAll";
            // 
            // ODXDatabaseErrorForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ribbonBar1);
            this.Controls.Add(this.advTreeODXDatabaseErrors);
            this.Controls.Add(this.buttonClose);
            this.Name = "ODXDatabaseErrorForm";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ODXDatabaseErrorForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.advTreeODXDatabaseErrors)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
