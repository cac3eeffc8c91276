/*
 * Shows update progress and runs the update off the UI thread. Load starts a worker thread that
 * hides the button and calls DoUpdate. On success the worker fills the bar, shows the success text
 * and reveals the button; on failure it closes the form. Presenter events come from watcher
 * threads and are marshalled with ExecuteThreadSafe. Uninstall events fill the first half of the
 * bar and install events fill the rest.
 */
namespace DorvoVan
{
    using System;
    using System.Threading;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using DorvoVan.Properties;

    /// <summary>
    /// The main winforms class for this application.
    /// </summary>
    public partial class ProgressForm : Form
    {
        /// <summary>
        /// Presenter instance.
        /// </summary>
        private ProgressPresenter presenter;

        /// <summary>
        /// This constant is needed to disable the close button in progress form.
        /// </summary>
        public const int NoCloseButton = 0x200;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgressForm" /> class.
        /// </summary>
        /// <param name="setupFile">Setupfile which will be executed when the update is called.</param>
        public ProgressForm(string setupFile)
        {
            this.InitializeComponent();

            // The presenter is created and subscribed here, before Load starts the update, so no
            // progress event is raised without a handler.
            this.presenter = new ProgressPresenter(this, setupFile);
            this.presenter.ProgressbarValueChanged += this.ProgressbarValueChanged;
            // With a maximum of 96, half the bar is exactly 48, so 48 uninstall steps of 1 reach
            // 50 % and 48 more install steps reach 100 %.
            this.progressBarX1.Maximum = 96;
        }

        /// <summary>
        /// Gets the createParams for this form. Needed to disable the close button on the windows form title.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Adds NoCloseButton to the window class style so the title bar close button is
                // disabled; Close() from code still works.
                cp.ClassStyle = cp.ClassStyle | NoCloseButton;
                return cp;
            }
        }

        /// <summary>
        /// Progressbar value changed event.
        /// </summary>
        /// <param name="sender">The Sender of this event.</param>
        /// <param name="e">Event Arguments.</param>
        private void ProgressbarValueChanged(object sender, ProgressbarValueChangedEventArgs e)
        {
            // The single-argument overload uses Invoke, so the watcher thread waits until the bar
            // has been updated.
            this.ExecuteThreadSafe(
                () =>
                {
                    if (e.Install)
                    {
                        // Install steps count up to the full maximum. For example, Value 60 plus 1
                        // gives 61, and 61 * 100 / 96 is 63 in integer division, so "63 %" is
                        // shown; at 96 the bar is pinned and shows "100 %".
                        if (this.progressBarX1.Value < this.progressBarX1.Maximum)
                        {
                            this.progressBarX1.Value += (int)e.Value;
                            this.progressBarX1.Update();
                            var valProz = (this.progressBarX1.Value * 100) / this.progressBarX1.Maximum;
                            this.progressBarX1.Text = valProz.ToString() + " %";
                        }
                        else
                        {
                            this.progressBarX1.Value = this.progressBarX1.Maximum;
                            this.progressBarX1.Update();
                            this.progressBarX1.Text = "100 %";
                        }
                    }
                    else
                    {
                        // Uninstall steps stop at Maximum / 2 = 48. Value 47 plus 1 gives 48 and
                        // shows "50 %"; later uninstall events pin the bar at 48, even if install
                        // events had already moved it further.
                        if (this.progressBarX1.Value < (this.progressBarX1.Maximum / 2))
                        {
                            this.progressBarX1.Value += (int)e.Value;
                            this.progressBarX1.Update();
                            var valProz = (this.progressBarX1.Value * 100) / this.progressBarX1.Maximum;
                            this.progressBarX1.Text = valProz.ToString() + " %";
                        }
                        else
                        {
                            this.progressBarX1.Value = this.progressBarX1.Maximum / 2;
                            this.progressBarX1.Update();
                            this.progressBarX1.Text = "50 %";
                        }
                    }
                });
        }

        /// <summary>
        /// Loads the update window and start the update.
        /// </summary>
        /// <param name="sender">Source of this event.</param>
        /// <param name="e">Event argument for this fired event.</param>
        private void ProgressForm_Load(object sender, EventArgs e)
        {
            // The blocking waits in DoUpdate run on this thread so the UI stays responsive; it is
            // a foreground thread, so the process stays alive until it finishes.
            Thread thread = new Thread(new ThreadStart(() =>
            {
                this.ExecuteThreadSafe(
                    () =>
                    {
                        // The launch button stays hidden until the update has succeeded.
                        this.buttonX1.Visible = false;
                    });

                bool status = this.presenter.DoUpdate();

                if (status)
                {
                    this.ExecuteThreadSafe(
                        () =>
                        {
                            // Forces a full bar whether or not enough log writes were seen.
                            this.progressBarX1.Value = this.progressBarX1.Maximum;
                            this.progressBarX1.Update();
                            this.progressBarX1.Text = "100 %";
                            this.labelX1.Text = Translation.IDS_UPDATER_SUCCESS;
                            this.buttonX1.Visible = true;
                        });
                }
                else
                {
                    this.ExecuteThreadSafe(
                        () =>
                        {
                            // On failure no message is shown; closing the main form ends
                            // Application.Run in Main.
                            this.Close();
                        });
                }
            }));

            thread.Start();
        }

        /// <summary>
        /// Button event for starting the application.
        /// </summary>
        /// <param name="sender">Source of this event.</param>
        /// <param name="e">Event argument for this fired event.</param>
        private void ButtonX1_Click(object sender, EventArgs e)
        {
            // The application is started before the form closes, so the updater exits right after
            // the launch.
            this.presenter.StartApplication();
            this.Close();
        }
    }
}
