/*
 * A DotNetBar button that works as an on/off indicator for one log entry parameter. The parameter
 * constructor subscribes to the parameter's change event, keeps the parameter in Tag and uses its
 * shortcut as the label shown while on. On each change the parameter's coded value is parsed as an
 * integer: nonzero sets State true, and State then swaps the background image and text. Those UI
 * writes pass through UpdateUI, so they are marshalled with Invoke when raised off the control's
 * thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Business.Entities;
using DevComponents.DotNetBar;

namespace UIControls
{
    public class DeviceStateButton : ButtonX
    {
        private bool _state;
        /// <summary>
        /// StateText is assigned before RefreshState so that an initial "on" state already shows
        /// the shortcut; RefreshState reads the parameter back from Tag.
        /// </summary>
        public DeviceStateButton(ref LogEntryParameter parameter)
            : this()
        {
            parameter.ParameterChanged += ParameterOnParameterChanged;
            this.Tag = parameter;
            StateText = parameter.ShortCut;
            RefreshState();
        }


        /// <summary>
        /// Starts disabled, with the off image and empty text.
        /// </summary>
        public DeviceStateButton()
        {
            AccessibleRole = AccessibleRole.PushButton;
            BackColor = Color.Transparent;
            BackgroundImage = global::UIControls.Properties.Resources.DeviceStateOff;
            BackgroundImageLayout = ImageLayout.Stretch;
            ColorTable = eButtonColor.OrangeWithBackground;
            Enabled = false;
            Font = new Font("Arial", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Name = "buttonXDeviceState";
            Size = new Size(96, 32);
            Style = eDotNetBarStyle.VS2005;
            Text = String.Empty;
            ColorTable = eButtonColor.Magenta;
        }

        public bool State
        {
            get { return _state; }
            set
            {
                // The UI delegate reads _state when it runs rather than capturing value.
                _state = value;
                MethodInvoker method = () =>
                {
                    if (this._state == true)
                    {
                        this.BackgroundImage = global::UIControls.Properties.Resources.DeviceStateOn;
                        this.Text = StateText;
                    }
                    else
                    {
                        this.BackgroundImage = global::UIControls.Properties.Resources.DeviceStateOff;
                        this.Text = String.Empty;
                    }
                };
                UpdateUI(method);
            }
        }

        /// <summary>
        /// When InvokeRequired is true, Invoke runs the delegate on the control's thread and blocks
        /// until it finishes. Any exception is only written to debug output, so a failed update
        /// leaves the button as it was.
        /// </summary>
        public void UpdateUI(MethodInvoker uiDelegate)
        {
            try
            {
                if (this.InvokeRequired)
                    this.Invoke(uiDelegate);
                else
                    uiDelegate();
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
                System.Diagnostics.Debug.Write(e.StackTrace);
            }
        }

        public String StateText { get; set; }

        private void ParameterOnParameterChanged(object sender, EventArgs eventArgs)
        {
            RefreshState();
        }

        private void RefreshState()
        {
            // CodedValue is turned into its string form and parsed. For example "1" gives State
            // true and "0" gives false, while text that is not an integer, such as "1.5", fails
            // TryParse and leaves State unchanged.
            if (int.TryParse(((Tag as LogEntryParameter).CodedValue).ToString(), out var intValue))
            {
                State = (intValue != 0);
            }
        }
    }
}
