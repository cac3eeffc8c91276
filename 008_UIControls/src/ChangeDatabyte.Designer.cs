namespace UIControls
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using Business.Entities;
	using DevComponents.DotNetBar;
	using DevComponents.DotNetBar.Controls;

	partial class ChangeDatabyte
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
			if (disposing && (components != null)) {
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangeDatabyte));
			this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.labelDEZ = new DevComponents.DotNetBar.LabelX();
			this.textBox_ParameterASCII = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.labelHEX = new DevComponents.DotNetBar.LabelX();
			this.textBox_ParameterHEX = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.labelBIN = new DevComponents.DotNetBar.LabelX();
			this.textBox_ParameterDEZ = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.labelASCII = new DevComponents.DotNetBar.LabelX();
			this.binDisplay1 = new UIControls.BinDisplay();
			this.groupPanel1.SuspendLayout();
			this.SuspendLayout();

			// groupPanel1

			resources.ApplyResources(this.groupPanel1, "groupPanel1");
			this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.groupPanel1.Controls.Add(this.labelDEZ);
			this.groupPanel1.Controls.Add(this.textBox_ParameterASCII);
			this.groupPanel1.Controls.Add(this.labelHEX);
			this.groupPanel1.Controls.Add(this.textBox_ParameterHEX);
			this.groupPanel1.Controls.Add(this.labelBIN);
			this.groupPanel1.Controls.Add(this.textBox_ParameterDEZ);
			this.groupPanel1.Controls.Add(this.labelASCII);
			this.groupPanel1.Controls.Add(this.binDisplay1);
			this.groupPanel1.Name = "groupPanel1";
			this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.groupPanel1.Style.BackColorGradientAngle = 90;
			this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderBottomWidth = 1;
			this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderLeftWidth = 1;
			this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderRightWidth = 1;
			this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderTopWidth = 1;
			this.groupPanel1.Style.CornerDiameter = 4;
			this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.groupPanel1.Style.TextTrimming = DevComponents.DotNetBar.eStyleTextTrimming.None;
			this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;

			// labelDEZ

			resources.ApplyResources(this.labelDEZ, "labelDEZ");
			this.labelDEZ.BackColor = System.Drawing.Color.Transparent;
			this.labelDEZ.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelDEZ.Name = "labelDEZ";

			// textBox_ParameterASCII

			resources.ApplyResources(this.textBox_ParameterASCII, "textBox_ParameterASCII");
			this.textBox_ParameterASCII.Border.Class = "TextBoxBorder";
			this.textBox_ParameterASCII.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.textBox_ParameterASCII.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBox_ParameterASCII.ButtonCustom.DisplayPosition")));
			this.textBox_ParameterASCII.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBox_ParameterASCII.ButtonCustom.Image")));
			this.textBox_ParameterASCII.ButtonCustom.Text = resources.GetString("textBox_ParameterASCII.ButtonCustom.Text");
			this.textBox_ParameterASCII.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBox_ParameterASCII.ButtonCustom2.DisplayPosition")));
			this.textBox_ParameterASCII.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBox_ParameterASCII.ButtonCustom2.Image")));
			this.textBox_ParameterASCII.ButtonCustom2.Text = resources.GetString("textBox_ParameterASCII.ButtonCustom2.Text");
			this.textBox_ParameterASCII.Name = "textBox_ParameterASCII";
			this.textBox_ParameterASCII.TextChanged += new System.EventHandler(this.TextBoxX3TextChanged);

			// labelHEX

			resources.ApplyResources(this.labelHEX, "labelHEX");
			this.labelHEX.BackColor = System.Drawing.Color.Transparent;
			this.labelHEX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelHEX.Name = "labelHEX";

			// textBox_ParameterHEX

			resources.ApplyResources(this.textBox_ParameterHEX, "textBox_ParameterHEX");
			this.textBox_ParameterHEX.Border.Class = "TextBoxBorder";
			this.textBox_ParameterHEX.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.textBox_ParameterHEX.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBox_ParameterHEX.ButtonCustom.DisplayPosition")));
			this.textBox_ParameterHEX.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBox_ParameterHEX.ButtonCustom.Image")));
			this.textBox_ParameterHEX.ButtonCustom.Text = resources.GetString("textBox_ParameterHEX.ButtonCustom.Text");
			this.textBox_ParameterHEX.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBox_ParameterHEX.ButtonCustom2.DisplayPosition")));
			this.textBox_ParameterHEX.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBox_ParameterHEX.ButtonCustom2.Image")));
			this.textBox_ParameterHEX.ButtonCustom2.Text = resources.GetString("textBox_ParameterHEX.ButtonCustom2.Text");
			this.textBox_ParameterHEX.Name = "textBox_ParameterHEX";
			this.textBox_ParameterHEX.TextChanged += new System.EventHandler(this.TextBoxX2TextChanged);

			// labelBIN

			resources.ApplyResources(this.labelBIN, "labelBIN");
			this.labelBIN.BackColor = System.Drawing.Color.Transparent;
			this.labelBIN.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelBIN.Name = "labelBIN";

			// textBox_ParameterDEZ

			resources.ApplyResources(this.textBox_ParameterDEZ, "textBox_ParameterDEZ");
			this.textBox_ParameterDEZ.Border.Class = "TextBoxBorder";
			this.textBox_ParameterDEZ.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.textBox_ParameterDEZ.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBox_ParameterDEZ.ButtonCustom.DisplayPosition")));
			this.textBox_ParameterDEZ.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBox_ParameterDEZ.ButtonCustom.Image")));
			this.textBox_ParameterDEZ.ButtonCustom.Text = resources.GetString("textBox_ParameterDEZ.ButtonCustom.Text");
			this.textBox_ParameterDEZ.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBox_ParameterDEZ.ButtonCustom2.DisplayPosition")));
			this.textBox_ParameterDEZ.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBox_ParameterDEZ.ButtonCustom2.Image")));
			this.textBox_ParameterDEZ.ButtonCustom2.Text = resources.GetString("textBox_ParameterDEZ.ButtonCustom2.Text");
			this.textBox_ParameterDEZ.Name = "textBox_ParameterDEZ";
			this.textBox_ParameterDEZ.TextChanged += new System.EventHandler(this.TextBoxX1TextChanged);

			// labelASCII

			resources.ApplyResources(this.labelASCII, "labelASCII");
			this.labelASCII.BackColor = System.Drawing.Color.Transparent;
			this.labelASCII.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelASCII.Name = "labelASCII";

			// binDisplay1

			resources.ApplyResources(this.binDisplay1, "binDisplay1");
			this.binDisplay1.DatabyteBIN = "00000000";
			this.binDisplay1.Name = "binDisplay1";
			this.binDisplay1.Load += new System.EventHandler(this.BINDisplay1ValueChanged);

			// ChangeDatabyte

			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupPanel1);
			this.DoubleBuffered = true;
			this.Name = "ChangeDatabyte";
			this.Load += new System.EventHandler(this.ChangeDatabyteLoad);
			this.groupPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
		private DevComponents.DotNetBar.LabelX labelDEZ;
		private DevComponents.DotNetBar.Controls.TextBoxX textBox_ParameterASCII;
		private DevComponents.DotNetBar.LabelX labelHEX;
		private DevComponents.DotNetBar.Controls.TextBoxX textBox_ParameterHEX;
		private DevComponents.DotNetBar.LabelX labelBIN;
		private DevComponents.DotNetBar.Controls.TextBoxX textBox_ParameterDEZ;
		private DevComponents.DotNetBar.LabelX labelASCII;
		private BinDisplay binDisplay1;
	}
}
