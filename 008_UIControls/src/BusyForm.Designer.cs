namespace UIControls
{
    partial class BusyForm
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
            this.lblText = new DevComponents.DotNetBar.LabelX();
            this.cpProgress = new DevComponents.DotNetBar.Controls.CircularProgress();
            this.SuspendLayout();
            // 
            // lblText
            // 
            this.lblText.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblText.Location = new System.Drawing.Point(13, 84);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(234, 23);
            this.lblText.TabIndex = 0;
            this.lblText.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // cpProgress
            // 
            this.cpProgress.BackColor = System.Drawing.Color.Transparent;
            this.cpProgress.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cpProgress.FocusCuesEnabled = false;
            this.cpProgress.Location = new System.Drawing.Point(68, 4);
            this.cpProgress.Name = "cpProgress";
            this.cpProgress.ProgressBarType = DevComponents.DotNetBar.eCircularProgressType.Pie;
            this.cpProgress.Size = new System.Drawing.Size(120, 74);
            this.cpProgress.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.cpProgress.TabIndex = 1;
            // 
            // BusyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(258, 119);
            this.Controls.Add(this.cpProgress);
            this.Controls.Add(this.lblText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "BusyForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "BusyForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing_BusyForm);
            this.Load += new System.EventHandler(this.OnLoad_BusyForm);
            this.ResumeLayout(false);
        }

        private DevComponents.DotNetBar.LabelX lblText;
        private DevComponents.DotNetBar.Controls.CircularProgress cpProgress;
    }
}
