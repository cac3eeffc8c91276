/*
 * Empty serializable class with only a parameterless constructor, holding no data.
 */
using System;
namespace Business.Parameter.Source
{
	[Serializable] 
    public class ParameterUnit
    {
        public ParameterUnit()
        {
        }
    }
}
