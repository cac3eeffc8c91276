using System;

namespace Business.Entities
{
    /// <summary>
    /// Names the property that changed (and optionally the object it changed on).
    /// </summary>
    public class PropertyChangedEventArgsEnum : EventArgs
    {
        public PropertyChangedEventArgsEnum(PropertyNames propertyEnumName)
            : this(propertyEnumName, null)
        {
        }

        public PropertyChangedEventArgsEnum(PropertyNames propertyEnumName, object propertyObject)
        {
            PropertyEnumName = propertyEnumName;
            PropertyObject = propertyObject;
        }

        public PropertyNames PropertyEnumName { get; private set; }

        public object PropertyObject { get; private set; }
    }
}
