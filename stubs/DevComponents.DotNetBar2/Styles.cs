// Stands in for the style objects of DevComponents DotNetBar (ElementStyle, ItemStyle, ColorEx): they hold the values
// the designer code sets; PanelEx paints its border and colours from them.
namespace DevComponents.DotNetBar
{
    using System.Drawing;

    public class ElementStyle
    {
        public eCornerType CornerType { get; set; }
    }

    public class ColorEx
    {
        public eColorSchemePart ColorSchemePart { get; set; }
    }

    public class ItemStyle
    {
        public StringAlignment Alignment { get; set; }
        public ColorEx BackColor1 { get; } = new ColorEx();
        public ColorEx BackColor2 { get; } = new ColorEx();
        public ColorEx BorderColor { get; } = new ColorEx();
        public ColorEx ForeColor { get; } = new ColorEx();
        public eBorderType Border { get; set; }
        public int GradientAngle { get; set; }
    }
}
