// Stands in for the DevComponents Instrumentation gauges (DevComponents.Instrumentation) as 008's ParameterBar uses
// them: a control that draws its linear scales (a bar from the scale minimum to pointer 0, a marker for each further
// visible pointer) and its texts, each placed by its relative centre and size, redrawn four times a second.
namespace DevComponents.Instrumentation
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public enum DisplayPlacement { Near, Center, Far }
    public enum GaugeMarkerStyle { Rectangle, Star7 }
    public enum GaugeTickMarkOverlap { None, Above }
    public enum GradientFillType { Auto, StartToEnd, Center }
    public enum PointerStyle { Bar, Marker }
    public enum TextAlignment { MiddleCenter, MiddleLeft, MiddleRight }
    public enum GaugeFrameStyle { None, Rectangular }

    public class GradientFillColor
    {
        public Color Color1 { get; set; }
        public Color Color2 { get; set; }
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; }
        public int GradientAngle { get; set; }
        public GradientFillType GradientFillType { get; set; }
    }

    public class GaugeFrame
    {
        public GradientFillColor BackColor { get; set; } = new GradientFillColor();
        public GradientFillColor FrameColor { get; set; } = new GradientFillColor();
        public float FrameSigmaFocus { get; set; }
        public float FrameSigmaScale { get; set; }
        public float InnerBevel { get; set; }
        public float OuterBevel { get; set; }
        public float RoundRectangleArc { get; set; }
        public GaugeFrameStyle Style { get; set; }
    }

    public class GaugeItem
    {
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public string Tooltip { get; set; }
    }

    public class GaugeText : GaugeItem
    {
        public GradientFillColor BackColor { get; } = new GradientFillColor();
        public string Text { get; set; }
        public Font Font { get; set; }
        public Color ForeColor { get; set; } = Color.Black;
        public PointF Location { get; set; }
        public SizeF Size { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public bool AutoSize { get; set; } = true;
        public bool UnderScale { get; set; }
    }

    public class GaugeLayout
    {
        public float Length { get; set; }
        public float Width { get; set; }
        public DisplayPlacement Placement { get; set; }
        public bool AdaptiveLabel { get; set; }
        public bool AutoSize { get; set; }
        public Font Font { get; set; }
        public GaugeTickMarkOverlap Overlap { get; set; }
        public GaugeMarkerStyle Style { get; set; }
    }

    public class GaugeLabels
    {
        public GaugeLayout Layout { get; } = new GaugeLayout();
        public double Interval { get; set; }
        public double IntervalOffset { get; set; }
        public string FormatString { get; set; }
        public bool ShowMaxLabel { get; set; }
    }

    public class GaugeTickMark
    {
        public GaugeLayout Layout { get; } = new GaugeLayout();
        public double Interval { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class GaugePin : GaugeItem
    {
        public float EndOffset { get; set; }
    }

    public class GaugeSection : GaugeItem
    {
        public GradientFillColor FillColor { get; } = new GradientFillColor();
    }

    public class GaugePointer : GaugeItem
    {
        public GradientFillColor FillColor { get; } = new GradientFillColor();
        public GradientFillColor CapFillColor { get; } = new GradientFillColor();
        public GradientFillColor ThermoBackColor { get; } = new GradientFillColor();
        public double Value { get; set; }
        public double ValueEx { get { return this.Value; } set { this.Value = value; } }
        public float Length { get; set; }
        public float Width { get; set; }
        public float BulbSize { get; set; }
        public float CapInnerBevel { get; set; }
        public float CapWidth { get; set; }
        public double DampeningSweepTime { get; set; }
        public DisplayPlacement Placement { get; set; }
        public float ScaleOffset { get; set; }
        public PointerStyle Style { get; set; }
        public bool UnderTickMarks { get; set; }
    }

    public class GaugeItemCollection<T> : List<T> where T : GaugeItem
    {
        public T this[string name] { get { return this.Find(i => i.Name == name); } }
        public new void AddRange(IEnumerable<T> items) { base.AddRange(items); }
    }

    public class GaugeLinearScale : GaugeItem
    {
        public GaugeItemCollection<GaugePointer> Pointers { get; } = new GaugeItemCollection<GaugePointer>();
        public GaugeItemCollection<GaugeSection> Sections { get; } = new GaugeItemCollection<GaugeSection>();
        public GaugeLabels Labels { get; } = new GaugeLabels();
        public GaugeTickMark MajorTickMarks { get; } = new GaugeTickMark();
        public GaugeTickMark MinorTickMarks { get; } = new GaugeTickMark();
        public GaugePin MaxPin { get; } = new GaugePin();
        public GaugePin MinPin { get; } = new GaugePin();
        public double MinValue { get; set; }
        public double MaxValue { get; set; } = 100;
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; }
        public PointF Location { get; set; } = new PointF(0.5f, 0.5f);
        public SizeF Size { get; set; } = new SizeF(0.8f, 0.8f);
        public float Width { get; set; } = 0.1f;
    }

    public class GaugeControl : Control, ISupportInitialize
    {
        public GaugeControl()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.SupportsTransparentBackColor, true);
            // The items tell no one of a change: the gauge redraws itself a few times a second.
            var timer = new Timer { Interval = 250, Enabled = true };
            timer.Tick += (s, e) => this.Invalidate();
            this.Disposed += (s, e) => timer.Dispose();
        }

        /// <summary>
        /// AntiAlias is stored but never read, so drawing keeps the default smoothing mode. The
        /// real gauge uses it to smooth its edges.
        /// </summary>
        public bool AntiAlias { get; set; }
        public string LicenseKey { get; set; }
        public GaugeFrame Frame { get; } = new GaugeFrame();
        public GaugeItemCollection<GaugeItem> GaugeItems { get; } = new GaugeItemCollection<GaugeItem>();
        public GaugeItemCollection<GaugeLinearScale> LinearScales { get; } = new GaugeItemCollection<GaugeLinearScale>();

        public void BeginInit() { }
        public void EndInit() { this.Invalidate(); }

        private RectangleF Place(PointF centre, SizeF size)
        {
            float w = size.Width * this.Width, h = size.Height * this.Height;
            return new RectangleF(centre.X * this.Width - w / 2, centre.Y * this.Height - h / 2, w, h);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Each scale shows only its body rectangle, pointers and border. Its labels, major and
            // minor tick marks, min and max pins and the gauge frame are not drawn, unlike the
            // real gauge, which draws them all.
            foreach (GaugeLinearScale scale in this.LinearScales)
            {
                RectangleF r = this.Place(scale.Location, new SizeF(scale.Size.Width, scale.Width));
                double span = scale.MaxValue - scale.MinValue;
                Func<double, float> x = v => r.Left + (float)(span <= 0 ? 0 : Math.Max(0, Math.Min(1, (v - scale.MinValue) / span)) * r.Width);
                // Each section fills the whole scale rectangle, since the stub section carries no
                // value range. In the real gauge a section colours only the part of the scale
                // between its start and end values.
                foreach (GaugeSection section in scale.Sections)
                    using (var b = new SolidBrush(section.FillColor.Color1)) e.Graphics.FillRectangle(b, r);
                // The shape comes from the pointer's position in the list, not from its Style.
                // Pointer 0 is always drawn as a bar from the left edge, and every later visible
                // pointer is drawn as a 4-pixel marker. The real gauge draws each pointer by its
                // PointerStyle.
                for (int i = 0; i < scale.Pointers.Count; i++)
                {
                    GaugePointer p = scale.Pointers[i];
                    if (!p.Visible) continue;
                    using (var b = new SolidBrush(p.FillColor.Color1))
                    {
                        if (i == 0) e.Graphics.FillRectangle(b, r.Left, r.Top, x(p.Value) - r.Left, r.Height);
                        else e.Graphics.FillRectangle(b, x(p.Value) - 2, r.Top, 4, r.Height);
                    }
                }

                using (var pen = new Pen(Color.DimGray)) e.Graphics.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
            }

            foreach (GaugeText text in this.GaugeItems.FindAll(i => i is GaugeText && i.Visible))
            {
                var format = new StringFormat
                {
                    LineAlignment = StringAlignment.Center,
                    Alignment = text.TextAlignment == TextAlignment.MiddleLeft ? StringAlignment.Near
                        : text.TextAlignment == TextAlignment.MiddleRight ? StringAlignment.Far : StringAlignment.Center,
                };
                using (var b = new SolidBrush(text.ForeColor))
                    e.Graphics.DrawString(text.Text, text.Font ?? this.Font, b, this.Place(text.Location, text.Size), format);
            }
        }
    }
}
