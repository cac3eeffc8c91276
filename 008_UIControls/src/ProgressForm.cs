/*
 * Wraps a progress bar, a message label and a cancel button in a dialog driven by the code running
 * a long task. Every setter and method routes its control update through ExecuteThreadSafe, while
 * the message and bounds are also kept in fields so their getters read no control. Reaching
 * MaxValue through Value or calling Close(DialogResult) ends the dialog, and the cancel button
 * reports through CancelButtonClicked.
 */
using Business.Entities.Extension;
using DevComponents.DotNetBar.Controls;

namespace UIControls
{
    using System;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;

    public partial class ProgressForm : Form
    {

        #region Fields

        private string message;
        /// <summary>
        /// Starts at 0, so a first MaxValue assignment of 0 is skipped and leaves the bar's Maximum
        /// unchanged.
        /// </summary>
        private int maxValue;
        private int value;
        private int minValue;

        #endregion Fields


        #region Events

        public event EventHandler<EventArgs> CancelButtonClicked;
        #endregion Events

        /// <summary>
        /// Returns or sets the visible of the button cancel
        /// </summary>
        public bool VisibleCancelButton
        {
            get { return buttonXCancel.Visible; }
            set
            {
                this.ExecuteThreadSafe(() =>
                    {
                        buttonXCancel.Visible = value;
                    }, true);
            }
        }

        /// <summary>
        /// Returns or sets the Enabled of the button cancel
        /// </summary>
        public bool EnabledCancelButton
        {
            get { return buttonXCancel.Enabled; }
            set
            {
                this.ExecuteThreadSafe(() =>
                {
                    buttonXCancel.Enabled = value;
                }, true);
            }
        }

        /// <summary>
        /// Returns or sets the message of progress form
        /// </summary>
        public string Message
        {
            get { return message; }
            set
            {
                message = value;
                this.ExecuteThreadSafe(() =>
                {
                    labelXMessage.Text = value;
                }, true);
            }
        }

        /// <summary>
        /// Returns or sets the progress bar step
        /// </summary>
        public int Step
        {
            get { return progressBarX1.Step; }
            set
            {
                this.ExecuteThreadSafe(() =>
                {
                    progressBarX1.Step = value;
                }, true);
            }
        }

        /// <summary>
        /// Returns or sets the minimum value for progress bar
        /// </summary>
        public int MinValue
        {
            get { return minValue; }
            set
            {
                this.minValue = value;
                this.ExecuteThreadSafe(() =>
                {
                    progressBarX1.Minimum = value;
                }, true);
            }
        }

        /// <summary>
        /// Returns or sets the max value for progress bar
        /// </summary>
        public int MaxValue
        {
            get
            {
                return maxValue;
            }
            set
            {
                // Returns early when unchanged, so repeated assignments of the same maximum cause
                // no control update.
                if (maxValue == value)
                    return;
                maxValue = value;

                this.ExecuteThreadSafe(
                    () =>
                    {
                        progressBarX1.Maximum = value;
                    }, true
                   );
            }
        }

        /// <summary>
        /// Returns or sets the current value of progress bar
        /// </summary>
        public int Value
        {
            get { return value; }
            set
            {
                // The field is written on the calling thread before the control update, so the
                // getter does not depend on the control.
                this.value = value;
                this.ExecuteThreadSafe(() =>
                    {
                        progressBarX1.Value = value;
                        // Compares with the MaxValue field, so with MaxValue 100 an assignment of
                        // 100 sets DialogResult to OK and closes the form, while 99 only moves the
                        // bar.
                        if (value == this.MaxValue)
                        {
                            this.DialogResult = DialogResult.OK;
                            this.Close();
                        }
                    }, true);
            }
        }

        /// <summary>
        /// Close progress form
        /// </summary>
        public void Close(DialogResult dr)
        {
            // DialogResult is assigned before the close, so the caller sees the given result, such
            // as Cancel.
            this.DialogResult = dr;

            this.ExecuteThreadSafe(() =>
            {
                this.Close();
            }, true);
        }

        /// <summary>
        /// Sets the progress for progress bar
        /// </summary>
        /// <param name="value"></param>
        public void SetValue(int value)
        {
            // Moves only the bar: the value field is left unchanged and reaching the maximum does
            // not close the form, unlike the Value setter.
            this.ExecuteThreadSafe(() =>
            {
                progressBarX1.Value = value;
            }, true);
        }

        /// <summary>
        /// Performs one step for progress bar
        /// </summary>
        public void PerformStep()
        {
            // Advances the bar by Step; the value field is not updated, so the closing check in
            // Value never runs here.
            this.ExecuteThreadSafe(() =>
            {
                progressBarX1.PerformStep();
            }, true);
        }

        /// <summary>
        /// When click on the cancel button, trigger the cancel button clicked event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonXCancel_Click(object sender, EventArgs e)
        {
            // With no subscribers nothing is raised; the designer also gives the button
            // DialogResult Cancel and makes it the form's CancelButton, so Escape triggers it as
            // well.
            if (this.CancelButtonClicked != null)
                this.CancelButtonClicked(this, new EventArgs());
        }

        public ProgressForm()
        {
            InitializeComponent();
            // Hides the title-bar buttons, including the close button.
            this.ControlBox = false;
        }
    }
}
