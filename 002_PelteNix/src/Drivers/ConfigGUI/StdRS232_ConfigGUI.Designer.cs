namespace PelteNix.Drivers.ConfigGUI
{
	partial class StdRS232_ConfigGUI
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

		private void InitializeComponent()
		{
			this.comPort1 = new ComPortControl();
			this.SuspendLayout();
			// 
			// comPort1
			// 
			this.comPort1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.comPort1.ComPortName = "";
			this.comPort1.Location = new System.Drawing.Point(50, 3);
			this.comPort1.Name = "comPort1";
			this.comPort1.Size = new System.Drawing.Size(200, 21);
			this.comPort1.TabIndex = 0;
			this.comPort1.ComPortChanged += new System.EventHandler(this.comPort1_ComPortChanged);
			// 
			// StdRS232_ConfigGUI
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.comPort1);
			this.Name = "StdRS232_ConfigGUI";
			this.Size = new System.Drawing.Size(300, 27);
			this.ResumeLayout(false);
		}

		#endregion

		private ComPortControl comPort1;
	}
}
