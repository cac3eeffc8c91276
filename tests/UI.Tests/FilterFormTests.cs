/*
 * These tests drive two colour editors: the telegram filter form, which edits a copy of filter
 * patterns with colours and writes it back on commit, and the trace colour selector, which writes
 * the chosen colour into the colour filter for one direction and one side at a time, with a reset
 * to defaults. Each test sets a control's value or clicks a button, then checks the form or the
 * filter object.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Business.Entities;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.ColorPickers;
using DevComponents.DotNetBar.Controls;
using UIControls;
using Xunit;

namespace UI.Tests
{
    /// <summary>Jobs 3 and 4: the telegram filter editor and the trace colour selector.</summary>
    public class FilterFormTests
    {
        [Fact]
        public void TelegramFilterForm_AddRemoveColourAndCommit()
        {
            Ui.Settings();
            // The filter starts with one pattern, "50 05", which is later removed.
            var filter = new TelegramFilter { { "50 05", new ColorSettings { Foreground = Color.Red, Background = Color.White } } };
            using (var form = new TelegramFilterForm(filter))
            {
                form.Show();
                Ui.Pump();
                var list = Ui.Field<ListViewEx>(form, "lvCurrentTelegramFilter");
                Assert.Equal("50 05", list.Items[0].Text);
                var text = Ui.Field<TextBoxX>(form, "tbTelegramFilter");
                text.Text = "D0 x5 *12";                   // everything after the wildcard is cut
                // The box keeps only what comes up to and including the first "*".
                Assert.Equal("D0 x5 *", text.Text);
                // The background colour picked here is stored with the pattern when it is added.
                Ui.Field<ColorPickerButton>(form, "cpbBackgroundColor").SelectedColor = Color.Yellow;
                Ui.Field<ButtonX>(form, "btnAddTelegramFilter").PerformClick();
                Ui.Field<ButtonX>(form, "btnAddTelegramFilter").PerformClick();   // no duplicate
                // The list holds the original pattern plus the one new pattern, since the second
                // add was not taken.
                Assert.Equal(2, list.Items.Count);
                list.Items[0].Selected = true;
                Ui.Field<ButtonX>(form, "btnRemoveTelegramFilter").PerformClick();
                Ui.Field<ButtonX>(form, "btnCommit").PerformClick();
                // Commit writes the list back into the filter. The removed "50 05" is gone and
                // only the new pattern stays, with its yellow background.
                Assert.Equal(new[] { "D0 x5 *" }, filter.Keys.ToArray());
                Assert.Equal(Color.Yellow, filter["D0 x5 *"].Background);
            }
        }

        [Fact]
        public void TraceColorSelectorForm_EditsAndResetsTheColorFilter()
        {
            Ui.Settings();
            var colors = new ColorFilter();
            using (var form = new TraceColorSelectorForm(colors))
            {
                form.Show();
                Ui.Pump();
                Ui.Field<ColorCombControl>(form, "colorCombControl").SelectedColor = Color.Purple;
                // Each button applies the selected colour to one direction and one side: the Rx
                // foreground here, the Tx background next.
                Ui.Field<Button>(form, "btnForeRx").PerformClick();
                Ui.Field<Button>(form, "btnBackTx").PerformClick();
                Assert.Equal(Color.Purple, colors[ProtocolServiceType.Rx].Foreground);
                Assert.Equal(Color.Purple, colors[ProtocolServiceType.Tx].Background);
                // The Rx sample label takes the new foreground colour at once.
                Assert.Equal(Color.Purple, Ui.Field<System.Windows.Forms.Label>(form, "lblRx").ForeColor);
                Ui.Field<Button>(form, "btnResetToDefaultSettings").PerformClick();
                // The reset replaces the Rx foreground with a default other than the purple set
                // above.
                Assert.NotEqual(Color.Purple, colors[ProtocolServiceType.Rx].Foreground);
            }
        }
    }
}
