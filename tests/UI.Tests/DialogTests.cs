using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using UIControls;
using Xunit;

namespace UI.Tests
{
    /// <summary>Job 1: message box, busy popup, progress dialog.</summary>
    public class DialogTests
    {
        [Fact]
        public void InformationForm_OkOrYesNo()
        {
            using (var form = new InformationForm("Titel", "Beschreibung"))
            {
                form.Show();
                Ui.Pump();
                var right = Ui.Field<ButtonX>(form, "buttonX1");
                var left = Ui.Field<ButtonX>(form, "buttonX2");
                Assert.Equal("Beschreibung", Ui.Field<LabelX>(form, "label_Description").Text);
                Assert.False(left.Visible);
                right.PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);

                form.SetYesNoSelection(true);
                Assert.True(left.Visible);
                left.PerformClick();
                Assert.Equal(DialogResult.Yes, form.DialogResult);
                right.PerformClick();
                Assert.Equal(DialogResult.No, form.DialogResult);
            }
        }

        [Fact]
        public void BusyForm_ShowsTextAndCyclesThePie()
        {
            using (var form = new BusyForm())
            {
                form.Text = "Bitte warten";
                form.Show();
                var pie = Ui.Field<CircularProgress>(form, "cpProgress");
                for (int i = 0; i < 30 && pie.Value == 0; i++) { System.Threading.Thread.Sleep(20); Ui.Pump(); }
                Assert.Equal("Bitte warten", Ui.Field<LabelX>(form, "lblText").Text);
                Assert.True(pie.Value > 0);
                form.Close();
            }
        }
    }
}
