// Stands in for DevComponents DotNetBar's TaskDialog and TaskDialogInfo: a plain modal window with the title, the header
// in bold, the text, the icon, the radio-button choices and the buttons that the info names.
namespace DevComponents.DotNetBar
{
    using System.Drawing;
    using System.Windows.Forms;

    public class TaskDialogInfo
    {
        public TaskDialogInfo() { }

        /// <summary>
        /// This stub drops formColor, buttons, checkBoxCommand, footerText and footerImage;
        /// DotNetBar's TaskDialog shows the command buttons, the check box and the footer that are
        /// passed in.
        /// </summary>
        public TaskDialogInfo(string title, eTaskDialogIcon taskDialogIcon, string header, string text, eTaskDialogButton dialogButtons, eTaskDialogBackgroundColor formColor,
            Command[] radioButtons, Command[] buttons, Command checkBoxCommand, string footerText, Image footerImage)
        {
            this.Title = title;
            this.TaskDialogIcon = taskDialogIcon;
            this.Header = header;
            this.Text = text;
            this.DialogButtons = dialogButtons;
            this.RadioButtons = radioButtons;
        }

        /// <summary>Choices shown as radio buttons; the one picked is Checked after the dialog.</summary>
        public Command[] RadioButtons { get; set; }
        public string Title { get; set; }
        public string Header { get; set; }
        public string Text { get; set; }
        public eTaskDialogButton DialogButtons { get; set; }
        public eTaskDialogIcon TaskDialogIcon { get; set; }
    }

    public static class TaskDialog
    {
        public static eTaskDialogResult Show(TaskDialogInfo info) => Show(null, info);

        public static eTaskDialogResult Show(IWin32Window owner, TaskDialogInfo info)
        {
            using (var form = new Form())
            {
                form.Text = info.Title;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.MinimizeBox = form.MaximizeBox = false;
                form.ClientSize = new Size(420, 150);
                int left = 12;
                if (info.TaskDialogIcon != eTaskDialogIcon.None)
                {
                    var icon = info.TaskDialogIcon == eTaskDialogIcon.FormError ? SystemIcons.Error : info.TaskDialogIcon == eTaskDialogIcon.Question ? SystemIcons.Question : SystemIcons.Exclamation;
                    form.Controls.Add(new PictureBox { Image = icon.ToBitmap(), Bounds = new Rectangle(12, 12, 32, 32) });
                    left = 56;
                }
                form.Controls.Add(new Label { Name = "Header", Text = info.Header, Font = new Font(form.Font.FontFamily, 11, FontStyle.Bold), Bounds = new Rectangle(left, 12, 408 - left, 24) });
                form.Controls.Add(new Label { Name = "Text", Text = info.Text, Bounds = new Rectangle(left, 42, 408 - left, 60) });
                int y = 100;
                foreach (var command in info.RadioButtons ?? new Command[0])
                {
                    var radio = new RadioButton { Text = command.Text, Checked = command.Checked, Bounds = new Rectangle(left, y, 300, 22) };
                    radio.CheckedChanged += (s, e) => command.Checked = radio.Checked;
                    form.Controls.Add(radio);
                    y += 24;
                }
                form.ClientSize = new Size(420, y + 50);
                // Only the Ok flag gets a button here, and other flags such as Yes, No or Cancel
                // show nothing, so closing the window gives None; DotNetBar shows each button the
                // flags name and returns the one that was pressed.
                if ((info.DialogButtons & eTaskDialogButton.Ok) != 0)
                {
                    var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(328, y + 14, 80, 26) };
                    form.Controls.Add(ok);
                    form.AcceptButton = ok;
                }
                return form.ShowDialog(owner) == DialogResult.OK ? eTaskDialogResult.Ok : eTaskDialogResult.None;
            }
        }
    }
}
