/*
 * Checks a tool window that moves between a floating dialog and a docking container and saves and
 * restores its settings, then a tree view filled from a worker thread. ToolWindow only makes the
 * protected settings methods callable. The docking test goes through Window, Docking, hidden and
 * back to Window, asserting parent and visibility after each switch.
 */
using System.Drawing;
using System.Windows.Forms;
using Business.Entities;
using DevComponents.DotNetBar;
using UIControls;
using Xunit;

namespace UI.Tests
{
    /// <summary>Job 12: a tool window floating and docked, its saved settings; the thread-safe tree.</summary>
    public class WindowTests
    {
        /// <summary>
        /// Exposes the protected SaveSettings and LoadSettings to the test.
        /// </summary>
        private class ToolWindow : MyUserControl
        {
            public void Save(WindowSettings s) => SaveSettings(s);
            public void Load(WindowSettings s) => LoadSettings(s);
        }

        [Fact]
        public void MyUserControl_FloatsDocksAndKeepsItsSettings()
        {
            var dock = new PanelDockContainer();
            using (var main = new Form())
            using (var tool = new ToolWindow { DialogName = "Parameter", PanelDockContainer = dock })
            {
                main.Controls.Add(dock);
                main.Show();
                // Window mode reparents the control into MDIDialog and shows it, titled with
                // DialogName.
                tool.DialogType = DialogType.Window;
                Assert.Same(tool.MDIDialog, tool.Parent);
                Assert.True(tool.MDIDialog.Visible);
                Assert.Equal("Parameter", tool.MDIDialog.Text);

                tool.DialogType = DialogType.Docking;
                // Docking reparents the control into the dock container and hides the dialog.
                Assert.Same(dock, tool.Parent);
                Assert.False(tool.MDIDialog.Visible);
                tool.CommandVisibilty.Execute();                    // hide
                Assert.False(dock.Visible);

                var saved = new WindowSettings();
                // The location set before saving must come back on the dialog after Load, along
                // with the edited size and type.
                tool.MDILocation = new Point(40, 50);
                tool.Save(saved);
                Assert.Equal(DialogType.Docking, saved.DialogType);
                Assert.False(saved.IsVisible);

                saved.DialogType = DialogType.Window;
                saved.IsVisible = true;
                saved.WindowSize = new Size(320, 240);
                tool.CommandVisibilty.Execute();                    // shown again
                // Load applies the edited settings: type Window puts the control back into the
                // dialog at 320×240 and at the earlier location 40,50.
                tool.Load(saved);
                Assert.Same(tool.MDIDialog, tool.Parent);
                Assert.Equal(new Size(320, 240), tool.MDIDialog.Size);
                Assert.Equal(new Point(40, 50), tool.MDIDialog.Location);
            }
        }

        [Fact]
        public void BaseTreeView_NodesFromAnyThread()
        {
            using (var form = new Form())
            {
                var view = new BaseTreeView();
                form.Controls.Add(view);
                form.Show();
                // Nodes are added on another thread while the UI thread keeps pumping messages
                // until the worker ends, so any call the tree hands to the UI thread can finish.
                var worker = new System.Threading.Thread(() =>
                {
                    var layer = view.Nodes.Add("Heater");
                    layer.Nodes.Add("ReadTemp");
                });
                worker.Start();
                while (worker.IsAlive) Ui.Pump();
                Assert.True(view.Nodes.ContainsKey("Heater") || view.Nodes.GetNode("Heater") != null);
                view.SelectedNodeIndex = 0;
                Assert.Equal("Heater", view.SelectedNode.Text);
                view.ClearTreeView();
                // An empty tree reports no selection as -1.
                Assert.Equal(-1, view.SelectedNodeIndex);
            }
        }

        [Fact]
        public void BaseTreeView_FindsNodesByTheirKey()
        {
            using (var form = new Form())
            {
                var view = new BaseTreeView();
                form.Controls.Add(view);
                form.Show();
                var heater = new BaseTreeNode { Key = "H1", Text = "Heater" };
                heater.Nodes.Add("ReadTemp");
                // ContainsKey finds both the top node by its Key and the child added by text, so
                // the lookup reaches nested nodes.
                view.Nodes.AddRange(new ITreeNode[] { heater });
                Assert.True(view.Nodes.ContainsKey("H1"));
                Assert.True(view.Nodes.ContainsKey("ReadTemp"));
                Assert.Equal("Heater", view.Nodes.GetNode("H1").Text);
                Assert.Equal("Heater", view.Nodes.GetNode("H1").Text);   // still found by its key
            }
        }
    }
}
