/*
 * Single-line text box inside a user control that offers custom auto-complete suggestions and, on
 * validation, rejects any text other than hex digits and spaces.
 */
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace UIControls.source.View.UserControls
{
    public class TextBoxEx : UserControl
    {
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX1;

        public TextBoxEx()
        {
            InitializeComponent();
        }

        public void AutoCompleteInfo(string[] info)
        {
            // Adds to the suggestions already present and never removes any.
            this.textBoxX1.AutoCompleteCustomSource.AddRange(info);
        }

        private void TextBoxEx_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Empty text passes because the pattern allows zero characters. For example, "0A FF"
            // passes and "0G" fails, and cancelling keeps the focus in the control.
            if (!Regex.IsMatch(this.textBoxX1.Text, @"^[A-Fa-f0-9 ]*$", RegexOptions.None))
            {
                MessageBox.Show("Invalid char", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.textBoxX1 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.SuspendLayout();
            // 
            // textBoxX1
            // 
            this.textBoxX1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxX1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.textBoxX1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.textBoxX1.Border.Class = "TextBoxBorder";
            this.textBoxX1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX1.Location = new System.Drawing.Point(1, 1);
            this.textBoxX1.MaximumSize = new System.Drawing.Size(0, 20);
            this.textBoxX1.MinimumSize = new System.Drawing.Size(0, 20);
            this.textBoxX1.Name = "textBoxX1";
            this.textBoxX1.PreventEnterBeep = true;
            this.textBoxX1.Size = new System.Drawing.Size(148, 20);
            this.textBoxX1.TabIndex = 0;
            // 
            // TextBoxEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBoxX1);
            this.MaximumSize = new System.Drawing.Size(0, 22);
            this.MinimumSize = new System.Drawing.Size(0, 22);
            this.Name = "TextBoxEx";
            this.Size = new System.Drawing.Size(150, 22);
            this.Validating += new System.ComponentModel.CancelEventHandler(this.TextBoxEx_Validating);
            this.ResumeLayout(false);
        }

    }//TextBoxEx
}
