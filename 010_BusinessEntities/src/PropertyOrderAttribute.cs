/*
 * Gives a property a number that PropertySorter uses to place it.
 */
using System;

namespace Business.Entities
{
    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyOrderAttribute : System.Attribute
    {
        private int _order;
        
        public PropertyOrderAttribute(int order)
        {
            _order = order;
        }
 
        public int Order { get { return _order; } }
    }
}
