/*
 * Carries one parameter entry as a location, keyword and value, all plain settable strings.
 */
using Business.Entities;

namespace Business
{
    public class ParameterFileContainer
    {
        public string Location { get; set; }
        public string Keyword { get; set; }
        public string Value { get; set; }
    }
} 
