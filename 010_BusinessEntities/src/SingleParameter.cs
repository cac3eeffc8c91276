/*
 * Models one byte of a simulator message. The byte's value is stored in the parameter's coded
 * value. Reading it converts it with Convert.ToByte and shows it as decimal, eight binary digits,
 * printable ASCII and two-digit hex. Writing it makes the owning service rebuild its message and
 * raises two property-change notifications.
 */
using System;

namespace Business.Entities
{
    /// <summary>
    /// One byte of a simulator message, shown as decimal, binary, ASCII and hex; it may belong to
    /// a MergeParameter (ParameterParent).
    /// </summary>
    [Serializable]
    public class SingleParameter : Parameter
    {
        /// <summary>
        /// Starts as a boxed zero byte. It may hold any value Convert.ToByte accepts from 0 to 255;
        /// outside that range, every display getter throws.
        /// </summary>
        private object _codedValue = (byte)0;

        public MergeParameter ParameterParent { get; set; }

        private byte Byte
        {
            get { return Convert.ToByte(_codedValue); }
        }

        /// <summary>
        /// Setting the value rebuilds the owning service's message.
        /// </summary>
        public override object ParameterCodedValue
        {
            get { return _codedValue; }
            set
            {
                _codedValue = value;
                // Only a parameter attached to a service rebuilds a message. The recalculated PDU
                // is written back into MessagePDU.
                if (RequestResponseService != null)
                    RequestResponseService.MessagePDU = RequestResponseService.MessagePDUCalculate;
                OnPropertyChanged(PropertyNames.DirtyConformanceState, this);
                OnPropertyChanged(PropertyNames.SimulatorTreeNode, this);
            }
        }

        public override string ParameterDEZ
        {
            get { return Byte.ToString(); }
        }

        public override string ParameterBIN
        {
            // Pads to eight digits, so 0x05 reads "00000101".
            get { return Convert.ToString(Byte, 2).PadLeft(8, '0'); }
        }

        public override string ParameterASCII
        {
            // Only printable ASCII from 0x20 to 0x7E shows as itself, so 0x41 gives "A". Other
            // bytes, such as 0x0A, give ".".
            get { return Byte >= 0x20 && Byte < 0x7F ? ((char)Byte).ToString() : "."; }
        }

        public override string ParameterHEX
        {
            get { return Byte.ToString("X2"); }
        }

        public override bool IsMergedParameterParent
        {
            get { return false; }
        }

        public override bool IsMergedParameter
        {
            get { return ParameterParent != null; }
        }

        public override string ToString()
        {
            return ParameterHEX;
        }
    }
}
