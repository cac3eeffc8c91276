/*
 * Event data pairing a parameter item with a value; both properties are settable.
 */
using System;

namespace Business.Entities
{
    public class ParameterItemValueEventArgs : EventArgs
    {
        public ParameterItem ParameterItem { get; set; }
        public object Value { get; set; }
    }
}
