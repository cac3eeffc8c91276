/*
 * Works on the simulator tree built from the recorded services. One test edits the
 * Funktionszustand_lesen service and, after each edit, checks the request string reported by its
 * DiagnosticService; the other checks that the tree keeps the model's service order. Clicks and
 * drops are simulated by invoking Control's protected OnMouseDown, OnMouseDoubleClick, OnDragOver
 * and OnDragDrop on the tree, at client points taken from cell bounds plus the scroll offset.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Business.Entities;
using DevComponents.AdvTree;
using DevComponents.Editors;
using UIControls;
using Xunit;

namespace Views.Tests
{
    /// <summary>The simulator editor on the services made from the recording: lists, messages, parameters, activation, timeout, byte editor, reorder.</summary>
    public partial class ViewsTests
    {
        [Fact]
        public void SimulatorEditsTheServicesOfTheRecording()
        {
            AdvTree tree = run.Views.Simulator.Controls.OfType<AdvTree>().Single();
            Node service = tree.Nodes.Cast<Node>().Single(n => n.Text == "Funktionszustand_lesen");
            var diagnosticService = (DiagnosticService)service.DataKey;
            Assert.Equal("F4-03-51-07-A1", diagnosticService.ActiveRequestMessageAsShortString);
            service.ExpandAll();
            // The request is the single child of the service's first child node, and its children
            // are the parameters.
            Node request = service.Nodes[0].Nodes.Cast<Node>().Single();
            Assert.Equal(new[] { "SID", "SubID" }, request.Nodes.Cast<Node>().Select(p => ((Parameter)p.DataKey).Name));

            // Each mouse-down on the request's first cell toggles IsActive, so two clicks leave it
            // active again.
            Click(tree, "OnMouseDown", request.Cells[0]);
            Assert.False(((BaseService)request.DataKey).IsActive);
            Click(tree, "OnMouseDown", request.Cells[0]);
            Assert.True(((BaseService)request.DataKey).IsActive);

            // The timeout input is bound both ways: it shows the service's value and writes
            // changes back.
            var timeout = (DoubleInput)service.Cells[CellType.ConformantTimeout.ToString()].HostedControl;
            Assert.Equal(diagnosticService.Timeout, timeout.Value);
            timeout.Value = 300;
            Assert.Equal(300, diagnosticService.Timeout);

            // the byte editor on the SubID: 08 asks for the software ident number
            Node subId = request.Nodes[1];
            // The editor opens as a dialog while the double-click is still running. This WinForms
            // timer ticks from the dialog's message loop, sets the byte to 8, presses OK and stops
            // itself so it acts only once.
            var timer = new Timer { Interval = 200, Enabled = true };
            timer.Tick += (s, e) =>
            {
                var editor = Application.OpenForms.OfType<ChangeDatabyteForm>().SingleOrDefault();
                if (editor == null) return;
                timer.Stop();
                editor.Controls.OfType<ChangeDatabyte>().Single().DatabyteValue = 8;
                editor.Controls.OfType<Button>().Single(b => b.DialogResult == DialogResult.OK).PerformClick();
            };
            // Selects the SubID's value cell before the double-click.
            Click(tree, "OnMouseDown", subId.Cells[1]);
            // the dialog disables and enables the views' window, and with it the interface chooser, which refreshes its list
            Click(tree, "OnMouseDoubleClick", subId.Cells[1]);
            Assert.Equal("F4-03-51-08-AE", diagnosticService.ActiveRequestMessageAsShortString);

            // reorder: the SubID dropped on the SID goes before it, and the message follows
            Point sid = tree.PointToScreen(At(tree, request.Nodes[0].Cells[0]));
            var drag = new DragEventArgs(new DataObject(subId), 0, sid.X, sid.Y, DragDropEffects.All, DragDropEffects.Move);
            // OnDragOver is raised before OnDragDrop, in the order a real drag raises them.
            foreach (string step in new[] { "OnDragOver", "OnDragDrop" })
                typeof(Control).GetMethod(step, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { drag });
            Assert.Equal("F4-03-08-51-AE", diagnosticService.ActiveRequestMessageAsShortString);
        }

        [Fact]
        public void SimulatorListsTheServicesInTheOrderOfTheRecording()
        {
            AdvTree tree = run.Views.Simulator.Controls.OfType<AdvTree>().Single();
            var services = run.Views.SimulatorModel.ListOfDiagnosticServices;
            Assert.True(services.Count > 1);
            Assert.Equal(services, tree.Nodes.Cast<Node>().Select(n => (DiagnosticService)n.DataKey));
        }

        /// <summary>
        /// The point lies 4 px inside the cell's corner, with the scroll offset added.
        /// </summary>
        private static Point At(AdvTree tree, Cell cell) => new Point(cell.Bounds.X + tree.AutoScrollPosition.X + 4, cell.Bounds.Y + tree.AutoScrollPosition.Y + 4);

        private static void Click(AdvTree tree, string what, Cell cell)
        {
            Point at = At(tree, cell);
            // Uses a click count of 1 for a mouse-down and 2 for anything else.
            typeof(Control).GetMethod(what, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { new MouseEventArgs(MouseButtons.Left, what == "OnMouseDown" ? 1 : 2, at.X, at.Y, 0) });
        }
    }
}
