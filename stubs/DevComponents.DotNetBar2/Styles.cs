// Stands in for the style objects of DevComponents DotNetBar (ElementStyle, ItemStyle, ColorEx): they hold the values
// the designer code sets; PanelEx paints its border and colours from them.
namespace DevComponents.DotNetBar
{
    using System.Drawing;

    /// <summary>
    /// Unlike DotNetBar's ElementStyle, which signals its style changes so the owning control
    /// repaints, every property in this stub is a plain stored value, so a change raises no
    /// notification.
    /// </summary>
    public class ElementStyle : System.ComponentModel.Component
    {
        public ElementStyle() { }
        public ElementStyle(Color textColor) { this.TextColor = textColor; }
        public ElementStyle(Color backColor, Color textColor) { this.BackColor = backColor; this.TextColor = textColor; }

        public eCornerType CornerType { get; set; }
        public string Name { get; set; }
        public string Class { get; set; }
        public string Description { get; set; }
        public Color TextColor { get; set; }
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public int BackColorGradientAngle { get; set; }
        public Color BorderColor { get; set; }
        public Font Font { get; set; }
        public eStyleTextTrimming TextTrimming { get; set; }
        public eStyleBorderType Border { get; set; }
        public eStyleBorderType BorderLeft { get; set; }
        public eStyleBorderType BorderRight { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public eStyleBorderType BorderBottom { get; set; }
        public int BorderLeftWidth { get; set; }
        public int BorderRightWidth { get; set; }
        public int BorderTopWidth { get; set; }
        public int BorderBottomWidth { get; set; }
        public int CornerDiameter { get; set; }
        public int PaddingLeft { get; set; }
        public int PaddingRight { get; set; }
        public int PaddingTop { get; set; }
        public int PaddingBottom { get; set; }
        public int BackgroundImageAlpha { get; set; }
        public eStyleBackgroundImage BackgroundImagePosition { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public eColorSchemePart BorderColorSchemePart { get; set; }
        public eColorSchemePart TextColorSchemePart { get; set; }
    }

    public class ElementStyleCollection : System.Collections.CollectionBase
    {
        public int Add(ElementStyle style) => this.List.Add(style);
        public ElementStyle this[int index] => (ElementStyle)this.List[index];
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
