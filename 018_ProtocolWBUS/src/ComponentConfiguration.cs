/*
 * Holds one component's name, value, unit and time as serializable strings.
 */
using System;

namespace Protocol.WBUS
{
    [Serializable]
    public class ComponentConfiguration
    {
        public string ComponentName { get; set; }
        public string Value { get; set; }
        public string Unit { get; set; }
        public string Time { get; set; }
    }
}
