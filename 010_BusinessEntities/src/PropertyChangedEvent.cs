/*
 * Gives derived entities a PropertyChanged event whose handler list sits in a field marked
 * NonSerialized, behind explicit add and remove accessors. Three raise methods forward to that
 * list.
 */
using System;
using System.Windows;
using System.Xml.Serialization;

namespace Business.Entities
{
    [Serializable()]
    public class PropertyChangedEvent
    {
        #region Properties
        //delegate for property change
        [NonSerialized]
        private EventHandler<PropertyChangedEventArgsEnum> _propertyChangedDelegate;
        /// <summary>
        /// Explicit accessors let the backing field carry NonSerialized, so a deserialized copy
        /// starts with no subscribers.
        /// </summary>
        public event EventHandler<PropertyChangedEventArgsEnum> PropertyChanged
        {
            add { _propertyChangedDelegate += value; }
            remove { _propertyChangedDelegate -= value; }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Passes the caller's sender through unchanged; with no subscribers, raising does nothing.
        /// </summary>
        public virtual void OnPropertyChanged(Object sender, PropertyChangedEventArgsEnum e)
        {
            if (_propertyChangedDelegate != null)
            {
                _propertyChangedDelegate(sender, e);
            }
        }
        /// <summary>
        /// Uses this object as sender and wraps the name and value in new event arguments.
        /// </summary>
        public virtual void OnPropertyChanged(PropertyNames propertyName, object propertyValue)
        {
            if (_propertyChangedDelegate != null)
            {
                _propertyChangedDelegate(this, new PropertyChangedEventArgsEnum(propertyName, propertyValue));
            }
        }

        public virtual void OnPropertyChanged(PropertyNames propertyName)
        {
            if (_propertyChangedDelegate != null)
            {
                _propertyChangedDelegate(this, new PropertyChangedEventArgsEnum(propertyName));
            }
        }
        #endregion
    }
}
