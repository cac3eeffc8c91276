/*
 * Opens the two database forms on a test ODX file copied beside the test binaries and reads their
 * designer fields through Ui.Field. The service detail test decodes a fixed request and response
 * pair and checks the parameter tree's columns and cells. The error-form test sends real input
 * through xdotool, so it needs an X display: it clicks into the tree, sends Ctrl+A and Ctrl+C, and
 * waits on the form's state rather than on a fixed delay.
 */
using System;
using System.IO;
using DevComponents.AdvTree;
using PelteNix;
using PelteNix.ODXData;
using UIControls;
using Xunit;

namespace UI.Tests
{
    /// <summary>Jobs 5 and 6: the ODX database report and the service detail form.</summary>
    public class OdxFormTests
    {
        /// <summary>
        /// The path is built from the test assembly's base directory, so the database must sit
        /// beside the binaries.
        /// </summary>
        private static readonly string OdxFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PelteNixData", "Test.odx");

        /// <summary>clicks and types on the display (xdotool) and lets the windows work until they have done what is awaited</summary>
        private static void Type(string input, Func<bool> done)
        {
            System.Diagnostics.Process.Start("xdotool", input).WaitForExit();
            // The events xdotool sent still have to pass through this thread's message loop, so
            // DoEvents runs every 20 ms until done returns true or 10 seconds pass; on timeout it
            // returns quietly and the caller's assertions fail.
            for (DateTime end = DateTime.Now.AddSeconds(10); !done() && DateTime.Now < end; System.Threading.Thread.Sleep(20))
                System.Windows.Forms.Application.DoEvents();
        }

        [Fact]
        public void ServiceDetailForm_ShowsDecodedParameters()
        {
            using (var sys = new ODXCommSystem(Ui.TempDir(), 65536, 2, 2))
            {
                sys.addDatabase("db", OdxFile);
                var comm = sys.createCommunicator("db", "Heater", "StdRS232:/dev/null");
                // The byte 70 in the response decodes into the Temp parameter, shown as 70 (46h)
                // because 70 is 0x46.
                var result = comm.interpreteResponseMsg(new byte[] { 0xD0, 0x05, 70 }, new byte[] { 0x50, 0x05 });
                using (var form = new ODXServiceDetailForm(result))
                {
                    form.Show();
                    // Handles pending window messages before the tree is read.
                    Ui.Pump();
                    var tree = Ui.Field<AdvTree>(form, "advTree_ODXParameter");
                    Assert.Equal(6, tree.Columns.Count);
                    Node temp = null;
                    foreach (Node n in tree.Nodes) if (n.Text.EndsWith("Temp")) temp = n;
                    Assert.NotNull(temp);
                    Assert.Equal("70 (46h)", temp.Cells[1].Text);
                    Assert.Equal("20", temp.Cells[3].Text);
                    Assert.True(temp.Nodes.Count > 0);      // the data object property subtree
                }
            }
        }
    
        [Fact]
        public void DatabaseErrorForm_ReportsCountsSelectsAllAndCopies()
        {
            // the database without its comparam spec file: protocol and base variant cannot be read
            string odx = Path.Combine(Ui.TempDir(), "Faulty.odx");
            File.Copy(OdxFile, odx);
            using (var sys = new ODXCommSystem(Ui.TempDir(), 65536, 2, 2))
            {
                ODXDatabase.DbReadResult report = sys.addDatabase("db", odx).ReadResult;
                // Each reported item of any kind counts as one row, so this total is compared with
                // the label, the selection and the copied text.
                int total = report.Errors.Count + report.Warnings.Count + report.UnavailableLayers.Count + report.UnavailableServices.Count;
                Assert.True(total > 0);
                using (var form = new ODXDatabaseErrorForm(report))
                {
                    form.Show();
                    Ui.Pump();
                    Assert.Equal("Gesamt: " + total, Ui.Field<DevComponents.DotNetBar.LabelItem>(form, "labelItemAll").Text);
                    var tree = Ui.Field<AdvTree>(form, "advTreeODXDatabaseErrors");
                    // the buttons' shortcuts, typed after a click into the tree below its rows: Ctrl+A selects all, Ctrl+C copies
                    System.Drawing.Point below = tree.PointToScreen(new System.Drawing.Point(tree.Width / 2, tree.Height - 10));
                    // The click near the bottom edge of the tree gives the tree focus before
                    // Ctrl+A; waiting ends once every row is selected.
                    Type("mousemove --sync " + below.X + " " + below.Y + " click 1 key ctrl+a", () => tree.SelectedNodes.Count == total);
                    Assert.Equal(total, tree.SelectedNodes.Count);
                    Type("key ctrl+c", () => !string.IsNullOrEmpty(Ui.Field<string>(form, "copiedNodes")));
                    string copied = Ui.Field<string>(form, "copiedNodes");
                    // A copied line counts when it starts with digits, a tab, a category name and
                    // another tab; Multiline makes ^ match at the start of each line.
                    Assert.Equal(total, System.Text.RegularExpressions.Regex.Matches(copied, "^\\d+\\t(ERRORS|WARNINGS|UNAVAILIBLE\\w+)\\t", System.Text.RegularExpressions.RegexOptions.Multiline).Count);
                    Assert.Contains("\t" + tree.Nodes[0].Text + "\t", copied);
                }
            }
        }
    }
}
