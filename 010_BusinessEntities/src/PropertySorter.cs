/*
 * Type converter that makes an object expandable in a property grid and lists its properties by
 * PropertyOrderAttribute. GetProperties pairs each name with its order, sorts the pairs, and
 * passes the names to PropertyDescriptorCollection.Sort.
 */
using System;
using System.Collections;
using System.Linq;

using System.ComponentModel;

namespace Business.Entities
{
    public class PropertySorter : ExpandableObjectConverter
    {
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(value, attributes);
             
            ArrayList orderedNames = new ArrayList();
 
            // A property without the attribute gets order 0, so it comes before positive orders
            // and sorts by name among other such properties.
            foreach (PropertyDescriptor pd in pdc)
            {
                Attribute attribute = pd.Attributes[typeof(PropertyOrderAttribute)];
                
                if (attribute != null)
                {
                    PropertyOrderAttribute poa = (PropertyOrderAttribute)attribute;

                    orderedNames.Add(new PropertyOrderPair(pd.Name, poa.Order));

                }
                else
                    orderedNames.Add(new PropertyOrderPair(pd.Name, 0));

            }
 
            orderedNames.Sort();
 
            ArrayList names = new ArrayList();
            foreach (PropertyOrderPair pop in orderedNames)
                names.Add(pop.Name);
 
            return pdc.Sort((string[])names.ToArray(typeof(string)));
        }
    }

}
