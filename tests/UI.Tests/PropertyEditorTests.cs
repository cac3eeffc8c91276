/*
 * Puts a settings object in a PropertyGrid and runs each property editor as the grid would,
 * checking the choices shown and the value handed back. The weekday editor opens through the
 * grid's own drop-down button and is operated from an Application.Idle handler once its combo box
 * is visible. The other editors are called through Edit with the DropDown service, which hosts the
 * editor control in a temporary form, lets the test act on it and returns. Each result is then
 * read from the settings object or from the value EditValue returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Business.Entities;
using DevComponents.DotNetBar;
using UIControls;
using Xunit;

namespace UI.Tests
{
    /// <summary>Job 10: the property editors of the heater settings, opened from a PropertyGrid.</summary>
    public class PropertyEditorTests
    {
        /// <summary>The weekday editor as a grid row names it.</summary>
        public class WeekDayEditor : DropDownPropertyEditor { public WeekDayEditor() : base(typeof(eWeekDay)) { } }

        /// <summary>
        /// The defaults give each editor a known start: Wednesday, level 2, 20 degrees, and a
        /// four-byte label of A, B and two zero bytes.
        /// </summary>
        public class HeaterSettings
        {
            /// <summary>
            /// The Editor attribute makes the grid use WeekDayEditor for this row, which gives the
            /// row its drop-down button.
            /// </summary>
            [Editor(typeof(WeekDayEditor), typeof(UITypeEditor))]
            public eWeekDay Day { get; set; } = eWeekDay.Wednesday;
            public bool Boost { get; set; }
            public double Level { get; set; } = 2;
            public double Temperature { get; set; } = 20;
            public ByteString Label { get; set; } = new ByteString(new byte[] { 0x41, 0x42, 0, 0 }, ParameterItem.UnitConstants.ASCII);
        }

        /// <summary>Stands for the grid's drop-down: shows the editor, lets the test use it, closes.</summary>
        private class DropDown : IWindowsFormsEditorService, IServiceProvider
        {
            public Action<Control> Use;
            /// <summary>
            /// Answers only for IWindowsFormsEditorService and returns null for any other service
            /// type.
            /// </summary>
            public object GetService(Type t) => t == typeof(IWindowsFormsEditorService) ? this : null;
            public void CloseDropDown() { }
            public DialogResult ShowDialog(Form dialog) => DialogResult.OK;
            public void DropDownControl(Control control)
            {
                // Runs synchronously; the control is removed before the host form is disposed, so
                // disposing the host does not also dispose the editor's control.
                using (var host = new Form()) { host.Controls.Add(control); host.Show(); Use(control); host.Controls.Remove(control); }
            }
        }

        /// <summary>Opens the editor of a grid row as the grid does and returns the value it hands back.</summary>
        private static object Edit(PropertyGrid grid, string property, PropertyValueEditor editor, Action<Control> use)
        {
            // Climbs to the root grid item so the search below covers every category.
            GridItem row = grid.SelectedGridItem;
            while (row.Parent != null) row = row.Parent;
            var item = Flatten(row).First(i => i.PropertyDescriptor?.Name == property);
            item.Select();
            // The cast requires the GridItem to implement ITypeDescriptorContext; the editor
            // receives that item as its context.
            var context = (ITypeDescriptorContext)item;
            return editor.EditValue(context, new DropDown { Use = use }, item.Value);
        }

        /// <summary>
        /// Depth-first, with each item ahead of its children.
        /// </summary>
        private static IEnumerable<GridItem> Flatten(GridItem item) => new[] { item }.Concat(item.GridItems.Cast<GridItem>().SelectMany(Flatten));

        private static IEnumerable<Control> Flatten(Control control) => new[] { control }.Concat(control.Controls.Cast<Control>().SelectMany(Flatten));

        [Fact]
        public void Editors_ShowChoicesAndHandTheValueBack()
        {
            var settings = new HeaterSettings();
            using (var form = new Form())
            {
                var grid = new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = settings };
                form.Controls.Add(grid);
                form.Show();

                // the grid's own drop-down button opens the weekday editor; Friday is chosen and the drop-down closes
                grid.SelectedGridItem = Flatten(grid.SelectedGridItem.Parent).First(i => i.PropertyDescriptor?.Name == "Day");
                var controls = Flatten(grid).ToList();
                EventHandler choose = null;
                choose = (s, e) =>
                {
                    // Looks through every open form for one DropDownEditor and its ComboBox, and
                    // returns early while none is open or visible, so a later idle tries again.
                    var combo = Application.OpenForms.Cast<Form>().SelectMany(f => f.Controls.OfType<DropDownEditor>()).SingleOrDefault()?.Controls.OfType<ComboBox>().Single();
                    if (combo == null || !combo.Visible) return;
                    // Unsubscribes first so the choice and the close happen only once.
                    Application.Idle -= choose;
                    Assert.Equal(7, combo.Items.Count);
                    // The combo starts on the current value at index 2 of 7; index 4 gives Friday,
                    // as asserted after the click returns.
                    Assert.Equal(2, combo.SelectedIndex);           // Wednesday
                    combo.SelectedIndex = 4;
                    controls.OfType<IWindowsFormsEditorService>().Single().CloseDropDown();
                };
                Application.Idle += choose;
                form.Activate(); // the drop-down closes when its form is activated while it is open
                controls.OfType<Button>().Single(b => b.Visible).PerformClick();
                Assert.Equal(eWeekDay.Friday, settings.Day);

                Edit(grid, "Boost", new CheckBoxPropertyEditor("An", "Aus"), c => ((CheckBox)c).Checked = true);
                Assert.True(settings.Boost);

                var encodings = new[] { new LogicalEncoding { Value = 1, Description = "Stufe 1" }, new LogicalEncoding { Value = 2, Description = "Stufe 2" }, new LogicalEncoding { Value = 4, Description = "Stufe 4" } };
                // The combo opens on the entry whose Value is the current 2, and index 2 hands
                // back that entry's Value, 4.
                Edit(grid, "Level", new CronusEncodingPropertyEditor(false, null, encodings, Color.Black), c =>
                {
                    Assert.Equal("Stufe 2", ((ComboBox)c).SelectedItem);
                    ((ComboBox)c).SelectedIndex = 2;
                });
                Assert.Equal(4.0, settings.Level);

                // With range 0 to 40 and step 0.5, track bar position 50 gives 50 × 0.5 = 25.
                Edit(grid, "Temperature", new CronusUnitTrackBarPropertyEditor(0, 40, 0.5, Color.Black, false, "°C"), c => c.Controls.OfType<TrackBar>().Single().Value = 50);
                Assert.Equal(25.0, settings.Temperature);

                // The editor shows AB from the bytes before the zeros; XYZ comes back as 0x58 0x59
                // 0x5A, with the fourth byte still 0 and the length still four.
                var label = (ByteString)Edit(grid, "Label", new AsciiByteStringPropertyEditor(ParameterItem.UnitConstants.ASCII, Color.Black), c =>
                {
                    Assert.Equal("AB", c.Text);
                    c.Text = "XYZ";
                });
                Assert.Equal(new byte[] { 0x58, 0x59, 0x5A, 0 }, label.Value);
            }
        }
    }
}
