/*
 * Borderless dialog showing a message under a circular progress that cycles while the form is
 * open. A timer started on Load drives it every 100 ms and is stopped and disposed on closing.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace UIControls
{
    public partial class BusyForm : Office2007Form
    {
        private Timer _timer = new Timer();
        private int i;

        public BusyForm()
        {
            this.InitializeComponent();
        }

        public override string Text
        {
            set
            {
                this.lblText.Text = value;
            }
        }

        private void _timer_Tick(Object sender, EventArgs e)
        {
            cpProgress.Value = i;
            // Shown values run 0, 10, and so on up to 100. The next step gives 110, which resets i
            // to 0, so one cycle takes 11 ticks, or 1.1 seconds.
            i = i + 10;
            if (i > 100)
            {
                i = 0;
            }
        }

        private void OnLoad_BusyForm(Object sender, EventArgs e)
        {
            _timer.Interval = 100;
            _timer.Tick += new EventHandler(_timer_Tick);
            _timer.Start();
        }

        private void OnFormClosing_BusyForm(Object sender, FormClosingEventArgs e)
        {
            _timer.Stop();
            Dispose();
        }

        private void Dispose()
        {
            _timer.Dispose();
        }
    }
}
