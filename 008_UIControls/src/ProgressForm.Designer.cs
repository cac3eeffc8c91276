namespace UIControls
{
    partial class ProgressForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelXMessage;
        private DevComponents.DotNetBar.ButtonX buttonXCancel;
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBarX1;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressForm));
            this.progressBarX1 = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.buttonXCancel = new DevComponents.DotNetBar.ButtonX();
            this.labelXMessage = new DevComponents.DotNetBar.LabelX();
            this.SuspendLayout();
            // 
            // progressBarX1
            // 
            resources.ApplyResources(this.progressBarX1, "progressBarX1");
            // 
            // 
            // 
            this.progressBarX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.progressBarX1.FocusCuesEnabled = false;
            this.progressBarX1.Name = "progressBarX1";
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // 
            // buttonXCancel
            // 
            this.buttonXCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonXCancel, "buttonXCancel");
            this.buttonXCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.buttonXCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonXCancel.Name = "buttonXCancel";
            this.buttonXCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonXCancel.Click += new System.EventHandler(this.buttonXCancel_Click);
            // 
            // labelXMessage
            // 
            resources.ApplyResources(this.labelXMessage, "labelXMessage");
            // 
            // 
            // 
            this.labelXMessage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXMessage.Name = "labelXMessage";
            // 
            // ProgressForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonXCancel;
            this.Controls.Add(this.labelXMessage);
            this.Controls.Add(this.buttonXCancel);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.progressBarX1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ProgressForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
