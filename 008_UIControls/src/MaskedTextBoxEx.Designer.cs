namespace UIControls
{
  partial class MaskedTextBoxEx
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

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.maskedTextBoxAdv1 = new DevComponents.DotNetBar.Controls.MaskedTextBoxAdv();
      this.SuspendLayout();
      // 
      // maskedTextBoxAdv1
      // 
      this.maskedTextBoxAdv1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)); 
      this.maskedTextBoxAdv1.BackgroundStyle.Class = "TextBoxBorder";
      this.maskedTextBoxAdv1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.maskedTextBoxAdv1.ButtonClear.Visible = true;
      this.maskedTextBoxAdv1.Location = new System.Drawing.Point(0, 0);
      this.maskedTextBoxAdv1.Mask = "&& && && && && && && && && && && && && && && && && && && && " +
    "&& && && && && && && && && && && && && && && && && && && && " +
    "&& && && && && && && && && && && && && && && && && && && && " +
    "&& && && && ";
      this.maskedTextBoxAdv1.Name = "maskedTextBoxAdv1";
      this.maskedTextBoxAdv1.Size = new System.Drawing.Size(147, 20);
      this.maskedTextBoxAdv1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.maskedTextBoxAdv1.TabIndex = 0;
      this.maskedTextBoxAdv1.Text = "";
      this.maskedTextBoxAdv1.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidatingTextBox);
      // 
      // MaskedTextBoxEx
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.Controls.Add(this.maskedTextBoxAdv1);
      this.Name = "MaskedTextBoxEx";
      this.Size = new System.Drawing.Size(150, 23);
      this.ResumeLayout(false);

    }

    #endregion

    private DevComponents.DotNetBar.Controls.MaskedTextBoxAdv maskedTextBoxAdv1;
  }
}
