/*
 * Orders by number, lower first, and on equal numbers by string.Compare of the names. Comparing
 * with any other type throws InvalidCastException from the cast.
 */
using System;

namespace Business.Entities
{
    public class PropertyOrderPair : IComparable
    {
        private int _order;
        private string _name;
 
        public string Name { get { return _name; } }
 
        public PropertyOrderPair(string name, int order)
        {
            _order = order;
            _name = name;
        }
 
        public int CompareTo(object obj)
        {
            int otherOrder = ((PropertyOrderPair)obj)._order;

            if (otherOrder == _order)
            {
                string otherName = ((PropertyOrderPair)obj)._name;

                return string.Compare(_name, otherName);
            }
            else if (otherOrder > _order)
                return -1;
            else
                return 1;

        }
    }
}
