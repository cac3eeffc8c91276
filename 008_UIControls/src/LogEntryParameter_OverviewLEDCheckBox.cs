/*
 * Shows one parameter as an LED-style check box. Its text is the parameter's shortcut, its three
 * check-box images come from the LED colour in the parameter's LED display mode, and its check
 * state follows the coded value. The box subscribes to the parameter's ParameterChanged event and
 * redraws through Refresh, which also updates a hover tooltip showing name and value. Both Dispose
 * overloads remove that subscription.
 */
namespace UIControls
{
    #region NameSpaces

    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using DevComponents.DotNetBar.Controls;

    using Business.Entities;
    using Business.Entities.Extension;

    #endregion

    public class LogEntryParameter_OverviewLEDCheckBox : CheckBoxX
    {
        public LogEntryParameter LogEntryParameterObject { get; set; }

        /// <summary>
        /// Its delays are set in the constructor: the tip shows after 1 s, stays for 5 s and waits
        /// 0.5 s between tips, and ShowAlways lets it appear even when the form is inactive.
        /// </summary>
        private ToolTip toolTip = new ToolTip();

        public LogEntryParameter_OverviewLEDCheckBox(ref LogEntryParameter logEntryParameter)
        {
            toolTip.AutoPopDelay = 5000;
            toolTip.InitialDelay = 1000;
            toolTip.ReshowDelay = 500;
            toolTip.ShowAlways = true;

            LogEntryParameterObject = logEntryParameter;

            // Subscribed before the display-mode check below, so a box without an LED mode still
            // follows changes.
            LogEntryParameterObject.ParameterChanged += logEntryParameter_ParameterChanged;

            // Clicks do not toggle the box; its state comes only from the parameter.
            AutoCheck = false;

            BackColor = Color.Transparent;

            Font =
                new Font(
                    "Microsoft Sans Serif",
                    16,
                    FontStyle.Regular,
                    GraphicsUnit.Point,
                    (byte)0);
            Size = new Size(70, 60);

            CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Bottom;

            Text = LogEntryParameterObject.ShortCut;

            DisplayLED displayLED = LogEntryParameterObject.GetDisplayMode(EDisplayMode.LED) as DisplayLED;

            // Without an LED display mode the constructor stops here with the text already set,
            // leaving the default images and skipping the first Refresh.
            if (displayLED == null) return;

            // Matched by colour name, so only Green, Red and Yellow choose images; any other
            // colour keeps the defaults.
            switch (displayLED.LEDColor.Name)
            {
                case "Green":
                    CheckBoxImageChecked = Properties.Resources.Green_on_32;
                    CheckBoxImageIndeterminate = Properties.Resources.Green_off_x_32;
                    CheckBoxImageUnChecked = Properties.Resources.Green_off_32;
                    break;
                case "Red":
                    CheckBoxImageChecked = Properties.Resources.Red_on_32;
                    CheckBoxImageIndeterminate = Properties.Resources.Red_off_x_32;
                    CheckBoxImageUnChecked = Properties.Resources.Red_off_32;
                    break;
                case "Yellow":
                    CheckBoxImageChecked = Properties.Resources.Yellow_on_32;
                    CheckBoxImageIndeterminate = Properties.Resources.Yellow_off_x_32;
                    CheckBoxImageUnChecked = Properties.Resources.Yellow_off_32;
                    break;
            }

            Refresh();
        }

        private void logEntryParameter_ParameterChanged(object sender, EventArgs e)
        {
            Refresh();
        }

        /// <summary>
        /// Returns early while there is no coded value; otherwise the UI work goes through
        /// ExecuteThreadSafe.
        /// </summary>
        public override void Refresh()
        {
            if (LogEntryParameterObject == null || LogEntryParameterObject.CodedValue == null) return;

            this.ExecuteThreadSafe(() =>
                {
                    toolTip.SetToolTip(
                        this,
                        string.Format("{0}: {1}", LogEntryParameterObject.Name, LogEntryParameterObject.Value));

                    Text = LogEntryParameterObject.ShortCut;

                    int i;
                    // The coded value is read through its string form: 0 unchecks, 1 checks and 2
                    // shows the indeterminate image. Other numbers and non-integer text leave the
                    // state unchanged.
                    if (int.TryParse(LogEntryParameterObject.CodedValue.ToString(), out i))
                    {
                        switch (i)
                        {
                            case 0:
                                CheckState = CheckState.Unchecked;
                                Checked = false;
                                break;

                            case 1:
                                CheckState = CheckState.Checked;
                                Checked = true;
                                break;

                            case 2:
                                CheckState = CheckState.Indeterminate;
                                break;
                        }
                    }
                },
                false);
        }

        /// <summary>
        /// Hides Control.Dispose for calls through this type. Detaching first stops the parameter
        /// from calling Refresh on a disposed box, and IsDisposed prevents a second base dispose.
        /// </summary>
        public void Dispose()
        {
            if (LogEntryParameterObject != null)
            {
                LogEntryParameterObject.ParameterChanged -= logEntryParameter_ParameterChanged;
            }

            if (IsDisposed == false)
            {
                base.Dispose();
            }
        }

        /// <summary>
        /// Covers disposal that comes through a base-typed reference, such as a parent disposing
        /// its child controls; removing a handler that is already gone does nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && LogEntryParameterObject != null)
            {
                LogEntryParameterObject.ParameterChanged -= logEntryParameter_ParameterChanged;
            }

            base.Dispose(disposing);
        }
    }
}
