namespace UIControls
{
    partial class BinDisplay
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelExBinDisplay = new DevComponents.DotNetBar.PanelEx();
            this.buttonBit7 = new DevComponents.DotNetBar.ButtonX();
            this.buttonBit0 = new DevComponents.DotNetBar.ButtonX();
            this.buttonBit1 = new DevComponents.DotNetBar.ButtonX();
            this.buttonBit2 = new DevComponents.DotNetBar.ButtonX();
            this.buttonBit3 = new DevComponents.DotNetBar.ButtonX();
            this.buttonBit4 = new DevComponents.DotNetBar.ButtonX();
            this.buttonBit5 = new DevComponents.DotNetBar.ButtonX();
            this.buttonBit6 = new DevComponents.DotNetBar.ButtonX();
            this.panelExBinDisplay.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelExBinDisplay
            // 
            this.panelExBinDisplay.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelExBinDisplay.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelExBinDisplay.Controls.Add(this.buttonBit7);
            this.panelExBinDisplay.Controls.Add(this.buttonBit0);
            this.panelExBinDisplay.Controls.Add(this.buttonBit1);
            this.panelExBinDisplay.Controls.Add(this.buttonBit2);
            this.panelExBinDisplay.Controls.Add(this.buttonBit3);
            this.panelExBinDisplay.Controls.Add(this.buttonBit4);
            this.panelExBinDisplay.Controls.Add(this.buttonBit5);
            this.panelExBinDisplay.Controls.Add(this.buttonBit6);
            this.panelExBinDisplay.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelExBinDisplay.Location = new System.Drawing.Point(0, 0);
            this.panelExBinDisplay.Name = "panelExBinDisplay";
            this.panelExBinDisplay.Size = new System.Drawing.Size(120, 30);
            this.panelExBinDisplay.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExBinDisplay.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelExBinDisplay.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelExBinDisplay.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelExBinDisplay.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelExBinDisplay.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelExBinDisplay.Style.GradientAngle = 90;
            this.panelExBinDisplay.TabIndex = 4;
            this.panelExBinDisplay.Text = "panelEx1";
            // 
            // buttonBit7
            // 
            this.buttonBit7.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonBit7.AutoCheckOnClick = true;
            this.buttonBit7.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonBit7.Location = new System.Drawing.Point(0, 0);
            this.buttonBit7.Name = "buttonBit7";
            this.buttonBit7.Size = new System.Drawing.Size(15, 30);
            this.buttonBit7.SplitButton = true;
            this.buttonBit7.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonBit7.TabIndex = 0;
            this.buttonBit7.Text = "1";
            this.buttonBit7.CheckedChanged += new System.EventHandler(this.ButtonBit0CheckedChanged);
            // 
            // buttonBit0
            // 
            this.buttonBit0.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonBit0.AutoCheckOnClick = true;
            this.buttonBit0.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonBit0.Location = new System.Drawing.Point(105, 0);
            this.buttonBit0.Name = "buttonBit0";
            this.buttonBit0.Size = new System.Drawing.Size(15, 30);
            this.buttonBit0.SplitButton = true;
            this.buttonBit0.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonBit0.TabIndex = 0;
            this.buttonBit0.Text = "1";
            this.buttonBit0.CheckedChanged += new System.EventHandler(this.ButtonBit0CheckedChanged);
            // 
            // buttonBit1
            // 
            this.buttonBit1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonBit1.AutoCheckOnClick = true;
            this.buttonBit1.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonBit1.Location = new System.Drawing.Point(90, 0);
            this.buttonBit1.Name = "buttonBit1";
            this.buttonBit1.Size = new System.Drawing.Size(15, 30);
            this.buttonBit1.SplitButton = true;
            this.buttonBit1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonBit1.TabIndex = 0;
            this.buttonBit1.Text = "1";
            this.buttonBit1.CheckedChanged += new System.EventHandler(this.ButtonBit0CheckedChanged);
            // 
            // buttonBit2
            // 
            this.buttonBit2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonBit2.AutoCheckOnClick = true;
            this.buttonBit2.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonBit2.Location = new System.Drawing.Point(75, 0);
            this.buttonBit2.Name = "buttonBit2";
            this.buttonBit2.Size = new System.Drawing.Size(15, 30);
            this.buttonBit2.SplitButton = true;
            this.buttonBit2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonBit2.TabIndex = 0;
            this.buttonBit2.Text = "1";
            this.buttonBit2.CheckedChanged += new System.EventHandler(this.ButtonBit0CheckedChanged);
            // 
            // buttonBit3
            // 
            this.buttonBit3.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonBit3.AutoCheckOnClick = true;
            this.buttonBit3.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonBit3.Location = new System.Drawing.Point(60, 0);
            this.buttonBit3.Name = "buttonBit3";
            this.buttonBit3.Size = new System.Drawing.Size(15, 30);
            this.buttonBit3.SplitButton = true;
            this.buttonBit3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonBit3.TabIndex = 0;
            this.buttonBit3.Text = "1";
            this.buttonBit3.CheckedChanged += new System.EventHandler(this.ButtonBit0CheckedChanged);
            // 
            // buttonBit4
            // 
            this.buttonBit4.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonBit4.AutoCheckOnClick = true;
            this.buttonBit4.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonBit4.Location = new System.Drawing.Point(45, 0);
            this.buttonBit4.Name = "buttonBit4";
            this.buttonBit4.Size = new System.Drawing.Size(15, 30);
            this.buttonBit4.SplitButton = true;
            this.buttonBit4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonBit4.TabIndex = 0;
            this.buttonBit4.Text = "1";
            this.buttonBit4.CheckedChanged += new System.EventHandler(this.ButtonBit0CheckedChanged);
            // 
            // buttonBit5
            // 
            this.buttonBit5.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonBit5.AutoCheckOnClick = true;
            this.buttonBit5.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonBit5.Location = new System.Drawing.Point(30, 0);
            this.buttonBit5.Name = "buttonBit5";
            this.buttonBit5.Size = new System.Drawing.Size(15, 30);
            this.buttonBit5.SplitButton = true;
            this.buttonBit5.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonBit5.TabIndex = 0;
            this.buttonBit5.Text = "1";
            this.buttonBit5.CheckedChanged += new System.EventHandler(this.ButtonBit0CheckedChanged);
            // 
            // buttonBit6
            // 
            this.buttonBit6.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonBit6.AutoCheckOnClick = true;
            this.buttonBit6.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonBit6.Location = new System.Drawing.Point(15, 0);
            this.buttonBit6.Name = "buttonBit6";
            this.buttonBit6.Size = new System.Drawing.Size(15, 30);
            this.buttonBit6.SplitButton = true;
            this.buttonBit6.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonBit6.TabIndex = 0;
            this.buttonBit6.Text = "1";
            this.buttonBit6.CheckedChanged += new System.EventHandler(this.ButtonBit0CheckedChanged);
            // 
            // BinDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelExBinDisplay);
            this.Name = "BinDisplay";
            this.Size = new System.Drawing.Size(120, 30);
            this.panelExBinDisplay.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevComponents.DotNetBar.PanelEx panelExBinDisplay;
        private DevComponents.DotNetBar.ButtonX buttonBit7;
        private DevComponents.DotNetBar.ButtonX buttonBit0;
        private DevComponents.DotNetBar.ButtonX buttonBit1;
        private DevComponents.DotNetBar.ButtonX buttonBit2;
        private DevComponents.DotNetBar.ButtonX buttonBit3;
        private DevComponents.DotNetBar.ButtonX buttonBit4;
        private DevComponents.DotNetBar.ButtonX buttonBit5;
        private DevComponents.DotNetBar.ButtonX buttonBit6;
    }
}
