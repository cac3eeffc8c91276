// Stands in for DevComponents DotNetBar's forms, docking and property-editor types (Office2007Form, OfficeForm,
// ColorPickerButton, ColorPickers.ColorCombControl, PanelDockContainer, DockContainerItem, BarUtilities,
// PropertyValueEditor, IPropertyValueEditor): plain WinForms forms and controls with the members the parts call.
namespace DevComponents.DotNetBar
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    public class Office2007Form : Form
    {
        public string TitleText { get { return this.Text; } set { this.Text = value; } }
        /// <summary>
        /// EnableGlass is only stored in this stub and changes nothing on screen, whereas the real
        /// Office2007Form uses it to turn on desktop glass behind the form frame.
        /// </summary>
        public bool EnableGlass { get; set; }
        public bool RenderFormIcon { get; set; } = true;
    }

    public class OfficeForm : Office2007Form
    {
    }

    /// <summary>A button that opens a colour dialog and shows the chosen colour in a strip of its image.</summary>
    public class ColorPickerButton : ButtonX
    {
        private Color selectedColor = Color.Black;

        public event EventHandler SelectedColorChanged;

        public Rectangle SelectedColorImageRectangle { get; set; } = new Rectangle(2, 2, 12, 12);
        public eButtonTextAlignment TextAlignment { get; set; }
        public bool AutoExpandOnClick { get; set; }

        public Color SelectedColor
        {
            get { return this.selectedColor; }
            set { this.selectedColor = value; this.Invalidate(); this.SelectedColorChanged?.Invoke(this, EventArgs.Empty); }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // Every click opens the standard Windows colour dialog, whatever AutoExpandOnClick
            // holds, while the real ColorPickerButton drops down its own colour palette popup.
            using (var dialog = new ColorDialog { Color = this.selectedColor })
            {
                if (dialog.ShowDialog(this.FindForm()) == DialogResult.OK) this.SelectedColor = dialog.Color;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var r = this.SelectedColorImageRectangle;
            var x = this.Image != null ? (this.Width - this.Image.Width) / 2 : 4;
            var strip = new Rectangle(x + r.X, this.Height / 2 - r.Height / 2 + r.Y, r.Width, r.Height);
            using (var b = new SolidBrush(this.selectedColor)) e.Graphics.FillRectangle(b, strip);
            e.Graphics.DrawRectangle(Pens.Gray, strip);
        }
    }

    public enum eButtonTextAlignment { Left, Center, Right }

    public class DockContainerItem : BaseItem
    {
        public Icon Icon { get; set; }
        public Image Image { get; set; }
        public Command Command { get; set; }
        public Control Control { get; set; }
    }

    /// <summary>A panel that a dock bar shows; its item carries the text, icon and command of the docked window.</summary>
    public class PanelDockContainer : Panel
    {
        public PanelDockContainer() { this.DockContainerItem = new DockContainerItem { Control = this }; }
        public DockContainerItem DockContainerItem { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public ItemStyle Style { get; } = new ItemStyle();
    }

    public static class BarUtilities
    {
        /// <summary>Shows or hides the docked panel of the item.</summary>
        public static void SetDockContainerVisible(DockContainerItem item, bool visible)
        {
            item.Visible = visible;
            if (item.Control != null) item.Control.Visible = visible;
        }
    }

    public interface IPropertyValueEditor
    {
        Font EditorFont { get; set; }
        bool IsEditorFocused { get; }
        void FocusEditor();
        object EditValue { get; set; }
        event EventHandler EditValueChanged;
    }

    /// <summary>
    /// An editor that a property names with [Editor(typeof(X), typeof(UITypeEditor))]: a plain PropertyGrid drops the
    /// control that CreateEditor makes below the row and takes its EditValue when the drop-down closes.
    /// </summary>
    public abstract class PropertyValueEditor : UITypeEditor
    {
        public abstract IPropertyValueEditor CreateEditor(PropertyDescriptor propertyDescriptor, object targetObject);

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) => UITypeEditorEditStyle.DropDown;

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            var service = (IWindowsFormsEditorService)provider?.GetService(typeof(IWindowsFormsEditorService));
            var editor = this.CreateEditor(context?.PropertyDescriptor, context?.Instance);
            if (service == null || !(editor is Control control)) return value;
            editor.EditValue = value;
            service.DropDownControl(control);
            // an enum property takes the number the editor hands back as its member
            var type = context?.PropertyDescriptor?.PropertyType;
            return type != null && type.IsEnum && editor.EditValue != null && !type.IsInstanceOfType(editor.EditValue) ? Enum.ToObject(type, editor.EditValue) : editor.EditValue;
        }
    }
}

namespace DevComponents.DotNetBar.ColorPickers
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>A grid of colour cells; a click chooses the colour under the mouse.</summary>
    public class ColorCombControl : Control
    {
        /// <summary>
        /// This stub lays a fixed set of 30 colours out as a rectangular grid of 10 columns, where
        /// the real ColorCombControl draws its colours as hexagonal comb cells.
        /// </summary>
        private static readonly Color[] Palette =
        {
            Color.Black, Color.DimGray, Color.Gray, Color.Silver, Color.White, Color.Red, Color.DarkRed, Color.Orange, Color.Gold, Color.Yellow,
            Color.YellowGreen, Color.Green, Color.DarkGreen, Color.Cyan, Color.Teal, Color.LightBlue, Color.Blue, Color.Navy, Color.Purple, Color.Magenta,
            Color.Pink, Color.Brown, Color.Khaki, Color.Lavender, Color.LightGreen, Color.Beige, Color.Salmon, Color.SkyBlue, Color.Violet, Color.Orchid
        };

        private Color selectedColor;

        public ColorCombControl() { this.SetStyle(ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true); }

        public event EventHandler SelectedColorChanged;

        public Color SelectedColor
        {
            get { return this.selectedColor; }
            set { this.selectedColor = value; this.Invalidate(); this.SelectedColorChanged?.Invoke(this, EventArgs.Empty); }
        }

        private Rectangle CellOf(int i)
        {
            int cols = 10, rows = (Palette.Length + cols - 1) / cols;
            int w = Math.Max(this.Width / cols, 1), h = Math.Max(this.Height / rows, 1);
            return new Rectangle(i % cols * w, i / cols * h, w - 1, h - 1);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            for (int i = 0; i < Palette.Length; i++)
            {
                var r = this.CellOf(i);
                using (var b = new SolidBrush(Palette[i])) e.Graphics.FillRectangle(b, r);
                e.Graphics.DrawRectangle(Palette[i].ToArgb() == this.selectedColor.ToArgb() ? Pens.Black : Pens.LightGray, r);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            for (int i = 0; i < Palette.Length; i++)
            {
                if (this.CellOf(i).Contains(e.Location)) this.SelectedColor = Palette[i];
            }
        }
    }
}
