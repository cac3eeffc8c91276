/*
 * The window a MyUserControl lives in when it is shown as a floating (MDI child) window.
 */
using System.Windows.Forms;

namespace UIControls
{
    public class BaseChildForm : Form
    {
        public BaseChildForm()
        {
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
        }
    }
}
