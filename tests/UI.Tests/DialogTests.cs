/*
 * These tests cover the shared dialogs: the information box in its OK and yes/no modes, the busy
 * popup with its animated pie, the progress dialog fed from worker threads, the processor
 * selection control, and the printer form. Each test shows the dialog, works its named controls or
 * properties directly, and checks the visible state or the DialogResult it leaves. For the
 * progress dialog, values set on other threads are checked only after the worker has been joined.
 */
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
                // In OK mode only the right button is visible. The same button answers OK here and
                // No once yes/no selection is on.
                var right = Ui.Field<ButtonX>(form, "buttonX1");
                var left = Ui.Field<ButtonX>(form, "buttonX2");
                Assert.Equal("Beschreibung", Ui.Field<LabelX>(form, "label_Description").Text);
                Assert.False(left.Visible);
                right.PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);

                // Switching to yes/no makes the left button visible. It answers Yes, and the right
                // button now answers No.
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
                // This polls for up to 30 rounds of 20 ms, about 600 ms, until the pie leaves 0.
                for (int i = 0; i < 30 && pie.Value == 0; i++) { System.Threading.Thread.Sleep(20); Ui.Pump(); }
                Assert.Equal("Bitte warten", Ui.Field<LabelX>(form, "lblText").Text);
                Assert.True(pie.Value > 0);
                form.Close();
            }
        }
    
        [Fact]
        public void ProgressForm_StepsFromAWorkerCancelsAndClosesAtTheEnd()
        {
            using (var form = new ProgressForm())
            {
                int cancels = 0;
                form.CancelButtonClicked += (s, e) => cancels++;
                form.Show();
                // MaxValue 3 is the value at which the dialog finishes, as the last part of the
                // test shows.
                form.MaxValue = 3;
                // Clicking Cancel only raises CancelButtonClicked once. It does not close the
                // dialog, which is still used below.
                Ui.Field<ButtonX>(form, "buttonXCancel").PerformClick();
                Assert.Equal(1, cancels);
                var bar = Ui.Field<ProgressBarX>(form, "progressBarX1");
                // The properties are set from a worker thread. Value 1 plus one PerformStep with
                // Step 1 leaves the bar at 2.
                var worker = new System.Threading.Thread(() => { form.Message = "Lese"; form.Step = 1; form.Value = 1; form.PerformStep(); });
                worker.Start();
                worker.Join();
                Ui.Pump();
                Assert.Equal(2, bar.Value);
                Assert.Equal("Lese", Ui.Field<LabelX>(form, "labelXMessage").Text);
                // Setting Value to MaxValue, 3, closes the dialog with OK and hides it.
                worker = new System.Threading.Thread(() => form.Value = 3);
                worker.Start();
                worker.Join();
                Ui.Pump();
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.False(form.Visible);
            }
        }

        [Fact]
        public void ProcessorSelection_ListsBanksOfTheChosenProcessor()
        {
            using (var form = new Form())
            {
                var selection = new UIControls.source.View.UserControls.ProcessorSelection();
                form.Controls.Add(selection);
                form.Show();
                int done = 0;
                selection.SelectionDone += (s, e) => done++;
                // The processor list is read from UIData/Processors.xml beside the test binaries.
                selection.LoadProcessorInfo(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "UIData", "Processors.xml"));
                selection.SetSelectedProcessor("C167");
                // Choosing a processor raises SelectionDone at least once.
                Assert.True(done > 0);
                selection.SetSelectedEndaddress("01FFFF");
                Assert.Equal("C167", selection.GetSelectedProcessor());
                Assert.Equal("000000", selection.GetSelectedStartaddress());
                // With the start at 000000, the end address 01FFFF gives end bank "1".
                Assert.Equal("1", selection.GetSelectedEndBank());
                using (var gauge = new UIControls.source.View.Dialogs.TestGauge())
                {
                    gauge.Show();
                    // The gauge dialog's button must have a background image once shown.
                    Assert.NotNull(Ui.Field<ButtonX>(gauge, "buttonX1").BackgroundImage);
                }
            }
        }
    
        [Fact]
        public void PrinterForm_ListsInstalledPrintersAndKeepsCopies()
        {
            using (var form = new PrinterForm())
            {
                form.Show();
                Ui.Pump();
                // The combo box holds one item per installed printer, so its count matches
                // InstalledPrinters.Count even when that is zero.
                Assert.Equal(System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count, Ui.Field<ComboBoxEx>(form, "comboBoxInstalledPrinter").Items.Count);
                Ui.Field<DevComponents.Editors.IntegerInput>(form, "integerInput1").Value = 3;
                // Setting the integer input to 3 carries through to the form's
                // PrinterSettings.Copies.
                Assert.Equal(3, form.PrinterSettings.Copies);
                var list = new PrinterList();
                list.UpdatePrinterList();
                // The printer tree also gets one node per installed printer.
                Assert.Equal(System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count, list.Nodes.Count);
            }
        }
    }
}
