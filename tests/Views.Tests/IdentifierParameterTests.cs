/*
 * Drives the identifier, parameter and trace views of the shared running session held in run,
 * partly with real mouse input from xdotool and partly by invoking Control's protected handlers
 * through reflection. Click and ClickCheckBox turn a client point into screen coordinates, move
 * and click there, then pump window messages with Running.Pump until the control has seen MouseUp.
 * Drop goes further and times its press, moves and release from the tree's own MouseDown,
 * MouseMove and GiveFeedback events. The identifier tests restore the heater's temperature, player
 * mode and identifier type in finally blocks, while the parameter-view tests leave their renames,
 * deletions and moves in place.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Business.Entities;
using DevComponents.AdvTree;
using UIControls;
using Xunit;

namespace Views.Tests
{
    /// <summary>
    /// The trace rows' colours, the identifier view's activation and filter, and the parameter view's
    /// editing, on the example's running session.
    /// </summary>
    public partial class ViewsTests
    {
        /// <summary>clicks with the mouse (xdotool) at a point of a control, shown on its tab, and runs the window's messages until the control has had the click</summary>
        private static bool Click(Control control, Point at)
        {
            // Walks outward through the parents and selects each enclosing TabPage, so the control
            // is on screen when the pointer reaches it.
            for (Control c = control; c.Parent != null; c = c.Parent)
                if (c is TabPage)
                    ((TabControl)c.Parent).SelectedTab = (TabPage)c;
            // Lets the tab switch lay out before PointToScreen reads the control's position.
            Application.DoEvents();
            bool up = false;
            // The handler runs on this thread during Running.Pump's DoEvents calls, so a plain
            // bool is enough for the flag.
            MouseEventHandler released = (s, e) => up = true;
            control.MouseUp += released;
            // xdotool needs absolute screen coordinates, and --sync makes it wait until the
            // pointer has arrived before it clicks.
            Point p = control.PointToScreen(at);
            Process.Start("xdotool", "mousemove --sync " + p.X + " " + p.Y + " click 1");
            // Returns false if no MouseUp arrives within 20 s. The handler is removed either way,
            // so it doesn't stay attached to the control.
            bool clicked = Running.Pump(() => up, 20000);
            control.MouseUp -= released;
            return clicked;
        }

        /// <summary>clicks a node's check box with the mouse, the tree scrolled to the node</summary>
        private static bool ClickCheckBox(AdvTree tree, Node node)
        {
            // Scrolls so the node sits 40 px below the top, or to 0 when it is nearer the top than
            // that, before its cell bounds are read.
            tree.AutoScrollPosition = new Point(0, Math.Max(0, node.Bounds.Y - 40));
            Rectangle cell = node.Cells[0].Bounds;
            // Lands 8 px right and 10 px down of the first cell's corner, with the current scroll
            // offset added to turn node bounds into a client point.
            return Click(tree, new Point(cell.X + 8 + tree.AutoScrollPosition.X, cell.Y + 10 + tree.AutoScrollPosition.Y));
        }

        /// <summary>an identifier row's value, unit and raw value</summary>
        private static string[] Shown(Node node)
        {
            // The unchecking test expects all three cells to be empty strings.
            return new[] { node.Cells["Value"].Text, node.Cells["Unit"].Text, node.Cells["RawValue"].Text };
        }

        /// <summary>runs a control's protected handler, as the window's message does</summary>
        private static void Raise(Control control, string handler, EventArgs e)
        {
            // Looks the handler up on Control rather than on the control's own type, so a name
            // such as OnKeyDown resolves to the protected virtual method. Invoking it still
            // dispatches to any override.
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        /// <summary>
        /// drags a node with the mouse (xdotool) onto a row, x pixels right of its start, and lets go once the drag has
        /// the tree's second answer (its first, on entering, takes nothing); the tree's last answer. Without any answer
        /// the mouse is let go after 30 s.
        /// </summary>
        private static DragDropEffects Drop(AdvTree tree, Node node, Node target, int x)
        {
            // The tree must sit directly on a TabPage inside a TabControl, or the casts throw. The
            // tab is selected so the drag happens on a visible control.
            var page = (TabPage)tree.Parent;
            ((TabControl)page.Parent).SelectedTab = page;
            // The press point is 40 px into the source row and 10 px below its top, shifted by the
            // scroll offset.
            Point from = tree.PointToScreen(new Point(40, node.Bounds.Y + tree.AutoScrollPosition.Y + 10));
            // The drop point is x px into the target row, likewise shifted by the scroll offset.
            Point to = tree.PointToScreen(new Point(x + tree.AutoScrollPosition.X, target.Bounds.Y + tree.AutoScrollPosition.Y + 10));
            // answer keeps the latest DragOver arguments, so its Effect is the tree's last
            // verdict. answers counts GiveFeedback calls. released is an int so that
            // Interlocked.Exchange can let exactly one caller send the mouse-up: the feedback
            // handler or the timer thread.
            DragEventArgs answer = null;
            int answers = 0, released = 0;
            bool pressed = false, moved = false, dropped = false;
            Action release = () => { if (Interlocked.Exchange(ref released, 1) == 0) Process.Start("xdotool", "mouseup 1"); };
            // pressed: onto the row (the drag begins there); begun: a step further, where the drag meets the tree
            MouseEventHandler down = (s, e) => { if (!pressed) { pressed = true; Process.Start("xdotool", "mousemove --sync " + to.X + " " + to.Y); } };
            // Fires once, on the first left-button move after the press, and steps 2 px further so
            // the started drag gets a movement over the target to answer.
            MouseEventHandler move = (s, e) => { if (pressed && !moved && e.Button == MouseButtons.Left) { moved = true; Process.Start("xdotool", "mousemove --sync " + (to.X + 2) + " " + to.Y); } };
            DragEventHandler over = (s, e) => answer = e;
            DragEventHandler drop = (s, e) => dropped = true;
            // answers reaches 2 on the second feedback. Later feedback calls don't send another
            // mouse-up, and the Interlocked guard in release also covers a timer that fires at the
            // same time.
            GiveFeedbackEventHandler feedback = (s, e) => { if (++answers == 2) release(); };
            tree.MouseDown += down;
            tree.MouseMove += move;
            tree.DragOver += over;
            tree.DragDrop += drop;
            tree.GiveFeedback += feedback;
            // If the second feedback never comes, the timer thread lets the button go after 30 s
            // so the pump below can end.
            using (new System.Threading.Timer(t => release(), null, 30000, Timeout.Infinite))
            {
                // Starts the chain: the press raises MouseDown, whose handler moves the pointer to
                // the target.
                Process.Start("xdotool", "mousemove --sync " + from.X + " " + from.Y + " mousedown 1");
                // Waits up to 60 s until the button is up and the drag has settled: dropped, never
                // answered, or refused with None. A drag that was accepted but has not yet dropped
                // keeps the pump going.
                Running.Pump(() => released == 1 && (dropped || answer == null || answer.Effect == DragDropEffects.None), 60000);
            }
            // Removes the handlers so later drags on the same shared tree don't run these
            // closures.
            tree.MouseDown -= down;
            tree.MouseMove -= move;
            tree.DragOver -= over;
            tree.DragDrop -= drop;
            tree.GiveFeedback -= feedback;
            // Returns None when the tree never answered.
            return answer == null ? DragDropEffects.None : answer.Effect;
        }

        /// <summary>
        /// Single throws if no top-level category node has this name, or if more than one does.
        /// </summary>
        private LogEntryParameter_ParameterViewCategoryNode Category(string name)
        {
            return run.Views.Parameters.Nodes.OfType<LogEntryParameter_ParameterViewCategoryNode>().Single(c => c.LogEntryParamaterCategory.Name == name);
        }

        [Fact]
        public void TraceRowsTakeTheColoursOfSentAnswerAndInfo()
        {
            // Sent rows are found by service type Data in column 1, answers by column-3 text
            // starting with 4F, and info rows by type Info. First throws if any of them is missing
            // from the trace.
            var rows = run.Views.Trace.Nodes.Cast<Node>().ToList();
            var colours = GlobalDataProvider.Instance.UserSettings.ProtocolWindowSettings.DefaultColor;
            Assert.Equal(colours.DefaultTXTextColor, rows.First(n => n.Cells[1].Text == ProtocolServiceType.Data.ToString()).Style.TextColor);
            Assert.Equal(colours.DefaultRXTextColor, rows.First(n => n.Cells[3].Text.StartsWith("4F")).Style.TextColor);
            Assert.Equal(colours.DefaultInfoTextColor, rows.First(n => n.Cells[1].Text == ProtocolServiceType.Info.ToString()).Style.TextColor);
        }

        /// <summary>
        /// Checks two identifiers with real clicks, then watches the device job's IdentifierUpdated
        /// reports and follows the coolant temperature into the row's cells.
        /// </summary>
        [Fact]
        public void ActivatingAnIdentifierReadsItAndOnlyActiveShowsIt()
        {
            AdvTreeViewIdentifier view = run.Views.Identifiers;
            // Identifier rows sit one level down, under the group nodes.
            var nodes = view.Nodes.Cast<Node>().SelectMany(g => g.Nodes.Cast<Node>()).OfType<LogEntryParameter_IdentifierViewNode>().ToList();
            Assert.Contains(nodes, n => n.Text.EndsWith(" Kuehlmitteltemperatur"));
            Assert.DoesNotContain(nodes, n => n.Text.EndsWith(" NONE"));
            var temperature = nodes.First(n => n.LogEntryParameterObject.ShortName == "Kuehlmitteltemperatur");
            var duration = nodes.First(n => n.LogEntryParameterObject.ShortName == "Einschaltdauer");
            // what the session's identifier job hands on, as it hands it on
            var updates = new List<string>();
            // Runs on the session's thread, so every access to updates is locked. Each entry reads
            // "service: names", with Einschaltdauer also showing its value.
            EventHandler<LogEntryEventArgs> updated = (s, e) => { lock (updates) updates.Add(e.Value.ServiceShortName + ": " + string.Join(", ", e.Value.Parameters.Select(p => p.ShortName + (p.ShortName == "Einschaltdauer" ? " = " + p.Value : "")))); };
            run.Views.Device.IdentifierUpdated += updated;
            string name = temperature.Text;
            // Set before activation so the first value the row shows is 23.
            run.Heater.CoolantTemperature = 23;
            try
            {
                Assert.True(ClickCheckBox(view, temperature) && temperature.Checked);
                Assert.True(ClickCheckBox(view, duration) && duration.Checked);
                Assert.True(temperature.LogEntryParameterObject.IsIdentifierActive);
                // Cleared after activation, so only the reads made with both identifiers active
                // count.
                lock (updates)
                    updates.Clear();
                // the setting is read in mode 51; the operating data go on being read whole (an answer in flight aside)
                Func<string, string[]> of = service => { lock (updates) return updates.Where(u => u.StartsWith(service + ": ")).ToArray(); };
                // Waits for at least one setting read and two operating-data reads, so the last
                // operating-data entry comes from a whole poll made after activation.
                Assert.True(Running.Pump(() => of("Identifikationsdaten_Einstellungen_lesen").Any() && of("Status_Betriebsdaten_lesen").Length > 1, 20000));
                // Splitting "service: Einschaltdauer = 30, ..." on ": " and ", " puts the first
                // parameter at index 1.
                Assert.Equal("Einschaltdauer = 30", of("Identifikationsdaten_Einstellungen_lesen")[0].Split(new[] { ": ", ", " }, StringSplitOptions.None)[1]);
                // The last operating-data read must list exactly these three parameters, in this
                // order.
                Assert.Equal("Status_Betriebsdaten_lesen: Kuehlmitteltemperatur, Betriebsspannung, Heizleistung", of("Status_Betriebsdaten_lesen").Last());
                // the row shows the value read (23 °C, coded 73) and the next one, under its own name
                Assert.True(Running.Pump(() => Shown(temperature)[0] == "23", 20000));
                Assert.Equal(new[] { "23", "[°C]", "49" }, Shown(temperature));
                // The next poll has to pick up the changed temperature.
                run.Heater.CoolantTemperature = 41;
                Assert.True(Running.Pump(() => Shown(temperature)[0] == "41", 20000));
                Assert.Equal(new[] { "41", "[°C]", "5B" }, Shown(temperature));
                // Value updates leave the row's own text unchanged.
                Assert.Equal(name, temperature.Text);
                // true hides every row except the two checked ones; false shows them all again.
                view.CommandOnlyActive(true, "");
                Assert.All(nodes, n => Assert.Equal(n == temperature || n == duration, n.Visible));
                view.CommandOnlyActive(false, "");
                Assert.True(nodes.All(n => n.Visible));
                // Unchecking clears the value, unit and raw value together.
                Assert.True(ClickCheckBox(view, temperature) && !temperature.Checked);
                Assert.Equal(new[] { "", "", "" }, Shown(temperature));
            }
            finally
            {
                run.Views.Device.IdentifierUpdated -= updated;
                // Puts the temperature back for the other tests that share the heater.
                run.Heater.CoolantTemperature = 20;
            }
        }

        [Fact]
        public void IdentifierOfTheDeviceCheckIsNotChangedWhileThePlayerRuns()
        {
            // Takes the first identifier row that is not checked, so the click below would
            // normally check it.
            var node = run.Views.Identifiers.Nodes.Cast<Node>().SelectMany(g => g.Nodes.Cast<Node>()).OfType<LogEntryParameter_IdentifierViewNode>().First(n => !n.Checked);
            IdentifierType type = node.LogEntryParameterObject.IdentifierType;
            node.LogEntryParameterObject.IdentifierType = IdentifierType.CallbackForCheckECU;
            GlobalDataProvider.Instance.IsApplicationInPlayerMode = true;
            try
            {
                // The click itself must still arrive. With player mode on and the type
                // CallbackForCheckECU, it must leave the row unchecked and the identifier
                // inactive.
                Assert.True(ClickCheckBox(run.Views.Identifiers, node));
                Assert.False(node.Checked);
                Assert.False(node.LogEntryParameterObject.IsIdentifierActive);
            }
            finally
            {
                // Restored in finally, because player mode and the identifier type are shared by
                // every later test.
                GlobalDataProvider.Instance.IsApplicationInPlayerMode = false;
                node.LogEntryParameterObject.IdentifierType = type;
            }
        }

        [Fact]
        public void ParameterViewRenamesACategory()
        {
            AdvTreeViewParameter view = run.Views.Parameters;
            var category = Category("Spannungsschwellen_lesen");
            view.SelectedNode = category;
            view.RenameSelectedCategory();
            // RenameSelectedCategory puts one edit TextBox on the view; Single throws if there is
            // none or more than one.
            TextBox box = view.Controls.OfType<TextBox>().Single();
            box.Text = "Spannung";
            // Enter, raised through OnKeyDown, commits the text to both the category object and
            // the node.
            Raise(box, "OnKeyDown", new KeyEventArgs(Keys.Enter));
            Assert.Equal("Spannung", category.LogEntryParamaterCategory.Name);
            Assert.Equal("Spannung", category.Text);
        }

        [Fact]
        public void ParameterViewDeletesAParameterAndACategory()
        {
            AdvTreeViewParameter view = run.Views.Parameters;
            var category = Category("CO2_Einstellung_lesen");
            var nodes = category.Nodes.Cast<LogEntryParameter_ParameterViewNode>().ToList();
            // without a dongle only the parameters visible without one show
            Assert.True(Category("Status_Betriebsdaten_lesen").Nodes.Cast<Node>().All(n => n.Visible) && nodes.All(n => !n.Visible));
            // Removes the middle parameter, so the check below shows its neighbours keep their
            // order. The category needs at least three parameters.
            LogEntryParameter deleted = nodes[1].LogEntryParameterObject;
            view.SelectedNode = nodes[1];
            view.RemoveSelectedItem();
            Assert.Equal(new[] { nodes[0], nodes[2] }, category.Nodes.Cast<Node>());
            // Deleting disables the parameter and also takes its row out of the identifier view.
            Assert.False(deleted.Enabled);
            Assert.DoesNotContain(run.Views.Identifiers.Nodes.Cast<Node>().SelectMany(g => g.Nodes.Cast<LogEntryParameterNode>()), n => n.LogEntryParameterObject.ShortName == deleted.ShortName);

            var eol = Category("EolChkSumBereich_auslesen");
            view.SelectedNode = eol;
            view.RemoveSelectedItem();
            // Removing a whole category takes its node out of the view and its category object out
            // of ParameterDataProvider's category list.
            Assert.DoesNotContain(eol, view.Nodes.Cast<Node>());
            Assert.DoesNotContain(eol.LogEntryParamaterCategory, new ParameterDataProvider().Instance.LogEntryParameterCategoryList);
        }

        [Fact]
        public void ParameterViewMovesAParameterIntoACategoryAndNoCategory()
        {
            AdvTreeViewParameter view = run.Views.Parameters;
            var source = Category("Status_Betriebsdaten_lesen");
            var target = Category("WBusVersion_lesen");
            Node moved = source.Nodes[1];
            // The second parameter of one category, dropped 60 px into another category's row, is
            // accepted as Move and re-parented.
            Assert.Equal(DragDropEffects.Move, Drop(view, moved, target, 60));
            Assert.Same(target, moved.Parent);
            // A category dragged onto another category is refused and stays at the top level.
            Assert.Equal(DragDropEffects.None, Drop(view, target, source, 60));
            Assert.Null(target.Parent);

            // a category that takes a parameter before its node is in the tree
            var fresh = new LogEntryParameter_ParameterViewCategoryNode("Neu");
            // A parameter added to the category object must show up at once as the fresh node's
            // only child.
            var parameter = new LogEntryParameter(ParaName.NONE, "Neu_Wert", "1");
            fresh.LogEntryParamaterCategory.AddParameter(parameter);
            Assert.Same(parameter, ((LogEntryParameter_ParameterViewNode)fresh.Nodes.Cast<Node>().Single()).LogEntryParameterObject);
        }
    }
}
