// Stands in for the enums of DevComponents DotNetBar that the parts name (only the members they use).
namespace DevComponents.DotNetBar
{
    public enum eCornerType { Square }

    public enum eButtonColor { BlueOrb }

    public enum eDotNetBarStyle { StyleManagerControlled }

    public enum eColorSchemePart { None, PanelBackground, PanelBackground2, PanelBorder, PanelText }

    public enum eBorderType { None, SingleLine }

    public enum eTaskDialogButton { Ok = 1 }

    public enum eTaskDialogIcon { None, Exclamation }

    public enum eTaskDialogResult { None, Ok }
}
