/*
 * Drives the input controls directly, without a real keyboard or mouse: key presses go through the
 * protected OnKeyDown handler by reflection, and clicks through PerformClick or RaiseClick. Each
 * test builds its own control, shows it in a form where it needs a window, and then checks value,
 * text and event counts after each step. The tree tests fill an AdvTree in code and read each
 * node's Visible flag after filtering.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using UIControls;
using Xunit;

namespace UI.Tests
{
    /// <summary>Job 8: hex/dec/bin boxes, LED, search box.</summary>
    public class InputTests
    {
        /// <summary>
        /// Invokes the protected Control.OnKeyDown by reflection, so the control's own key handling
        /// runs with no focus or message loop; the KeyEventArgs holds only the key code, so no
        /// modifier keys are set.
        /// </summary>
        private static void Press(Control box, Keys key) =>
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { new KeyEventArgs(key) });

        /// <summary>
        /// Searches only the form's own Controls collection, not nested controls, and returns the
        /// first visible Button; First throws when there is none, which fails the test.
        /// </summary>
        private static Button SmallButton(Form form) => form.Controls.OfType<Button>().First(b => b.Visible);

        [Fact]
        public void TextBoxHexDec_ToggleAndCommit()
        {
            using (var form = new Form())
            {
                var box = new TextBoxHexDec();
                form.Controls.Add(box);
                // Showing the form creates the window handles before keys and clicks are
                // simulated.
                form.Show();
                int changed = 0;
                // The counter shows how many commits actually raised ValueChanged.
                box.ValueChanged += (s, e) => changed++;
                box.Text = "1F";
                Press(box, Keys.Return);
                // Hex 1F is 31, and Return committed it with exactly one ValueChanged.
                Assert.Equal(31u, box.Value);
                Assert.Equal(1, changed);
                box.Text = "1FFFFFFFF";             // more than 32 bits: rejected, the value stays
                Press(box, Keys.Return);
                // A rejected commit leaves the value at 31 and raises no event, so the counter
                // stays at 1.
                Assert.Equal(31u, box.Value);
                Assert.Equal(1, changed);
                box.Text = "1F";
                SmallButton(form).PerformClick();   // the small "H"/"D" button
                Assert.Equal(TextBoxHexDec.Type.DEC, box.ValueType);
                // The text is rewritten from the value in the new base, 0x1F giving 31, and the
                // button caption follows the type.
                Assert.Equal("31", box.Text);
                Assert.Equal("D", box.ButtonCustom.Text);
            }
        }

        [Fact]
        public void TextBoxHexDecBin_CyclesAllowedTypesAndCommits()
        {
            using (var form = new Form())
            {
                // The allowed types are flags combined with |, and the small button steps through
                // them: HEX, then DEC, then BIN here.
                var box = new TextBoxHexDecBin { AllowedValueTypes = TextBoxHexDecBin.Type.HEX | TextBoxHexDecBin.Type.DEC | TextBoxHexDecBin.Type.BIN };
                form.Controls.Add(box);
                form.Show();
                bool committed = false;
                box.ValueCommit += (s, e) => committed = true;
                box.Value = 10;
                // Value 10 shows as lower-case hex a; each click shows the same value in the next
                // type, 10 in decimal and then 1010 in binary.
                Assert.Equal("a", box.Text);
                var button = SmallButton(form);
                button.PerformClick();
                Assert.Equal("10", box.Text);
                button.PerformClick();
                Assert.Equal("1010", box.Text);
                Press(box, Keys.Return);
                Assert.True(committed);
            }
        }

        [Fact]
        public void ParameterLed_ChangesOnlyFromCode()
        {
            // A mouse-sourced SetChecked returns false and leaves SwitchValue false, while setting
            // SwitchValue in code checks the LED and gives it a checked image.
            var led = new ParameterLED(ParameterLED.ColorType.Red);
            Assert.False(led.SetChecked(true, eEventSource.Mouse));
            Assert.False(led.SwitchValue);
            led.SwitchValue = true;
            Assert.True(led.Checked);
            Assert.NotNull(led.CheckBoxImageChecked);
        }

        [Fact]
        public void SearchTextBox_FiltersTheTree()
        {
            var tree = new AdvTree();
            foreach (var row in new[] { new[] { "Temperatur", "20 °C" }, new[] { "Spannung", "12.6 V" } })
            {
                var node = new Node(row[0]);
                node.Cells.Add(new Cell(row[1]));
                tree.Nodes.Add(node);
            }
            // Sub-item 0 is taken as the toggle button and sub-item 1 as the text field, as the
            // casts require.
            var search = new SearchTextBox { AdvTree = tree };
            var text = (TextBoxItem)search.SubItems[1];
            var button = (ButtonItem)search.SubItems[0];
            // The button is clicked before any text is set, so filtering is already on when the
            // text changes.
            button.RaiseClick();
            text.Text = "spann";                            // in a row's first cell
            // The match ignores case: spann hides the first row and keeps Spannung.
            Assert.False(tree.Nodes[0].Visible);
            Assert.True(tree.Nodes[1].Visible);
            text.Text = "°c";                               // in its last cell
            Assert.True(tree.Nodes[0].Visible);
            Assert.False(tree.Nodes[1].Visible);
            button.RaiseClick();                            // unchecked: filter off
            Assert.True(tree.Nodes[1].Visible);
        }
    
        [Fact]
        public void HexadecimalInput_GroupsDigitsAndGivesBytes()
        {
            // Under eBytesInPair.e2Bytes the input 1a2fg3 loses the g, is upper-cased and grouped
            // as 1A 2F 3; RawText pads the odd last digit to 03, and ByteText gives 0x1A, 0x2F,
            // 0x03.
            var box = new HexadecimalInput(eBytesInPair.e2Bytes) { Text = "1a2fg3" };
            Assert.Equal("1A 2F 3", box.Text);
            Assert.Equal("1A 2F 03", box.RawText);
            Assert.Equal(new byte[] { 0x1A, 0x2F, 0x03 }, box.ByteText);
        }

        [Fact]
        public void DeviceStateButton_FollowsItsParameter()
        {
            var parameter = new Business.Entities.LogEntryParameter { CodedValue = 0 };
            // The parameter goes in by ref, and State follows later changes made to that same
            // object.
            var button = new DeviceStateButton(ref parameter);
            Assert.False(button.State);
            parameter.CodedValue = 1;                      // a new reading: coded value, then its text
            parameter.ShortNameValue = "1";
            Assert.True(button.State);
            parameter.CodedValue = 0;
            parameter.ShortNameValue = "0";
            Assert.False(button.State);
        }

        [Fact]
        public void DeviceStateText_DropsAParameterWhoseTextViewEnds_ItsTrendStays()
        {
            // One parameter feeds both a trend node and a text node; turning its overview-text
            // display off clears the text cell but leaves the trend view existing.
            var parameter = new Business.Entities.LogEntryParameter { CodedValue = 126, ShortNameValue = "12.6", UnitOfMeasurement = "V", Enabled = true };
            var trend = new LogEntryParameter_TrendGraphNode(ref parameter);
            var state = new LogEntryParameter_OverviewTEXTNode("Gerätezustand");
            state.AddParameter(parameter);
            parameter.SetDisplayMode(Business.Entities.EDisplayMode.OverviewText, new Business.Entities.DisplayText { Exists = true });
            // The cell shows the short value and then the unit in brackets: 12.6 and V give 12.6
            // [V].
            Assert.Equal("12.6 [V]", state.Cells["cellDevstate"].Text);
            parameter.SetDisplayMode(Business.Entities.EDisplayMode.OverviewText, new Business.Entities.DisplayText { Exists = false });
            Assert.Equal("", state.Cells["cellDevstate"].Text);
            Assert.True(trend.View.Exists);
        }

        [Fact]
        public void NodeFilter_ByTextWithSubNodesAndByCheckState()
        {
            var tree = new AdvTree();
            var group = new Node("Status");
            group.Nodes.Add(new Node("Spannung") { CheckBoxVisible = true, Checked = true });
            group.Nodes.Add(new Node("Temperatur") { CheckBoxVisible = true });
            tree.Nodes.Add(group);
            tree.Nodes.Add(new Node("Fehler"));
            // The match on spann keeps the Spannung child and its parent group visible, and hides
            // the other child and the other top-level node.
            NodeFilter.Filter("spann", tree, true);
            Assert.True(group.Visible);
            Assert.True(group.Nodes[0].Visible);
            Assert.False(group.Nodes[1].Visible);
            Assert.False(tree.Nodes[1].Visible);
            // All nodes are made visible again so that the check-state filter starts from an
            // unfiltered tree.
            NodeFilter.AllNodesVisible(tree);
            NodeFilter.Filter(true, tree);                  // only checked ones
            Assert.True(group.Nodes[0].Visible);
            Assert.False(group.Nodes[1].Visible);
        }
    }
}
