/*
 * A DotNetBar check box item drawn as a 32-pixel lamp image in one of three colours. The
 * parameterless constructor attaches a handler that cancels every check change not made from code,
 * so only SwitchValue or Checked assignments toggle the lamp. Colortype picks the on and off
 * images.
 */
using System;
using DevComponents.DotNetBar;

namespace UIControls
{
    public class ParameterLED : CheckBoxItem
    {
        public enum ColorType
        {
            Green,
            Yellow,
            Red,
        }

        private ColorType _color;

        public ParameterLED()
        {
            // Every constructor reaches this one, so the handler is always attached.
            CheckedChanging += ParameterLED_CheckedChanging;
        }

        private void ParameterLED_CheckedChanging(object sender, CheckBoxChangeEventArgs e)
        {
            // Clicks and keyboard input raise the event with another source and are cancelled, so
            // the lamp keeps its state.
            if(e.EventSource != eEventSource.Code)
                e.Cancel = true;
        }

        public ParameterLED(ColorType color)
            : this()
        {
            Colortype = color;
        }

        public ColorType Colortype
        {
            get
            {
                return _color;
            }
            set
            {
                _color = value;
                // An integer cast to ColorType outside the three members reaches the default
                // branch and throws. _color has already been stored by then.
                switch (_color)
                {
                    case ColorType.Green:
                             CheckBoxImageChecked = Properties.Resources.Green_on_32;
                             CheckBoxImageUnChecked = Properties.Resources.Green_off_32;
                        break;
                    case ColorType.Yellow:
                             CheckBoxImageChecked = Properties.Resources.Yellow_on_32;
                             CheckBoxImageUnChecked = Properties.Resources.Yellow_off_32;
                       break;
                    case ColorType.Red:
                             CheckBoxImageChecked = Properties.Resources.Red_on_32;
                             CheckBoxImageUnChecked = Properties.Resources.Red_off_32;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
                
            }
        }

        /// <summary>
        /// Reads and writes Checked. Because the write comes from code, the guard lets it through.
        /// </summary>
        public bool SwitchValue
        {
            get
            {
                return Checked;
            }
            set
            {
                Checked = value;
            }
        }
    }
}
