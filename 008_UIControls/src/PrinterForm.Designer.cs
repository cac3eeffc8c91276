namespace UIControls
{
    using System;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Printing;
    using DevComponents.Editors;

    partial class PrinterForm
    {
        /// <summary>
        /// Returns the printer settings of the selected printer
        /// </summary>
        public PrinterSettings PrinterSettings { get { return this.printDoc.PrinterSettings; } }


        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private LabelX labelName;
        private LabelX labelStatus;
        private LabelX labelType;
        private ComboBoxEx comboBoxInstalledPrinter;
        private LabelX labelPrinter;
        private LabelX labelStatusOutput;
        private LabelX labelTypeOutput;
        private LabelX labelX1;
        private ButtonX buttonPrinterProperties;
        private IntegerInput integerInput1;
        private LabelX labelX2;
        private Line line1;
        private Line line2;
        private ButtonX buttonOK;
        private ButtonX buttonCancel;
        private LabelX labelCommentOutput;
        private LabelX labelComment;
        private LabelX labelLocationOutput;
        private LabelX labelLocation;
        private Line line3;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrinterForm));
            this.labelName = new DevComponents.DotNetBar.LabelX();
            this.labelStatus = new DevComponents.DotNetBar.LabelX();
            this.labelType = new DevComponents.DotNetBar.LabelX();
            this.comboBoxInstalledPrinter = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelPrinter = new DevComponents.DotNetBar.LabelX();
            this.labelStatusOutput = new DevComponents.DotNetBar.LabelX();
            this.labelTypeOutput = new DevComponents.DotNetBar.LabelX();
            this.buttonPrinterProperties = new DevComponents.DotNetBar.ButtonX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.integerInput1 = new DevComponents.Editors.IntegerInput();
            this.line1 = new DevComponents.DotNetBar.Controls.Line();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.line2 = new DevComponents.DotNetBar.Controls.Line();
            this.buttonOK = new DevComponents.DotNetBar.ButtonX();
            this.buttonCancel = new DevComponents.DotNetBar.ButtonX();
            this.labelCommentOutput = new DevComponents.DotNetBar.LabelX();
            this.labelComment = new DevComponents.DotNetBar.LabelX();
            this.labelLocationOutput = new DevComponents.DotNetBar.LabelX();
            this.labelLocation = new DevComponents.DotNetBar.LabelX();
            this.line3 = new DevComponents.DotNetBar.Controls.Line();
            ((System.ComponentModel.ISupportInitialize)(this.integerInput1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelName
            // 
            // 
            // 
            // 
            this.labelName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelName.Location = new System.Drawing.Point(12, 27);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(112, 17);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Name";
            // 
            // labelStatus
            // 
            // 
            // 
            // 
            this.labelStatus.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelStatus.Location = new System.Drawing.Point(12, 53);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(112, 17);
            this.labelStatus.TabIndex = 0;
            this.labelStatus.Text = "Status";
            // 
            // labelType
            // 
            // 
            // 
            // 
            this.labelType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelType.Location = new System.Drawing.Point(12, 73);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(112, 17);
            this.labelType.TabIndex = 0;
            this.labelType.Text = "Type";
            // 
            // comboBoxInstalledPrinter
            // 
            this.comboBoxInstalledPrinter.DisplayMember = "Text";
            this.comboBoxInstalledPrinter.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxInstalledPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxInstalledPrinter.FormattingEnabled = true;
            this.comboBoxInstalledPrinter.ItemHeight = 14;
            this.comboBoxInstalledPrinter.Location = new System.Drawing.Point(130, 26);
            this.comboBoxInstalledPrinter.Name = "comboBoxInstalledPrinter";
            this.comboBoxInstalledPrinter.Size = new System.Drawing.Size(210, 20);
            this.comboBoxInstalledPrinter.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.comboBoxInstalledPrinter.TabIndex = 0;
            // 
            // labelPrinter
            // 
            this.labelPrinter.AutoSize = true;
            // 
            // 
            // 
            this.labelPrinter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelPrinter.Location = new System.Drawing.Point(1, 6);
            this.labelPrinter.Name = "labelPrinter";
            this.labelPrinter.Size = new System.Drawing.Size(35, 15);
            this.labelPrinter.TabIndex = 0;
            this.labelPrinter.Text = "Printer";
            // 
            // labelStatusOutput
            // 
            // 
            // 
            // 
            this.labelStatusOutput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelStatusOutput.Location = new System.Drawing.Point(130, 53);
            this.labelStatusOutput.Name = "labelStatusOutput";
            this.labelStatusOutput.Size = new System.Drawing.Size(318, 17);
            this.labelStatusOutput.TabIndex = 0;
            // 
            // labelTypeOutput
            // 
            // 
            // 
            // 
            this.labelTypeOutput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelTypeOutput.Location = new System.Drawing.Point(130, 73);
            this.labelTypeOutput.Name = "labelTypeOutput";
            this.labelTypeOutput.Size = new System.Drawing.Size(318, 17);
            this.labelTypeOutput.TabIndex = 0;
            // 
            // buttonPrinterProperties
            // 
            this.buttonPrinterProperties.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonPrinterProperties.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.buttonPrinterProperties.Location = new System.Drawing.Point(346, 26);
            this.buttonPrinterProperties.Name = "buttonPrinterProperties";
            this.buttonPrinterProperties.Size = new System.Drawing.Size(102, 20);
            this.buttonPrinterProperties.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonPrinterProperties.TabIndex = 1;
            this.buttonPrinterProperties.Text = "Properties";
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(12, 167);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(112, 17);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "Number of copies";
            // 
            // integerInput1
            // 
            // 
            // 
            // 
            this.integerInput1.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInput1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInput1.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInput1.Location = new System.Drawing.Point(130, 166);
            this.integerInput1.MaxValue = 32767;
            this.integerInput1.MinValue = 1;
            this.integerInput1.Name = "integerInput1";
            this.integerInput1.ShowUpDown = true;
            this.integerInput1.Size = new System.Drawing.Size(57, 20);
            this.integerInput1.TabIndex = 3;
            this.integerInput1.Value = 1;
            this.integerInput1.ValueChanged += new System.EventHandler(this.integerInput1_ValueChanged);
            // 
            // line1
            // 
            this.line1.ForeColor = System.Drawing.Color.LightSlateGray;
            this.line1.Location = new System.Drawing.Point(12, 12);
            this.line1.Name = "line1";
            this.line1.Size = new System.Drawing.Size(444, 7);
            this.line1.TabIndex = 5;
            this.line1.Text = "line1";
            // 
            // labelX2
            // 
            this.labelX2.AutoSize = true;
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(4, 146);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(37, 15);
            this.labelX2.TabIndex = 6;
            this.labelX2.Text = "Copies";
            // 
            // line2
            // 
            this.line2.ForeColor = System.Drawing.Color.LightSlateGray;
            this.line2.Location = new System.Drawing.Point(15, 152);
            this.line2.Name = "line2";
            this.line2.Size = new System.Drawing.Size(441, 7);
            this.line2.TabIndex = 7;
            this.line2.Text = "line2";
            // 
            // buttonOK
            // 
            this.buttonOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(292, 214);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonOK.TabIndex = 8;
            this.buttonOK.Text = "OK";
            // 
            // buttonCancel
            // 
            this.buttonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(373, 214);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "Cancel";
            // 
            // labelCommentOutput
            // 
            // 
            // 
            // 
            this.labelCommentOutput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelCommentOutput.Location = new System.Drawing.Point(130, 113);
            this.labelCommentOutput.Name = "labelCommentOutput";
            this.labelCommentOutput.Size = new System.Drawing.Size(318, 17);
            this.labelCommentOutput.TabIndex = 9;
            // 
            // labelComment
            // 
            // 
            // 
            // 
            this.labelComment.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelComment.Location = new System.Drawing.Point(12, 113);
            this.labelComment.Name = "labelComment";
            this.labelComment.Size = new System.Drawing.Size(112, 17);
            this.labelComment.TabIndex = 10;
            this.labelComment.Text = "Comment";
            // 
            // labelLocationOutput
            // 
            // 
            // 
            // 
            this.labelLocationOutput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelLocationOutput.Location = new System.Drawing.Point(130, 93);
            this.labelLocationOutput.Name = "labelLocationOutput";
            this.labelLocationOutput.Size = new System.Drawing.Size(318, 17);
            this.labelLocationOutput.TabIndex = 11;
            // 
            // labelLocation
            // 
            // 
            // 
            // 
            this.labelLocation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelLocation.Location = new System.Drawing.Point(12, 93);
            this.labelLocation.Name = "labelLocation";
            this.labelLocation.Size = new System.Drawing.Size(112, 17);
            this.labelLocation.TabIndex = 12;
            this.labelLocation.Text = "Location";
            // 
            // line3
            // 
            this.line3.ForeColor = System.Drawing.Color.LightSlateGray;
            this.line3.Location = new System.Drawing.Point(6, 194);
            this.line3.Name = "line3";
            this.line3.Size = new System.Drawing.Size(450, 7);
            this.line3.TabIndex = 13;
            this.line3.Text = "line3";
            // 
            // PrinterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 239);
            this.Controls.Add(this.line3);
            this.Controls.Add(this.labelCommentOutput);
            this.Controls.Add(this.labelComment);
            this.Controls.Add(this.labelLocationOutput);
            this.Controls.Add(this.labelLocation);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.line2);
            this.Controls.Add(this.integerInput1);
            this.Controls.Add(this.buttonPrinterProperties);
            this.Controls.Add(this.comboBoxInstalledPrinter);
            this.Controls.Add(this.labelTypeOutput);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.labelType);
            this.Controls.Add(this.labelStatusOutput);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.labelPrinter);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.line1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrinterForm";
            this.Text = "Print Dialog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PrinterForm_FormClosing);
            this.Load += new System.EventHandler(this.PrinterForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.integerInput1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
