// Stands in for the enums of DevComponents DotNetBar that the parts name (only the members they use).
namespace DevComponents.DotNetBar
{
    public enum eCornerType { Square, Rounded, Diagonal }

    public enum eButtonColor { BlueOrb, OrangeWithBackground, BlueWithBackground, Flat, Magenta }

    public enum eDotNetBarStyle { StyleManagerControlled, Office2007, Metro, Office2010, OfficeXP, VS2005 }

    public enum eColorSchemePart { None, PanelBackground, PanelBackground2, PanelBorder, PanelText }

    public enum eBorderType { None, SingleLine }

    public enum eTaskDialogButton { Ok = 1 }

    public enum eTaskDialogIcon { None, Exclamation, FormError, Question }

    public enum eTaskDialogResult { None, Ok }

    public enum eStyleBorderType { None, Solid, Dash, Dot }

    public enum eStyleTextTrimming { None, Character, Word, EllipsisCharacter }

    public enum eStyleBackgroundImage { Stretch, Tile, Center }

    public enum eTaskDialogBackgroundColor { Default }

    public enum eCheckBoxPosition { Left, Right, Top, Bottom }

    public enum eCircularProgressType { Line, Pie, Dot, Donut, Spoke }
}
