// Stands in for DevComponents DotNetBar's input controls (Controls.TextBoxX with its custom buttons, MaskedTextBoxAdv,
// ComboBoxEx, ComboTree, CheckBoxX, CircularProgress, GroupPanel, ListViewEx, Line; Editors.IntegerInput and
// DoubleInput): plain WinForms controls with the members the parts call.
namespace DevComponents.DotNetBar.Controls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using DevComponents.AdvTree;
    using Tree = DevComponents.AdvTree.AdvTree;

    /// <summary>Settings of a small button inside an input box; the box shows it as a real button.</summary>
    public class InputButtonSettings
    {
        private string text;
        private Image image;
        private bool visible;
        private bool enabled = true;
        internal Button Button;

        public string Text { get { return this.text; } set { this.text = value; this.Sync(); } }
        public Image Image { get { return this.image; } set { this.image = value; this.Sync(); } }
        public bool Visible { get { return this.visible; } set { this.visible = value; this.Sync(); } }
        public bool Enabled { get { return this.enabled; } set { this.enabled = value; this.Sync(); } }
        public int DisplayPosition { get; set; }
        public eShortcut Shortcut { get; set; }

        internal Button Attach(Control owner, EventHandler click)
        {
            this.Button = new Button { Width = 20, FlatStyle = FlatStyle.Flat, Cursor = Cursors.Default, TabStop = false, Margin = Padding.Empty, Padding = Padding.Empty };
            this.Button.FlatAppearance.BorderColor = SystemColors.ControlDark; // shows the button where its image is a blank placeholder
            this.Button.Click += click;
            this.Sync();
            EventHandler follow = (s, e) => this.Place(owner);
            if (owner is TextBoxBase)
            {
                // Mono's text boxes draw no child controls: the button sits on the box's parent, over the box's right edge.
                owner.ParentChanged += (s, e) => { this.Button.Parent = owner.Parent; this.Place(owner); };
                owner.LocationChanged += follow;
            }
            else
            {
                owner.Controls.Add(this.Button);
            }
            owner.Resize += follow;
            owner.VisibleChanged += follow; // also as the owner's form or tab is shown
            this.Place(owner);
            return this.Button;
        }

        /// <summary>Buttons sit at the right edge of the box, the later one to the left of the earlier.</summary>
        private void Place(Control owner)
        {
            bool outside = owner is TextBoxBase;
            var box = outside ? owner.Bounds : owner.ClientRectangle;
            int right = box.Right - (outside ? 2 : 0);
            foreach (var other in this.Siblings(owner))
            {
                if (other == this) break;
                if (other.visible) right -= other.Button.Width;
            }
            this.Button.SetBounds(right - this.Button.Width, box.Top + (outside ? 2 : 0), this.Button.Width, box.Height - (outside ? 4 : 0));
            this.Button.Visible = this.visible && owner.Visible;
            this.Button.BringToFront();
        }

        /// <summary>The box's buttons in the order it attaches them.</summary>
        private InputButtonSettings[] Siblings(Control owner)
        {
            if (owner is TextBoxX t) return new[] { t.ButtonCustom, t.ButtonCustom2 };
            if (owner is MaskedTextBoxAdv m) return new[] { m.ButtonClear };
            if (owner is ComboTree c) return new[] { c.ButtonDropDown, c.ButtonCustom };
            return new InputButtonSettings[0];
        }

        private void Sync()
        {
            if (this.Button == null) return;
            this.Button.Text = this.text;
            this.Button.Image = this.image;
            this.Button.Visible = this.visible && (this.Button.Parent == null || this.Button.Parent.Visible);
            this.Button.Enabled = this.enabled;
        }
    }

    public class TextBoxX : TextBox
    {
        public TextBoxX()
        {
            this.ButtonCustom.Attach(this, (s, e) => this.ButtonCustomClick?.Invoke(this, e));
            this.ButtonCustom2.Attach(this, (s, e) => this.ButtonCustom2Click?.Invoke(this, e));
        }

        public event EventHandler ButtonCustomClick;
        public event EventHandler ButtonCustom2Click;

        public ElementStyle Border { get; } = new ElementStyle();
        public InputButtonSettings ButtonCustom { get; } = new InputButtonSettings();
        public InputButtonSettings ButtonCustom2 { get; } = new InputButtonSettings();
        public bool PreventEnterBeep { get; set; }
        public string WatermarkText { get; set; }
        public Color DisabledBackColor { get; set; }
    }

    public class MaskedTextBoxAdv : MaskedTextBox
    {
        public MaskedTextBoxAdv() { this.ButtonClear.Attach(this, (s, e) => this.Text = string.Empty); this.ButtonClear.Text = "x"; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public InputButtonSettings ButtonClear { get; } = new InputButtonSettings();
        public eDotNetBarStyle Style { get; set; }
    }

    /// <summary>A combo box; set to owner drawing, it draws its items' texts itself, as DotNetBar's does.</summary>
    public class ComboBoxEx : ComboBox
    {
        public eDotNetBarStyle Style { get; set; }
        public string WatermarkText { get; set; }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
                TextRenderer.DrawText(e.Graphics, this.GetItemText(this.Items[e.Index]), this.Font, e.Bounds, (e.State & DrawItemState.Selected) != 0 ? SystemColors.HighlightText : this.ForeColor, TextFormatFlags.VerticalCenter);
            base.OnDrawItem(e);
        }
    }

    public class ListViewEx : ListView
    {
        public ElementStyle Border { get; } = new ElementStyle();
        public Color DisabledBackColor { get; set; }
    }

    public class CheckBoxX : CheckBox
    {
        private Image imageChecked, imageUnChecked, imageIndeterminate;

        public Image CheckBoxImageChecked { get { return this.imageChecked; } set { this.imageChecked = value; this.UpdateImage(); } }
        public Image CheckBoxImageUnChecked { get { return this.imageUnChecked; } set { this.imageUnChecked = value; this.UpdateImage(); } }
        public Image CheckBoxImageIndeterminate { get { return this.imageIndeterminate; } set { this.imageIndeterminate = value; this.UpdateImage(); } }
        public eCheckBoxPosition CheckBoxPosition { get; set; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        protected override void OnCheckStateChanged(EventArgs e)
        {
            base.OnCheckStateChanged(e);
            this.UpdateImage();
        }

        private void UpdateImage()
        {
            var img = this.CheckState == CheckState.Checked ? this.imageChecked : this.CheckState == CheckState.Indeterminate ? this.imageIndeterminate : this.imageUnChecked;
            if (img == null) return;
            this.Appearance = Appearance.Button;
            this.FlatStyle = FlatStyle.Flat;
            this.FlatAppearance.BorderSize = 0;
            this.Image = img;
            this.ImageAlign = ContentAlignment.MiddleCenter;
            this.Invalidate();
        }

        /// <summary>With images, the image of the state stands as the check box, below the text or before it.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (this.Image == null) { base.OnPaint(e); return; }
            var r = this.ClientRectangle;
            bool below = this.CheckBoxPosition == eCheckBoxPosition.Bottom;
            var box = below ? new Rectangle(r.Left + (r.Width - this.Image.Width) / 2, r.Bottom - this.Image.Height, this.Image.Width, this.Image.Height)
                : new Rectangle(r.Left, r.Top + (r.Height - this.Image.Height) / 2, this.Image.Width, this.Image.Height);
            e.Graphics.DrawImage(this.Image, box);
            var text = below ? new Rectangle(r.Left, r.Top, r.Width, r.Height - box.Height) : new Rectangle(box.Right, r.Top, r.Width - box.Width, r.Height);
            TextRenderer.DrawText(e.Graphics, this.Text, this.Font, text, this.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }

    /// <summary>A round progress indicator: a pie that fills with Value (0-100).</summary>
    public class CircularProgress : Control
    {
        private int value;

        public CircularProgress() { this.SetStyle(ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true); }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public bool FocusCuesEnabled { get; set; }
        public eCircularProgressType ProgressBarType { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public int Value { get { return this.value; } set { this.value = value; this.Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            int d = Math.Min(this.Width, this.Height) - 4;
            var r = new Rectangle((this.Width - d) / 2, (this.Height - d) / 2, d, d);
            e.Graphics.FillEllipse(Brushes.Gainsboro, r);
            e.Graphics.FillPie(Brushes.SteelBlue, r, -90, 360f * Math.Max(0, Math.Min(100, this.value)) / 100f);
            e.Graphics.DrawEllipse(Pens.Gray, r);
        }
    }

    public class GroupPanel : Panel
    {
        public ElementStyle Style { get; } = new ElementStyle();
        public ElementStyle StyleMouseDown { get; } = new ElementStyle();
        public ElementStyle StyleMouseOver { get; } = new ElementStyle();
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public bool DrawTitleBox { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            if (!string.IsNullOrEmpty(this.Text)) TextRenderer.DrawText(e.Graphics, this.Text, this.Font, new Point(4, 2), this.ForeColor);
        }
    }

    /// <summary>A horizontal separator line.</summary>
    public class Line : Control
    {
        protected override void OnPaint(PaintEventArgs e) { e.Graphics.DrawLine(SystemPens.ControlDark, 0, this.Height / 2, this.Width, this.Height / 2); }
    }

    /// <summary>A box that shows the selected node's text and drops its tree down when its button is pressed.</summary>
    public class ComboTree : Control
    {
        private readonly Label display = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.Window };
        private ToolStripDropDown dropDown;

        public ComboTree()
        {
            this.AdvTree = new Tree { Size = new Size(200, 200) };
            this.AdvTree.AfterNodeSelect += (s, e) => this.OnSelection(e);
            this.Controls.Add(this.display);
            this.ButtonDropDown.Attach(this, (s, e) => this.ShowDropDown());
            this.ButtonCustom.Attach(this, (s, e) => this.ButtonCustomClick?.Invoke(this, e));
            this.ButtonDropDown.Text = "▼";
            this.ButtonDropDown.Visible = true;
            this.display.Click += (s, e) => this.ShowDropDown();
            this.Height = 21;
        }

        public event AdvTreeNodeEventHandler SelectionChanged;
        public event EventHandler ButtonCustomClick;

        public Tree AdvTree { get; }
        public NodeCollection Nodes => this.AdvTree.Nodes;
        public ColumnHeaderCollection Columns => this.AdvTree.Columns;
        public bool ColumnsVisible { get { return this.AdvTree.ColumnsVisible; } set { this.AdvTree.ColumnsVisible = value; } }
        public bool GridColumnLines { get; set; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public InputButtonSettings ButtonCustom { get; } = new InputButtonSettings();
        public InputButtonSettings ButtonDropDown { get; } = new InputButtonSettings();
        public string LicenseKey { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public bool AntiAlias { get; set; }
        public int DropDownWidth { get; set; }
        public int DropDownHeight { get; set; } = 200;
        public string WatermarkText { get; set; }
        public Node SelectedNode { get { return this.AdvTree.SelectedNode; } set { this.AdvTree.SelectedNode = value; } }
        public int SelectedIndex { get { return this.AdvTree.SelectedIndex; } set { this.AdvTree.SelectedIndex = value; } }

        private void OnSelection(AdvTreeNodeEventArgs e)
        {
            this.display.Text = e.Node?.Text ?? string.Empty;
            this.Text = this.display.Text;
            if (e.Action == eTreeAction.Mouse) this.dropDown?.Close();
            this.SelectionChanged?.Invoke(this, e);
        }

        public void ShowDropDown()
        {
            this.AdvTree.Size = new Size(Math.Max(this.DropDownWidth, this.Width), this.DropDownHeight);
            this.dropDown = new ToolStripDropDown { Padding = Padding.Empty };
            this.dropDown.Items.Add(new ToolStripControlHost(this.AdvTree) { Padding = Padding.Empty, Margin = Padding.Empty, AutoSize = false, Size = this.AdvTree.Size });
            this.dropDown.Show(this, new Point(0, this.Height));
        }
    }
}

namespace DevComponents.Editors
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;

    public enum eInputFieldNavigation { None, Tab, AllSameFieldsWrap }

    /// <summary>A whole-number box with up/down buttons.</summary>
    public class IntegerInput : NumericUpDown, ISupportInitialize
    {
        public IntegerInput() { this.Minimum = int.MinValue; this.Maximum = int.MaxValue; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public InputButtonSettings ButtonFreeText { get; } = new InputButtonSettings();
        public bool ShowUpDown { get; set; }
        public int MinValue { get { return (int)this.Minimum; } set { this.Minimum = value; } }
        public int MaxValue { get { return (int)this.Maximum; } set { this.Maximum = value; } }
        public new int Value { get { return (int)base.Value; } set { base.Value = value; } }
    }

    /// <summary>A number box with an optional check box in front that enables it.</summary>
    public class DoubleInput : UserControl
    {
        private readonly CheckBox check = new CheckBox { Dock = DockStyle.Left, Width = 18, Visible = false };
        private readonly NumericUpDown number = new NumericUpDown { Dock = DockStyle.Fill, DecimalPlaces = 0, Minimum = decimal.MinValue, Maximum = decimal.MaxValue };

        public DoubleInput()
        {
            this.Controls.Add(this.number);
            this.Controls.Add(this.check);
            this.Height = this.number.Height;
            this.number.ValueChanged += (s, e) => this.ValueChanged?.Invoke(this, e);
            this.check.CheckedChanged += (s, e) => { this.number.Enabled = !this.check.Visible || this.check.Checked; this.LockUpdateChanged?.Invoke(this, e); };
        }

        public event EventHandler ValueChanged;
        public event EventHandler LockUpdateChanged;

        public double Value { get { return (double)this.number.Value; } set { this.number.Value = (decimal)value; } }
        /// <summary>The value as text; a text that reads as a number sets the value.</summary>
        public override string Text { get { return this.number.Text; } set { double v; if (double.TryParse(value, out v)) this.Value = v; } }
        public double MinValue { get { return (double)this.number.Minimum; } set { this.number.Minimum = (decimal)value; } }
        public double MaxValue { get { return (double)this.number.Maximum; } set { this.number.Maximum = (decimal)value; } }
        public double Increment { get { return (double)this.number.Increment; } set { this.number.Increment = (decimal)value; } }
        public bool ShowCheckBox { get { return this.check.Visible; } set { this.check.Visible = value; this.number.Enabled = !value || this.check.Checked; } }
        public bool LockUpdateChecked { get { return this.check.Checked; } set { this.check.Checked = value; } }
        public bool ShowUpDown { get; set; }
        public bool IsInputReadOnly { get { return this.number.ReadOnly; } set { this.number.ReadOnly = value; } }
        public string DisplayFormat { get; set; }
        public eInputFieldNavigation FieldNavigation { get; set; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
    }
}
