// Stands in for the item model of DevComponents DotNetBar (BaseItem, ButtonItem, LabelItem, TextBoxItem, ComboBoxItem,
// CheckBoxItem, SwitchButtonItem, SliderItem, ItemContainer, Command, ContextMenuBar, ComboItem): each item keeps its
// values and shows itself as a plain WinForms control when a bar, container or tree cell hosts it.
namespace DevComponents.DotNetBar
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public enum eEventSource { Code, Mouse, Keyboard }
    public enum eButtonStyle { Default, ImageAndText, TextOnlyAlways }
    public enum eImagePosition { Left, Right, Top, Bottom }
    public enum eItemAlignment { Near, Center, Far }
    public enum eOrientation { Horizontal, Vertical }
    public enum eWatermarkBehavior { HideOnFocus, HideNonText }
    public enum eShortcut { None = Shortcut.None, CtrlA = Shortcut.CtrlA, CtrlC = Shortcut.CtrlC, F2 = Shortcut.F2 }

    public class CheckBoxChangeEventArgs : EventArgs
    {
        public CheckBoxChangeEventArgs(eEventSource source) { this.EventSource = source; }
        public bool Cancel { get; set; }
        public eEventSource EventSource { get; }
    }

    public delegate void CheckBoxChangeEventHandler(object sender, CheckBoxChangeEventArgs e);

    public class SubItemsCollection : CollectionBase
    {
        internal BaseItem Owner;
        public BaseItem this[int index] => (BaseItem)this.List[index];
        public BaseItem this[string name] => this.List.Cast<BaseItem>().FirstOrDefault(i => i.Name == name);
        public int Add(BaseItem item) { int i = this.List.Add(item); this.Owner?.SubItemsChanged(); return i; }
        public void AddRange(BaseItem[] items) { foreach (var i in items) this.List.Add(i); this.Owner?.SubItemsChanged(); }
        public void Remove(BaseItem item) { this.List.Remove(item); this.Owner?.SubItemsChanged(); }
        public bool Contains(BaseItem item) => this.List.Contains(item);
    }

    /// <summary>An item: its values, its sub-items and, once shown, the control that stands for it.</summary>
    public class BaseItem : Component
    {
        private string text;
        private bool enabled = true;
        private bool visible = true;
        protected Control control;

        public BaseItem() { this.SubItems = new SubItemsCollection { Owner = this }; }
        public BaseItem(string name) : this() { this.Name = name; }
        public BaseItem(string name, string text) : this(name) { this.Text = text; }

        public event EventHandler Click;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;

        public string Name { get; set; }
        public object Tag { get; set; }
        public string Tooltip { get; set; }
        public bool Stretch { get; set; }
        public bool BeginGroup { get; set; }
        public eItemAlignment ItemAlignment { get; set; }
        public bool Displayed { get; set; }
        public SubItemsCollection SubItems { get; }
        public Control HostControl => this.control;

        public virtual string Text
        {
            get { return this.text; }
            set { this.text = value; if (this.control != null && !(this.control is TextBox)) this.control.Text = value; }
        }

        public bool Enabled { get { return this.enabled; } set { this.enabled = value; if (this.control != null) this.control.Enabled = value; } }

        public bool Visible { get { return this.visible; } set { this.visible = value; if (this.control != null) this.control.Visible = value; } }

        /// <summary>The control that shows this item, made on first use.</summary>
        public Control GetControl()
        {
            if (this.control == null)
            {
                this.control = this.CreateControl();
                this.control.Enabled = this.enabled;
                this.control.Visible = this.visible;
                if (!string.IsNullOrEmpty(this.Tooltip)) new ToolTip().SetToolTip(this.control, this.Tooltip);
                this.control.MouseDown += (s, e) => this.MouseDown?.Invoke(this, e);
                this.control.MouseUp += (s, e) => this.MouseUp?.Invoke(this, e);
            }
            return this.control;
        }

        protected virtual Control CreateControl() => new Label { Text = this.text, AutoSize = true, Margin = new Padding(3, 6, 3, 3) };

        internal virtual void SubItemsChanged() { }

        public void RaiseClick() { this.OnClick(); }

        protected virtual void OnClick() { this.Click?.Invoke(this, EventArgs.Empty); }

        /// <summary>Shows the sub-items as a context menu at the given screen point.</summary>
        public void Popup(Point p)
        {
            var menu = new ContextMenuStrip();
            // Only one level is listed: a sub-item's own sub-items get no submenu. The real popup
            // opens nested menus for them.
            foreach (BaseItem item in this.SubItems)
            {
                // BeginGroup is ignored here, so no separator line comes before a grouped item as
                // it does in a real popup menu.
                var entry = new ToolStripMenuItem(item.Text, (item as ButtonItem)?.Image) { Enabled = item.Enabled, Visible = item.Visible };
                if (item is ButtonItem b) entry.Checked = b.Checked;
                entry.Click += (s, e) => item.RaiseClick();
                menu.Items.Add(entry);
            }
            menu.Show(p);
        }

        public override string ToString() => this.Text ?? this.Name;
    }

    public class LabelItem : BaseItem
    {
        public LabelItem() { }
        public LabelItem(string name, string text) : base(name, text) { }
        /// <summary>
        /// Image is only stored, because LabelItem keeps the base Label control, which shows the
        /// text alone. The real LabelItem draws its image beside the text.
        /// </summary>
        public Image Image { get; set; }
    }

    public class ButtonItem : BaseItem, IMessageFilter
    {
        private bool isChecked;
        private Image image;

        public ButtonItem() { }
        public ButtonItem(string name) : base(name) { }
        public ButtonItem(string name, string text) : base(name, text) { }

        public event EventHandler CheckedChanged;

        public bool AutoCheckOnClick { get; set; }
        public bool AutoCollapseOnClick { get; set; }
        public bool AutoExpandOnClick { get; set; }
        public eButtonStyle ButtonStyle { get; set; }
        public eImagePosition ImagePosition { get; set; }
        public int SubItemsExpandWidth { get; set; }
        public eButtonColor ColorTable { get; set; }
        public ShortcutsCollection Shortcuts { get; } = new ShortcutsCollection();
        public Command Command { get; set; }

        public Image Image
        {
            get { return this.image; }
            set { this.image = value; if (this.control is Button b) b.Image = value; }
        }

        public bool Checked
        {
            get { return this.isChecked; }
            set
            {
                if (this.isChecked == value) return;
                this.isChecked = value;
                if (this.control is CheckBox c) c.Checked = value;
                this.CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override Control CreateControl()
        {
            ButtonBase b;
            if (this.AutoCheckOnClick)
            {
                var c = new CheckBox { Appearance = Appearance.Button, Checked = this.isChecked, AutoCheck = false };
                b = c;
            }
            else
            {
                b = new Button();
            }
            b.Text = this.Text;
            b.Image = this.image;
            b.AutoSize = true;
            if (this.ImagePosition == eImagePosition.Top && this.image != null)
            {
                b.TextImageRelation = TextImageRelation.ImageAboveText;
            }
            else if (this.image != null)
            {
                b.TextImageRelation = TextImageRelation.ImageBeforeText;
            }
            b.Click += (s, e) => this.RaiseClick();
            Application.AddMessageFilter(this);
            b.Disposed += (s, e) => Application.RemoveMessageFilter(this);
            return b;
        }

        /// <summary>A key pressed in the item's form that is one of its shortcuts clicks the item.</summary>
        bool IMessageFilter.PreFilterMessage(ref Message m)
        {
            const int WM_KEYDOWN = 0x100;
            var form = this.control?.FindForm();
            if (m.Msg != WM_KEYDOWN || form == null || Control.FromHandle(m.HWnd)?.FindForm() != form || !this.Enabled || !this.Visible) return false;
            if (!this.Shortcuts.Contains((eShortcut)((Keys)(int)m.WParam | Control.ModifierKeys))) return false;
            this.RaiseClick();
            return true;
        }

        protected override void OnClick()
        {
            if (this.AutoCheckOnClick) this.Checked = !this.Checked;
            // Any button that has sub-items pops them up on every click, whether or not
            // AutoExpandOnClick is set. In the real ButtonItem, a click on the main part without
            // AutoExpandOnClick just raises Click.
            if (this.SubItems.Count > 0 && this.control != null) this.Popup(this.control.PointToScreen(new Point(0, this.control.Height)));
            base.OnClick();
            this.Command?.Execute();
        }
    }

    public class ShortcutsCollection : CollectionBase
    {
        public int Add(eShortcut shortcut) => this.List.Add(shortcut);
        public bool Contains(eShortcut shortcut) => this.List.Contains(shortcut);
    }

    public class TextBoxItem : BaseItem
    {
        private string value = string.Empty;

        public TextBoxItem() { }
        public TextBoxItem(string name) : base(name) { }

        public event EventHandler TextChanged;

        public HorizontalAlignment TextAlign { get; set; }
        public int TextBoxWidth { get; set; } = 64;
        public eWatermarkBehavior WatermarkBehavior { get; set; }
        public bool WatermarkEnabled { get; set; }
        public string WatermarkText { get; set; }
        public Color WatermarkColor { get; set; }

        public override string Text
        {
            get { return this.value; }
            set
            {
                this.value = value ?? string.Empty;
                if (this.control != null && this.control.Text != this.value) this.control.Text = this.value;
                this.TextChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override Control CreateControl()
        {
            // WatermarkText, WatermarkEnabled, WatermarkColor and WatermarkBehavior are not
            // applied, so an empty box shows no hint text, unlike the real TextBoxItem.
            var t = new TextBox { Width = this.TextBoxWidth, TextAlign = this.TextAlign, Text = this.value };
            t.TextChanged += (s, e) => { if (t.Text != this.value) this.Text = t.Text; };
            return t;
        }
    }

    public class ComboBoxItem : BaseItem
    {
        private readonly ComboBox combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };

        public ComboBoxItem() { this.combo.SelectedIndexChanged += (s, e) => this.SelectedIndexChanged?.Invoke(this, e); }
        public ComboBoxItem(string name) : this() { this.Name = name; }

        public event EventHandler SelectedIndexChanged;

        public ComboBox.ObjectCollection Items => this.combo.Items;
        public int SelectedIndex { get { return this.combo.SelectedIndex; } set { this.combo.SelectedIndex = value; } }
        public object SelectedItem { get { return this.combo.SelectedItem; } set { this.combo.SelectedItem = value; } }
        public int DropDownHeight { get { return this.combo.DropDownHeight; } set { this.combo.DropDownHeight = value; } }
        public int ComboWidth { get { return this.combo.Width; } set { this.combo.Width = value; } }
        public string WatermarkText { get; set; }
        public int ItemHeight { get; set; }
        public bool DropDownStyleList { get; set; }

        protected override Control CreateControl() => this.combo;
    }

    public class CheckBoxItem : BaseItem
    {
        private bool isChecked;
        private Image imageChecked;
        private Image imageUnChecked;

        public CheckBoxItem() { }
        public CheckBoxItem(string name) : base(name) { }

        public event CheckBoxChangeEventHandler CheckedChanging;
        public event CheckBoxChangeEventHandler CheckedChanged;

        public Image CheckBoxImageChecked { get { return this.imageChecked; } set { this.imageChecked = value; this.UpdateLook(); } }
        public Image CheckBoxImageUnChecked { get { return this.imageUnChecked; } set { this.imageUnChecked = value; this.UpdateLook(); } }
        public bool Checked { get { return this.isChecked; } set { this.SetChecked(value, eEventSource.Code); } }

        public bool SetChecked(bool value, eEventSource source)
        {
            if (this.isChecked == value) return true;
            var e = new CheckBoxChangeEventArgs(source);
            this.CheckedChanging?.Invoke(this, e);
            if (e.Cancel) return false;
            this.isChecked = value;
            this.UpdateLook();
            this.CheckedChanged?.Invoke(this, e);
            return true;
        }

        private void UpdateLook()
        {
            if (this.control is CheckBox c)
            {
                c.Checked = this.isChecked;
                c.Image = this.isChecked ? this.imageChecked : this.imageUnChecked;
            }
        }

        protected override Control CreateControl()
        {
            var c = new CheckBox { Text = this.Text, AutoCheck = false, AutoSize = true, TextImageRelation = TextImageRelation.ImageBeforeText };
            c.Click += (s, e) => { this.SetChecked(!this.isChecked, eEventSource.Mouse); this.RaiseClick(); };
            this.control = c;
            this.UpdateLook();
            return c;
        }
    }

    public class SwitchButtonItem : BaseItem
    {
        private bool value;

        public SwitchButtonItem() { }
        public SwitchButtonItem(string name, string text) : base(name, text) { }

        public event EventHandler ValueChanged;

        public bool IsReadOnly { get; set; }
        public string OnText { get; set; } = "ON";
        public string OffText { get; set; } = "OFF";

        public bool Value
        {
            get { return this.value; }
            set
            {
                if (this.value == value) return;
                this.value = value;
                if (this.control is CheckBox c) { c.Checked = value; c.Text = this.Caption; }
                this.ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private string Caption => this.Text + " " + (this.value ? this.OnText : this.OffText);

        protected override Control CreateControl()
        {
            // The switch appears as a push-style check box whose caption joins Text with OnText or
            // OffText, not as the real item's sliding switch.
            var c = new CheckBox { Appearance = Appearance.Button, AutoCheck = false, AutoSize = true, Checked = this.value, Text = this.Caption };
            c.Click += (s, e) => { if (!this.IsReadOnly) this.Value = !this.value; };
            return c;
        }
    }

    public class SliderItem : BaseItem
    {
        private int value;
        private int minimum;
        private int maximum = 100;

        public SliderItem() { }
        public SliderItem(string name, string text) : base(name, text) { }

        public event EventHandler ValueChanged;

        public bool LabelVisible { get; set; } = true;
        public int Minimum { get { return this.minimum; } set { this.minimum = value; if (this.control is TrackBar t) t.Minimum = value; } }
        public int Maximum { get { return this.maximum; } set { this.maximum = value; if (this.control is TrackBar t) t.Maximum = value; } }

        public int Value
        {
            get { return this.value; }
            set
            {
                if (this.value == value) return;
                this.value = value;
                if (this.control is TrackBar t && t.Value != value) t.Value = Math.Max(t.Minimum, Math.Min(t.Maximum, value));
                this.ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override Control CreateControl()
        {
            // The item shows only a track bar: its Text never appears, and LabelVisible has no
            // effect. The real SliderItem shows its text label next to the slider when
            // LabelVisible is true.
            var t = new TrackBar { Minimum = this.minimum, Maximum = this.maximum, TickStyle = TickStyle.None, AutoSize = false, Height = 18 };
            t.Value = Math.Max(t.Minimum, Math.Min(t.Maximum, this.value));
            t.ValueChanged += (s, e) => this.Value = t.Value;
            return t;
        }
    }

    /// <summary>A group of items shown side by side (or one above the other) in a flow panel.</summary>
    public class ItemContainer : BaseItem
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public ElementStyle TitleStyle { get; } = new ElementStyle();
        public eOrientation LayoutOrientation { get; set; }
        public int ItemSpacing { get; set; }
        public bool MultiLine { get; set; }

        protected override Control CreateControl()
        {
            // MultiLine and ItemSpacing are ignored, and wrapping is always off. BackgroundStyle
            // and TitleStyle are never drawn either, while the real container can wrap items onto
            // several lines and applies its styles.
            var panel = new FlowLayoutPanel { AutoSize = true, WrapContents = false, FlowDirection = this.LayoutOrientation == eOrientation.Vertical ? FlowDirection.TopDown : FlowDirection.LeftToRight };
            foreach (BaseItem item in this.SubItems) panel.Controls.Add(item.GetControl());
            return panel;
        }

        internal override void SubItemsChanged()
        {
            if (this.control == null) return;
            this.control.Controls.Clear();
            foreach (BaseItem item in this.SubItems) this.control.Controls.Add(item.GetControl());
        }
    }

    /// <summary>A command shared by several items: Execute raises Executed; Checked is a flag its users read.</summary>
    public class Command : Component
    {
        public Command() { }
        public Command(IContainer container) { container.Add(this); }
        public event EventHandler Executed;
        /// <summary>
        /// Checked, Text and Image are plain values here. The real Command copies them to the items
        /// that use it.
        /// </summary>
        public bool Checked { get; set; }
        public string Text { get; set; }
        public Image Image { get; set; }
        public void Execute() { this.Executed?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>Holds the context menus; an item's Popup shows them.</summary>
    public class ContextMenuBar : Control, ISupportInitialize
    {
        public ContextMenuBar() { this.Items = new SubItemsCollection(); this.Visible = false; }
        public SubItemsCollection Items { get; }
        public bool AntiAlias { get; set; }
        public bool Stretch { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
        public void SetContextMenuEx(Control control, BaseItem menu) { control.MouseUp += (s, e) => { if (e.Button == MouseButtons.Right) menu.Popup(control.PointToScreen(e.Location)); }; }
    }

    /// <summary>A bar that shows its items in a row under an optional title.</summary>
    public class RibbonBar : ContainerControl
    {
        /// <summary>
        /// Only the items are laid out. TitleVisible, the bar's text and the style objects are
        /// stored but never drawn, while the real RibbonBar shows its title under the items.
        /// </summary>
        private readonly FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = true };

        public RibbonBar()
        {
            this.Items = new SubItemsCollection { Owner = new BarOwner(this) };
            this.Controls.Add(this.panel);
        }

        public SubItemsCollection Items { get; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public ElementStyle BackgroundMouseOverStyle { get; } = new ElementStyle();
        public ElementStyle TitleStyle { get; } = new ElementStyle();
        public ElementStyle TitleStyleMouseOver { get; } = new ElementStyle();
        public bool AutoOverflowEnabled { get; set; }
        public bool ContainerControlProcessDialogKey { get; set; }
        public bool DragDropSupport { get; set; }
        public string LicenseKey { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public bool TitleVisible { get; set; }
        public bool AutoSizeItems { get; set; }

        internal void Rebuild()
        {
            this.panel.Controls.Clear();
            foreach (BaseItem item in this.Items) this.panel.Controls.Add(item.GetControl());
        }

        private class BarOwner : BaseItem
        {
            private readonly RibbonBar bar;
            public BarOwner(RibbonBar bar) { this.bar = bar; }
            internal override void SubItemsChanged() { this.bar.Rebuild(); }
        }
    }

    public class SuperTooltipInfo
    {
        public SuperTooltipInfo() { }
        public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage, eTooltipColor color)
        {
            this.HeaderText = headerText;
            this.FooterText = footerText;
            this.BodyText = bodyText;
        }
        public string HeaderText { get; set; }
        public string FooterText { get; set; }
        public string BodyText { get; set; }
    }

    public enum eTooltipColor { Default, System }

    /// <summary>Shows a tooltip's header and body through a plain ToolTip.</summary>
    public class SuperTooltip : Component
    {
        private readonly ToolTip tip = new ToolTip();
        public string LicenseKey { get; set; }
        /// <summary>
        /// The tooltip shows only the header and body joined by a line break. The footer and the
        /// images and colour passed to SuperTooltipInfo are dropped, where the real SuperTooltip
        /// shows them.
        /// </summary>
        public void SetSuperTooltip(Control control, SuperTooltipInfo info) { this.tip.SetToolTip(control, info == null ? null : info.HeaderText + Environment.NewLine + info.BodyText); }
    }

    /// <summary>Shows a short message over a control for a few seconds.</summary>
    public static class ToastNotification
    {
        /// <summary>
        /// The message shows as a plain tooltip 10 pixels in from the parent's top-left corner and
        /// hides after 3000 ms, rather than as a real styled toast.
        /// </summary>
        public static void Show(Control parent, string message) { new ToolTip().Show(message, parent, 10, 10, 3000); }
    }
}

namespace DevComponents.Editors
{
    using System.Drawing;

    public class ComboItem
    {
        public ComboItem() { }
        public ComboItem(string text) { this.Text = text; }
        public ComboItem(string text, Image image) : this(text) { this.Image = image; }
        public string Text { get; set; }
        public Image Image { get; set; }
        public object Tag { get; set; }
        public override string ToString() => this.Text;
    }
}
