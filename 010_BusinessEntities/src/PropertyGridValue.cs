/*
 * Holds one value of any type for display.
 */
namespace Business.Entities
{
    public class PropertyGridValue
    {
        public PropertyGridValue()
        { }

        public object Value { get; set; }
    }
}
