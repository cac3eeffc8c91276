namespace UIControls
{
    partial class TelegramFilterForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelegramFilterForm));
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.btnCommit = new DevComponents.DotNetBar.ButtonX();
            this.tbTelegramFilter = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.cpbBackgroundColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.cpbTextColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.btnOK = new DevComponents.DotNetBar.ButtonX();
            this.btnRemoveTelegramFilter = new DevComponents.DotNetBar.ButtonX();
            this.btnAddTelegramFilter = new DevComponents.DotNetBar.ButtonX();
            this.lvCurrentTelegramFilter = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.mtbTelegramFilter = new DevComponents.DotNetBar.Controls.MaskedTextBoxAdv();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.btnCommit);
            this.panelEx1.Controls.Add(this.tbTelegramFilter);
            this.panelEx1.Controls.Add(this.labelX2);
            this.panelEx1.Controls.Add(this.labelX1);
            this.panelEx1.Controls.Add(this.cpbBackgroundColor);
            this.panelEx1.Controls.Add(this.cpbTextColor);
            this.panelEx1.Controls.Add(this.btnCancel);
            this.panelEx1.Controls.Add(this.btnOK);
            this.panelEx1.Controls.Add(this.btnRemoveTelegramFilter);
            this.panelEx1.Controls.Add(this.btnAddTelegramFilter);
            this.panelEx1.Controls.Add(this.lvCurrentTelegramFilter);
            this.panelEx1.Controls.Add(this.mtbTelegramFilter);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // btnCommit
            // 
            this.btnCommit.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCommit.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnCommit, "btnCommit");
            this.btnCommit.Name = "btnCommit";
            this.btnCommit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCommit.Click += new System.EventHandler(this.btnCommit_Click);
            // 
            // tbTelegramFilter
            // 
            this.tbTelegramFilter.Border.Class = "TextBoxBorder";
            this.tbTelegramFilter.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.tbTelegramFilter, "tbTelegramFilter");
            this.tbTelegramFilter.Name = "tbTelegramFilter";
            this.tbTelegramFilter.TextChanged += new System.EventHandler(this.tbTelegramFilter_TextChanged);
            this.tbTelegramFilter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbTelegramFilter_KeyPress);
            this.tbTelegramFilter.Validating += new System.ComponentModel.CancelEventHandler(this.tbTelegramFilter_Validating);
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            this.labelX2.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelX2.WordWrap = true;
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // 
            // cpbBackgroundColor
            // 
            this.cpbBackgroundColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cpbBackgroundColor.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.cpbBackgroundColor.Image = ((System.Drawing.Image)(resources.GetObject("cpbBackgroundColor.Image")));
            resources.ApplyResources(this.cpbBackgroundColor, "cpbBackgroundColor");
            this.cpbBackgroundColor.Name = "cpbBackgroundColor";
            this.cpbBackgroundColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.cpbBackgroundColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cpbBackgroundColor.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.cpbBackgroundColor.SelectedColorChanged += new System.EventHandler(this.OnSelectedColorChanged_cpbBackgroundColor);
            // 
            // cpbTextColor
            // 
            this.cpbTextColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cpbTextColor.AutoExpandOnClick = true;
            this.cpbTextColor.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.cpbTextColor.Image = ((System.Drawing.Image)(resources.GetObject("cpbTextColor.Image")));
            resources.ApplyResources(this.cpbTextColor, "cpbTextColor");
            this.cpbTextColor.Name = "cpbTextColor";
            this.cpbTextColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.cpbTextColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cpbTextColor.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.cpbTextColor.SelectedColorChanged += new System.EventHandler(this.OnSelectedColorChanged_cpbTextColor);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnOK.Click += new System.EventHandler(this.OnClick_btnOK);
            // 
            // btnRemoveTelegramFilter
            // 
            this.btnRemoveTelegramFilter.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnRemoveTelegramFilter.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnRemoveTelegramFilter, "btnRemoveTelegramFilter");
            this.btnRemoveTelegramFilter.Name = "btnRemoveTelegramFilter";
            this.btnRemoveTelegramFilter.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnRemoveTelegramFilter.Click += new System.EventHandler(this.OnClick_btnRemoveTelegramFilter);
            // 
            // btnAddTelegramFilter
            // 
            this.btnAddTelegramFilter.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAddTelegramFilter.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnAddTelegramFilter, "btnAddTelegramFilter");
            this.btnAddTelegramFilter.Name = "btnAddTelegramFilter";
            this.btnAddTelegramFilter.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnAddTelegramFilter.Click += new System.EventHandler(this.OnClick_btnAddTelegramFilter);
            // 
            // lvCurrentTelegramFilter
            // 
            this.lvCurrentTelegramFilter.Border.Class = "ListViewBorder";
            this.lvCurrentTelegramFilter.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lvCurrentTelegramFilter.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.lvCurrentTelegramFilter, "lvCurrentTelegramFilter");
            this.lvCurrentTelegramFilter.Name = "lvCurrentTelegramFilter";
            this.lvCurrentTelegramFilter.UseCompatibleStateImageBehavior = false;
            this.lvCurrentTelegramFilter.View = System.Windows.Forms.View.List;
            this.lvCurrentTelegramFilter.SelectedIndexChanged += new System.EventHandler(this.lvCurrentTelegramFilter_SelectedIndexChanged);
            // 
            // mtbTelegramFilter
            // 
            this.mtbTelegramFilter.BackgroundStyle.Class = "TextBoxBorder";
            this.mtbTelegramFilter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.mtbTelegramFilter.ButtonClear.Visible = true;
            resources.ApplyResources(this.mtbTelegramFilter, "mtbTelegramFilter");
            this.mtbTelegramFilter.Name = "mtbTelegramFilter";
            this.mtbTelegramFilter.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // TelegramFilterForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TelegramFilterForm";
            this.Load += new System.EventHandler(this.OnLoad_TelegramFilterForm);
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.ButtonX btnCommit;
        private DevComponents.DotNetBar.Controls.TextBoxX tbTelegramFilter;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.ColorPickerButton cpbBackgroundColor;
        private DevComponents.DotNetBar.ColorPickerButton cpbTextColor;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.DotNetBar.ButtonX btnOK;
        private DevComponents.DotNetBar.ButtonX btnRemoveTelegramFilter;
        private DevComponents.DotNetBar.ButtonX btnAddTelegramFilter;
        private DevComponents.DotNetBar.Controls.ListViewEx lvCurrentTelegramFilter;
        private DevComponents.DotNetBar.Controls.MaskedTextBoxAdv mtbTelegramFilter;
    }
}
