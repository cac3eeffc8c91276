/*
 * Builds an object whose properties are defined at runtime, so a PropertyGrid can show and edit
 * them like ordinary properties. VirtualPropertiesObject keeps two dictionaries keyed by name, one
 * for current values and one for defaults, plus the descriptor array it hands out through
 * ICustomTypeDescriptor. Each VirtualProperty reads and writes through the owning object, which
 * GetPropertyOwner returns as the component. A property counts as changed whenever its value
 * differs from its default. VirtualDefaultValueAttribute lets a default set later reach the
 * descriptor's attribute too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Collections;

namespace Business.Entities
{
    /// <summary>
    /// Default value attribute whose value can be updated at runtime.
    /// </summary>
    public class VirtualDefaultValueAttribute : DefaultValueAttribute
    {
        public VirtualDefaultValueAttribute(Object value) : base(value) { }

        /// <summary>
        /// Calls the protected SetValue of DefaultValueAttribute, so the attribute's Value can
        /// follow a default known only at runtime.
        /// </summary>
        public void UpdateValue(Object value)
        {
            SetValue(value);
        }
    }

    /// <summary>
    /// Class to construct a (customized) list of properties.
    /// </summary>
    public class VirtualPropertiesObject : ICustomTypeDescriptor, INotifyPropertyChanged
    {
        /// <summary>
        /// Handles the virtual property object and informs all event handlers attached about this event.
        /// 
        /// E.g. it allows the PropertyGrid to update the GUI on virtual property object's changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The constructor and the merge always add a name to both dictionaries together. The
        /// change checks below rely on that when they look up each value's default.
        /// </summary>
        private Dictionary<string, Object> propertyValues =
                    new Dictionary<string, Object>();

        private Dictionary<string, Object> defaultPropertyValues =
                    new Dictionary<string, Object>();

        private PropertyDescriptor[] properties;

        /// <summary>
        /// Constructing a virtual properties object with the given properties.
        /// </summary>
        /// <param name="properties">Properties to be included.</param>
        public VirtualPropertiesObject(VirtualProperty[] properties)
        {
            // Every value and default starts as null, so a fresh object reports no changed
            // properties. A duplicate name in the array makes Add throw ArgumentException.
            this.properties = properties;
            foreach (VirtualProperty p in this.properties)
            {
                propertyValues.Add(p.Name, null);
                defaultPropertyValues.Add(p.Name, null);
            }
        }

        /// <summary>
        /// Mergers an existing virtual properties object.
        /// Adding new properties to properties the object holds.
        /// </summary>
        /// <param name="propertySet">Existing virtual properties object.</param>
        public void AddVirtualProperties(VirtualPropertiesObject propertySet)
        {
            foreach (VirtualProperty p in propertySet.properties)
            {
                // Names already known keep their current value and default; only new names start
                // as null.
                if (propertyValues.ContainsKey(p.Name) == false)
                {
                    propertyValues.Add(p.Name, null);
                    defaultPropertyValues.Add(p.Name, null);
                }
            }

            // Union keeps the existing descriptors first, then appends the new ones that are not
            // equal to any already held.
            this.properties = properties.Union(propertySet.properties).ToArray();
        }

        public void SetPropertyValue(string propertyName, object value)
        {
            // The indexer overwrites or adds. A name that was never registered is added only here,
            // and the change checks that look it up among the defaults then throw
            // KeyNotFoundException.
            propertyValues[propertyName] = value;

            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }

        }

        public void SetDefaultPropertyValue(string propertyName, object value)
        {
            // The new default is stored before the descriptor lookup below. First requires a
            // descriptor with this name and throws InvalidOperationException otherwise.
            defaultPropertyValues[propertyName] = value;
            //Try to get VirutalDefaultValueAttribute first occurence
            var attributes = properties.First(a => a.Name == propertyName).Attributes;

            // Every VirtualDefaultValueAttribute on the descriptor gets the same value, keeping
            // the attribute in step with the dictionary.
            foreach (var attribute in attributes)
            {
                VirtualDefaultValueAttribute virtualAttribute = attribute as VirtualDefaultValueAttribute;
                if (virtualAttribute != null)
                {
                    virtualAttribute.UpdateValue(value);
                }
            }

            // The event is raised although the current value is untouched, because the changed
            // state can flip. For example, value 5 with default 0 is changed, and setting the
            // default to 5 makes it unchanged.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public void ResetAllProperties()
        {
            // GetChangedProperties returns a materialized list, so writing values inside this loop
            // does not alter a collection being enumerated. Each reset raises PropertyChanged
            // once.
            foreach (var prop in GetChangedProperties())
            {
                SetPropertyValue(prop, defaultPropertyValues[prop]);
            }
        }

        public ICollection<string> GetChangedProperties()
        {
            // object.Equals treats two nulls as equal and otherwise uses the value's own Equals,
            // so a boxed 7 equals another boxed 7. Value 7 with default 7 is unchanged; value 7
            // with default null is changed.
            var changedProperties = propertyValues.Where(a => !Equals(a.Value, defaultPropertyValues[a.Key])).Select(a => a.Key);
            return changedProperties.ToList();
        }

        public bool HasChangedProperties()
        {
            var changedProperties = propertyValues.Any(a => !Equals(a.Value, defaultPropertyValues[a.Key]));
            return changedProperties;
        }

        public Object GetPropertyValue(string propertyName)
        {
            // Throws KeyNotFoundException for an unknown name; HasProperty checks for the name
            // first.
            return propertyValues[propertyName];
        }

        public Object GetDefaultPropertyValue(string propertyName)
        {
            return defaultPropertyValues[propertyName];
        }

        public bool IsPropertyChanged(string propertyName)
        {
            return !Equals(propertyValues[propertyName], defaultPropertyValues[propertyName]);
        }

        public bool HasProperty(VirtualProperty property)
        {
            return propertyValues.ContainsKey(property.Name);
        }

        public bool HasProperty(string propertyName)
        {
            return propertyValues.ContainsKey(propertyName);
        }


        #region Implementation of ICustomTypeDescriptor

        AttributeCollection ICustomTypeDescriptor.GetAttributes()
        {
            return AttributeCollection.Empty;
        }

        string ICustomTypeDescriptor.GetClassName()
        {
            return this.GetType().Name;
        }

        string ICustomTypeDescriptor.GetComponentName()
        {
            return null;
        }

        TypeConverter ICustomTypeDescriptor.GetConverter()
        {
            return new TypeConverter();
        }

        EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
        {
            return null;
        }

        PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
        {
            return null;
        }

        object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
        {
            return null;
        }

        EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
        {
            return EventDescriptorCollection.Empty;
        }

        EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
        {
            return EventDescriptorCollection.Empty;
        }

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
        {
            // The attribute filter is ignored, so every descriptor is returned whatever the caller
            // asks for.
            return new PropertyDescriptorCollection(properties);
        }

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
        {
            return ((ICustomTypeDescriptor)this).GetProperties(null);
        }

        object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
        {
            // Returning this makes the grid pass this object as the component to
            // VirtualProperty.GetValue and SetValue, which cast it back.
            return this;
        }

        #endregion Implementation of ICustomTypeDescriptor
    }


    /// <summary>
    ///  Represents a virtual property within a virtual properties object.
    /// </summary>
    public class VirtualProperty : PropertyDescriptor
    {
        /// <summary>
        /// defaultValue is what ResetValue restores; it is separate from the default dictionary
        /// that SetDefaultPropertyValue updates.
        /// </summary>
        public VirtualProperty(object baseObject, string name, object defaultValue, Attribute[] attributes, Type propertyType)
            : base(name, attributes)
        {
            this.propertyType = propertyType;
            this.baseObject = baseObject;
            this.defaultValue = defaultValue;
        }

        private object baseObject;
        private object defaultValue;
        private Type propertyType;

        #region Overridable methods of PropertyDescriptor

        public override bool CanResetValue(object component)
        {
            return true;
        }

        public override Type ComponentType
        {
            get { return typeof(VirtualPropertiesObject); }
        }

        public override object GetValue(object component)
        {
            // Reads through the component, so the descriptor holds no value itself and serves any
            // VirtualPropertiesObject that has this name.
            return ((VirtualPropertiesObject)component).GetPropertyValue(this.Name);
        }

        public override bool IsReadOnly
        {
            get { return false; }
        }

        public override Type PropertyType
        {
            get { return propertyType; }
        }

        public override void ResetValue(object component)
        {
            ((VirtualPropertiesObject)component).SetPropertyValue(this.Name, defaultValue);
        }

        public override void SetValue(object component, object value)
        {
            ((VirtualPropertiesObject)component).SetPropertyValue(this.Name, value);
        }

        public override bool ShouldSerializeValue(object component)
        {
            // The grid treats a value as differing from its default only when the owning object
            // reports it changed.
            return ((VirtualPropertiesObject)component).IsPropertyChanged(this.Name);
        }

        #endregion Overridable methods of PropertyDescriptor
    }
}
