// Stands in for DevComponents DotNetBar's TaskDialog and TaskDialogInfo: a plain modal window with the title, the header
// in bold, the text, the icon and the buttons that the info names.
namespace DevComponents.DotNetBar
{
    using System.Drawing;
    using System.Windows.Forms;

    public class TaskDialogInfo
    {
        public string Title { get; set; }
        public string Header { get; set; }
        public string Text { get; set; }
        public eTaskDialogButton DialogButtons { get; set; }
        public eTaskDialogIcon TaskDialogIcon { get; set; }
    }

    public static class TaskDialog
    {
        public static eTaskDialogResult Show(TaskDialogInfo info)
        {
            using (var form = new Form())
            {
                form.Text = info.Title;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.MinimizeBox = form.MaximizeBox = false;
                form.ClientSize = new Size(420, 150);
                int left = 12;
                if (info.TaskDialogIcon == eTaskDialogIcon.Exclamation)
                {
                    form.Controls.Add(new PictureBox { Image = SystemIcons.Exclamation.ToBitmap(), Bounds = new Rectangle(12, 12, 32, 32) });
                    left = 56;
                }
                form.Controls.Add(new Label { Name = "Header", Text = info.Header, Font = new Font(form.Font.FontFamily, 11, FontStyle.Bold), Bounds = new Rectangle(left, 12, 408 - left, 24) });
                form.Controls.Add(new Label { Name = "Text", Text = info.Text, Bounds = new Rectangle(left, 42, 408 - left, 60) });
                if ((info.DialogButtons & eTaskDialogButton.Ok) != 0)
                {
                    var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(328, 114, 80, 26) };
                    form.Controls.Add(ok);
                    form.AcceptButton = ok;
                }
                return form.ShowDialog() == DialogResult.OK ? eTaskDialogResult.Ok : eTaskDialogResult.None;
            }
        }
    }
}
