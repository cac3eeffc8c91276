namespace UIControls
{
    partial class ParameterBar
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
            DevComponents.Instrumentation.GradientFillColor gradientFillColor1 = new DevComponents.Instrumentation.GradientFillColor();
            DevComponents.Instrumentation.GradientFillColor gradientFillColor2 = new DevComponents.Instrumentation.GradientFillColor();
            DevComponents.Instrumentation.GaugeText gaugeText1 = new DevComponents.Instrumentation.GaugeText();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParameterBar));
            DevComponents.Instrumentation.GaugeText gaugeText2 = new DevComponents.Instrumentation.GaugeText();
            DevComponents.Instrumentation.GaugeText gaugeText3 = new DevComponents.Instrumentation.GaugeText();
            DevComponents.Instrumentation.GaugeLinearScale gaugeLinearScale1 = new DevComponents.Instrumentation.GaugeLinearScale();
            DevComponents.Instrumentation.GaugePointer gaugePointer1 = new DevComponents.Instrumentation.GaugePointer();
            DevComponents.Instrumentation.GaugePointer gaugePointer2 = new DevComponents.Instrumentation.GaugePointer();
            DevComponents.Instrumentation.GaugeSection gaugeSection1 = new DevComponents.Instrumentation.GaugeSection();
            this.gaugeControl4 = new DevComponents.Instrumentation.GaugeControl();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeControl4)).BeginInit();
            this.SuspendLayout();
            // 
            // gaugeControl4
            // 
            this.gaugeControl4.AntiAlias = false;
            this.gaugeControl4.BackColor = System.Drawing.Color.Transparent;
            this.gaugeControl4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.gaugeControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gaugeControl4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            gradientFillColor1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            gradientFillColor1.Color1 = System.Drawing.Color.Transparent;
            gradientFillColor1.Color2 = System.Drawing.Color.Transparent;
            this.gaugeControl4.Frame.BackColor = gradientFillColor1;
            gradientFillColor2.BorderColor = System.Drawing.Color.Transparent;
            gradientFillColor2.Color1 = System.Drawing.Color.Transparent;
            gradientFillColor2.Color2 = System.Drawing.Color.Transparent;
            gradientFillColor2.GradientFillType = DevComponents.Instrumentation.GradientFillType.StartToEnd;
            this.gaugeControl4.Frame.FrameColor = gradientFillColor2;
            this.gaugeControl4.Frame.FrameSigmaFocus = 0.787F;
            this.gaugeControl4.Frame.FrameSigmaScale = 0F;
            this.gaugeControl4.Frame.InnerBevel = 0F;
            this.gaugeControl4.Frame.OuterBevel = 0F;
            this.gaugeControl4.Frame.RoundRectangleArc = 0F;
            this.gaugeControl4.Frame.Style = DevComponents.Instrumentation.GaugeFrameStyle.Rectangular;
            gaugeText1.BackColor.BorderColor = System.Drawing.Color.Black;
            gaugeText1.BackColor.Color1 = System.Drawing.Color.Transparent;
            gaugeText1.Font = new System.Drawing.Font("Arial", 10F);
            gaugeText1.Location = ((System.Drawing.PointF)(resources.GetObject("gaugeText1.Location")));
            gaugeText1.Name = "TextValue";
            gaugeText1.Size = new System.Drawing.SizeF(0.3F, 0.67F);
            gaugeText1.UnderScale = false;
            gaugeText2.BackColor.BorderColor = System.Drawing.Color.Silver;
            gaugeText2.BackColor.Color1 = System.Drawing.Color.Transparent;
            gaugeText2.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            gaugeText2.Location = ((System.Drawing.PointF)(resources.GetObject("gaugeText2.Location")));
            gaugeText2.Name = "TextName";
            gaugeText2.Size = new System.Drawing.SizeF(0.4F, 1F);
            gaugeText2.Text = "Brennluftgebläse drehzahl";
            gaugeText2.TextAlignment = DevComponents.Instrumentation.TextAlignment.MiddleLeft;
            gaugeText3.AutoSize = false;
            gaugeText3.BackColor.BorderColor = System.Drawing.Color.Black;
            gaugeText3.BackColor.Color1 = System.Drawing.Color.Transparent;
            gaugeText3.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            gaugeText3.Location = ((System.Drawing.PointF)(resources.GetObject("gaugeText3.Location")));
            gaugeText3.Name = "TextUnit";
            gaugeText3.Size = new System.Drawing.SizeF(0.12F, 0.4F);
            gaugeText3.Text = "[mOhm\\s]";
            gaugeText3.TextAlignment = DevComponents.Instrumentation.TextAlignment.MiddleRight;
            this.gaugeControl4.GaugeItems.AddRange(new DevComponents.Instrumentation.GaugeItem[] {
            gaugeText1,
            gaugeText2,
            gaugeText3});
            this.gaugeControl4.LicenseKey = "00000000-0000-0000-0000-000000000000";
            gaugeLinearScale1.BorderColor = System.Drawing.SystemColors.HighlightText;
            gaugeLinearScale1.BorderWidth = 1;
            gaugeLinearScale1.Labels.FormatString = "";
            gaugeLinearScale1.Labels.Interval = 20D;
            gaugeLinearScale1.Labels.IntervalOffset = 0D;
            gaugeLinearScale1.Labels.Layout.AdaptiveLabel = true;
            gaugeLinearScale1.Labels.Layout.AutoSize = false;
            gaugeLinearScale1.Labels.Layout.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            gaugeLinearScale1.Labels.Layout.Placement = DevComponents.Instrumentation.DisplayPlacement.Far;
            gaugeLinearScale1.Labels.ShowMaxLabel = false;
            gaugeLinearScale1.Location = ((System.Drawing.PointF)(resources.GetObject("gaugeLinearScale1.Location")));
            gaugeLinearScale1.MajorTickMarks.Layout.Length = 0.05F;
            gaugeLinearScale1.MajorTickMarks.Layout.Placement = DevComponents.Instrumentation.DisplayPlacement.Far;
            gaugeLinearScale1.MajorTickMarks.Layout.Style = DevComponents.Instrumentation.GaugeMarkerStyle.Star7;
            gaugeLinearScale1.MajorTickMarks.Layout.Width = 0.01F;
            gaugeLinearScale1.MaxPin.EndOffset = 0F;
            gaugeLinearScale1.MaxPin.Name = "MaxPin";
            gaugeLinearScale1.MaxPin.Visible = false;
            gaugeLinearScale1.MaxValue = 200D;
            gaugeLinearScale1.MinorTickMarks.Interval = 5D;
            gaugeLinearScale1.MinorTickMarks.Layout.Length = 0.132F;
            gaugeLinearScale1.MinorTickMarks.Layout.Overlap = DevComponents.Instrumentation.GaugeTickMarkOverlap.Above;
            gaugeLinearScale1.MinorTickMarks.Layout.Width = 0.01F;
            gaugeLinearScale1.MinorTickMarks.Visible = false;
            gaugeLinearScale1.MinPin.EndOffset = 0F;
            gaugeLinearScale1.MinPin.Name = "MinPin";
            gaugeLinearScale1.Name = "Scale1";
            gaugePointer1.BulbSize = 0.142F;
            gaugePointer1.CapFillColor.BorderColor = System.Drawing.Color.DimGray;
            gaugePointer1.CapFillColor.BorderWidth = 1;
            gaugePointer1.CapFillColor.Color1 = System.Drawing.Color.WhiteSmoke;
            gaugePointer1.CapFillColor.Color2 = System.Drawing.Color.DimGray;
            gaugePointer1.CapInnerBevel = 0.139F;
            gaugePointer1.CapWidth = 0.837F;
            gaugePointer1.DampeningSweepTime = 0D;
            gaugePointer1.FillColor.BorderColor = System.Drawing.Color.DimGray;
            gaugePointer1.FillColor.Color1 = System.Drawing.Color.Green;
            gaugePointer1.FillColor.Color2 = System.Drawing.Color.LawnGreen;
            gaugePointer1.FillColor.GradientAngle = 45;
            gaugePointer1.FillColor.GradientFillType = DevComponents.Instrumentation.GradientFillType.Center;
            gaugePointer1.Length = 0F;
            gaugePointer1.Name = "Pointer1";
            gaugePointer1.ScaleOffset = -0.012F;
            gaugePointer1.Style = DevComponents.Instrumentation.PointerStyle.Bar;
            gaugePointer1.UnderTickMarks = true;
            gaugePointer1.Value = 100D;
            gaugePointer1.Width = 0.38F;
            gaugePointer2.CapFillColor.BorderColor = System.Drawing.Color.DimGray;
            gaugePointer2.CapFillColor.BorderWidth = 1;
            gaugePointer2.CapFillColor.Color1 = System.Drawing.Color.WhiteSmoke;
            gaugePointer2.CapFillColor.Color2 = System.Drawing.Color.DimGray;
            gaugePointer2.FillColor.BorderColor = System.Drawing.Color.DimGray;
            gaugePointer2.FillColor.BorderWidth = 1;
            gaugePointer2.FillColor.Color1 = System.Drawing.Color.Gold;
            gaugePointer2.FillColor.Color2 = System.Drawing.Color.Gold;
            gaugePointer2.Length = 0.2F;
            gaugePointer2.Name = "Pointer2";
            gaugePointer2.Placement = DevComponents.Instrumentation.DisplayPlacement.Far;
            gaugePointer2.ThermoBackColor.BorderColor = System.Drawing.Color.Black;
            gaugePointer2.ThermoBackColor.BorderWidth = 1;
            gaugePointer2.ThermoBackColor.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            gaugePointer2.Tooltip = "Tooltipp";
            gaugePointer2.Value = 150D;
            gaugePointer2.Width = 0.2F;
            gaugeLinearScale1.Pointers.AddRange(new DevComponents.Instrumentation.GaugePointer[] {
            gaugePointer1,
            gaugePointer2});
            gaugeSection1.FillColor.BorderColor = System.Drawing.Color.Black;
            gaugeSection1.FillColor.BorderWidth = 1;
            gaugeSection1.FillColor.Color1 = System.Drawing.Color.LightGray;
            gaugeSection1.FillColor.Color2 = System.Drawing.Color.Gray;
            gaugeSection1.FillColor.GradientFillType = DevComponents.Instrumentation.GradientFillType.Center;
            gaugeSection1.Name = "Section1";
            gaugeLinearScale1.Sections.AddRange(new DevComponents.Instrumentation.GaugeSection[] {
            gaugeSection1});
            gaugeLinearScale1.Size = new System.Drawing.SizeF(0.56F, 1.5F);
            gaugeLinearScale1.Width = 0.4F;
            this.gaugeControl4.LinearScales.AddRange(new DevComponents.Instrumentation.GaugeLinearScale[] {
            gaugeLinearScale1});
            this.gaugeControl4.Location = new System.Drawing.Point(0, 0);
            this.gaugeControl4.Margin = new System.Windows.Forms.Padding(0);
            this.gaugeControl4.Name = "gaugeControl4";
            this.gaugeControl4.Size = new System.Drawing.Size(891, 50);
            this.gaugeControl4.TabIndex = 2;
            this.gaugeControl4.Text = "gaugeControl4";
            this.gaugeControl4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gaugeControl4_MouseDown);
            // 
            // ParameterBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.gaugeControl4);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ParameterBar";
            this.Size = new System.Drawing.Size(891, 50);
            ((System.ComponentModel.ISupportInitialize)(this.gaugeControl4)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.Instrumentation.GaugeControl gaugeControl4;
    }
}
