/*
 * These tests cover the one-byte editor control and the dialog built around it. Each test shows
 * the control in a form, writes into one of its text boxes, and checks that the decimal, hex,
 * ASCII and bit forms follow. A value that is not a byte blanks the other forms and makes
 * DatabyteValue report 999. The dialog is opened on a parameter node of a service's request and on
 * a service, and exposes the names, the value and the OK state.
 */
using System.Windows.Forms;
using Business.Entities;
using PelteNix.ODXData;
using DevComponents.DotNetBar.Controls;
using UIControls;
using Xunit;

namespace UI.Tests
{
    /// <summary>Job 7: one byte as decimal, hex, ASCII and bits; the dialog for a simulator node.</summary>
    public class ByteEditorTests
    {
        [Fact]
        public void ChangeDatabyte_KeepsTheFourFormsInStep()
        {
            using (var form = new Form())
            {
                // The start value 65 shows as hex "41", ASCII "A" and bits "01000001".
                var editor = new ChangeDatabyte(65);
                form.Controls.Add(editor);
                form.Show();
                Assert.Equal("41", Ui.Field<TextBoxX>(editor, "textBox_ParameterHEX").Text);
                Assert.Equal("A", Ui.Field<TextBoxX>(editor, "textBox_ParameterASCII").Text);
                Assert.Equal("01000001", Ui.Field<BinDisplay>(editor, "binDisplay1").DatabyteBIN);
                // Hex "7E" is decimal 126, shown in ASCII as "~", and becomes the editor's value.
                Ui.Field<TextBoxX>(editor, "textBox_ParameterHEX").Text = "7E";
                Assert.Equal("126", Ui.Field<TextBoxX>(editor, "textBox_ParameterDEZ").Text);
                Assert.Equal("~", Ui.Field<TextBoxX>(editor, "textBox_ParameterASCII").Text);
                Assert.Equal(126, editor.DatabyteValue);
                Ui.Field<TextBoxX>(editor, "textBox_ParameterDEZ").Text = "300";   // no byte: the other forms go blank
                Assert.Equal(string.Empty, Ui.Field<TextBoxX>(editor, "textBox_ParameterHEX").Text);
            }
        }

        [Fact]
        public void ChangeDatabyte_ACharacterBeyondAByteGivesNoByte()
        {
            using (var form = new Form())
            {
                var editor = new ChangeDatabyte(65);
                form.Controls.Add(editor);
                form.Show();
                Ui.Field<TextBoxX>(editor, "textBox_ParameterASCII").Text = "\u20AC";   // the euro sign: no byte, the other forms go blank
                Assert.Equal(string.Empty, Ui.Field<TextBoxX>(editor, "textBox_ParameterDEZ").Text);
                Assert.Equal(string.Empty, Ui.Field<TextBoxX>(editor, "textBox_ParameterHEX").Text);
                // With no valid byte in the fields, DatabyteValue reports 999.
                Assert.Equal(999, editor.DatabyteValue);
            }
        }

        [Fact]
        public void ChangeDatabyteForm_EditsAParameterNode()
        {
            var service = new DiagnosticService { Name = "ReadTemp" };
            // This adds a request at index 0 so the parameter can be attached to
            // ListOfRequests[0].
            service.AddRequestResponse(RequestResponseType.Request, 0);
            var request = service.ListOfRequests[0];
            request.AddNewParameter(new SingleParameter { ParameterCodedValue = 0x41, Name = "Temp" });
            using (var form = new ChangeDatabyteForm(request.ListOfParameter[0]))
            {
                form.Show();
                Assert.Equal("Temp", form.ParameterName);
                // For a request node the service name shown is the request's own name, "Request",
                // while the diagnostic service's name comes from the parent service.
                Assert.Equal("Request", form.ServiceName);
                Assert.Equal("ReadTemp", form.DiagnosticServiceName);
                Assert.Equal(0x41, form.DatabyteValue);
                var dez = Ui.Field<TextBoxX>(Ui.Field<ChangeDatabyte>(form, "changeDatabyte"), "textBox_ParameterDEZ");
                dez.Text = "300";                                   // no byte: no OK
                Assert.False(form.ButtonStateOK);
                // The value reads 999 while the decimal box holds no byte.
                Assert.Equal(999, form.DatabyteValue);
                dez.Text = "66";
                Assert.True(form.ButtonStateOK);
                Assert.Equal(66, form.DatabyteValue);
                // Editing the name box changes ServiceName directly.
                Ui.Field<TextBoxX>(form, "textBoxServiceName").Text = "Anfrage";
                Assert.Equal("Anfrage", form.ServiceName);
            }
            using (var form = new ChangeDatabyteForm(service))
            {
                form.Show();
                Assert.Equal("ReadTemp", form.DiagnosticServiceName);
                // Opened on the service itself instead of a parameter, the dialog disables the
                // service-name box.
                Assert.False(form.EnabledServiceNameTextBox);
            }
        }
    }
}
