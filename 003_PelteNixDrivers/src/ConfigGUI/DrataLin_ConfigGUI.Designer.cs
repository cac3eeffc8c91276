namespace PelteNix.Drivers.ConfigGUI
{
    partial class DrataLin_ConfigGUI
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.rb_comPort = new System.Windows.Forms.RadioButton();
            this.rb_deviceSN = new System.Windows.Forms.RadioButton();
            this.comPortControl1 = new global::PelteNix.Drivers.ConfigGUI.ComPortControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.drataLin_SNControl1 = new global::PelteNix.Drivers.ConfigGUI.DrataLin_SNControl();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // rb_comPort
            // 
            this.rb_comPort.AutoSize = true;
            this.rb_comPort.Checked = true;
            this.rb_comPort.Location = new System.Drawing.Point(3, 7);
            this.rb_comPort.Name = "rb_comPort";
            this.rb_comPort.Size = new System.Drawing.Size(14, 13);
            this.rb_comPort.TabIndex = 1;
            this.rb_comPort.TabStop = true;
            this.rb_comPort.UseVisualStyleBackColor = true;
            this.rb_comPort.CheckedChanged += new System.EventHandler(this.rb_comPort_CheckedChanged);
            // 
            // rb_deviceSN
            // 
            this.rb_deviceSN.AutoSize = true;
            this.rb_deviceSN.Location = new System.Drawing.Point(3, 34);
            this.rb_deviceSN.Name = "rb_deviceSN";
            this.rb_deviceSN.Size = new System.Drawing.Size(14, 13);
            this.rb_deviceSN.TabIndex = 2;
            this.rb_deviceSN.UseVisualStyleBackColor = true;
            this.rb_deviceSN.CheckedChanged += new System.EventHandler(this.rb_deviceSN_CheckedChanged);
            // 
            // comPortControl1
            // 
            this.comPortControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comPortControl1.ComPortName = "";
            this.comPortControl1.Location = new System.Drawing.Point(21, 3);
            this.comPortControl1.Name = "comPortControl1";
            this.comPortControl1.Size = new System.Drawing.Size(276, 21);
            this.comPortControl1.TabIndex = 4;
            this.comPortControl1.ComPortChanged += new System.EventHandler(this.comPortControl1_ComPortChanged);
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panel1.Controls.Add(this.rb_comPort);
            this.panel1.Controls.Add(this.rb_deviceSN);
            this.panel1.Controls.Add(this.drataLin_SNControl1);
            this.panel1.Controls.Add(this.comPortControl1);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(300, 54);
            this.panel1.TabIndex = 5;
            // 
            // drataLin_SNControl1
            // 
            this.drataLin_SNControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.drataLin_SNControl1.DeviceSN = ((ulong)(0ul));
            this.drataLin_SNControl1.Enabled = false;
            this.drataLin_SNControl1.Location = new System.Drawing.Point(21, 30);
            this.drataLin_SNControl1.Name = "drataLin_SNControl1";
            this.drataLin_SNControl1.Size = new System.Drawing.Size(276, 21);
            this.drataLin_SNControl1.TabIndex = 3;
            this.drataLin_SNControl1.DeviceSNChanged += new System.EventHandler(this.drataLin_SNControl1_DeviceSNChanged);
            // 
            // DrataLin_ConfigGUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "DrataLin_ConfigGUI";
            this.Size = new System.Drawing.Size(300, 54);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RadioButton rb_comPort;
        private System.Windows.Forms.RadioButton rb_deviceSN;
        private DrataLin_SNControl drataLin_SNControl1;
        private ComPortControl comPortControl1;
        private System.Windows.Forms.Panel panel1;
    }
}
